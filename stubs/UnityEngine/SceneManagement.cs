// Stand-in for the engine: scene loading. A load takes effect at the end of the frame (Host.cs):
// the active scene changes, objects not kept by DontDestroyOnLoad are destroyed and sceneLoaded
// is raised, so a host can build the next scene.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        internal static Scene activeScene = new Scene { name = "0", buildIndex = 0 };
        internal static Scene? pending;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => activeScene;

        public static void LoadScene(int sceneBuildIndex) => pending = new Scene { name = sceneBuildIndex.ToString(), buildIndex = sceneBuildIndex };

        /// <summary>
        /// A scene loaded by name keeps the build index of the active scene when it has the same name.
        /// </summary>
        public static void LoadScene(string sceneName) => pending = new Scene { name = sceneName, buildIndex = sceneName == activeScene.name ? activeScene.buildIndex : -1 };

        public static void LoadSceneAsync(int sceneBuildIndex) => LoadScene(sceneBuildIndex);

        internal static void RaiseSceneLoaded(Scene scene) => sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
    }
}
