/*
 * Menu-scene controls. They load scenes by index or by the next build index, and quit the
 * application. Login2, Login11, Games1 and Help1 switch which of the three panels is visible. The
 * volume slider drives a mixer parameter.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using UnityEngine.UI;


public class Login1 : MonoBehaviour
{
    public GameObject Logins;
    public GameObject Games;
    public GameObject Help;
    public AudioMixer audioMixer;
    public Slider slider;

    void Start()
    {
        Time.timeScale = 1f;
    }
    public void OnGame(int SceneNumber)
    {
        SceneManager.LoadScene(SceneNumber);
    }
    public void OnStartGame()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex+1);
    }
    public void Login2()
    {
        Logins.SetActive(true);
    }
    public void Login11()
    {
        // Login11 hides all three panels, while Games1 and Help1 each leave exactly one of them
        // visible.
        Logins.SetActive(false);
        Games.SetActive(false);
        Help.SetActive(false);
    }
    public void Games1()
    {
        Logins.SetActive(false);
        Games.SetActive(true);
        Help.SetActive(false);
    }
    public void Help1()
    {
        Logins.SetActive(false);
        Games.SetActive(false);
        Help.SetActive(true);
    }
    public void Exit1()
    {
        Application.Quit();
    }
    public void SetVolume()
    {
        // The slider value is passed through unchanged, so the slider's range must match the range
        // of the exposed "MainVolume" parameter.
        audioMixer.SetFloat("MainVolume", slider.value);
    }
    void Update()
    {
        
    }
}
