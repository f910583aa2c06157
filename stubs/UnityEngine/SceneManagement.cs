// Stand-in for the Unity engine: UnityEngine.SceneManagement over the scenes registered with Player.RegisterScene.
namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Only a name, unlike Unity's Scene.
    /// </summary>
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // takes effect at the end of the frame
        public static void LoadScene(string sceneName) => Engine.RequestLoad(sceneName);
        public static Scene GetActiveScene() => new Scene { name = Engine.currentScene };
    }
}
