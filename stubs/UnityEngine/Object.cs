// Stand-in for the Unity engine: objects, components and the life cycle that Unity runs on them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // A destroyed Object equals null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public override string ToString() { return name; }

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be passed here, since a component fails the cast with
            // InvalidCastException. Unity accepts a component, clones its whole GameObject and
            // returns the copy's matching component.
            return (T)(Object)((GameObject)(Object)original).Clone();
        }

        public static void Destroy(Object obj)
        {
            // Destruction happens at once here, so the object compares equal to null straight
            // after the call. Unity delays it until the end of the frame. Destroying a single
            // component here only sets its flag, with no OnDisable, while Unity sends OnDisable
            // and OnDestroy.
            if (obj is GameObject go) go.DestroyTree();
            else if (obj != null) obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : (GameObject)target;
            go.dontDestroy = true;
        }

        /// <summary>Every live GameObject or component of type T, inactive ones too when asked.</summary>
        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            var found = new List<T>();
            foreach (GameObject go in GameObject.all.ToArray())
            {
                if (!includeInactive && !go.activeInHierarchy) continue;
                if (go is T g) found.Add(g);
                foreach (Component c in go.components) if (c is T t) found.Add(t);
            }
            return found.ToArray();
        }

        internal Object ShallowCopy() { return (Object)MemberwiseClone(); }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool dontDestroy;

        public Transform transform { get; }
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Activator.CreateInstance(typeof(T), true);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy) c.Activate();
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components) if (c is T t) return t;
            return null;
        }

        public T[] GetComponents<T>() where T : class { return components.FindAll(c => c is T).ConvertAll(c => c as T).ToArray(); }

        public static GameObject Find(string name)
        {
            // Matches the whole name only. Unity's Find also takes a slash-separated path through
            // the hierarchy.
            foreach (GameObject go in all) if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that no object carries simply gives null. Unity throws for a tag that is not
            // defined in its tag list.
            foreach (GameObject go in all) if (go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            var tree = new List<GameObject>();
            Collect(tree);
            var was = tree.ConvertAll(go => go.activeInHierarchy);
            activeSelf = value;
            for (int i = 0; i < tree.Count; i++)
            {
                if (tree[i].activeInHierarchy == was[i]) continue;
                foreach (Component c in tree[i].components.ToArray())
                {
                    if (value) c.Activate();
                    else c.Deactivate();
                }
            }
        }

        /// <summary>Calls the named method on each script that has it, as an animation event does;
        /// a method that returns IEnumerator is started as a coroutine.</summary>
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                MethodInfo m = Component.FindMethod(c.GetType(), methodName, 1) ?? Component.FindMethod(c.GetType(), methodName, 0);
                if (m == null) continue;
                received = true;
                object[] args = new object[0];
                if (m.GetParameters().Length == 1)
                {
                    Type p = m.GetParameters()[0].ParameterType;
                    args = new[] { value == null || p.IsInstanceOfType(value) ? value : Convert.ChangeType(value, p, System.Globalization.CultureInfo.InvariantCulture) };
                }
                c.Invoke(m, args);
            }
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        internal void Collect(List<GameObject> tree)
        {
            tree.Add(this);
            foreach (Transform child in transform.children) child.gameObject.Collect(tree);
        }

        internal GameObject Clone()
        {
            // Copies only this object and its own components, without children and without a
            // parent. Components are shallow copies, so their reference fields still point at the
            // original's objects, whereas Unity clones the whole hierarchy and remaps references
            // inside it.
            var copy = new GameObject(name + "(Clone)") { tag = tag, layer = layer, activeSelf = activeSelf };
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components)
            {
                if (c is Transform) continue;
                var cc = (Component)c.ShallowCopy();
                cc.gameObject = copy;
                cc.awoken = cc.started = false;
                copy.components.Add(cc);
                if (copy.activeInHierarchy) cc.Activate();
            }
            return copy;
        }

        internal void DestroyTree()
        {
            if (destroyed) return;
            var tree = new List<GameObject>();
            Collect(tree);
            foreach (GameObject go in tree)
            {
                // Only OnDisable is sent, and OnDestroy is never called here, while Unity calls
                // OnDestroy on each script that was awoken.
                if (go.activeInHierarchy) foreach (Component c in go.components.ToArray()) c.Deactivate();
            }
            foreach (GameObject go in tree)
            {
                foreach (Component c in go.components) c.destroyed = true;
                go.destroyed = true;
                all.Remove(go);
            }
            transform.SetParent(null);
        }
    }

    public class Component : Object
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

        internal virtual bool isEnabled { get { return true; } }

        internal bool isLive { get { return !destroyed && awoken && isEnabled && gameObject.activeInHierarchy; } }

        // Awake once when first active, then OnEnable for an enabled behaviour.
        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                Message("Awake");
            }
            if (isEnabled && !destroyed) Message("OnEnable");
        }

        internal void Deactivate()
        {
            if (awoken && isEnabled) Message("OnDisable");
            EngineHost.StopCoroutinesOf(this);
        }

        internal void Message(string methodName)
        {
            MethodInfo m = FindMethod(GetType(), methodName, 0);
            if (m != null) Invoke(m, new object[0]);
        }

        internal void Invoke(MethodInfo m, object[] args)
        {
            object result;
            try
            {
                result = m.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the script's own exception, so a failing Awake, Start or Update stops
                // the caller, such as AddComponent or EngineHost.Frame. Unity logs the exception
                // and goes on with the other scripts.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            if (result is IEnumerator routine && this is MonoBehaviour mb) mb.StartCoroutine(routine);
        }

        internal static MethodInfo FindMethod(Type type, string methodName, int paramCount)
        {
            var key = (type, methodName, paramCount);
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == methodName && m.GetParameters().Length == paramCount) { found = m; break; }
                }
                if (found != null) break;
            }
            methods[key] = found;
            return found;
        }
    }

    public class Behaviour : Component
    {
        bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (awoken && !destroyed && gameObject.activeInHierarchy) Message(value ? "OnEnable" : "OnDisable");
            }
        }

        internal override bool isEnabled { get { return enabledFlag; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(routine, this);
            EngineHost.coroutines.Add(co);
            co.Step();
            return co;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine.done = true;
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        readonly IEnumerator routine;
        internal readonly MonoBehaviour owner;
        internal bool done;
        internal int steppedFrame;
        internal double resumeAt;

        internal Coroutine(IEnumerator routine, MonoBehaviour owner)
        {
            this.routine = routine;
            this.owner = owner;
        }

        // Runs to the next yield: null waits a frame, WaitForSeconds that much scaled time.
        internal void Step()
        {
            steppedFrame = Time.frameCount;
            if (!routine.MoveNext()) { done = true; return; }
            // Any other yielded value, including a Coroutine or an AsyncOperation, waits just one
            // frame here. Unity waits until that coroutine or load has finished.
            resumeAt = routine.Current is WaitForSeconds w ? Time.preciseTime + w.seconds : 0;
        }
    }
}
