// Stand-in for the Unity engine's scene loading (not the engine itself): scenes come from the list
// that the host registered (Host.AddScene); a load happens at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Host.pendingScene = Host.SceneIndex(sceneName); }

        public static void LoadScene(int sceneBuildIndex) { Host.pendingScene = sceneBuildIndex; }

        public static void LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) { Host.pendingScene = sceneBuildIndex; }

        /// <summary>Only one scene is ever loaded, and the only loaded scene is not unloaded.</summary>
        public static void UnloadSceneAsync(int sceneBuildIndex) { }

        public static Scene GetActiveScene() => new Scene { buildIndex = Host.activeScene };
    }
}
