// Plain stand-in for the Unity engine: the host side (what Unity's player loop and editor would do), written for the
// callers in src/ and the host program. Frame order: Start, FixedUpdate, triggers/collisions, Update, coroutines, Invoke, LateUpdate, Destroy, then a pending scene load.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>While true, AddComponent / new objects / Instantiate don't run Awake, Main, OnEnable yet.</summary>
        public static bool Loading;

        /// <summary>Called at the end of the frame in which Application.LoadLevel(name) was called, after the old scene
        /// is gone and Application.loadedLevelName is set.</summary>
        public static Action<string> SceneLoadRequested;

        /// <summary>PlayerPrefs file (key TAB type TAB value a line); null = in memory only.</summary>
        public static string PrefsPath;

        /// <summary>Every line printed: Debug.Log text, "[sound] clip", "[load] scene", "[prefs] key=value", "[destroy] name", "[quit]", "[error] ...".</summary>
        public static List<string> Output = new List<string>();

        /// <summary>Where printed lines are echoed too.</summary>
        public static TextWriter Out = Console.Out;

        internal static int s_FrameCount;
        public static int FrameCount => s_FrameCount;

        /// <summary>Drops every object (scene, prefabs, resources); time 0, frame 0, timeScale 1,
        /// keys up, no pending load, Output cleared. Game statics are not touched.</summary>
        public static void Reset()
        {
            Engine.Reset();
            Loading = false;
            s_FrameCount = 0;
            Output.Clear();
        }

        /// <summary>Names the scene the host builds first (Application.LoadLevel names the later ones).</summary>
        public static void SetLoadedLevel(string name) => Application.loadedLevelName = name;

        /// <summary>Ends Loading: Awake, Main, OnEnable for every component added meanwhile, in creation order.</summary>
        public static void FinishLoading() => Engine.FinishLoading();

        /// <summary>An asset object: not in the scene, gets no messages; Object.Instantiate makes live copies.</summary>
        public static GameObject NewPrefab(string name) => Engine.NewPrefab(name);

        /// <summary>What Resources.Load(path) returns. A GameObject registered here becomes an asset (like NewPrefab).</summary>
        public static void RegisterResource(string path, Object asset) => Engine.RegisterResource(path, asset);

        /// <summary>Holds a key down or releases it; the scripts see it from the next Step on.</summary>
        public static void SetKey(KeyCode key, bool down) => Input.SetHostKey(key, down);

        /// <summary>Runs one frame of 1/60 s.</summary>
        public static void Step() => Engine.Step();

        internal static void Print(string line)
        {
            Output.Add(line);
            Out?.WriteLine(line);
        }
    }
}
