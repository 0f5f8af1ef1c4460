// Stand-in for the Unity engine's object model: objects, components, the message lifecycle,
// coroutines and scenes. No engine runs here; the host (tests, the example) drives frames through
// UnityEngine.Host. Only the members the game's scripts call are written.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        /// <summary>
        /// The min and max are dropped in this stub. Unity's RangeAttribute keeps them in its min
        /// and max fields.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }

    public class MissingReferenceException : Exception { }

    /// <summary>Base of every engine object. A destroyed object compares equal to null, as in Unity.</summary>
    public class Object
    {
        string _name;
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        public static bool operator ==(Object x, Object y)
        {
            bool xn = (object)x == null || x.destroyed, yn = (object)y == null || y.destroyed;
            if (xn || yn) return xn && yn;
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) { return !(x == y); }
        public override bool Equals(object o) { return o is Object other ? this == other : (o == null && destroyed); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static Object Instantiate(Object original) { return Instantiate(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }

        /// <summary>Deep-copies the hierarchy; references inside it point at the copies.</summary>
        public static Object Instantiate(Object original, Transform parent)
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            copy.sceneName = SceneManager.SceneForNewObjects;
            Host.objects.AddRange(copy.transform.Tree().Select(t => t.gameObject));
            foreach (var pair in map.ToList())
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            if ((object)parent != null) copy.transform.SetParent(parent, false);
            Lifecycle.Sync(copy);
            return original is Component ? map[original] : copy;
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, false);
            copy.activeSelfField = source.activeSelfField;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var comp in source.components.Skip(1))
            {
                var clone = (Component)Activator.CreateInstance(comp.GetType(), true);
                clone.go = copy;
                copy.components.Add(clone);
                map[comp] = clone;
                if (comp is Behaviour b) ((Behaviour)clone).enabledField = b.enabledField;
            }
            copy.transform.sizeDelta = source.transform.sizeDelta;
            foreach (var child in source.transform.children)
            {
                var childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.parentField = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly)
                        f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var mapped) ? mapped : o;
            // The clone gets a new, empty event in this stub. Unity's Instantiate copies the
            // persistent listeners that were set in the Inspector.
            if (value is UnityEventBase e) return Activator.CreateInstance(e.GetType());
            if (value is Array a)
            {
                var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            // Any other object, such as an instance of a serializable class, is shared by
            // reference between the original and the clone in this stub. Unity's Instantiate gives
            // the clone its own copy.
            return value;
        }

        /// <summary>Destroys at once; OnDisable runs first on what was enabled.</summary>
        public static void Destroy(Object obj)
        {
            // Here the object is gone before Destroy returns. In Unity, destruction is deferred
            // until the end of the current frame. Destroying a Transform silently does nothing
            // here, whereas Unity logs an error.
            if (obj == null) return;
            if (obj is GameObject go)
            {
                Lifecycle.Disable(go);
                go.transform.DetachFromParent();
                foreach (var g in go.transform.Tree().Select(t => t.gameObject).ToList())
                {
                    // No OnDestroy message is sent to the destroyed behaviours in this stub. Unity
                    // calls OnDestroy on each of them after OnDisable.
                    foreach (var comp in g.components) comp.destroyed = true;
                    g.destroyed = true;
                    Host.objects.Remove(g);
                }
            }
            else if (obj is Component comp && !(comp is Transform))
            {
                if (comp is MonoBehaviour mb && mb.enabledCalled) { mb.enabledCalled = false; Lifecycle.Send(mb, "OnDisable"); }
                comp.destroyed = true;
                comp.gameObject.components.Remove(comp);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c.gameObject : (GameObject)target;
            go.transform.root.gameObject.sceneName = SceneManager.DontDestroyScene;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal string sceneName;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            components.Add(new RectTransform { go = this });
            if (inScene)
            {
                sceneName = SceneManager.SceneForNewObjects;
                Host.objects.Add(this);
            }
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)components[0]; } }
        public Scene scene { get { return SceneManager.GetSceneByName(transform.root.gameObject.sceneName); } }
        public bool activeSelf { get { return activeSelfField; } }
        public bool activeInHierarchy
        {
            get { return activeSelfField && ((object)transform.parent == null ? Host.objects.Contains(this) : transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelfField == value) return;
            activeSelfField = value;
            if (value) Lifecycle.Sync(this); else Lifecycle.Disable(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>Adds what [RequireComponent] asks for first, then Awake and OnEnable if active.</summary>
        public Component AddComponent(Type type)
        {
            adding.Add(type);
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(req.m_Type0) == null && !adding.Contains(req.m_Type0))
                    AddComponent(req.m_Type0);
            adding.Remove(type);
            if (type == typeof(RectTransform) || type == typeof(Transform)) return transform;
            var comp = (Component)Activator.CreateInstance(type, true);
            comp.go = this;
            components.Add(comp);
            Lifecycle.Sync(this, comp);
            return comp;
        }
        readonly HashSet<Type> adding = new HashSet<Type>();

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return transform.Tree().Select(t => t.gameObject).Where(g => includeInactive || g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<T>()).ToArray();
        }
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; (object)t != null; t = t.parent)
                if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent<T>() is T found) return found;
            return default(T);
        }

        /// <summary>Finds an active object by name in the loaded scenes.</summary>
        public static GameObject Find(string name)
        {
            return Host.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get { return parentField; } }
        public Transform root { get { return (object)parentField == null ? this : parentField.root; } }
        public Transform GetChild(int index) { return children[index]; }
        public int GetSiblingIndex() { return (object)parentField == null ? 0 : parentField.children.IndexOf(this); }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        public void SetSiblingIndex(int index)
        {
            if ((object)parentField == null) return;
            parentField.children.Remove(this);
            parentField.children.Insert(Math.Min(index, parentField.children.Count), this);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            bool wasActive = gameObject.activeInHierarchy;
            DetachFromParent();
            parentField = p;
            if ((object)p != null) p.children.Add(this);
            if (gameObject.activeInHierarchy) Lifecycle.Sync(gameObject);
            else if (wasActive) Lifecycle.Disable(gameObject);
        }

        internal void DetachFromParent()
        {
            if ((object)parentField != null) parentField.children.Remove(this);
            else gameObject.sceneName = gameObject.sceneName ?? SceneManager.SceneForNewObjects;
            parentField = null;
        }

        internal IEnumerable<Transform> Tree()
        {
            yield return this;
            foreach (var child in children.ToList())
                foreach (var t in child.Tree()) yield return t;
        }

        public Vector2 sizeDelta { get; set; }
    }

    public sealed class RectTransform : Transform { }

    public class Behaviour : Component
    {
        internal bool enabledField = true;

        public bool enabled
        {
            get { return enabledField; }
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                Lifecycle.Sync(gameObject, this);
            }
        }
        public bool isActiveAndEnabled { get { return enabledField && go.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, enabledCalled, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Coroutine.Start(this, routine); }

        public Coroutine StartCoroutine(string methodName)
        {
            var method = Lifecycle.Find(GetType(), methodName);
            return Coroutine.Start(this, (IEnumerator)method.Invoke(this, null));
        }

        public static void print(object message) { Debug.Log(message); }
    }

    /// <summary>Sends the engine messages (found by name, private and inherited ones included).</summary>
    internal static class Lifecycle
    {
        static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Find(Type type, string name)
        {
            if (cache.TryGetValue((type, name), out var found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name);
            return cache[(type, name)] = found;
        }

        internal static void Send(MonoBehaviour target, string message, params object[] args)
        {
            var method = Find(target.GetType(), message);
            if (method == null) return;
            try { method.Invoke(target, method.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        /// <summary>Brings every behaviour in the tree to its state: Awake once when first active, then OnEnable/OnDisable.</summary>
        internal static void Sync(GameObject root, Component only = null)
        {
            foreach (var t in root.transform.Tree().ToList())
                foreach (var comp in t.gameObject.components.ToList())
                {
                    if (!(comp is MonoBehaviour mb) || (only != null && comp != only) || mb.destroyed) continue;
                    bool active = mb.gameObject.activeInHierarchy;
                    if (active && !mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
                    if (mb.destroyed) continue;
                    if (active && mb.enabledField && !mb.enabledCalled) { mb.enabledCalled = true; Send(mb, "OnEnable"); }
                    else if ((!active || !mb.enabledField) && mb.enabledCalled) { mb.enabledCalled = false; Send(mb, "OnDisable"); }
                }
        }

        internal static void Disable(GameObject root)
        {
            foreach (var t in root.transform.Tree().ToList())
                foreach (var comp in t.gameObject.components.ToList())
                    if (comp is MonoBehaviour mb && mb.enabledCalled && !mb.destroyed)
                    {
                        mb.enabledCalled = false;
                        Send(mb, "OnDisable");
                    }
        }

        internal static List<MonoBehaviour> Behaviours()
        {
            return Host.objects.ToList().SelectMany(g => g.components.ToList()).OfType<MonoBehaviour>().ToList();
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public class AsyncOperation : YieldInstruction { }

    /// <summary>A running coroutine: stepped once a frame by Host.Frame.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal static readonly List<Coroutine> running = new List<Coroutine>();
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitingOn;
        float waitStart;
        int waitFrame = -1;

        Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine(owner, routine);
            if (co.Step()) running.Add(co);
            return co;
        }

        internal static void StepAll()
        {
            foreach (var co in running.ToList())
                if (co.owner == null || !co.owner.gameObject.activeInHierarchy || !co.Step()) running.Remove(co);
        }

        /// <summary>Runs until the next wait; false once finished.</summary>
        bool Step()
        {
            if (waitFrame == Host.frameCount) return true;
            if (waitingOn is WaitForSeconds w && Time.time < waitStart + w.seconds) return true;
            if (waitingOn is CustomYieldInstruction c && c.keepWaiting) return true;
            waitingOn = null;
            while (stack.Count > 0)
            {
                var top = stack.Peek();
                if (!top.MoveNext()) { stack.Pop(); continue; }
                var current = top.Current;
                if (current is IEnumerator nested && !(current is CustomYieldInstruction)) { stack.Push(nested); continue; }
                waitingOn = current;
                waitStart = Time.time;
                waitFrame = Host.frameCount;
                return true;
            }
            return false;
        }
    }

    /// <summary>What only the host (tests, the example) uses: frames, reset and what the game asked of the device.</summary>
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly List<string> OpenedURLs = new List<string>();
        public static bool QuitCalled;
        internal static int frameCount;

        /// <summary>Pending Starts, then Update with the given keys down, time, coroutines, scene loads.</summary>
        public static void Frame(float seconds = 0.02f, params KeyCode[] keys)
        {
            frameCount++;
            foreach (var mb in Lifecycle.Behaviours())
                if (!mb.started && mb.awoken && mb.isActiveAndEnabled && !mb.destroyed) { mb.started = true; Lifecycle.Send(mb, "Start"); }
            keysDown.Clear();
            keysDown.UnionWith(keys);
            // Only Start, Update and the coroutines run each frame in this stub. LateUpdate and
            // FixedUpdate are never sent, unlike in Unity, which calls them every frame.
            foreach (var mb in Lifecycle.Behaviours())
                if (mb.started && mb.isActiveAndEnabled && !mb.destroyed) Lifecycle.Send(mb, "Update");
            keysDown.Clear();
            Time.time += seconds;
            Coroutine.StepAll();
            SceneManager.ProcessPending();
        }

        /// <summary>Destroys everything and clears PlayerPrefs, scenes, time and device settings.</summary>
        public static void Reset()
        {
            foreach (var go in objects.Where(g => (object)g.transform.parent == null).ToList())
            {
                try { Object.Destroy(go); } catch (Exception) { }
            }
            objects.Clear();
            Coroutine.running.Clear();
            SceneManager.ResetScenes();
            PlayerPrefs.DeleteAll();
            Resources.cache.Clear();
            Time.time = 0;
            OpenedURLs.Clear();
            QuitCalled = false;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Application.systemLanguage = SystemLanguage.English;
            SystemInfo.deviceModel = "Stand-in Phone";
            Camera.main.aspect = 16f / 9f;
            EventSystems.EventSystem.current = null;
        }

        /// <summary>Makes an object as a scene would: inactive while its fields are set, then active.</summary>
        public static T Make<T>(string name, Transform parent = null, Action<T> setup = null) where T : Component
        {
            var go = new GameObject(name);
            go.SetActive(false);
            if ((object)parent != null) go.transform.SetParent(parent, false);
            var comp = go.AddComponent<T>();
            setup?.Invoke(comp);
            go.SetActive(true);
            return comp;
        }

        internal static void Quit()
        {
            QuitCalled = true;
            foreach (var mb in Lifecycle.Behaviours()) if (mb.isActiveAndEnabled) Lifecycle.Send(mb, "OnApplicationQuit");
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public bool isLoaded { get; internal set; }
    }

    /// <summary>Scene loads take effect at the end of the frame; the host builds each scene in sceneLoaded.</summary>
    public static class SceneManager
    {
        internal const string DontDestroyScene = "DontDestroyOnLoad";
        static readonly List<string> loaded = new List<string>();
        static readonly List<(string name, LoadSceneMode? mode)> pending = new List<(string, LoadSceneMode?)>();
        static string active, loading;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        internal static string SceneForNewObjects { get { return loading ?? active; } }

        public static Scene GetActiveScene() { return GetSceneByName(active); }
        public static Scene GetSceneByName(string name) { return new Scene { name = name, isLoaded = loaded.Contains(name) }; }

        public static void LoadScene(string sceneName) { pending.Add((sceneName, LoadSceneMode.Single)); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            pending.Add((sceneName, mode));
            return new AsyncOperation();
        }
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            pending.Add((sceneName, null));
            return new AsyncOperation();
        }

        internal static void ProcessPending()
        {
            var work = pending.ToList();
            pending.Clear();
            foreach (var (name, mode) in work)
            {
                if (mode == null) { Unload(name); continue; }
                if (mode == LoadSceneMode.Single)
                {
                    foreach (var s in loaded.ToList()) Unload(s);
                    active = name;
                }
                loaded.Add(name);
                loading = name;
                try { sceneLoaded?.Invoke(GetSceneByName(name), mode.Value); }
                finally { loading = null; }
                // Unlike Unity, this stub sends OnLevelWasLoaded only to behaviours in the
                // DontDestroyOnLoad scene and only on Single loads, and it always passes level
                // index 0. Unity sends it to all active behaviours, including those in the new
                // scene, and passes the scene's build index.
                if (mode == LoadSceneMode.Single)
                    foreach (var mb in Lifecycle.Behaviours())
                        if (mb.gameObject.transform.root.gameObject.sceneName == DontDestroyScene && mb.isActiveAndEnabled)
                            Lifecycle.Send(mb, "OnLevelWasLoaded", 0);
            }
        }

        static void Unload(string name)
        {
            foreach (var go in Host.objects.Where(g => (object)g.transform.parent == null && g.sceneName == name).ToList())
                Object.Destroy(go);
            loaded.Remove(name);
            if (active == name) active = loaded.FirstOrDefault();
        }

        internal static void ResetScenes()
        {
            loaded.Clear();
            pending.Clear();
            sceneLoaded = null;
            active = "Preloader";
            loaded.Add(active);
            loading = null;
        }

        static SceneManager() { ResetScenes(); }
    }
}
