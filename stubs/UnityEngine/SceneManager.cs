// Stand-in for the Unity engine: scenes by build index or name. Loading destroys what is not kept
// with DontDestroyOnLoad and lets the host lay the new scene out through sceneLoaded.
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        internal int sceneIndex;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static string[] buildScenes = new string[0];
        internal static Scene active;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return active; }

        /// <summary>
        /// An unknown name gives -1, which Load turns into an ArgumentException; Unity only logs an
        /// error.
        /// </summary>
        public static void LoadScene(string sceneName) { Load(Array.IndexOf(buildScenes, sceneName)); }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var op = new AsyncOperation { sceneIndex = sceneBuildIndex };
            EngineHost.pendingLoads.Add(op);
            return op;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            // The mode is ignored: even Additive replaces the scene, as Single does.
            return LoadSceneAsync(Array.IndexOf(buildScenes, sceneName));
        }

        internal static void Load(int index)
        {
            if (index < 0 || index >= buildScenes.Length) throw new ArgumentException("Scene " + index + " is not in the build list");
            foreach (GameObject go in GameObject.all.ToArray())
            {
                if (go.transform.parent == null && !go.dontDestroy) Object.Destroy(go);
            }
            active = new Scene { name = buildScenes[index], buildIndex = index };
            if (sceneLoaded != null) sceneLoaded(active, LoadSceneMode.Single);
        }
    }
}
