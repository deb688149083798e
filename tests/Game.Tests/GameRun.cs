using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Runs a job the way the example does (Runner/Scenes), on a fresh prefs file, and keeps every printed line with
/// the frame it was printed in. Game statics go back to their first values before each run, as in a new process.
/// </summary>
public class GameRun
{
    static List<(FieldInfo Field, object Value)> firstStatics;

    public readonly string PrefsPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N") + ".prefs");
    public readonly List<(int Frame, string Line)> Lines = new List<(int, string)>();

    public GameRun(params (string Key, object Value)[] prefs)
    {
        RestoreStatics();
        EngineHost.Reset();
        EngineHost.PrefsPath = PrefsPath;
        foreach (var (key, value) in prefs)
        {
            if (value is int i) PlayerPrefs.SetInt(key, i);
            else if (value is float f) PlayerPrefs.SetFloat(key, f);
            else PlayerPrefs.SetString(key, value.ToString());
        }
        PlayerPrefs.Save();
    }

    /// <summary>Starts the scene with the spawns ("Script@x,y{F=v}"), schedules the keys (Runner.AddKeys syntax) and runs the frames.</summary>
    public GameRun Run(string scene, string keys = "", int frames = 60, int seed = 1, params string[] spawns)
    {
        EngineHost.Out = new Recorder(Lines);
        Runner.Run(scene, spawns, keys, frames, PrefsPath, seed);
        return this;
    }

    public GameRun Frames(int n) { Runner.Frames(n); return this; }

    /// <summary>The frame of the first line containing text, or -1.</summary>
    public int FrameOf(string text) => Lines.Where(l => l.Line.Contains(text)).Select(l => l.Frame).DefaultIfEmpty(-1).First();

    /// <summary>The frame of the first line containing text; the test fails where no line does (an order check against
    /// a line that never came would pass on -1).</summary>
    public int Printed(string text)
    {
        int frame = FrameOf(text);
        Xunit.Assert.True(frame >= 0, "never printed: " + text);
        return frame;
    }

    public int Count(string text) => Lines.Count(l => l.Line.Contains(text));

    public bool Has(string text) => FrameOf(text) >= 0;

    public string Text => string.Join("\n", Lines.Select(l => l.Frame + "| " + l.Line));

    static void RestoreStatics()
    {
        var types = typeof(MainGameScript).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters);
        const BindingFlags all = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        if (firstStatics == null)
        {
            firstStatics = types.SelectMany(t => t.GetFields(all)).Where(f => !f.IsLiteral && !f.IsInitOnly)
                .Select(f => (f, f.GetValue(null))).ToList();
            return;
        }
        foreach (var (field, value) in firstStatics) field.SetValue(null, value);
    }

    class Recorder : TextWriter
    {
        readonly List<(int, string)> lines;
        public Recorder(List<(int, string)> lines) { this.lines = lines; }
        public override System.Text.Encoding Encoding => System.Text.Encoding.UTF8;
        public override void WriteLine(string value) => lines.Add((EngineHost.FrameCount, value));
        public override void Write(char value) { }
    }
}

/// <summary>What the job tests share (`using static Play;`): key lists, a second run on the same save, shown texts.</summary>
public static class Play
{
    /// <summary>Walk keys, then [B] presses from frame first, every gap frames.</summary>
    public static string Whips(string walk, int first, int count, int gap = 30)
        => walk + string.Concat(Enumerable.Range(0, count).Select(i => "," + (first + i * gap) + ":[B]"));

    /// <summary>The same save (prefs file) played again, as a second run of the example on it.</summary>
    public static GameRun Again(GameRun run, string scene, string keys, int frames, params string[] spawns)
    {
        run.Lines.Clear();
        return run.Run(scene, keys, frames, 1, spawns);
    }

    public static string Text(GameObject g) => g.GetComponent<TextMesh>().text;

    /// <summary>The text of the scene's TextMesh object of that name.</summary>
    public static string Text(string objectName) =>
        UnityEngine.Object.FindObjectsOfType<TextMesh>().Where(t => t.gameObject.name == objectName).Select(t => t.text).FirstOrDefault();
}
