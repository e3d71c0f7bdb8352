// Stand-in for what Unity draws, plays and animates: renderers, materials, sprites, the camera,
// the Animator, AudioSource and ParticleSystem. They keep what the code sets so a run can read it
// back; nothing is drawn or heard. Renderer.isVisible answers whether the renderer lies inside the
// main camera's view.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class Mesh : Object { }
    public class Font : Object { }
    public class AudioClip : Object { }

    public class Shader : Object { }

    public class Material : Object
    {
        public Shader shader;
        public Vector2 mainTextureOffset;
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            name = source.name;
            shader = source.shader;
            mainTextureOffset = source.mainTextureOffset;
            properties = new Dictionary<string, object>(source.properties);
        }

        public Color color { get { object v; return properties.TryGetValue("_Color", out v) ? (Color)v : Color.white; } set { SetColor("_Color", value); } }
        public void SetColor(string property, Color value) { properties[property] = value; }
        public int renderQueue;
        public void SetTextureScale(string property, Vector2 scale) { properties[property + "_Scale"] = scale; }
        public void SetTextureOffset(string property, Vector2 offset)
        {
            if (property == "_MainTex") mainTextureOffset = offset;
            properties[property + "_ST"] = offset;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        public int sortingOrder;
        Material instance;

        public Material material
        {
            get
            {
                // Reading material leaves sharedMaterial as it was, unlike Unity, which makes the
                // copy the renderer's shared material too.
                if (instance == null) instance = sharedMaterial == null ? new Material((Shader)null) : new Material(sharedMaterial);
                return instance;
            }
            set { instance = value; sharedMaterial = value; }
        }
        /// <summary>
        /// Only one material slot exists: setting keeps only the first element, and reading gives a
        /// one-element array.
        /// </summary>
        public Material[] materials { get { return new[] { material }; } set { material = value.Length > 0 ? value[0] : null; } }

        public bool isVisible
        {
            // Unity counts a renderer visible to any camera; here only the main camera counts, and
            // the object's scale stands in for its bounds.
            get { return enabled && gameObject.activeInHierarchy && Camera.InView(transform.position, transform.lossyScale); }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class LineRenderer : Renderer
    {
        public float widthMultiplier = 1f;
        public Color startColor;
        readonly Dictionary<int, Vector3> positions = new Dictionary<int, Vector3>();
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }
    public class TrailRenderer : Renderer
    {
        public float time = 1f, widthMultiplier = 1f;
        public Color startColor;
        public void Clear() { }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f, orthographicSize = 5f;
        public bool orthographic;

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        internal static bool InView(Vector3 p, Vector3 scale)
        {
            Camera cam = main;
            if (cam == null) return false;
            Vector3 c = cam.transform.position;
            float halfH = cam.orthographic ? cam.orthographicSize
                : Mathf.Max(1f, Mathf.Abs(p.z - c.z)) * (float)Math.Tan(cam.fieldOfView * Mathf.Deg2Rad / 2f);
            float halfW = halfH * cam.aspect;
            float ext = Mathf.Max(Mathf.Abs(scale.x), Mathf.Abs(scale.y)) / 2f;
            return Mathf.Abs(p.x - c.x) <= halfW + ext && Mathf.Abs(p.y - c.y) <= halfH + ext;
        }
    }

    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }

    /// <summary>Keeps the states played and the parameters set; animation events are called by
    /// AddEvent's timers when their state is played.</summary>
    public class Animator : Behaviour
    {
        public float speed = 1f;
        public readonly List<string> played = new List<string>();
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        readonly List<(string state, float seconds, string method, object arg)> events = new List<(string, float, string, object)>();

        /// <summary>Stand-in only: when state is played, method is sent to this object after seconds,
        /// with the event's argument if it has one.</summary>
        public void AddEvent(string state, float seconds, string method, object arg = null)
        {
            events.Add((state, seconds, method, arg));
        }

        public AnimatorUpdateMode updateMode;
        public string current { get { return played.Count == 0 ? null : played[played.Count - 1]; } }

        /// <summary>
        /// The layer and normalizedTime are ignored, unlike Unity, which starts the state at the
        /// given point.
        /// </summary>
        public void Play(string state, int layer = -1, float normalizedTime = 0f)
        {
            played.Add(state);
            Events(state);
        }

        void Events(string state)
        {
            foreach (var e in events)
                if (e.state == state)
                    Loop.After(e.seconds, () => { if (this != null) gameObject.SendMessage(e.method, e.arg, SendMessageOptions.DontRequireReceiver); }, updateMode == AnimatorUpdateMode.UnscaledTime);
        }
        /// <summary>
        /// No blending takes place: the duration is ignored and the state is played at once.
        /// </summary>
        public void CrossFade(string state, float duration, int layer = -1) { Play(state, layer); }
        /// <summary>A trigger moves to the state of its name, whose clip's events then run.</summary>
        public void SetTrigger(string name) { parameters[name] = true; played.Add("trigger:" + name); Events(name); }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) && v is int i ? i : 0; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool loop, playOnAwake = true;
        public bool isPlaying { get; private set; }
        public readonly List<AudioClip> oneShots = new List<AudioClip>();

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip c, float volumeScale = 1f) { oneShots.Add(c); }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        internal MinMaxGradient startColor = new MinMaxGradient(Color.white);
        internal MinMaxCurve rateOverTime = 10f;
        internal float radius = 1f;
        internal bool loop = true, emissionEnabled = true;
        internal Mesh mesh;

        /// <summary>
        /// withChildren is ignored on these methods, unlike Unity, which also plays, stops, pauses
        /// or clears child systems; Clear and Emit do nothing.
        /// </summary>
        public void Play(bool withChildren = true) { isPlaying = true; }
        public void Stop(bool withChildren = true) { isPlaying = false; }
        public void Pause(bool withChildren = true) { isPlaying = false; }
        public void Clear(bool withChildren = true) { }
        public void Emit(int count) { }

        public MainModule main { get { return new MainModule(this); } }
        public EmissionModule emission { get { return new EmissionModule(this); } }
        public ShapeModule shape { get { return new ShapeModule(this); } }

        public struct MainModule
        {
            readonly ParticleSystem s;
            internal MainModule(ParticleSystem s) { this.s = s; }
            public MinMaxGradient startColor { get { return s.startColor; } set { s.startColor = value; } }
            public bool loop { get { return s.loop; } set { s.loop = value; } }
        }
        public struct EmissionModule
        {
            readonly ParticleSystem s;
            internal EmissionModule(ParticleSystem s) { this.s = s; }
            public bool enabled { get { return s.emissionEnabled; } set { s.emissionEnabled = value; } }
            public MinMaxCurve rateOverTime { get { return s.rateOverTime; } set { s.rateOverTime = value; } }
        }
        public struct ShapeModule
        {
            readonly ParticleSystem s;
            internal ShapeModule(ParticleSystem s) { this.s = s; }
            public float radius { get { return s.radius; } set { s.radius = value; } }
            public Mesh mesh { get { return s.mesh; } set { s.mesh = value; } }
        }
        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float constant) { this.constant = constant; }
            public static implicit operator MinMaxCurve(float v) { return new MinMaxCurve(v); }
        }
        public struct MinMaxGradient
        {
            public Color color;
            public MinMaxGradient(Color color) { this.color = color; }
            public static implicit operator MinMaxGradient(Color c) { return new MinMaxGradient(c); }
        }
    }
}
