// Stands in for Unity's UnityEngine.SceneManagement: the scenes in build order, each a builder of its objects,
// and the load of one, which replaces the loaded scene at the end of the frame.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        // Filled by the host: the scenes in build order.
        public static (string name, Action build)[] buildScenes = { };
        internal static int pendingIndex = -1;
        static int loadedIndex = -1;

        public static Scene GetActiveScene()
        {
            return new Scene { name = loadedIndex < 0 ? null : buildScenes[loadedIndex].name, buildIndex = loadedIndex };
        }

        public static void LoadScene(string sceneName)
        {
            // An unknown name loads nothing here; Unity logs an error.
            LoadScene(Array.FindIndex(buildScenes, scene => scene.name == sceneName));
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            pendingIndex = sceneBuildIndex;
        }

        internal static void Load()
        {
            loadedIndex = pendingIndex;
            pendingIndex = -1;
            buildScenes[loadedIndex].build();
        }
    }
}
