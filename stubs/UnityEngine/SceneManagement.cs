// Stand-in for Unity's scene loading: a scene is built by the builder that the example registers
// under its name (UnityStandIn.Engine.Register); its build index is the order of registration.
using UnityStandIn;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return Engine.LoadSceneAsync(sceneName); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Engine.LoadSceneAsync(Engine.SceneAt(sceneBuildIndex)); }
    }
}

namespace UnityEngine
{
    /// <summary>progress stops at 0.9 while allowSceneActivation is false; then the scene loads and isDone is set.</summary>
    public class AsyncOperation
    {
        internal string scene;

        public bool allowSceneActivation = true;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}
