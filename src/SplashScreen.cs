/*
 * Loads the scene named by _sceneName, Scene_Menu by default, 0.2 seconds after Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour
{
    public string _sceneName = "Scene_Menu";

    void Start()
    {
        Invoke("ChangeScene", 0.2f);
    }
    void ChangeScene()
    {
        SceneManager.LoadScene(_sceneName);
    }

}
