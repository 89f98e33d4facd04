// Stand-in for Unity: objects, components and behaviours, with only the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name = "";
        internal bool destroyed;

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (obj != null) Host.Later(t, () => Host.Remove(obj));
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = ((GameObject)original).Copy();
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool kept;
        bool activeSelf = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public Transform transform { get { return GetComponent<Transform>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }

        public bool active
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.active); }
            set { activeSelf = value; }
        }

        public void SetActiveRecursively(bool state)
        {
            activeSelf = state;
            foreach (GameObject child in Host.objects.Where(o => o.transform.parent == transform).ToList()) child.SetActiveRecursively(state);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed); }

        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            return Host.objects.FirstOrDefault(o => o.active && o.name == path[path.Length - 1]
                && (path.Length == 1 || (o.transform.parent != null && o.transform.parent.gameObject.name == path[path.Length - 2])));
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.objects.Where(o => o.active && o.tag == tag).ToArray(); }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject go = new GameObject(type.ToString());
            go.AddComponent<Renderer>();
            go.AddComponent<Collider>();
            return go;
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToList())
            {
                MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (m != null) Host.Call(c, m, new[] { value });
            }
        }

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name + "(Clone)") { tag = tag };
            copy.components.Clear();
            foreach (Component c in components)
            {
                Component cc = (Component)c.MemberwiseCopy();
                cc.gameObject = copy;
                if (cc is MonoBehaviour mb) mb.Fresh();
                copy.components.Add(cc);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
        public Animation animation { get { return gameObject.GetComponent<Animation>(); } }
        public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
        public Camera camera { get { return gameObject.GetComponent<Camera>(); } }
        public Light light { get { return gameObject.GetComponent<Light>(); } }
        public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
        public GUITexture guiTexture { get { return gameObject.GetComponent<GUITexture>(); } }
        public ParticleEmitter particleEmitter { get { return gameObject.GetComponent<ParticleEmitter>(); } }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }
        internal object MemberwiseCopy() { return MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;
    }

    public class Coroutine
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitingFor;
        internal float resumeAt;
        internal int frame;
        internal bool begun;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        public bool isDone;
        public float progress { get { return isDone ? 1f : 0f; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Coroutine> routines = new List<Coroutine>();
        internal List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>>();

        internal void Fresh()
        {
            awoken = started = false;
            routines = new List<Coroutine>();
            invokes = new List<KeyValuePair<string, float>>();
        }

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Method(methodName).Invoke(this, null));
        }

        /// <summary>Runs the routine at once up to its first yield, as Unity does.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine co = new Coroutine();
            co.stack.Push(routine);
            routines.Add(co);
            Host.Step(co);
            return co;
        }

        public void Invoke(string methodName, float time) { invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time)); }

        public bool IsInvoking(string methodName) { return invokes.Any(i => i.Key == methodName); }

        internal MethodInfo Method(string name)
        {
            return GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
        }
    }
}
