// Stand-in for the Unity engine (not rebuilt here): the object model that the game's scripts run on.
// Objects, the hierarchy, activation, Awake/Start, Instantiate with its copy of a whole hierarchy,
// Destroy, timers and coroutines; the frame loop itself is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal readonly int id = ++lastId;
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => id;
        public override string ToString() => name;

        public static T Instantiate<T>(T original) where T : Object => Copy(original, null, false, default);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Copy(original, parent, false, default);
        /// <summary>
        /// The rotation argument is ignored, since transforms here hold no rotation; Unity applies
        /// it to the copy.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Copy(original, null, true, position);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => Copy(original, parent, true, position);

        public static void Destroy(Object obj) => Destroy(obj, 0);
        public static void Destroy(Object obj, float t)
        {
            if (obj) Host.destroys.Add((obj, Time.time + t));
        }

        public static void DestroyImmediate(Object obj) => Host.DestroyNow(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            // Unity keeps only a root object or a component on one and warns otherwise; here the
            // root above the target is marked and kept with its whole hierarchy.
            Transform t = (target as GameObject)?.transform ?? ((Component)target).transform;
            while (t.parent != null) t = t.parent;
            t.gameObject.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object =>
            Host.components.OfType<T>().FirstOrDefault(c => c && (c as Component).gameObject.activeInHierarchy);

        // Copies the whole hierarchy; references into the original hierarchy point at their copies.
        static T Copy<T>(T original, Transform parent, bool placed, Vector3 position) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, (Component)pair.Value, map);
            if (parent != null) copy.transform.SetParent(parent, false);
            else copy.transform.localPosition = source.transform.position;
            if (placed) copy.transform.position = position;
            Host.AwakeTree(copy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, activeFlag = source.activeSelf };
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
                if (!(c is Transform))
                    map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Every instance field is copied, private and unserialized ones included, where Unity
            // copies only serialized fields and leaves the rest at their initial values.
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public |
                                              System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                    f.SetValue(to, Remap(f.GetValue(from), map));
            if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out Object copy) ? copy : o;
                case UnityEvent e:
                    var evt = new UnityEvent();
                    foreach (UnityAction a in e.listeners)
                        evt.AddListener(a.Target is Object target && map.TryGetValue(target, out Object to)
                            ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), to, a.Method) : a);
                    return evt;
                case Array array:
                    var arr = (Array)array.Clone();
                    for (int i = 0; i < arr.Length; i++) arr.SetValue(Remap(arr.GetValue(i), map), i);
                    return arr;
                case IList list when value.GetType().IsGenericType:
                    var copyList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) copyList.Add(Remap(item, map));
                    return copyList;
                default:
                    return value;
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeFlag = true;
        internal bool kept;

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public bool activeSelf => activeFlag;
        internal bool activeInHierarchy => activeFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            Host.objects.Add(this);
            transform = (Transform)Attach(new Transform());
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            Host.components.Add(c);
            if (c is MonoBehaviour b) Host.behaviours.Add(b);
            return c;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = (T)Attach(new T());
            if (c is MonoBehaviour b && activeInHierarchy && !Host.building) Host.Awake(b);
            return c;
        }

        public void SetActive(bool value)
        {
            activeFlag = value;
            if (value) Host.AwakeTree(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null && child.gameObject.activeSelf) found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        /// <summary>
        /// Only an exact name matches; Unity also accepts a path with slashes.
        /// </summary>
        public static GameObject Find(string name) =>
            Host.objects.FirstOrDefault(o => o && o.name == name && o.activeInHierarchy);

        /// <summary>
        /// Any tag string gives a result, possibly empty, where Unity throws for a tag that is not
        /// defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Host.objects.Where(o => o && o.tag == tag && o.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Host.timers.Add(new Host.Timer(this, methodName, Time.time + time, -1));

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Host.timers.Add(new Host.Timer(this, methodName, Time.time + time, repeatRate));

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // The coroutine starts even when the object is inactive; Unity refuses and logs an
            // error.
            var c = new Coroutine { owner = this, routine = routine };
            Host.coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopAllCoroutines() => Host.coroutines.RemoveAll(c => c.owner == this);

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        internal Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
            set { localPosition = parent == null ? value : Vector3.Divide(value - parent.position, parent.lossyScale); }
        }

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public int childCount => children.Count;

        public void SetParent(Transform p) => SetParent(p, true);

        internal void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
            if (worldPositionStays) position = world;
        }

        /// <summary>
        /// Only a direct child's exact name matches, with no path lookup as in Unity.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
        /// <summary>
        /// relativeTo is ignored: the move is always in world space, unlike Unity's Space.Self.
        /// </summary>
        public void Translate(Vector3 translation, Space relativeTo) => position += translation;
        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int resumeFrame;
        internal float resumeTime;
        internal bool done;

        internal void Step()
        {
            if (!routine.MoveNext())
            {
                done = true;
                return;
            }
            resumeFrame = Host.frameCount + 1;
            // Only WaitForSeconds gets a timed wait; any other yielded value, a nested coroutine
            // or enumerator included, resumes next frame, where Unity waits for a nested one to
            // finish.
            resumeTime = routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
