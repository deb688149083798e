// The host program: does Unity's part (scene objects, frames, input) for the game scripts in src/.
// Usage: dotnet run --project example -- <SceneName> [--spawn Script@x,y{Field=value;...}]...
//        [--keys "<frame>:<Key>+,<frame>:<Key>-,..."] [--frames N] [--prefs FILE] [--seed N] [--dump]
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length == 0 || args[0].StartsWith("-"))
        {
            Console.WriteLine("usage: example <SceneName> [--spawn Script@x,y{Field=value;...}]... [--keys \"<frame>:<Key>+,<frame>:<Key>-,...\"] [--frames N] [--prefs FILE] [--seed N] [--dump]");
            Console.WriteLine("scenes: " + string.Join(" ", Scenes.Names));
            return 2;
        }
        string scene = args[0];
        var spawns = new List<string>();
        string keys = "", prefs = null;
        int frames = 600;
        int? seed = null;
        bool dump = false;
        for (int i = 1; i < args.Length; i++)
        {
            string a = args[i];
            string next = i + 1 < args.Length ? args[i + 1] : null;
            switch (a)
            {
                case "--spawn": spawns.Add(next); i++; break;
                case "--keys": keys += (keys.Length > 0 ? "," : "") + next; i++; break;
                case "--frames": frames = int.Parse(next); i++; break;
                case "--prefs": prefs = next; i++; break;
                case "--seed": seed = int.Parse(next); i++; break;
                case "--dump": dump = true; break;
                default: Console.WriteLine("unknown argument: " + a); return 2;
            }
        }
        if (prefs == null)
        {
            // Default save file in the working folder; every run without --prefs starts clean.
            prefs = Path.GetFullPath("run.prefs");
            if (File.Exists(prefs)) File.Delete(prefs);
        }
        // Console lines carry the frame they were printed in ("  150| [load] TitleScreen"); EngineHost.Output keeps them bare.
        EngineHost.Out = new FrameStamped(Console.Out);
        Runner.Run(scene, spawns, keys, frames, prefs, seed);
        if (dump) Runner.Dump();
        Runner.PrintSummary();
        return 0;
    }
}

/// <summary>Echo of the engine's lines, each prefixed with the frame number.</summary>
class FrameStamped : TextWriter
{
    readonly TextWriter inner;
    public FrameStamped(TextWriter inner) { this.inner = inner; }
    public override Encoding Encoding => inner.Encoding;
    public override void WriteLine(string value) => inner.WriteLine(EngineHost.FrameCount.ToString().PadLeft(6) + "| " + value);
    public override void Write(char value) => inner.Write(value);
}
