// A plain stand-in for the Unity engine, not the engine: objects, components and the hierarchy.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public string name { get { return objectName; } set { objectName = value; } }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be copied here; Unity also accepts a component and returns the
            // copy's matching component.
            return (T)(Object)Engine.Clone(original as GameObject, position, rotation);
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // Any other Object, such as a component, is left in place, unlike Unity, which removes
            // a destroyed component from its object.
            if (obj is GameObject go) Engine.doomed.Add(go);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as GameObject) ?? ((Component)target).gameObject).kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool self = true;
        internal bool kept;

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return self; } }
        public bool activeInHierarchy { get { return self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            self = value;
            // Activation calls only Awake, and deactivation only stops coroutines; Unity also
            // calls OnEnable and OnDisable.
            if (!was && activeInHierarchy) Engine.Awaken(this);
            if (was && !activeInHierarchy) Engine.Halt(this);
        }

        /// <summary>For the host: Awake runs at once when the object is active.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Attach(new T());
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy) Engine.Awaken(this);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null) found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        public T GetComponentInParent<T>()
        {
            T found = GetComponent<T>();
            return found == null && transform.parent != null ? transform.parent.gameObject.GetComponentInParent<T>() : found;
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        /// <summary>Calls the method, public or private, on every MonoBehaviour of an active object,
        /// disabled ones too.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            // No error comes when no behaviour has the method, whereas Unity's SendMessage by
            // default logs one.
            foreach (MonoBehaviour mb in GetComponents<MonoBehaviour>())
                Engine.Call(mb, methodName, value);
        }

        /// <summary>Active objects only; null when none.</summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        GameObject owner;

        public GameObject gameObject { get { return owner; } internal set { owner = value; } }
        public Transform transform { get { return owner.transform; } }
        public bool CompareTag(string tag) { return owner.CompareTag(tag); }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
    }

    /// <summary>Position only follows the parent's position: no parent rotation or scale.</summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.AngleAxis(value.z, Vector3.forward); }
        }

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }

        /// <summary>Keeps the world position.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = world;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> routines = new List<Coroutine>();

        /// <summary>Runs to the first yield now; resumes after Update.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(routine);
            routines.Add(c);
            c.Step(this);
            return c;
        }

        public void StopAllCoroutines() { routines.Clear(); }
    }

    public sealed class Coroutine
    {
        readonly IEnumerator routine;
        int frame;
        double resumeAt;

        internal Coroutine(IEnumerator routine) { this.routine = routine; }

        // The margin lets a float wait such as 0.1f end after five frames of 0.02 s.
        internal bool Due { get { return Engine.frameCount > frame && Time.now + 1e-7 >= resumeAt; } }

        internal void Step(MonoBehaviour owner)
        {
            if (!routine.MoveNext()) { owner.routines.Remove(this); return; }
            frame = Engine.frameCount;
            // Any yielded value other than WaitForSeconds, a Coroutine included, resumes on the
            // next frame, unlike Unity, which waits for a yielded Coroutine to finish.
            resumeAt = routine.Current is WaitForSeconds w ? Time.now + w.seconds : 0;
        }
    }

    /// <summary>Counts scaled time.</summary>
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
