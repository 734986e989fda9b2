// A plain stand-in for the Unity engine, not the engine: plain physics (no gravity, no collision
// solving, no contact detection: the host reports contacts), and drawing and audio that show and
// play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    public enum RigidbodyConstraints2D { None = 0, FreezeRotation = 4 }

    /// <summary>Mass 1. Each fixed step a Dynamic body's velocity grows by its forces × 0.02 and it
    /// moves by velocity × 0.02; a Kinematic one only moves; a Static one does neither.</summary>
    public class Rigidbody2D : Component
    {
        Vector2 force;
        RigidbodyType2D type;

        public Vector2 velocity { get; set; }
        /// <summary>A body made Static loses its velocity.</summary>
        public RigidbodyType2D bodyType
        {
            get { return type; }
            set { type = value; if (value == RigidbodyType2D.Static) velocity = new Vector2(0, 0); }
        }
        public RigidbodyConstraints2D constraints { get; set; }

        public void AddForce(Vector2 force) { this.force += force; }

        internal void Step()
        {
            if (bodyType == RigidbodyType2D.Dynamic) velocity += force * 0.02f;
            force = new Vector2(0, 0);
            if (bodyType != RigidbodyType2D.Static) transform.position = transform.position + (Vector3)(velocity * 0.02f);
        }
    }

    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { }
    public class CircleCollider2D : Collider2D { }
    public class Collision2D { }

    public class DistanceJoint2D : Behaviour
    {
        public Rigidbody2D connectedBody { get; set; }
    }

    /// <summary>Stores parameters and records the state last played.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public float speed { get; set; } = 1;
        /// <summary>The stand-in's record of the state Play last started.</summary>
        public string state { get; private set; }

        public void SetBool(string name, bool value) { parameters[name] = value ? 1 : 0; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public bool GetBool(string name) { return GetFloat(name) != 0; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out float v) ? v : 0; }
        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
    }

    public class Sprite : Object { }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;
        public Sprite sprite { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
    }

    public class Camera : Behaviour
    {
        public float aspect { get; set; }
        /// <summary>The camera of the object named "Main Camera".</summary>
        public static Camera main { get { return GameObject.Find("Main Camera")?.GetComponent<Camera>(); } }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        AudioClip current;
        bool paused;

        /// <summary>Setting it stops playback.</summary>
        public AudioClip clip { get { return current; } set { current = value; Stop(); } }
        public bool isPlaying { get; private set; }
        public float volume { get; set; } = 1;

        public void Play() { isPlaying = true; paused = false; }
        public void Stop() { isPlaying = false; paused = false; }
        public void Pause() { if (isPlaying) { isPlaying = false; paused = true; } }
        public void UnPause() { if (paused) Play(); }
    }
}
