// Stand-in for the Unity engine (not rebuilt here): the frame loop and the few members that only the
// host program uses (scene builder, one frame, finger and keys, whether Quit was called).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Builds the named scene's objects; SceneManager.LoadScene calls it.</summary>
        public static Action<string> SceneBuilder;
        public static bool QuitCalled { get; internal set; }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Component> components = new List<Component>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<(Object obj, float time)> destroys = new List<(Object, float)>();
        internal static List<Timer> timers = new List<Timer>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static bool building;
        internal static int frameCount;
        internal static string activeScene = "", pendingScene;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal class Timer
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float time, repeat;
            internal Timer(MonoBehaviour owner, string method, float time, float repeat)
            {
                this.owner = owner;
                this.method = method;
                this.time = time;
                this.repeat = repeat;
            }
        }

        /// <summary>A fresh engine: every object gone, time, input and saved data read anew, then the scene built.</summary>
        public static void Start(string scene, int seed)
        {
            foreach (GameObject o in objects) DestroyNow(o);
            objects.Clear(); components.Clear(); behaviours.Clear();
            destroys.Clear(); timers.Clear(); coroutines.Clear();
            Physics.contacts.Clear();
            frameCount = 0;
            Time.time = 0;
            Time.timeScale = 1;
            Input.Clear();
            PlayerPrefs.data = null;
            Random.random = new System.Random(seed);
            QuitCalled = false;
            pendingScene = scene;
            LoadPending();
        }

        /// <summary>One frame of 1/60 s: Start, FixedUpdate, physics, Update, timers and coroutines, destroys, a scene load.</summary>
        public static void Frame()
        {
            frameCount++;
            Time.time += Time.deltaTime;
            Input.BeginFrame();
            for (int i = 0; i < behaviours.Count; i++)
            {
                MonoBehaviour b = behaviours[i];
                if (b && b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            // This loop and SetActive send no OnEnable or OnDisable, unlike Unity, which sends
            // them when a behaviour or its object is turned on or off.
            SendAll("FixedUpdate");
            Physics.Step(Time.deltaTime);
            SendAll("Update");
            foreach (Timer t in timers.ToArray())
            {
                if (!t.owner) timers.Remove(t);
                else if (Time.time >= t.time)
                {
                    if (t.repeat < 0) timers.Remove(t);
                    else t.time += t.repeat;
                    Send(t.owner, t.method);
                }
            }
            foreach (Coroutine c in coroutines.ToArray())
                if (c.owner && !c.done && frameCount >= c.resumeFrame && Time.time >= c.resumeTime) c.Step();
            coroutines.RemoveAll(c => c.done || !c.owner);
            foreach (var d in destroys.ToArray())
                if (Time.time >= d.time)
                {
                    destroys.Remove(d);
                    DestroyNow(d.obj);
                }
            LoadPending();
            Purge();
            Input.EndFrame();
        }

        public static void Touch(float x, float y) => Input.Touch(x, y);
        public static void Release() => Input.finger = false;
        public static void PressKey(KeyCode key) => Input.pressed = key;

        static void LoadPending()
        {
            if (pendingScene == null) return;
            foreach (GameObject o in objects.ToArray())
                if (o && o.transform.parent == null && !o.kept) DestroyNow(o);
            activeScene = pendingScene;
            pendingScene = null;
            building = true;
            SceneBuilder(activeScene);
            building = false;
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b && b.gameObject.activeInHierarchy) Awake(b);
        }

        internal static void Awake(MonoBehaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            Send(b, "Awake");
        }

        internal static void AwakeTree(GameObject root)
        {
            if (building || !root.activeInHierarchy) return;
            foreach (Component c in root.components.ToArray())
                if (c is MonoBehaviour b && root.activeInHierarchy) Awake(b);
            foreach (Transform child in root.transform.children.ToArray())
                if (child.gameObject.activeSelf) AwakeTree(child.gameObject);
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is MonoBehaviour behaviour && behaviour.awoken) Send(behaviour, "OnDestroy");
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour b && b.awoken) Send(b, "OnDestroy");
                    c.destroyed = true;
                }
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                go.transform.SetParent(null, false);
            }
            else if (obj is Component c)
                c.gameObject.components.Remove(c);
        }

        /// <summary>Drops destroyed objects from the lists; until then every pass skips them.</summary>
        static void Purge()
        {
            objects.RemoveAll(o => o.destroyed);
            components.RemoveAll(c => c.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
        }

        static void SendAll(string message)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b && b.started && b.enabled && b.gameObject.activeInHierarchy) Send(b, message);
        }

        internal static void SendToObject(GameObject go, string message, object arg)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b && b) Send(b, message, arg);
        }

        internal static void Send(MonoBehaviour b, string message, params object[] args)
        {
            Type type = b.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo m))
            {
                // The lookup needs the parameter count to match the arguments sent, so a message
                // method declared without its parameter (an OnCollisionEnter() with no Collision)
                // is never found here, while Unity calls such a method too.
                for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
                methods[(type, message)] = m;
            }
            try
            {
                m?.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }
}
