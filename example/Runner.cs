// Runs the frames of a scene and feeds the key schedule to the stand-in engine's Input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Runner
{
    /// <summary>Key events still to come: at the start of frame Frame (0-based), Key goes down or up.</summary>
    public static readonly List<(int Frame, KeyCode Key, bool Down)> Schedule = new List<(int, KeyCode, bool)>();

    /// <summary>Spawns still to come: placed at the start of frame Frame.</summary>
    public static readonly List<(int Frame, string Spec)> SpawnSchedule = new List<(int, string)>();

    /// <summary>Default keyboard keys of the InControlMapper buttons (see /README, from InControlMapper's table).</summary>
    public static readonly Dictionary<string, KeyCode> Buttons = new Dictionary<string, KeyCode>(StringComparer.OrdinalIgnoreCase)
    {
        ["A"] = KeyCode.Space, ["B"] = KeyCode.Z, ["X"] = KeyCode.Z, ["Y"] = KeyCode.Y,
        ["Up"] = KeyCode.UpArrow, ["Down"] = KeyCode.DownArrow, ["Left"] = KeyCode.LeftArrow, ["Right"] = KeyCode.RightArrow,
        ["Select"] = KeyCode.Escape, ["Start"] = KeyCode.Return,
    };

    /// <summary>Fresh engine, prefs file, seed and load hook; then builds the scene with the spawns.</summary>
    public static void Start(string scene, string prefsPath = null, int? seed = null, params string[] spawns)
    {
        // "120:Script@x,y{...}" is placed at the start of frame 120 instead of with the scene.
        SpawnSchedule.Clear();
        foreach (string s in spawns.Where(s => System.Text.RegularExpressions.Regex.IsMatch(s, @"^\s*\d+:")))
            SpawnSchedule.Add((int.Parse(s.Substring(0, s.IndexOf(':'))), s.Substring(s.IndexOf(':') + 1)));
        spawns = spawns.Where(s => !System.Text.RegularExpressions.Regex.IsMatch(s, @"^\s*\d+:")).ToArray();
        EngineHost.Reset();
        EngineHost.PrefsPath = prefsPath;
        if (seed.HasValue) UnityEngine.Random.InitState(seed.Value);
        // A load builds the scene the same way; the first scene, loaded again (e.g. after the player died), gets its
        // spawns again, as they stand for objects placed in it.
        EngineHost.SceneLoadRequested = name => Scenes.Build(name, name == scene ? spawns : new string[0]);
        Schedule.Clear();
        EngineHost.Out.WriteLine("[scene] " + scene);
        Scenes.Build(scene, spawns);
    }

    /// <summary>
    /// Adds key events. Items, comma separated: "90:Z+" (down at frame 90), "92:Z-" (up), "90:Z" (tap: down at 90,
    /// up at 92), "300-360:RightArrow" (held from 300, up at 360). A key is a KeyCode name or a button in brackets
    /// ("[B]", "[Up]", ...) meaning that button's default key.
    /// </summary>
    public static void AddKeys(string spec)
    {
        if (string.IsNullOrWhiteSpace(spec)) return;
        foreach (string raw in spec.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
        {
            int colon = raw.IndexOf(':');
            if (colon < 0) throw new ArgumentException("key event needs <frame>:<Key>: " + raw);
            string when = raw.Substring(0, colon).TrimStart('f'), what = raw.Substring(colon + 1);
            char mode = what.EndsWith("+") ? '+' : what.EndsWith("-") ? '-' : '=';
            if (mode != '=') what = what.Substring(0, what.Length - 1);
            KeyCode key = ParseKey(what);
            string[] range = when.Split('-');
            int from = int.Parse(range[0]);
            int to = range.Length > 1 ? int.Parse(range[1]) : from + 2;
            if (mode == '+') Schedule.Add((from, key, true));
            else if (mode == '-') Schedule.Add((from, key, false));
            else { Schedule.Add((from, key, true)); Schedule.Add((to, key, false)); }
        }
    }

    public static KeyCode ParseKey(string name)
    {
        name = name.Trim();
        if (name.StartsWith("[") && name.EndsWith("]"))
        {
            if (Buttons.TryGetValue(name.Substring(1, name.Length - 2), out KeyCode k)) return k;
            throw new ArgumentException("unknown button " + name);
        }
        return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
    }

    /// <summary>Runs n frames; before each frame, the key events scheduled for it are sent to the engine.</summary>
    public static void Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            int frame = EngineHost.FrameCount;
            foreach (var e in Schedule.Where(e => e.Frame == frame).ToList())
                EngineHost.SetKey(e.Key, e.Down);
            foreach (var s in SpawnSchedule.Where(s => s.Frame == frame).ToList())
                Scenes.Spawn(s.Spec);
            EngineHost.Step();
        }
    }

    public static void Run(string scene, IEnumerable<string> spawns, string keys, int frames, string prefsPath, int? seed)
    {
        Start(scene, prefsPath, seed, (spawns ?? Enumerable.Empty<string>()).ToArray());
        AddKeys(keys);
        Frames(frames);
    }

    /// <summary>Prints the texts of the visible TextMeshes and the number of scene objects.</summary>
    public static void PrintSummary()
    {
        var o = EngineHost.Out;
        o.WriteLine("---- end of run: frame " + EngineHost.FrameCount + ", scene " + Application.loadedLevelName);
        foreach (string t in ActiveTexts()) o.WriteLine("[text] " + t.Replace("\n", "\\n"));
        o.WriteLine("[objects] " + UnityEngine.Object.FindObjectsOfType<GameObject>().Length);
    }

    /// <summary>Lists the scene's objects: name, tag, position, components (for --dump).</summary>
    public static void Dump()
    {
        foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
        {
            Vector3 p = go.transform.position;
            var comps = go.GetComponents<Component>().Where(c => !(c is Transform)).Select(c => c is Collider col
                ? c.GetType().Name + "(" + (col.isTrigger ? "trigger" : "solid") + (col.enabled ? "" : ",off") + " " + col.bounds.size.x + "x" + col.bounds.size.y + ")"
                : c.GetType().Name);
            EngineHost.Out.WriteLine("[object] " + go.name + (go.tag != "Untagged" ? " #" + go.tag : "") + " @" + p.x + "," + p.y + "," + p.z
                + (go.transform.parent != null ? " in " + go.transform.parent.name : "") + " : " + string.Join(" ", comps));
        }
    }

    /// <summary>Texts of the scene's TextMeshes whose renderer is on (or absent), non-empty.</summary>
    public static List<string> ActiveTexts()
    {
        var list = new List<string>();
        foreach (TextMesh tm in UnityEngine.Object.FindObjectsOfType<TextMesh>())
        {
            if (string.IsNullOrEmpty(tm.text)) continue;
            Renderer r = tm.GetComponent<Renderer>();
            if (r != null && !r.enabled) continue;
            list.Add(tm.gameObject.name + ": " + tm.text);
        }
        return list;
    }
}
