// Stand-in for Unity's engine (UnityEngine.SceneManagement): scene loading through the host's registry.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.RequestLoad(sceneName);
        public static AsyncOperation LoadSceneAsync(string sceneName) => Host.RequestLoad(sceneName);
        public static Scene GetActiveScene() => new Scene { name = Host.ActiveSceneName };
    }
}
