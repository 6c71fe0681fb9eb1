/*
 * Runs the in-level UI and scene flow. Start sets timeScale to 1 and sets which panels and buttons
 * are visible. zantingyouxi pauses by setting timeScale to 0 and swapping the pause controls, and
 * jixuyouxi undoes exactly those changes. OnStartGame loads a scene by build index, xiayiguan
 * loads the next index, and chongzai reloads the current scene. Update writes the level timer and
 * scene name every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Gameing1 : MonoBehaviour
{
    public GameObject Gameing;
    public GameObject Gametrue;
    public GameObject Gameflase1;
    public GameObject zanting;
    public GameObject jixu;
    public GameObject fanhui;
    public GameObject move1;
    public GameObject panel;
    public Text LastTime;
    public Text scenetext;
    void Start()
    {
        Time.timeScale = 1f;
        Gameing.SetActive(true);
        Gametrue.SetActive(false);
        Gameflase1.SetActive(false);
        zanting.SetActive(true);
        jixu.SetActive(false);
        fanhui.SetActive(true);
        move1.SetActive(true);
        panel.SetActive(true);
    }
    public void OnStartGame(int SceneNumber)
    {
        SceneManager.LoadScene(SceneNumber);
    }
    public void Fanhui()
    {
        // Only Gameing is hidden; all the other panels and buttons keep their current state.
        Gameing.SetActive(false);
    }
    public void zantingyouxi()
    {
        // timeScale 0 freezes physics and timed invokes. It is global and stays set across scene
        // loads, so each scene's Start sets it back to 1.
        Time.timeScale = 0f;
        zanting.SetActive(false);
        jixu.SetActive(true);
        fanhui.SetActive(false);
        move1.SetActive(false);
    }
    public void jixuyouxi()
    {
        Time.timeScale = 1f;
        zanting.SetActive(true);
        jixu.SetActive(false);
        fanhui.SetActive(true);
        move1.SetActive(true);
    }
    public void xiayiguan()
    {
        // Depends on levels being consecutive in the build settings: from index 3 this loads index
        // 4.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex+1);
    }
    public void chongzai()
    {
        // Loading by name starts the level fresh, so Start runs again and restores timeScale and
        // the panels.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    void Update()
    {
        // timeSinceLevelLoad is scaled time, so the display stops while paused. "00" rounds to
        // whole seconds with at least two digits: 7.6 shows as "08".
        LastTime.text = Time.timeSinceLevelLoad.ToString("00");
        scenetext.text = SceneManager.GetActiveScene().name;
    }
}
