// Stand-in for the Unity engine's player loop: it plays the part Unity plays for the scripts.
// It builds scenes through the builders the example registers, sends the life-cycle messages by
// name (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnGUI, OnDrawGizmos, OnDisable,
// OnDestroy), runs Invoke, coroutines and tweens on scaled time, and destroys at the end of the
// frame. A frame lasts FrameTime seconds. A script's exception is logged and the frame goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;

namespace UnityStandIn
{
    public static class Engine
    {
        /// <summary>
        /// Every frame here lasts exactly this long, scaled by timeScale, unlike Unity, where
        /// deltaTime follows the real length of each frame.
        /// </summary>
        public const float FrameTime = 0.02f;

        private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
            public float repeat;
        }

        private class Tweening
        {
            public Transform target;
            public float duration, elapsed;
            public Action<float> apply;
            public object owner;
        }

        /// <summary>Every object of the scene and those kept from earlier ones, in the order they were made.</summary>
        internal static readonly List<GameObject> objects = new List<GameObject>();

        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static readonly List<string> buildOrder = new List<string>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static readonly List<Object> doomed = new List<Object>();
        private static readonly List<Timer> timers = new List<Timer>();
        private static readonly List<Coroutine> routines = new List<Coroutine>();
        private static readonly List<Tweening> tweens = new List<Tweening>();
        private static readonly List<AsyncOperation> operations = new List<AsyncOperation>();
        private static string pendingScene;
        private static bool loading;
        private static double time;
        private static int frame;

        public static string SceneName { get; private set; } = "";

        /// <summary>Registers the builder of a scene; its build index is the order of registration.</summary>
        public static void Register(string sceneName, Action build)
        {
            if (!builders.ContainsKey(sceneName)) buildOrder.Add(sceneName);
            builders[sceneName] = build;
        }

        internal static string SceneAt(int buildIndex) { return buildOrder[buildIndex]; }

        /// <summary>The objects of the scene without a parent, in the order they were made.</summary>
        public static GameObject[] Roots() { return objects.FindAll(go => go.transform.parentValue == null).ToArray(); }

