/*
 * Every frame, copies the active scene's name into scenetext.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class scenea : MonoBehaviour
{
    public Text scenetext;
    void Update()
    {
        scenetext.text = SceneManager.GetActiveScene().name;
    }
}
