// A plain stand-in for the Unity engine that lets the game's scripts run; it is not the engine.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
        public int buildIndex { get; }

        public Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }
    }

    /// <summary>
    /// A load happens at the end of the frame it was asked for in.
    /// </summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            int index = Host.scenes.FindIndex(scene => scene.name == sceneName);
            if (index < 0)
            {
                Debug.LogError("Scene '" + sceneName + "' is not in the build settings.");
                return;
            }
            LoadScene(index);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Host.pendingScene = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            return new Scene(Host.scenes[Host.activeScene].name, Host.activeScene);
        }
    }
}
