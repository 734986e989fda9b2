// A plain stand-in for the Unity engine, not the engine: the frame loop, time, input and saved values.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The host's entry: runs frames of 0.02 s.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static int frameCount;
        static double fixedTime;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>True once Application.Quit was called: no frame runs after it until the host clears it.</summary>
        public static bool HasQuit { get; set; }

        /// <summary>Runs up to that many frames: due fixed steps (FixedUpdate, then the bodies move),
        /// Update, coroutines, destroys, then a pending scene load.</summary>
        public static void Run(int frames)
        {
            for (int i = 0; i < frames && !HasQuit; i++)
            {
                frameCount++;
                // Every frame lasts 0.02 s scaled by timeScale, unlike Unity, where frame length
                // follows the real frame rate. At timeScale 0 no fixed step runs, as in Unity.
                double step = 0.02 * Time.timeScale;
                Time.frameTime = (float)step;
                Time.now += step;
                fixedTime += step;
                StartAll();
                while (fixedTime >= 0.02 - 1e-9)
                {
                    fixedTime -= 0.02;
                    Time.inFixedStep = true;
                    CallAll("FixedUpdate");
                    // Bodies move only by their own velocity and added forces, with no gravity or
                    // contact solving. In Unity a Dynamic body falls under a gravity scale of 1 by
                    // default, and colliders stop it.
                    foreach (GameObject go in Live()) go.GetComponent<Rigidbody2D>()?.Step();
                    Time.inFixedStep = false;
                }
                StartAll();
                CallAll("Update");
                foreach (MonoBehaviour mb in Behaviours())
                    foreach (Coroutine c in mb.routines.ToList())
                        if (c.Due && mb.routines.Contains(c) && mb.gameObject.activeInHierarchy) c.Step(mb);
                Input.EndFrame();
                while (doomed.Count > 0)
                {
                    GameObject go = doomed[0];
                    doomed.RemoveAt(0);
                    Kill(go);
                }
                SceneManager.LoadPending();
            }
        }

        static List<GameObject> Live() { return objects.Where(o => o.activeInHierarchy).ToList(); }
        static List<MonoBehaviour> Behaviours() { return Live().SelectMany(go => go.GetComponents<MonoBehaviour>()).ToList(); }

        static void StartAll()
        {
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.awoken && !mb.started && mb.enabled && mb.gameObject.activeInHierarchy)
                {
                    mb.started = true;
                    Call(mb, "Start", null);
                }
        }

        static void CallAll(string method)
        {
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.started && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, method, null);
        }

        internal static void Call(MonoBehaviour mb, string method, object value)
        {
            var key = (mb.GetType(), method + (value == null ? "" : "/1"));
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = mb.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (value == null ? 0 : 1));
                methods[key] = m;
            }
            // An exception from a script method propagates out of Run and ends the frame there.
            // Unity logs it and goes on calling the other scripts.
            m?.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, value == null ? null : new[] { value }, null);
        }

        /// <summary>Awake, once, for each behaviour of an object that is now active, and its children.</summary>
        internal static void Awaken(GameObject go)
        {
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
                if (!mb.awoken && go.activeInHierarchy)
                {
                    mb.awoken = true;
                    Call(mb, "Awake", null);
                }
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeInHierarchy) Awaken(child.gameObject);
        }

        /// <summary>A deactivated object's coroutines stop.</summary>
        internal static void Halt(GameObject go)
        {
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>()) mb.StopAllCoroutines();
            foreach (Transform child in go.transform.children) Halt(child.gameObject);
        }

        internal static void Kill(GameObject go)
        {
            if (go.destroyed) return;
            Halt(go);
            foreach (Transform child in go.transform.children.ToList()) Kill(child.gameObject);
            go.transform.parent?.children.Remove(go.transform);
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            objects.Remove(go);
        }

        /// <summary>Copies the object with its children and components; references into the copied
        /// hierarchy point at the copies. A script's public fields are copied, an engine part's state.</summary>
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, null, map);
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.SetActive(original.activeSelf);
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.self = parent != null && original.self;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.rotation = original.transform.rotation;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
                map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform, map);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // A script's private fields are never copied, unlike Unity, which also copies
                    // private fields marked SerializeField.
                    if (t == typeof(MonoBehaviour) || (!f.IsPublic && t.Assembly != typeof(Engine).Assembly)) continue;
                    object v = f.GetValue(from);
                    if (v is Object o) v = map.TryGetValue(o, out Object m) ? m : o;
                    else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                    {
                        Array b = (Array)a.Clone();
                        for (int i = 0; i < b.Length; i++)
                            if (b.GetValue(i) is Object e && map.TryGetValue(e, out Object m2)) b.SetValue(m2, i);
                        v = b;
                    }
                    else if (v != null && !f.FieldType.IsValueType && !(v is string) && !(v is Array)) continue;
                    f.SetValue(to, v);
                }
        }
    }

    public static class Time
    {
        internal static double now;
        internal static float frameTime;
        internal static bool inFixedStep;

        public static float timeScale { get; set; } = 1;
        /// <summary>The scaled frame time, or 0.02 inside FixedUpdate.</summary>
        public static float deltaTime { get { return inFixedStep ? 0.02f : frameTime; } }
    }

    public enum KeyCode { A, D, H, Space }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }

        /// <summary>For the host: holds a key down.</summary>
        public static void Press(KeyCode key) { held.Add(key); }
        /// <summary>For the host: lets a held key go; GetKeyUp sees it in the next frame.</summary>
        public static void Release(KeyCode key) { if (held.Remove(key)) released.Add(key); }

        internal static void EndFrame() { released.Clear(); }
    }

    public static class Application
    {
        /// <summary>
        /// Only frames stop here, whereas in Unity the player application closes and the call is
        /// ignored in the editor.
        /// </summary>
        public static void Quit() { Engine.HasQuit = true; }
    }

    public static class Debug
    {
        /// <summary>False, as in a release build; the host sets it to run as the editor or a development build.</summary>
        public static bool isDebugBuild { get; set; }
        public static void Log(object message) { Console.WriteLine(message); }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static int GetInt(string key) { return values.TryGetValue(key, out int v) ? v : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        /// <summary>For the host: a first run.</summary>
        public static void DeleteAll() { values.Clear(); }
    }
}
