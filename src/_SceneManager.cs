using System.Collections;
using UnityEngine;
using _CustomUtilities;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class _SceneManager : PersistentSingleton<_SceneManager>
{
    /// <summary>
    /// When activateSceneAfterLoading is false, the new scene is shown only after the given key is
    /// pressed.
    /// </summary>
    public void LoadNewSceneAsychronous(string sceneName, KeyCode sceneActivationInputKey, bool activateSceneAfterLoading)
    {
        StartCoroutine(AsychronousSceneLoad(sceneActivationInputKey, false, activateSceneAfterLoading, sceneName));
    }

    public void LoadNewSceneAsychronous(int sceneIndex, KeyCode sceneActivationInputKey, bool activateSceneAfterLoading)
    {
        StartCoroutine(AsychronousSceneLoad(sceneActivationInputKey, true, activateSceneAfterLoading, string.Empty, sceneIndex));
    }

    private IEnumerator AsychronousSceneLoad(KeyCode keyCode,bool loadSceneWithSceneIndex,bool activateScene,string sceneName = "", int sceneIndex=-1)
    {
        // Waits one frame before starting the load.
        yield return null;
        // Loading Asynchronously
        AsyncOperation ao = loadSceneWithSceneIndex ? SceneManager.LoadSceneAsync(sceneIndex) : SceneManager.LoadSceneAsync(sceneName);
        // Don't activate the scene as soon as it is loaded.
        // Unless activation is requested or the KeyCode input is given.
        ao.allowSceneActivation = false;
        // This will loop until scene is fully loaded.
        while (!ao.isDone)
        {
            // Unity reports at most 0.9 while activation is held back, so dividing by 0.9 scales
            // it to 0 to 1; for example 0.45 shows as 50%.
            float progress = Mathf.Clamp01(ao.progress / 0.9f);
            Debug.Log("Loading progress: " + (progress * 100) + "%");
            // Loading completed and now ready for activation
            if (ao.progress == 0.9f)
            {
                Debug.Log("Tap to start...");
                // GetKeyDown is true only on the frame of the press, so it is checked every frame
                // while waiting, and a press once seen is kept.
                ao.allowSceneActivation = activateScene ? true : ao.allowSceneActivation || Input.GetKeyDown(keyCode);//Start Loading the Scene.
            }
            yield return null;
        }
    }
}
