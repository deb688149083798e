// Plain stand-in for the Unity engine (Time, Input, PlayerPrefs, Application, Resources, Debug), written from the callers in src/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>One frame of the host = 1/60 s of real time.</summary>
        public const float FrameSeconds = 1f / 60f;
        internal static double s_Time;
        internal static float s_TimeScale = 1f;
        internal static bool s_InFixedStep;

        public static float time => (float)s_Time;
        /// <summary>
        /// This is always the fixed FrameSeconds times timeScale (1/60 s at scale 1), not a
        /// measured frame time as in Unity. It still gives fixedDeltaTime during a fixed step, as
        /// Unity does.
        /// </summary>
        public static float deltaTime => s_InFixedStep ? fixedDeltaTime : FrameSeconds * s_TimeScale;
        public static float unscaledDeltaTime => FrameSeconds;
        /// <summary>
        /// The default here is 1/60 s, while Unity's default Fixed Timestep is 0.02 s.
        /// </summary>
        public static float fixedDeltaTime { get; set; } = FrameSeconds;
        public static float timeScale
        {
            get => s_TimeScale;
            set
            {
                if (value < 0f || float.IsNaN(value)) { Debug.LogError("Time.timeScale is out of range. Needs to be between 0 and 100."); return; }
                s_TimeScale = value;
            }
        }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> host = new HashSet<KeyCode>();
        static HashSet<KeyCode> cur = new HashSet<KeyCode>();
        static HashSet<KeyCode> prev = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axisValue = new Dictionary<string, float>();

        // Unity's default Input Manager "Jump" (the one src reads) plus the project's "Attack" button, keyed like InControlMapper's ATTACK.
        static readonly Dictionary<string, KeyCode[]> buttons = new Dictionary<string, KeyCode[]>
        {
            { "Jump", new[] { KeyCode.Space, KeyCode.JoystickButton3 } },
            { "Attack", new[] { KeyCode.Z } },
        };
        // axis: negative keys, positive keys
        static readonly Dictionary<string, KeyCode[][]> axes = new Dictionary<string, KeyCode[][]>
        {
            { "Horizontal", new[] { new[] { KeyCode.LeftArrow, KeyCode.A }, new[] { KeyCode.RightArrow, KeyCode.D } } },
            { "Vertical", new[] { new[] { KeyCode.DownArrow, KeyCode.S }, new[] { KeyCode.UpArrow, KeyCode.W } } },
        };
        const float AxisSensitivity = 3f, AxisGravity = 3f;   // Unity's defaults for the keyboard axes (snap on)

        internal static void SetHostKey(KeyCode key, bool down) { if (down) host.Add(key); else host.Remove(key); }

        internal static void Reset()
        {
            host.Clear(); cur.Clear(); prev.Clear(); axisValue.Clear();
        }

        /// <summary>Start of a frame: the keys the host holds now become this frame's state.</summary>
        internal static void BeginFrame()
        {
            var t = prev; prev = cur; cur = t;
            cur.Clear();
            cur.UnionWith(host);
            foreach (var kv in axes)
            {
                float target = RawAxis(kv.Value);
                axisValue.TryGetValue(kv.Key, out float v);
                if (target != 0f)
                {
                    if (v != 0f && Math.Sign(v) != Math.Sign(target)) v = 0f;
                    v = Mathf.MoveTowards(v, target, AxisSensitivity * Time.unscaledDeltaTime);
                }
                else v = Mathf.MoveTowards(v, 0f, AxisGravity * Time.unscaledDeltaTime);
                axisValue[kv.Key] = v;
            }
        }

        static bool Any(HashSet<KeyCode> s, KeyCode[] keys) { foreach (var k in keys) if (s.Contains(k)) return true; return false; }
        static float RawAxis(KeyCode[][] a) => (Any(cur, a[1]) ? 1f : 0f) - (Any(cur, a[0]) ? 1f : 0f);

        public static bool GetKey(KeyCode key) => cur.Contains(key);
        public static bool GetKeyDown(KeyCode key) => cur.Contains(key) && !prev.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !cur.Contains(key) && prev.Contains(key);

        static KeyCode[] Button(string name) =>
            buttons.TryGetValue(name, out var k) ? k : throw new ArgumentException("Input Button " + name + " is not setup.");
        public static bool GetButton(string buttonName) { foreach (var k in Button(buttonName)) if (GetKey(k)) return true; return false; }
        public static bool GetButtonDown(string buttonName)
        {
            var ks = Button(buttonName);
            return Any(cur, ks) && !Any(prev, ks);
        }

        public static float GetAxis(string axisName)
        {
            if (!axes.ContainsKey(axisName)) throw new ArgumentException("Input Axis " + axisName + " is not setup.");
            return axisValue.TryGetValue(axisName, out float v) ? v : 0f;
        }
    }

    /// <summary>Kept in the file EngineHost.PrefsPath (one key a line: key TAB type TAB value), rewritten after a change (see Flush).</summary>
    public static class PlayerPrefs
    {
        sealed class Entry { public string type; public object value; }
        static Dictionary<string, Entry> data;
        static string loadedFrom;
        static bool dirty;

        internal static void Unload() { Flush(); data = null; loadedFrom = null; }

        /// <summary>Unity writes the file on Save and at quit, not on every Set; the stand-in writes what changed at
        /// Save and at the end of each frame (Engine.Step), so the file is current after every frame.</summary>
        internal static void Flush() { if (!dirty) return; dirty = false; Write(); }

        static Dictionary<string, Entry> Data
        {
            get
            {
                if (data == null || loadedFrom != EngineHost.PrefsPath)
                {
                    Flush();
                    data = new Dictionary<string, Entry>();
                    loadedFrom = EngineHost.PrefsPath;
                    if (loadedFrom != null && File.Exists(loadedFrom))
                        foreach (var line in File.ReadAllLines(loadedFrom))
                        {
                            var p = line.Split('\t');
                            if (p.Length != 3) continue;
                            string key = Unescape(p[0]), v = Unescape(p[2]);
                            object val = p[1] == "int" ? int.Parse(v, CultureInfo.InvariantCulture)
                                : p[1] == "float" ? (object)float.Parse(v, CultureInfo.InvariantCulture) : v;
                            data[key] = new Entry { type = p[1], value = val };
                        }
                }
                return data;
            }
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }
        static string Show(object v) => v is float f ? f.ToString(CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture);

        static void Set(string key, string type, object value)
        {
            Data[key] = new Entry { type = type, value = value };
            // Every Set also prints a "[prefs] key=value" line through the host, which Unity does
            // not do.
            EngineHost.Print("[prefs] " + key + "=" + Show(value));
            dirty = true;
        }
        static void Write()
        {
            if (loadedFrom == null || data == null) return;
            var sb = new StringBuilder();
            foreach (var kv in data)
                sb.Append(Escape(kv.Key)).Append('\t').Append(kv.Value.type).Append('\t').Append(Escape(Show(kv.Value.value))).Append('\n');
            File.WriteAllText(loadedFrom, sb.ToString());
        }

        public static void SetInt(string key, int value) => Set(key, "int", value);
        public static void SetFloat(string key, float value) => Set(key, "float", value);
        public static void SetString(string key, string value) => Set(key, "string", value ?? "");

        public static int GetInt(string key, int defaultValue) =>
            Data.TryGetValue(key, out var e) && e.value is int i ? i : defaultValue;
        public static int GetInt(string key) => GetInt(key, 0);
        public static float GetFloat(string key, float defaultValue) =>
            Data.TryGetValue(key, out var e) ? (e.value is float f ? f : e.value is int i ? i : defaultValue) : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static string GetString(string key, string defaultValue) =>
            Data.TryGetValue(key, out var e) && e.value is string s ? s : defaultValue;
        public static string GetString(string key) => GetString(key, "");

        public static void DeleteKey(string key) { if (Data.Remove(key)) dirty = true; }
        public static void Save() { var _ = Data; dirty = true; Flush(); }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>The load happens at the end of the frame (see EngineHost.SceneLoadRequested).</summary>
        public static void LoadLevel(string name) => Engine.RequestLoad(name);
        /// <summary>
        /// This only prints "[quit]" and the host keeps running, whereas a Unity player exits.
        /// </summary>
        public static void Quit() => EngineHost.Print("[quit]");
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> registry = new Dictionary<string, Object>();

        public static Object Load(string path) => registry.TryGetValue(path, out var o) && o ? o : null;
        public static Object Load(string path, Type systemTypeInstance)
        {
            var o = Load(path);
            return o != null && systemTypeInstance.IsInstanceOfType(o) ? o : null;
        }
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
    }

    public static class Debug
    {
        public static void Log(object message) => EngineHost.Print(message == null ? "Null" : message.ToString());
        /// <summary>
        /// LogError goes through the same path as Log, so it gets no error level and no stack
        /// trace, unlike Unity, which records it as an error.
        /// </summary>
        public static void LogError(object message) => Log(message);
    }
}