        /// <summary>Back to an empty engine: every object destroyed, time, input, PlayerPrefs and the log's listeners cleared.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parentValue == null) Kill(go);
            objects.Clear();
            doomed.Clear();
            timers.Clear();
            routines.Clear();
            tweens.Clear();
            operations.Clear();
            builders.Clear();
            buildOrder.Clear();
            pendingScene = null;
            SceneName = "";
            time = 0;
            frame = 0;
            Time.timeScale = 1f;
            Time.deltaTime = 0f;
            Input.Reset();
            CrossPlatformInputManager.Reset();
            PlayerPrefs.Open(null);
            AudioListener.volume = 1f;
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            GUI.drawn.Clear();
            Gizmos.drawn.Clear();
            Application.Reset();
        }

        /// <summary>Sets a field as the inspector would, private [SerializeField] ones included.</summary>
        public static void Set(object target, string field, object value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, Declared);
                if (f != null) { f.SetValue(target, value); return; }
            }
            throw new ArgumentException("No field " + field + " on " + target.GetType().Name);
        }

        /// <summary>Takes the object out of the scene, as an asset that Instantiate copies.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.inScene = false;
            objects.Remove(go);
            foreach (Transform child in go.transform.children) Prefab(child.gameObject);
            return go;
        }

        // ---- scenes

        /// <summary>Loads a scene now: the objects not kept are destroyed, the scene is built, then Awake and OnEnable run.</summary>
        public static void Load(string sceneName)
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parentValue == null && !go.kept) Kill(go);
            SceneName = sceneName;
            if (builders.TryGetValue(sceneName, out Action build))
            {
                loading = true;
                try { build(); }
                finally { loading = false; }
            }
            else Debug.Log("No scene is registered as " + sceneName + ": an empty scene");
            Debug.Log("[scene " + sceneName + " loaded]");
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parentValue == null) Activate(go);
            Bury();
        }

        internal static void LoadScene(string sceneName) { pendingScene = sceneName; }

        internal static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation { scene = sceneName };
            operations.Add(op);
            return op;
        }

        // ---- frames

        /// <summary>One frame; the input device's events (taps, contacts) come after Start, before FixedUpdate.</summary>
        public static void Step(Action input = null)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b.live && !b.started) { b.started = true; Call(b, "Start"); }
            frame++;
            Time.deltaTime = FrameTime * Time.timeScale;
            time += Time.deltaTime;
            if (input != null) input();
            // FixedUpdate runs at most once per frame here, unlike Unity, which runs it zero or
            // more times a frame to keep its own fixed timestep.
            if (Time.timeScale > 0f) Pass("FixedUpdate");
            Pass("Update");
            RunTimers();
            RunRoutines();
            RunTweens();
            Pass("LateUpdate");
            GUI.drawn.Clear();
            foreach (MonoBehaviour b in Behaviours())
            {
                GUI.color = Color.white;
                GUI.depth = 0;
                // OnGUI is called once per frame here, while Unity calls it once for each GUI
                // event, usually several times in a frame.
                if (b.live && Method(b.GetType(), "OnGUI") != null) Call(b, "OnGUI");
            }
            Gizmos.drawn.Clear();
            // OnDrawGizmos is sent every frame here, while Unity sends it only when the editor
            // draws gizmos.
            Pass("OnDrawGizmos");
            Input.EndFrame();
            Bury();
            // An asynchronous load reaches 0.9 on its first frame and, with allowSceneActivation
            // set, loads on the next, a fixed two frames that Unity does not keep, since its
            // loading lasts as long as the scene's data takes.
            foreach (AsyncOperation op in operations.ToArray())
            {
                if (op.progress < 0.9f) op.progress = 0.9f;
                else if (op.allowSceneActivation)
                {
                    operations.Remove(op);
                    Load(op.scene);
                    op.progress = 1f;
                    op.isDone = true;
                }
            }
            if (pendingScene != null)
            {
                string next = pendingScene;
                pendingScene = null;
                Load(next);
            }
        }

        /// <summary>The frames of that much unscaled time.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Step();
        }

        private static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> all = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components)
                    if (c is MonoBehaviour b) all.Add(b);
            return all;
        }

        private static void Pass(string message)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b.live && b.started && Method(b.GetType(), message) != null) Call(b, message);
        }

        // ---- life cycle

        internal static Component Create(Type type)
        {
            ConstructorInfo ctor = type.GetConstructor(Type.EmptyTypes) ?? type.GetConstructors()[0];
            object[] args = Array.ConvertAll(ctor.GetParameters(), p => p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null);
            Component c = (Component)ctor.Invoke(args);
            // Serialized strings, arrays and lists start empty, as after Unity loads a scene.
            for (Type t = type; c is MonoBehaviour && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Declared))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsDefined(typeof(NonSerializedAttribute)) || f.GetValue(c) != null) continue;
                    Type ft = f.FieldType;
                    if (ft == typeof(string)) f.SetValue(c, "");
                    else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
                }
            return c;
        }

        /// <summary>Awake once, then OnEnable, for a script whose object is active in the hierarchy.</summary>
        internal static void Wake(MonoBehaviour b)
        {
            if (loading || b.destroyed || !b.gameObject.activeInHierarchy) return;
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            if (b.enabled && !b.live && b.gameObject.activeInHierarchy) { b.live = true; Call(b, "OnEnable"); }
        }

        /// <summary>After a change of active state or parent: wakes or disables the scripts below.</summary>
        internal static void Moved(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (wasActive && !now) Deactivate(go);
            else if (!wasActive && now) Activate(go);
        }

        private static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b) Wake(b);
            foreach (Transform child in go.transform.children.ToArray()) Activate(child.gameObject);
        }

        private static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b && b.live) { b.live = false; Call(b, "OnDisable"); }
            foreach (Transform child in go.transform.children.ToArray()) Deactivate(child.gameObject);
        }

        internal static void Destroy(Object obj)
        {
            if (obj != null && !doomed.Contains(obj)) doomed.Add(obj);
        }

        private static void Bury()
        {
            while (doomed.Count > 0)
            {
                Object[] now = doomed.ToArray();
                doomed.Clear();
                foreach (Object o in now) Kill(o);
            }
        }

        private static void Kill(Object o)
        {
            if (o == null) return;
            if (o is GameObject go)
            {
                if (go.activeInHierarchy) Deactivate(go);
                Transform parent = go.transform.parentValue;
                if (parent != null) parent.children.Remove(go.transform);
                KillTree(go);
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour b)
                {
                    if (b.live) { b.live = false; Call(b, "OnDisable"); }
                    if (b.awoken) Call(b, "OnDestroy");
                }
                c.destroyed = true;
                c.go.components.Remove(c);
            }
        }

        private static void KillTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour b && b.awoken) Call(b, "OnDestroy");
                c.destroyed = true;
            }
            go.destroyed = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children.ToArray()) KillTree(child.gameObject);
        }

        /// <summary>Copies the object, its children and components; references inside the copied tree point at the copies.</summary>
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, null, map);
            foreach (Object o in map.Values)
                for (Type t = o.GetType(); o is MonoBehaviour && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(Declared))
                        if (f.GetValue(o) is Object r && map.TryGetValue(r, out Object mapped)) f.SetValue(o, mapped);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Activate(copy);
            return copy;
        }

        private static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            bool was = loading;
            loading = true;
            GameObject copy = new GameObject(original.name, original.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            loading = was;
            copy.activeSelfValue = original.activeSelfValue;
            copy.tag = original.tag;
            copy.layer = original.layer;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.parentValue = parent;
            if (parent != null) parent.children.Add(copy.transform);
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.components)
            {
                if (c is Transform) continue;
                Component k = (Component)c.Copy();
                k.go = copy;
                if (k is MonoBehaviour b) b.awoken = b.live = b.started = false;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in original.transform.children) CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        // ---- messages

        /// <summary>The method of that name on the type or its bases, whatever its access.</summary>
        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = Array.Find(t.GetMethods(Declared), x => x.Name == name);
                methods[(type, name)] = m;
            }
            return m;
        }

        internal static object Call(MonoBehaviour b, string name, params object[] args)
        {
            MethodInfo m = Method(b.GetType(), name);
            if (m == null) return null;
            try { return m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { LogException(e.InnerException); return null; }
        }

        /// <summary>Logs a script's exception, as Unity's console does, naming the method that threw.</summary>
        internal static void LogException(Exception e)
        {
            MethodBase where = new StackTrace(e).GetFrame(0)?.GetMethod();
            Application.Write(e.GetType().Name + ": " + e.Message + (where == null ? "" : " (in " + where.DeclaringType?.Name + "." + where.Name + ")"), LogType.Exception);
        }

        // ---- Invoke, coroutines and tweens, on scaled time

        internal static void Invoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            timers.Add(new Timer { owner = owner, method = method, due = time + delay, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method) { timers.RemoveAll(t => t.owner == owner && t.method == method); }

        internal static bool IsInvoking(MonoBehaviour owner, string method) { return timers.Exists(t => t.owner == owner && t.method == method); }

        private static void RunTimers()
        {
            foreach (Timer t in timers.ToArray())
            {
                if (t.owner.destroyed) timers.Remove(t);
                if (!timers.Contains(t) || time + 1e-4 < t.due) continue;
                if (t.repeat >= 0f) t.due += t.repeat;
                else timers.Remove(t);
                Call(t.owner, t.method);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Coroutine co = new Coroutine { owner = owner, body = body };
            if (body != null && Advance(co)) routines.Add(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string method) { routines.RemoveAll(co => co.owner == owner && co.method == method); }

        /// <summary>Runs the routine to its next yield; false once it has ended.</summary>
        private static bool Advance(Coroutine co)
        {
            co.frame = frame;
            try
            {
                if (!co.body.MoveNext()) return false;
            }
            catch (Exception e)
            {
                LogException(e);
                return false;
            }
            // Only WaitForSeconds delays the routine here; any other yielded value, a nested
            // coroutine or WaitForEndOfFrame included, resumes it on the next frame, unlike Unity,
            // where a nested coroutine is waited for until it ends and WaitForEndOfFrame resumes
            // at the end of the same frame.
            co.resumeAt = co.body.Current is WaitForSeconds w ? time + w.seconds : 0;
            return true;
        }

        /// <summary>A routine whose object was deactivated or destroyed ends at its next yield.</summary>
        private static void RunRoutines()
        {
            foreach (Coroutine co in routines.ToArray())
            {
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) routines.Remove(co);
                else if (co.frame != frame && time + 1e-4 >= co.resumeAt && !Advance(co)) routines.Remove(co);
            }
        }

        /// <summary>Calls apply with the part done, 0 to 1, each frame for duration seconds of scaled time.</summary>
        internal static void Tween(Transform target, float duration, Action<float> apply, object owner)
        {
            tweens.Add(new Tweening { target = target, duration = duration, apply = apply, owner = owner });
        }

        internal static void StopTweens(object owner) { tweens.RemoveAll(t => t.owner == owner); }

        private static void RunTweens()
        {
            foreach (Tweening t in tweens.ToArray())
            {
                if (t.target == null) { tweens.Remove(t); continue; }
                t.elapsed += Time.deltaTime;
                float done = t.duration <= 0f ? 1f : Math.Min(1f, t.elapsed / t.duration);
                t.apply(done);
                if (done >= 1f) tweens.Remove(t);
            }
        }
    }
}
