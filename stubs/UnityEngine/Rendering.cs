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
    }
    public class Font : Object { }

    public class Material : Object
    {
        internal Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();

        public Material() { m_Name = "Default-Material"; m_Colors["_Color"] = Color.white; }
        public Material(Material source)
        {
            m_Name = source.m_Name;
            m_Colors = new Dictionary<string, Color>(source.m_Colors);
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
        public Material sharedMaterial = new Material();
        [NonSerialized] internal bool m_OwnMaterial;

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
        internal override void AfterClone() { m_OwnMaterial = false; }
    }

    public class MeshRenderer : Renderer { }

    public enum TextAlignment { Left = 0, Center = 1 }
    public enum TextAnchor { UpperLeft, UpperCenter }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public TextAnchor anchor = TextAnchor.UpperLeft;
        public TextAlignment alignment = TextAlignment.Left;
        public float lineSpacing = 1f;
    }

    // Added by name by the host (example/Scenes.cs); the scripts use no member of them.
    public class Camera : Behaviour { }

    public class Light : Behaviour { }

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
            public MinMaxCurve rateOverTime { get => new MinMaxCurve(m_System.m_Rate); set => m_System.m_Rate = value.constant; }
        }

        internal bool m_EmissionEnabled = true;
        internal float m_Rate = 10f;
        internal int m_MaxParticles = 1000;

        public EmissionModule emission => new EmissionModule { m_System = this };
        public bool enableEmission { get => m_EmissionEnabled; set => m_EmissionEnabled = value; }
        public float emissionRate { get => m_Rate; set => m_Rate = value; }
        public int maxParticles { get => m_MaxParticles; set => m_MaxParticles = value; }

        public void Play() { }
    }

    public class AnimationState
    {
    }

    /// <summary>Legacy Animation component. Nothing is animated: a clip "plays" for one second (scaled time) then stops;
    /// PlayQueued clips start when the clip before them ends.</summary>
    public class Animation : Behaviour
    {
        public const float ClipSeconds = 1f;
        // (clip name, start time) in play order; the clip playing is the last one started that has not ended
        [NonSerialized] readonly List<KeyValuePair<string, double>> m_Queue = new List<KeyValuePair<string, double>>();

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
            return new AnimationState();
        }
        public void Stop() { m_Queue.Clear(); }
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
