// Stand-in for Unity: the host's own calls (not Unity API). The host builds objects, sets the screen,
// presses keys, clicks the GUI, registers scene builders and runs frames in the order Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<KeyValuePair<float, Action>> later = new List<KeyValuePair<float, Action>>();
        static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
        static float fixedTime;
        static int frameCount;
        internal static object pendingLevel;
        internal static AsyncOperation pendingAsync;
        internal static bool quitCancelled;

        /// <summary>What the GUI drew during the last frame's OnGUI calls.</summary>
        public static readonly List<GUI.Drawn> drawn = new List<GUI.Drawn>();
        /// <summary>Everything the console printed.</summary>
        public static readonly List<string> console = new List<string>();
        public static bool quit;
        internal static Vector2? click;

        /// <summary>Clears the scene, prefs, time, input and registered scenes, as a fresh start of the player.</summary>
        public static void Reset()
        {
            objects.Clear(); later.Clear(); scenes.Clear(); drawn.Clear(); console.Clear();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1f; Time.time = Time.realtimeSinceStartup = Time.levelLoadTime = fixedTime = 0f;
            Input.held.Clear(); Input.down.Clear(); Input.up.Clear(); Input.inputString = "";
            Application.loadedLevel = 0; Application.loadedLevelName = "";
            pendingLevel = null; pendingAsync = null; quit = false; click = null;
            AudioListener.volume = 1f;
        }

        public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

        public static void Scene(int index, string name, Action build) { scenes[index] = new KeyValuePair<string, Action>(name, build); }

        public static void Press(string key) { Input.held.Add(key); Input.down.Add(key); }

        public static void Release(string key) { Input.held.Remove(key); Input.up.Add(key); }

        public static void Type(string text) { Input.inputString = text; }

        public static void Click(float x, float y) { click = new Vector2(x, y); }

        public static void Frames(int count, float dt = 0.02f) { for (int i = 0; i < count; i++) Frame(dt); }

        public static void Frame(float dt = 0.02f)
        {
            if (quit) return;
            frameCount++;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += dt;
            StartNew();
            while (fixedTime + Time.fixedDeltaTime <= Time.time)
            {
                fixedTime += Time.fixedDeltaTime;
                Each("FixedUpdate");
            }
            Each("Update");
            foreach (MonoBehaviour mb in Running())
            {
                foreach (Coroutine co in mb.routines.ToList()) Step(co);
                mb.routines.RemoveAll(co => co.done);
                foreach (var inv in mb.invokes.Where(i => i.Value <= Time.time).ToList())
                {
                    mb.invokes.Remove(inv);
                    if (Call(mb, mb.Method(inv.Key), null) is IEnumerator routine) mb.StartCoroutine(routine);
                }
            }
            foreach (var l in later.Where(l => l.Key <= Time.time).ToList()) { later.Remove(l); l.Value(); }
            Each("LateUpdate");
            if (click != null) GUIPass();
            click = null;
            GUIPass();
            Input.down.Clear(); Input.up.Clear(); Input.inputString = "";
            LoadPending();
        }

        /// <summary>One OnGUI pass: the click's event pass first where there is one, then the repaint pass that is kept.</summary>
        static void GUIPass()
        {
            drawn.Clear();
            foreach (MonoBehaviour mb in Running())
            {
                GUI.skin = null;
                Call(mb, "OnGUI");
            }
        }

        static void StartNew()
        {
            List<MonoBehaviour> fresh;
            while ((fresh = Running().Where(mb => !mb.awoken).ToList()).Count > 0)
                foreach (MonoBehaviour mb in fresh) { mb.awoken = true; Call(mb, "Awake"); Call(mb, "Main"); }
            foreach (MonoBehaviour mb in Running().Where(mb => !mb.started).ToList())
            {
                mb.started = true;
                if (Call(mb, "Start") is IEnumerator routine) mb.StartCoroutine(routine);
            }
        }

        static IEnumerable<MonoBehaviour> Running()
        {
            return objects.Where(o => o.active).SelectMany(o => o.components).OfType<MonoBehaviour>()
                .Where(mb => mb.enabled && !mb.destroyed).ToList();
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour mb in Running()) if (!mb.destroyed && mb.started) Call(mb, message);
        }

        internal static object Call(MonoBehaviour mb, string message)
        {
            MethodInfo m = mb.Method(message);
            return m == null ? null : Call(mb, m, null);
        }

        /// <summary>Calls a script; an exception is logged as Unity's console would and the frame goes on.</summary>
        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Log(e.InnerException); return null; }
        }

        static void Log(Exception e) { Debug.Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }

        internal static void Step(Coroutine co)
        {
            if (co.done || (co.begun && !Ready(co))) return;
            co.begun = true;
            co.waitingFor = null;
            try
            {
                while (co.stack.Count > 0)
                {
                    IEnumerator top = co.stack.Peek();
                    if (!top.MoveNext()) { co.stack.Pop(); continue; }
                    if (top.Current is IEnumerator nested) { co.stack.Push(nested); continue; }
                    co.waitingFor = top.Current;
                    co.frame = frameCount;
                    if (top.Current is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
                    return;
                }
            }
            catch (Exception e) { Log(e); }
            co.done = true;
        }

        static bool Ready(Coroutine co)
        {
            switch (co.waitingFor)
            {
                case WaitForSeconds _: return Time.time >= co.resumeAt;
                case Coroutine inner: return inner.done;
                case AsyncOperation op: return op.isDone;
                case null: return frameCount > co.frame;
                default: return true;
            }
        }

        internal static void Later(float t, Action action) { later.Add(new KeyValuePair<float, Action>(Time.time + t, action)); }

        internal static void Remove(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                objects.Remove(go);
                foreach (Component c in go.components) c.destroyed = true;
            }
            else ((Component)obj).gameObject.components.Remove((Component)obj);
        }

        static void LoadPending()
        {
            if (pendingLevel == null) return;
            var scene = scenes.FirstOrDefault(s => s.Key.Equals(pendingLevel) || s.Value.Key.Equals(pendingLevel));
            pendingLevel = null;
            if (scene.Value.Key == null) { Debug.Log("Level couldn't be loaded because it has not been added to the build settings."); return; }
            foreach (GameObject go in objects.Where(o => !o.kept).ToList()) Remove(go);
            Application.loadedLevel = scene.Key;
            Application.loadedLevelName = scene.Value.Key;
            Time.levelLoadTime = Time.time;
            scene.Value.Value?.Invoke();
            if (pendingAsync != null) pendingAsync.isDone = true;
            pendingAsync = null;
        }
    }
}
