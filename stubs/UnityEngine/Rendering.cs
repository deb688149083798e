// Plain stand-in for the Unity engine (Renderer, Material, TextMesh, Camera, Light, ParticleSystem, Animation),
// written from the callers in src/. Nothing is drawn: these components keep the state the scripts set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public int width, height;
    }
    public class Font : Object { }
    public class Shader : Object { }

    public class Material : Object
    {
        internal Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
        public Texture mainTexture;
        public Shader shader;

        public Material() { m_Name = "Default-Material"; m_Colors["_Color"] = Color.white; }
        public Material(Material source)
        {
            m_Name = source.m_Name;
            m_Colors = new Dictionary<string, Color>(source.m_Colors);
            mainTexture = source.mainTexture;
            shader = source.shader;
        }
        internal override Object CloneAsset() => new Material(this);
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public void SetColor(string propertyName, Color c) { m_Colors[propertyName] = c; }
        public Color GetColor(string propertyName) => m_Colors.TryGetValue(propertyName, out var c) ? c : new Color(0, 0, 0, 0);
    }

    public class Renderer : Component
    {
        internal bool m_Enabled = true;
        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
        internal override bool IsOn => m_Enabled;
        public Material sharedMaterial = new Material();
        [NonSerialized] internal bool m_OwnMaterial;
        public int sortingOrder;

        /// <summary>As in Unity, the first access gives this renderer its own copy of the shared material.</summary>
        public Material material
        {
            get
            {
                if (!m_OwnMaterial && sharedMaterial != null)
                {
                    sharedMaterial = new Material(sharedMaterial) { m_Name = sharedMaterial.m_Name + " (Instance)" };
                    m_OwnMaterial = true;
                }
                return sharedMaterial;
            }
            set { sharedMaterial = value; m_OwnMaterial = true; }
        }
        public bool isVisible => m_Enabled && gameObject.activeInHierarchy;
        internal override void AfterClone() { m_OwnMaterial = false; }
    }

    public class MeshRenderer : Renderer { }

    public enum TextAlignment { Left = 0, Center = 1, Right = 2 }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public TextAnchor anchor = TextAnchor.UpperLeft;
        public TextAlignment alignment = TextAlignment.Left;
        public float lineSpacing = 1f;
        public float characterSize = 1f;
        public float offsetZ;
        public int fontSize;
        public FontStyle fontStyle;
        public Font font;
    }

    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        public float depth;
        public Color backgroundColor = new Color(0.192f, 0.302f, 0.475f, 0f);

        /// <summary>The first enabled camera of an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (var go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    var c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f;
        public float range = 10f;
    }

    public class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float constant) { this.constant = constant; }
            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }

        /// <summary>View onto the system's emission settings (a struct whose setters write through, as in Unity).</summary>
        public struct EmissionModule
        {
            internal ParticleSystem m_System;
            public bool enabled { get => m_System.m_EmissionEnabled; set => m_System.m_EmissionEnabled = value; }
            public MinMaxCurve rateOverTime { get => new MinMaxCurve(m_System.m_Rate); set => m_System.m_Rate = value.constant; }
            public float rateOverTimeMultiplier { get => m_System.m_Rate; set => m_System.m_Rate = value; }
        }

        public bool playOnAwake = true;
        public bool loop = true;
        public float duration = 5f;
        public float startLifetime = 5f;
        public float startSpeed = 5f;
        public float startSize = 1f;
        public Color startColor = Color.white;
        internal bool m_EmissionEnabled = true;
        internal float m_Rate = 10f;
        internal int m_MaxParticles = 1000;
        [NonSerialized] internal bool m_Playing;
        [NonSerialized] internal bool m_Paused;

        public EmissionModule emission => new EmissionModule { m_System = this };
        public bool enableEmission { get => m_EmissionEnabled; set => m_EmissionEnabled = value; }
        public float emissionRate { get => m_Rate; set => m_Rate = value; }
        public int maxParticles { get => m_MaxParticles; set => m_MaxParticles = value; }
        public bool isPlaying => m_Playing && !m_Paused;
        public bool isPaused => m_Paused;
        public bool isStopped => !m_Playing;

        public void Play() { m_Playing = true; m_Paused = false; }
        public void Stop() { m_Playing = false; m_Paused = false; }
        public void Pause() { m_Paused = true; }
        public void Clear() { }
    }

    public class AnimationClip : Object
    {
        public float length = 1f;
    }

    public class AnimationState
    {
        public string name;
        public float speed = 1f;
        public float length = 1f;
        public bool enabled;
    }

    /// <summary>Legacy Animation component. Nothing is animated: a clip "plays" for one second (scaled time) then stops;
    /// PlayQueued clips start when the clip before them ends.</summary>
    public class Animation : Behaviour
    {
        public const float ClipSeconds = 1f;
        public AnimationClip clip;
        public bool playAutomatically = true;
        // (clip name, start time) in play order; the clip playing is the last one started that has not ended
        [NonSerialized] readonly List<KeyValuePair<string, double>> m_Queue = new List<KeyValuePair<string, double>>();

        public bool Play()
        {
            if (clip == null) return false;
            return Play(clip.name);
        }
        public bool Play(string animation)
        {
            m_Queue.Clear();
            m_Queue.Add(new KeyValuePair<string, double>(animation, Time.s_Time));
            return true;
        }
        public AnimationState PlayQueued(string animation)
        {
            double now = Time.s_Time;
            string cur = Current(out double start);
            double at = cur == null ? now : start + ClipSeconds;
            // drop everything already over
            m_Queue.RemoveAll(p => p.Value + ClipSeconds <= now && p.Value < at);
            m_Queue.Add(new KeyValuePair<string, double>(animation, at));
            return new AnimationState { name = animation, enabled = true };
        }
        public void Stop() { m_Queue.Clear(); }
        public void Stop(string animation) { m_Queue.RemoveAll(p => p.Key == animation); }
        public bool isPlaying => Current(out _) != null;
        public bool IsPlaying(string animation) => Current(out _) == animation;

        string Current(out double start)
        {
            double now = Time.s_Time + 1e-6;
            for (int i = m_Queue.Count - 1; i >= 0; i--)
            {
                var p = m_Queue[i];
                if (p.Value <= now && now < p.Value + ClipSeconds) { start = p.Value; return p.Key; }
            }
            // a queued clip not yet due keeps the chain "playing" only while something is running
            start = 0;
            return null;
        }
        internal override void AfterClone() { m_Queue.Clear(); }
    }
}
