// Stand-in for the Unity engine (not Unity): objects, components and messages, plain but enough to run the game's scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string objectName = string.Empty;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }

        public override bool Equals(object other) { return other is null ? !this : other is Object o && this == o; }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString() { return name; }

        public static Object Instantiate(Object original) { return Engine.Copy(original); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Copy(original); }

        public static void Destroy(Object obj) { Engine.Destroy(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // Unity's DontDestroyOnLoad works only on root objects and warns otherwise, but this
            // stub marks the root of whatever hierarchy the target sits in, so a child keeps its
            // whole tree across a scene load.
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool asset;
        internal bool keepOnLoad;
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get; }

        public GameObject(string name = "New Game Object", params Type[] types)
        {
            this.name = name;
            transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.roots.Add(this);
            foreach (Type type in types.Where(t => t != typeof(RectTransform))) AddComponent(type);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            List<GameObject> tree = Engine.Tree(this);
            List<bool> before = tree.Select(go => go.activeInHierarchy).ToList();
            active = value;
            for (int i = 0; i < tree.Count; i++)
                if (tree[i].activeInHierarchy != before[i]) Engine.ActivationChanged(tree[i], !before[i]);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes<RequireComponent>(true))
                if (GetComponent(required.type) == null) AddComponent(required.type);
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            Engine.Added(component);
            return component;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }

        public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }

        /// <summary>
        /// This stub only compares the strings, while Unity logs an error when the tag is not
        /// defined.
        /// </summary>
        public bool CompareTag(string value) { return tag == value; }

        public void SendMessage(string methodName, object value)
        {
            // A missing receiver is silently ignored here, while Unity's SendMessage with this
            // overload logs an error when no component has the method.
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>()) Engine.Send(behaviour, methodName, value);
        }

        /// <summary>
        /// This stub matches the plain name only, so a path such as "Target/Health" finds nothing,
        /// while Unity's Find follows a slash-separated path.
        /// </summary>
        public static GameObject Find(string name) { return Engine.Live().FirstOrDefault(go => go.name == name); }

        /// <summary>
        /// A tag that is not defined gives null in this stub, here and in FindGameObjectsWithTag,
        /// unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Engine.Live().FirstOrDefault(go => go.tag == tag); }

        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Live().Where(go => go.tag == tag).ToArray(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public bool CompareTag(string value) { return gameObject.tag == value; }

        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return Engine.Tree(gameObject).Where(go => includeInactive || go.activeInHierarchy || go == gameObject)
                .SelectMany(go => go.GetComponents<T>()).ToArray();
        }

        /// <summary>
        /// This stub also returns components on inactive objects, while Unity's
        /// GetComponentInParent without arguments skips them.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour behaviour && behaviour.awoken && gameObject.activeInHierarchy)
                    Engine.Send(behaviour, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal readonly List<Coroutine> routines = new List<Coroutine>();

        /// <summary>
        /// Unity refuses to start a coroutine on an inactive object and logs an error, but this
        /// stub starts it anyway and runs its first step at once.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, body = routine };
            routines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine coroutine in routines) coroutine.done = true;
            routines.Clear();
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Pending { owner = this, method = methodName, at = Time.time + time });
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator body;
        internal bool done;
        internal object wait;
        internal int mark;
        internal float until;

        internal void Step()
        {
            try
            {
                if (!body.MoveNext()) { Finish(); return; }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                Finish();
                return;
            }
            wait = body.Current;
            switch (wait)
            {
                case WaitForSeconds w: until = Time.time + w.seconds; break;
                case WaitForSecondsRealtime w: until = Time.unscaledTime + w.seconds; break;
                case WaitForFixedUpdate _: mark = Engine.fixedSteps; break;
                case WaitForEndOfFrame _: mark = Engine.frameEnds; break;
                default: mark = Time.frameCount; break;
            }
        }

        internal bool Ready(string phase)
        {
            switch (wait)
            {
                case WaitForFixedUpdate _: return phase == "fixed" && Engine.fixedSteps > mark;
                case WaitForEndOfFrame _: return phase == "end" && Engine.frameEnds > mark;
                case WaitForSeconds _: return phase == "update" && Time.time >= until;
                case WaitForSecondsRealtime _: return phase == "update" && Time.unscaledTime >= until;
                case Coroutine other: return phase == "update" && other.done;
                default: return phase == "update" && Time.frameCount > mark;
            }
        }

        private void Finish()
        {
            done = true;
            owner.routines.Remove(this);
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    /// <summary>The host's side of the engine: frames, scene objects and messages (no such class in Unity).</summary>
    public static class Engine
    {
        internal class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public float at;
        }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Action> nextFrame = new List<Action>();
        private static readonly List<Object> doomed = new List<Object>();
        private static readonly List<Component> sleeping = new List<Component>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        private static int loading;
        internal static int fixedSteps;
        internal static int frameEnds;

        /// <summary>Clears every object, the clock and the input: a fresh engine (for tests).</summary>
        public static void Reset()
        {
            foreach (GameObject go in roots.ToList()) foreach (GameObject child in Tree(go)) { child.destroyed = true; child.components.ForEach(c => c.destroyed = true); }
            roots.Clear();
            behaviours.Clear();
            invokes.Clear();
            nextFrame.Clear();
            doomed.Clear();
            sleeping.Clear();
            loading = 0;
            Time.Reset();
            Application.quitRequested = false;
            Input.held.Clear();
            Input.previous.Clear();
            Resources.prefabs.Clear();
            SceneManagement.SceneManager.Reset();
            PlayerPrefs.Load();
        }

        /// <summary>Objects built between BeginLoad and EndLoad wake together, as a scene's objects do when it loads.</summary>
        public static void BeginLoad() { loading++; }

        public static void EndLoad()
        {
            if (--loading > 0) return;
            List<Component> woken = sleeping.ToList();
            sleeping.Clear();
            foreach (Component component in woken) Wake(component);
        }

        /// <summary>Runs an action at the start of the next frame (what a service answers later).</summary>
        internal static void Later(Action action) { nextFrame.Add(action); }

        /// <summary>Makes a built object an asset (a prefab): it gets no messages and no scene finds it.</summary>
        public static void MakeAsset(GameObject go)
        {
            roots.Remove(go);
            foreach (GameObject part in Tree(go)) part.asset = true;
        }

        /// <summary>Runs one frame of the given length.</summary>
        public static void Frame(float seconds)
        {
            Time.Advance(seconds);
            Input.NextFrame();
            foreach (Action action in nextFrame.ToList()) { nextFrame.Remove(action); action(); }
            foreach (MonoBehaviour b in Running(false)) if (!b.started) { b.started = true; Send(b, "Start"); }
            // FixedUpdate runs exactly once per Frame whatever its length, while Unity runs it
            // zero or more times to keep pace with its fixed timestep.
            foreach (MonoBehaviour b in Running(true)) Send(b, "FixedUpdate");
            fixedSteps++;
            Resume("fixed");
            foreach (MonoBehaviour b in Running(true)) Send(b, "Update");
            Resume("update");
            foreach (Pending call in invokes.Where(p => p.at <= Time.time).ToList())
            {
                invokes.Remove(call);
                if (call.owner) Send(call.owner, call.method);
            }
            foreach (Animator animator in Live().SelectMany(go => go.GetComponents<Animator>()).ToList()) animator.Evaluate();
            foreach (MonoBehaviour b in Running(true)) Send(b, "LateUpdate");
            frameEnds++;
            Resume("end");
            Flush();
            SceneManagement.SceneManager.LoadPending();
        }

        internal static void Flush()
        {
            foreach (Object obj in doomed.ToList()) Remove(obj);
            doomed.Clear();
        }

        /// <summary>What Unity does at quit: every object is destroyed.</summary>
        public static void Quit()
        {
            foreach (GameObject go in roots.ToList()) Remove(go);
        }

        /// <summary>For the host: the newest scene object of that name, active or not, an active one first.</summary>
        public static GameObject FindAny(string name)
        {
            List<GameObject> all = roots.ToList().SelectMany(Tree).Where(go => go.name == name).ToList();
            return all.LastOrDefault(go => go.activeInHierarchy) ?? all.LastOrDefault();
        }

        internal static IEnumerable<GameObject> Live()
        {
            return roots.ToList().SelectMany(Tree).Where(go => go.activeInHierarchy);
        }

        internal static List<GameObject> Tree(GameObject go)
        {
            List<GameObject> list = new List<GameObject> { go };
            foreach (Transform child in go.transform.children.ToList()) list.AddRange(Tree(child.gameObject));
            return list;
        }

        private static List<MonoBehaviour> Running(bool startedOnly)
        {
            return behaviours.Where(b => !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy && (!startedOnly || b.started)).ToList();
        }

        private static void Resume(string phase)
        {
            foreach (MonoBehaviour b in behaviours.ToList())
                foreach (Coroutine routine in b.routines.ToList())
                    if (!routine.done && !b.destroyed && routine.Ready(phase)) routine.Step();
        }

        internal static void Added(Component component)
        {
            if (component is MonoBehaviour behaviour) behaviours.Add(behaviour);
            if (loading > 0) sleeping.Add(component);
            else Wake(component);
        }

        private static void Wake(Component component)
        {
            if (component.destroyed || component.gameObject.asset || !(component is MonoBehaviour behaviour)) return;
            if (!behaviour.gameObject.activeInHierarchy || behaviour.awoken) return;
            behaviour.awoken = true;
            Send(behaviour, "Awake");
            if (behaviour.enabled && !behaviour.destroyed) Send(behaviour, "OnEnable");
        }

        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
            {
                if (go.asset) continue;
                if (nowActive)
                {
                    if (loading > 0) { sleeping.Add(behaviour); continue; }
                    if (!behaviour.awoken) Wake(behaviour);
                    else if (behaviour.enabled) Send(behaviour, "OnEnable");
                }
                else
                {
                    behaviour.StopAllCoroutines();
                    if (behaviour.awoken && behaviour.enabled) Send(behaviour, "OnDisable");
                }
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject || obj is Component) doomed.Add(obj);
            else obj.destroyed = true;
        }

        private static void Remove(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is Component component)
            {
                Silence(component);
                component.gameObject.components.Remove(component);
                return;
            }
            GameObject go = (GameObject)obj;
            foreach (GameObject part in Tree(go))
            {
                foreach (Component c in part.components.ToList()) Silence(c);
                part.destroyed = true;
            }
            go.transform.SetParent(null);
            roots.Remove(go);
        }

        private static void Silence(Component component)
        {
            if (component is MonoBehaviour behaviour)
            {
                behaviour.StopAllCoroutines();
                if (behaviour.awoken && behaviour.enabled && behaviour.gameObject.activeInHierarchy) Send(behaviour, "OnDisable");
                if (behaviour.awoken) Send(behaviour, "OnDestroy");
                behaviours.Remove(behaviour);
            }
            component.destroyed = true;
        }

        /// <summary>Calls the named method of a behaviour, on any access level, as Unity sends its messages.</summary>
        public static bool Send(MonoBehaviour target, string methodName, params object[] args)
        {
            Type type = target.GetType();
            MethodInfo method;
            if (!methods.TryGetValue((type, methodName, args.Length), out method))
            {
                for (Type t = type; method == null && t != null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
                methods[(type, methodName, args.Length)] = method;
            }
            if (method == null) return false;
            try
            {
                object result = method.Invoke(target, args);
                if (result is IEnumerator routine) target.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        internal static Object Copy(Object original)
        {
            if (original is Component component) return ((GameObject)Copy(component.gameObject)).GetComponent(component.GetType());
            GameObject source = (GameObject)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            BeginLoad();
            GameObject copy = CopyTree(source, null, map);
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            copy.name = source.name + "(Clone)";
            EndLoad();
            return copy;
        }

        private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
            map[source] = copy;
            copy.transform.SetParent(parent, false);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
                map[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in source.transform.children) CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
            // Unity copies only serialized fields, but this stub copies every instance field of
            // the component's own classes, private ones included. References into the copied tree
            // are remapped to the clones. Each UnityEvent is replaced by an empty one, so no
            // listener survives, while Unity keeps the persistent ones.
            for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(from);
                    if (value is Object o && map.ContainsKey(o)) value = map[o];
                    else if (value is Events.UnityEventBase) value = Activator.CreateInstance(value.GetType());
                    else if (value is IList list && value.GetType().IsGenericType)
                    {
                        IList fresh = (IList)Activator.CreateInstance(value.GetType());
                        foreach (object item in list) fresh.Add(item is Object io && map.ContainsKey(io) ? map[io] : item);
                        value = fresh;
                    }
                    field.SetValue(to, value);
                }
        }
    }
}
