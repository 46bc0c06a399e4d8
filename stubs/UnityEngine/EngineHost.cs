// Stand-in for the Unity engine: the frame runner that the host program calls in place of Unity's
// player loop, with the few settings that Unity takes from its project and device.
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        public const float frameTime = 1f / 60f;
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<AsyncOperation> pendingLoads = new List<AsyncOperation>();

        /// <summary>The scenes in build order.</summary>
        public static string[] buildScenes { get { return SceneManager.buildScenes; } set { SceneManager.buildScenes = value; } }

        /// <summary>Where PlayerPrefs keeps its file; it is read again at next use.</summary>
        public static string prefsPath
        {
            get { return PlayerPrefs.path; }
            set { PlayerPrefs.path = value; PlayerPrefs.values = null; }
        }

        /// <summary>This frame's touches, as the device reports them.</summary>
        public static Touch[] touches { get { return Input.current; } set { Input.current = value ?? new Touch[0]; } }

        /// <summary>Destroys every object and starts time, touches and preferences afresh.</summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.all.ToArray()) if (go.transform.parent == null) Object.Destroy(go);
            coroutines.Clear();
            pendingLoads.Clear();
            Time.preciseTime = 0;
            Time.frameCount = 0;
            Time.timeScale = 1;
            touches = null;
            PlayerPrefs.values = null;
        }

        /// <summary>One frame: pending scene loads, Start, Update, then the coroutines that are due.</summary>
        public static void Frame()
        {
            Time.frameCount++;
            Time.deltaTime = frameTime * Time.timeScale;
            Time.preciseTime += Time.deltaTime;

            foreach (AsyncOperation op in pendingLoads.ToArray())
            {
                pendingLoads.Remove(op);
                SceneManager.Load(op.sceneIndex);
                op.isDone = true;
            }

            foreach (Component c in Object.FindObjectsOfType<MonoBehaviour>(false))
            {
                if (c.isLive && !c.started)
                {
                    c.started = true;
                    c.Message("Start");
                }
            }
            foreach (Component c in Object.FindObjectsOfType<MonoBehaviour>(false))
            {
                if (c.isLive && c.started) c.Message("Update");
            }

            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done || co.steppedFrame == Time.frameCount) continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) co.done = true;
                else if (Time.preciseTime + 1e-6 >= co.resumeAt) co.Step();
            }
            coroutines.RemoveAll(co => co.done);
        }

        internal static void StopCoroutinesOf(Component owner)
        {
            foreach (Coroutine co in coroutines) if ((object)co.owner == owner) co.done = true;
        }
    }
}
