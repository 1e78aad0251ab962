// Stand-in for the Unity engine's object model, life cycle and frame loop (UnityEngine): plain,
// with no rendering. Loop is the stand-in's own entry for the host program, which does the
// engine's part: it builds the scenes, runs frames and sends the application messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return ReferenceEquals(this, other); }

        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        /// <summary>
        /// Clones a hierarchy as a root object of the scene; see Loop.Clone.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject clone = Loop.Clone(original);
            Loop.Wake(clone);
            return clone;
        }

        /// <summary>
        /// Removes the object with its children at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject target && !Loop.doomed.Contains(target)) Loop.doomed.Add(target);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool isAsset;

        public Transform transform { get; private set; }
        public string tag { get; set; } = "Untagged";

        /// <summary>
        /// As in Unity, typeof(RectTransform) among the types gives the object a RectTransform.
        /// </summary>
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Loop.objects.Add(this);
            foreach (Type type in types.Where(t => t != typeof(RectTransform))) AddComponent(type);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal bool inScene { get { return !destroyed && !Root().isAsset; } }

        internal GameObject Root()
        {
            Transform t = transform;
            while (t.parent != null) t = t.parent;
            return t.gameObject;
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (value) Loop.Wake(this);
            else Loop.routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = Loop.Attach(this, type);
            Loop.Wake(this);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        /// <summary>
        /// The active object of the scene with that name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Loop.objects.FirstOrDefault(o => o.name == name && o.inScene && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// Runs the body to its first yield now; the loop resumes it after a WaitForSeconds in
        /// scaled time, or on the next frame after a null.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, body = routine };
            if (coroutine.Step()) Loop.routines.Add(coroutine);
            return coroutine;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator body;
        internal double until;
        internal int frame;

        internal bool Step()
        {
            if (!body.MoveNext()) return false;
            var wait = body.Current as WaitForSeconds;
            until = wait == null ? 0 : Time.elapsed + wait.seconds;
            frame = Loop.frameCount;
            return true;
        }

        internal bool Due()
        {
            return frame < Loop.frameCount && Time.elapsed + 1e-6 >= until;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public const float fixedDeltaTime = 0.02f;

        /// <summary>
        /// The frame's scaled length; the fixed step inside FixedUpdate and the physics messages.
        /// </summary>
        public static float deltaTime;
        public static float timeScale = 1;
        internal static double elapsed;
        internal static double fixedElapsed;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    /// <summary>
    /// The stand-in's frame loop, for the host program: scenes, life-cycle calls, coroutines,
    /// end-of-frame destroys and application messages.
    /// </summary>
    public static class Loop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static int frameCount;
        static bool loading;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// The objects of the scene, prefabs left out, in the order they were made.
        /// </summary>
        public static IEnumerable<GameObject> sceneObjects { get { return objects.Where(o => o.inScene).ToList(); } }

        /// <summary>
        /// Loads a scene at once: destroys every object, runs the builder of that build index
        /// and wakes the new objects in the order they were added.
        /// </summary>
        public static void Load(int index)
        {
            foreach (Component c in objects.SelectMany(o => o.components)) c.destroyed = c.gameObject.destroyed = true;
            objects.Clear();
            scripts.Clear();
            routines.Clear();
            doomed.Clear();
            Physics.touching.Clear();
            loading = true;
            try { SceneManager.builders[index](); }
            finally { loading = false; }
            foreach (MonoBehaviour script in scripts.ToList()) Wake(script);
        }

        /// <summary>
        /// Runs one frame: the fixed steps that fit, the Starts due, Update, the coroutines due,
        /// then the end-of-frame destroys and scene load.
        /// </summary>
        public static void Frame(float seconds)
        {
            frameCount++;
            Input.BeginFrame();
            double scaled = seconds * Time.timeScale;
            Time.elapsed += scaled;
            StartDue();
            while (Time.fixedElapsed + Time.fixedDeltaTime <= Time.elapsed + 1e-6)
            {
                Time.fixedElapsed += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (MonoBehaviour script in Live()) Call(script, "FixedUpdate");
                Physics.Step();
                StartDue();
            }
            Time.deltaTime = (float)scaled;
            StartDue();
            foreach (MonoBehaviour script in Live()) Call(script, "Update");
            foreach (Coroutine routine in routines.ToList())
            {
                if (!routines.Contains(routine) || !routine.Due()) continue;
                if (!routine.Step()) routines.Remove(routine);
            }
            EndFrame();
        }

        /// <summary>
        /// Runs frames of the given length for the given number of seconds.
        /// </summary>
        public static void Run(float seconds, float frame = 1 / 30f)
        {
            for (float t = 0; t < seconds - 1e-4f && !Application.quitting; t += frame) Frame(frame);
        }

        /// <summary>
        /// Sends a message to every active script that has a method of that name.
        /// </summary>
        public static void Send(string message, params object[] args)
        {
            foreach (MonoBehaviour script in scripts.ToList())
            {
                if (script.isActiveAndEnabled) Call(script, message, args);
            }
        }

        static void EndFrame()
        {
            foreach (GameObject o in doomed.ToList())
            {
                foreach (Transform t in o.transform.Subtree())
                {
                    t.gameObject.destroyed = true;
                    foreach (Component c in t.gameObject.components) c.destroyed = true;
                }
                o.transform.parent?.children.Remove(o.transform);
            }
            if (doomed.Count > 0)
            {
                doomed.Clear();
                objects.RemoveAll(o => o.destroyed);
                scripts.RemoveAll(s => s.destroyed);
                routines.RemoveAll(r => r.owner.destroyed);
            }
            if (SceneManager.pending >= 0)
            {
                int index = SceneManager.pending;
                SceneManager.pending = -1;
                Load(index);
            }
        }

        static List<MonoBehaviour> Live()
        {
            return scripts.Where(s => s.started && s.isActiveAndEnabled && s.gameObject.inScene).ToList();
        }

        static void StartDue()
        {
            foreach (MonoBehaviour script in scripts.ToList())
            {
                if (script.started || !script.awoken || !script.isActiveAndEnabled || !script.gameObject.inScene) continue;
                script.started = true;
                Call(script, "Start");
            }
        }

        internal static Component Attach(GameObject owner, Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = owner;
            owner.components.Add(component);
            if (component is MonoBehaviour script) scripts.Add(script);
            return component;
        }

        /// <summary>
        /// Calls Awake on the scripts under the object that are active for the first time, unless a
        /// scene is being built.
        /// </summary>
        internal static void Wake(GameObject root)
        {
            if (loading || !root.inScene) return;
            foreach (Transform t in root.transform.Subtree())
            {
                foreach (MonoBehaviour script in t.gameObject.components.OfType<MonoBehaviour>().ToList()) Wake(script);
            }
        }

        static void Wake(MonoBehaviour script)
        {
            if (script.awoken || !script.gameObject.activeInHierarchy || !script.gameObject.inScene) return;
            script.awoken = true;
            Call(script, "Awake");
        }

        /// <summary>
        /// Calls the method of that name if the script has one, found by name as Unity does, with
        /// the arguments that its parameters take.
        /// </summary>
        internal static void Call(MonoBehaviour script, string name, params object[] args)
        {
            Type type = script.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= args.Length);
                }
                methods[(type, name)] = method;
            }
            if (method == null) return;
            try
            {
                object result = method.Invoke(script, args.Take(method.GetParameters().Length).ToArray());
                if (result is IEnumerator routine) script.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        /// <summary>
        /// Clones a hierarchy: same names, tags, active flags and local transforms; each component
        /// made anew, with the original's public and [SerializeField] fields copied and the
        /// references that point inside the hierarchy pointed at the clones.
        /// </summary>
        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(original, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component source && !(source is Transform)) CopyFields(source, (Component)pair.Value, map);
            }
            return clone;
        }

        static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(original.name, original.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            clone.tag = original.tag;
            clone.active = original.active;
            Transform from = original.transform, to = clone.transform;
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            map[original] = clone;
            map[from] = to;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                map[component] = Attach(clone, component.GetType());
            }
            foreach (Transform child in from.children.ToList())
            {
                GameObject childClone = CloneTree(child.gameObject, map);
                childClone.transform.AttachTo(to);
            }
            return clone;
        }

        static void CopyFields(Component source, Component target, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsPublic || field.IsDefined(typeof(SerializeField)))
                    {
                        field.SetValue(target, Remap(field.GetValue(source), map));
                    }
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj && map.TryGetValue(obj, out Object mapped)) return mapped;
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            return value;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene builders by build index; the host fills this list.
        /// </summary>
        public static readonly List<Action> builders = new List<Action>();
        internal static int pending = -1;

        /// <summary>
        /// Loads the scene at the end of the frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
        }
    }
}
