// Plain stand-in of the Unity engine's scene loading. Scenes are not written here: the host's
// Engine.BuildScene makes a loaded scene's objects.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene activeScene;

        public static Scene GetActiveScene() => activeScene;

        /// <summary>Unloads the current scene's objects and makes sceneName the active scene.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.Unload();
            activeScene.name = sceneName;
            Engine.BuildScene?.Invoke(sceneName);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
            return new AsyncOperation();
        }
    }
}
