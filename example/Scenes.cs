// Builds, for each scene the game loads, the objects its scripts find there (by tag, by name and by Inspector
// field), and places spawned objects. No scene files: every object is blank art with the components looked up.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
    public static readonly string[] Names =
    {
        "Boot", "TitleScreen", "ProfileSelect", "OpeningStory", "StatueRoom",
        "Temple1-1", "Temple1-2", "Temple2", "Temple3", "Temple4", "Temple5", "Temple6",
        "OutsideTemple1", "OutsideTemple2", "UnderGroundCave1", "IdolCave", "Challenge1", "SkyPortal",
        "EndingScene1", "BadEnding", "sopBootUp", "sopTitleScene", "sopNewRound1",
    };

    /// <summary>Where a level puts the player (feet on the floor top at y 0) and the camera. The rig stands at z -0.75, where
    /// its sprite's box (1 deep, PlayerScript.Start) meets a spawned enemy's (z -2.5, EnemySpawnPrefabScript; a snake's 3 deep)
    /// and the boxes of objects placed at z 0.</summary>
    public static float PlayerX = 0f, PlayerY = 1f, PlayerZ = -0.75f, CamX = 10f, CamY = 6f, CamZ = -10f;
    /// <summary>Size of the camera's view: FocusPlane and the bezels frame it.</summary>
    public static float ViewW = 40f, ViewH = 24f;

    public static string Current;
    /// <summary>Objects of the scene last built (null where the scene has none).</summary>
    public static GameObject Player, PlayerSprite, Camera, MainGame, Hud;

    public static readonly Assembly GameAssembly = Assembly.Load("Assembly-CSharp");

    // Objects made during this build (scene objects only), components waiting for their Inspector fields,
    // fields set by hand, links to resolve, prefabs made.
    static readonly List<GameObject> made = new List<GameObject>();
    static readonly Queue<(Component c, int depth, bool asset)> toFill = new Queue<(Component, int, bool)>();
    static readonly HashSet<(Component, string)> setByHand = new HashSet<(Component, string)>();
    static readonly List<(Component c, FieldInfo f, string value)> links = new List<(Component, FieldInfo, string)>();
    static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
    static IEnumerable<GameObject> Live => made.Where(g => g != null).ToList();
    static readonly HashSet<GameObject> spawned = new HashSet<GameObject>();
    static readonly HashSet<string> missingNoted = new HashSet<string>();

    // ------------------------------------------------------------------------------------------------ scenes

    /// <summary>Builds a scene (inside EngineHost.Loading ... FinishLoading), then places the spawns
    /// ("Script@x,y{Field=value;...}", see Spawn).</summary>
    public static void Build(string scene, params string[] spawns)
    {
        EngineHost.Loading = true;
        Current = scene;
        // The first scene is not loaded through Application.LoadLevel; give it its name the same way.
        if (Application.loadedLevelName != scene)
            EngineHost.SetLoadedLevel(scene);
        Player = PlayerSprite = Camera = MainGame = Hud = null;
        made.Clear(); spawned.Clear(); toFill.Clear(); setByHand.Clear(); links.Clear(); prefabs.Clear();
        foreach (string clip in Tables.LoopingClips) tk2dSpriteAnimator.LoopingClips.Add(clip);
        RegisterResources();

        switch (scene)
        {
            case "Boot":
                BuildCamera(0, 0);
                Obj("BootSceneTimer", null, null, Vector3.zero, "BootSceneTimerScript");
                break;
            case "TitleScreen":
                BuildCamera(4.5f, 11.84f);
                ControlType();
                Obj("TitleScreenBatEmitter", null, null, Vector3.zero, "TitleScreenBatEmitterScript");
                break;
            case "ProfileSelect":
                BuildCamera(7f, 11.84f);
                ControlType();
                Obj("SaveItemIDFileNames", null, null, Vector3.zero, "SaveItemIDFileNamesScript");
                Obj("ProfileSelect", null, null, new Vector3(7f, 11.84f, 0), "ProfileSelectScript", "AudioSource");
                string chrs = "ABCDEFGHIJKLMNOPQRSTUVWXYZ-";
                for (int i = 1; i <= 28; i++)
                {
                    var row = Obj("NameEntryChr" + i, "NameEntryChr", null, new Vector3((i - 1) % 10, 4 - (i - 1) / 10, 0), "NameEntryChrScript");
                    Ui(row);
                    var s = Comp(row, "NameEntryChrScript");
                    Set(s, "chrOrder", i);
                    Set(s, "chrValue", i <= 27 ? chrs[i - 1].ToString() : "DONE");
                    row.GetComponent<TextMesh>().text = i <= 27 ? chrs[i - 1].ToString() : "DONE";
                }
                break;
            case "OpeningStory":
                BuildCamera(0, 0);
                ControlType();
                Obj("AnimationGameStart", null, null, Vector3.zero, "AnimationGameStartScript");
                break;
            case "BadEnding":
                BuildCamera(0, 0);
                ControlType();
                Ui(Obj("BadEnding", null, null, Vector3.zero, "BadEndingScript"));
                break;
            case "sopBootUp":
                BuildCamera(0, 0, "soptk2dCamera");
                ControlType();
                Obj("sopBootUp", null, null, Vector3.zero, "sopBootUpScript", "AudioSource");
                break;
            case "sopTitleScene":
                BuildCamera(0, 0, "soptk2dCamera");
                ControlType();
                Obj("BGMManager", null, null, Vector3.zero, "AudioSource", "AudioLowPassFilter", "BGMManagerScript");
                Ui(Obj("sopTitleScreen", "sopMainGameLoopObj", null, Vector3.zero, "sopTitleScreenScript"));
                break;
            case "sopNewRound1":
                BuildCamera(CamX, CamY, "soptk2dCamera");
                ControlType();
                // The round's song plays on the loop object, which is also the music player the pause menu pauses
                // (PauseMenuScript: BGMManagerScript.PauseSong in sopNewRound1; the control setup: sopMainGameScript.PauseSong).
                var sopLoop = Ui(Obj("sopMainGameLoop", "sopMainGameLoopObj", null, Vector3.zero, "sopMainGameScript", "AudioSource", "AudioLowPassFilter", "BGMManagerScript"));
                // Its score text is a scene text (the static _scoreTxt is a copy of it, not a prefab).
                Set(Comp(sopLoop, "sopMainGameScript"), "scoreTxt", Ui(Obj("scoreTxt", null, sopLoop, Vector3.zero)));
                // The arcade's ground: its bats fly at y 7.8-11 (sopEnemyBatScript), so the player stands at y 8 on a floor
                // whose top is y 7.
                BuildSopRig(PlayerX, 8f);
                Floor().transform.position = new Vector3(0, 6.5f, 0);
                break;
            default:
                // StatueRoom, the temples, caves, outside levels, the sky portal, the ending: one level build.
                BuildLevel(scene);
                if (scene == "StatueRoom")
                {
                    Obj("StatueGameMain", null, null, Vector3.zero, "StatueGameMainScript", "tk2dSprite", "MeshRenderer");
                    Obj("StatueRoomSaveManager", null, null, Vector3.zero, "StatueRoomSaveManagerScript");
                    Ui(Obj("StatueRoomInfoBox", "StatueRoomInfoBox", Hud, Hud.transform.position));
                }
                if (scene == "EndingScene1")
                    Ui(Obj("EndingMain", "EndingMainObj", null, Vector3.zero, "GoodEndingScene1Script"));
                // Ledges the player fights from where a boss's own code holds it high above the floor: IdolCave's pillars
                // (the idol boss's head rests at y 12.78 between its walls x 171.39 and 214.75, IdolBossScript) and the
                // sea boss's cave (its home is 19.731, 13.5109, SeaBossMainScript.AttackPattern2).
                if (scene == "IdolCave") Ledge(193f, 44f, 12f);
                if (scene == "UnderGroundCave1") Ledge(10f, 40f, 12.5f);
                if (!Names.Contains(scene)) EngineHost.Out.WriteLine("[host] scene " + scene + " is not one the game names; built as a level");
                break;
        }
        // Every scene names itself through a SceneIDScript (the pause menu and the music read it).
        if (Comp(MainGame, "SceneIDScript") == null)
        {
            var id = AddScript(Obj("SceneID", null, null, Vector3.zero), "SceneIDScript");
            Set(id, "ThisSceneFileName", scene);
        }
        // A script named after the scene (e.g. "TitleScreenScript"), if src has one, is the scene's own.
        if (ScriptType(scene + "Script") != null && !Live.Any(g => Comp(g, scene + "Script") != null))
            Obj(scene, null, null, Vector3.zero, scene + "Script");

        foreach (string s in spawns ?? new string[0]) Spawn(s);
        Finish();
        EngineHost.FinishLoading();
    }

    /// <summary>The camera (tag tk2dCamera) with a MainCamera child; levels add FocusPlane, bezels and the HUD.</summary>
    public static GameObject BuildCamera(float x, float y, string extraTag = null)
    {
        Camera = Obj("tk2dCamera", "tk2dCamera", null, new Vector3(x, y, CamZ), "Camera", "AudioSource", "AudioListener");
        Obj("Main Camera", "MainCamera", Camera, new Vector3(x, y, CamZ), "Camera");
        if (extraTag != null) Obj(extraTag, extraTag, Camera, new Vector3(x, y, CamZ));
        // Screen-wide planes the cutscenes fade and the loading text.
        foreach (string t in new[] { "CutSceneScreenFade_BlackPlane", "DarknessPlane", "LoadingTxt", "MessageTxt" })
            Ui(Obj(t, t, Camera, new Vector3(x, y, 0)));
        return Camera;
    }

    public static GameObject ControlType() => Obj("ControlType", "ControlTypeObj", null, Vector3.zero, "ControllerTypeScript");

    /// <summary>The generic level: camera with FocusPlane, bezels and HUD; main game object; player rig; floor.</summary>
    public static void BuildLevel(string scene)
    {
        BuildCamera(CamX, CamY);
        // FocusPlane: the camera-frame trigger that wakes enemies; bezels: the screen edges.
        Trigger(Obj("FocusPlane", "FocusPlane", Camera, new Vector3(CamX, CamY, 0)), ViewW, ViewH, 40);
        Trigger(Obj("LeftBezel", "LeftBezel", Camera, new Vector3(CamX - ViewW / 2, CamY, 0)), 1, ViewH, 40);
        Trigger(Obj("RightBezel", "RightBezel", Camera, new Vector3(CamX + ViewW / 2, CamY, 0)), 1, ViewH, 40);
        Trigger(Obj("TopBezel", "TopBezel", Camera, new Vector3(CamX, CamY + ViewH / 2, 0)), ViewW, 1, 40);
        Trigger(Obj("BottomBezel", "BottomBezel", Camera, new Vector3(CamX, CamY - ViewH / 2, 0)), ViewW, 1, 40);
        BuildHud();
        Obj("SavingNotification", null, Camera, new Vector3(CamX, CamY, 0), "SavingNotificationScript");
        ControlType();
        BuildMainGame(scene);
        // The good ending is a cut scene: its Sydney is the script's own sprite and it moves the camera far away, so no player.
        if (scene != "EndingScene1") BuildRig(PlayerX, PlayerY);
        Floor();
    }

    /// <summary>HUD, sub-menu and dialogue box objects (children of the camera), found by tag.</summary>
    public static void BuildHud()
    {
        Vector3 at = new Vector3(CamX, CamY, 0);
        Hud = Ui(Obj("HUD", "HUD", Camera, at, "ECGScript"));
        foreach (string t in new[]
        {
            "HUDWeaponSprite", "SubMenuFaceFrames", "SubMenuButtonUsageTxt", "RelicsScrnButtonUsageText", "SubMenuItemText",
            "SubMenuItemSelector", "BossLifeMeterHud", "PlayerHealthBar4", "PlayerHealthBar5", "PlayerHealthBar6",
            "SubMenuItemKaakTablet", "BirdSeedHolderSprite",
            "DialogueText", "DialogueSpeakerText", "DialogueButtonText", "DialogueDownBlinker", "DialogueMainBox",
            "DialogueMainBoxBLKPlane", "DialogueNPCFaceSprite",
        })
            Ui(Obj(t, t, Hud, at));
        Ui(Obj("HUDItemSprite", null, Hud, at));
        // The item shown over the player's head: PlayerScript clones it, and the clone removes itself (RemoveObject).
        Ui(Obj("ItemReceivedOverHeadPrefab", "ItemReceivedOverHeadPrefab", Hud, at, "ItemReceivedOverHeadScript", "ParentRemovalScript"));
        for (int i = 1; i <= 15; i++) Ui(Obj("SubMenuItem" + i, i == 1 ? "SubMenuItem1" : null, Hud, at));
    }

    /// <summary>The main game object: MainGameScript, DialogueScript, BGMManagerScript, SceneIDScript (scene file name,
    /// player and camera start), SaveItemIDFileNamesScript, and the audio they play through.</summary>
    public static GameObject BuildMainGame(string scene)
    {
        MainGame = Obj("MainGameLoop", null, null, Vector3.zero, "AudioSource", "AudioLowPassFilter", "MainGameScript",
            "DialogueScript", "BGMManagerScript", "SceneIDScript", "SaveItemIDFileNamesScript");
        var id = Comp(MainGame, "SceneIDScript");
        Set(id, "ThisSceneFileName", scene);
        Set(id, "PlayerStartingPosX", PlayerX); Set(id, "PlayerStartingPosY", PlayerY);
        Set(id, "CamStartingPosX", CamX); Set(id, "CamStartingPosY", CamY);
        Set(id, "StartMessageLine1", scene); Set(id, "StartMessageLine2", "");
        Set(id, "BGMNbrToPlay", 1);
        // The gem and key counts are HUD texts in the scene (RedrawHudText writes them), not prefabs.
        foreach (string t in new[] { "HUDGemCountTxt", "HUDKeyCountTxt" }) Set(Comp(MainGame, "MainGameScript"), t, Ui(Obj(t, null, Hud, Hud.transform.position)));
        // So is the hidden floor bridge: hidden, its box off, until EnableHiddenFloorBridge shows it and turns the box on.
        var bridge = Obj("HiddenFloorBridge", null, null, new Vector3(0, -0.5f, 0), "MeshRenderer", "BoxCollider");
        bridge.GetComponent<Renderer>().enabled = bridge.GetComponent<Collider>().enabled = false;
        Set(Comp(MainGame, "MainGameScript"), "HiddenFloorBridgeObj", bridge);
        return MainGame;
    }

    /// <summary>The player: PlayerController (CharacterController, CharacterMotor, FPSInputController, PlayerScript)
    /// with children PlayerSprite (trigger), FootCollider (tag PlayerFootCollider), WhipHitBox (off), the
    /// surrounding collider, PlayerCollider and PlayerLight2.</summary>
    public static GameObject BuildRig(float x, float y)
    {
        Player = Ui(Obj("PlayerController", "PlayerController", null, new Vector3(x, y, 0),
            "CharacterController", "CharacterMotor", "FPSInputController", "PlayerScript"));
        // The sprite's and the foot's boxes are solid, so they meet solid things with OnCollision* (a fire wall, a bomb)
        // and triggers with OnTrigger*; the controller's own Move ignores them.
        PlayerSprite = Trigger(Ui(Obj("PlayerSprite", "PlayerSprite", Player, new Vector3(x, y, 0))), 2.05f, 3.05f, 1);
        PlayerSprite.GetComponent<Collider>().isTrigger = false;
        Trigger(Obj("FootCollider", "PlayerFootCollider", Player, new Vector3(x, y - 0.9f, 0), "FootColliderScript"), 1f, 0.3f, 1)
            .GetComponent<Collider>().isTrigger = false;
        // The whip's box: PlayerScript scales it on x (2.5, widened by 2.05 during a swing) and sets its local x
        // (2.555 facing right, -2.285 facing left).
        var whip = Trigger(Obj("WhipHitBox", "WhipHitBox", Player, new Vector3(x + 2.555f, y, 0)), 1f, 2f, 1);
        whip.transform.localScale = new Vector3(2.5f, 1f, 1f);
        whip.GetComponent<Collider>().enabled = false;
        Trigger(Obj("PlayerSurroundingCollider", "PlayerSurroundingCollider", Player, new Vector3(x, y, 0)), 6f, 6f, 1);
        Trigger(Obj("PlayerCollider", "PlayerCollider", Player, new Vector3(x, y, 0)), 1f, 2f, 1);
        Obj("PlayerLight2", null, Player, new Vector3(x, y, -1), "Light");
        Player.transform.position = new Vector3(x, y, PlayerZ);

        var ps = Comp(Player, "PlayerScript");
        if (ps != null)
        {
            Set(ps, "Cam", Camera.transform); Set(ps, "PlayerTransform", Player.transform);
            Set(ps, "PlayerSprite", PlayerSprite.transform); Set(ps, "anim", PlayerSprite.GetComponent<tk2dSpriteAnimator>());
            Set(ps, "playerSurroundingCollider", Player.transform.Find("PlayerSurroundingCollider").gameObject);
            if (Hud != null)
            {
                Set(ps, "HUDItemSprite", Hud.transform.Find("HUDItemSprite").gameObject);
                for (int i = 1; i <= 15; i++) Set(ps, "SubMenuItem" + i, Hud.transform.Find("SubMenuItem" + i).gameObject);
            }
        }
        return Player;
    }

    /// <summary>The arcade player: PlayerController with sopCharacterMotor, sopFPSInputController, sopPlayerScript;
    /// its sprite is tagged sopPlayerSprite.</summary>
    public static GameObject BuildSopRig(float x, float y)
    {
        Player = Ui(Obj("PlayerController", "PlayerController", null, new Vector3(x, y, 0),
            "CharacterController", "sopCharacterMotor", "sopFPSInputController", "sopPlayerScript"));
        PlayerSprite = Trigger(Ui(Obj("PlayerSprite", "sopPlayerSprite", Player, new Vector3(x, y, 0))), 2.05f, 3.05f, 1);
        Trigger(Obj("FootCollider", "PlayerFootCollider", Player, new Vector3(x, y - 0.9f, 0), "sopFootColliderScript"), 1f, 0.3f, 1);
        // The player's animator is its sprite's (sopPlayerScript turns it to face the walk), not the controller's.
        Set(Comp(Player, "sopPlayerScript"), "anim", PlayerSprite.GetComponent<tk2dSpriteAnimator>());
        return Player;
    }

    /// <summary>A solid ledge centred on x, w wide, whose top is y top.</summary>
    static void Ledge(float x, float w, float top)
    {
        var ledge = Floor();
        ledge.name = "Ledge";
        ledge.transform.position = new Vector3(x, top - 0.5f, 0);
        ledge.GetComponent<BoxCollider>().size = new Vector3(w, 1f, 40f);
    }

    /// <summary>A solid floor whose top is y 0.</summary>
    public static GameObject Floor()
    {
        var floor = Obj("Floor", null, null, new Vector3(0, -0.5f, 0), "BoxCollider");
        var box = floor.GetComponent<BoxCollider>();
        box.size = new Vector3(2000f, 1f, 40f);
        box.isTrigger = false;
        return floor;
    }

    static void RegisterResources()
    {
        foreach (string path in Tables.Resources.Concat(SoundPaths()).Distinct())
        {
            // A clip is named by its file, as in Unity: "Sounds/SND_SOP_RISE" plays as SND_SOP_RISE.
            if (path.StartsWith("Sounds/")) EngineHost.RegisterResource(path, Clip(path.Substring(path.LastIndexOf('/') + 1)));
            else if (path.StartsWith("Font/")) EngineHost.RegisterResource(path, new Font { name = path });
            else EngineHost.RegisterResource(path, Prefab(path));
        }
    }

    static List<string> soundPaths;

    /// <summary>Every "Sounds/..." text in the game's code (the clips it loads by path), read from its IL.</summary>
    static List<string> SoundPaths()
    {
        if (soundPaths != null) return soundPaths;
        var found = new HashSet<string>();
        foreach (Type t in GameAssembly.GetTypes())
            foreach (MethodBase m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                         .Cast<MethodBase>().Concat(t.GetConstructors(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
            {
                byte[] il;
                try { il = m.GetMethodBody()?.GetILAsByteArray(); } catch { continue; }
                if (il == null) continue;
                for (int i = 0; i + 4 < il.Length; i++)
                {
                    if (il[i] != 0x72 || il[i + 4] != 0x70) continue; // ldstr <user string token 0x70xxxxxx>
                    try
                    {
                        string lit = m.Module.ResolveString(BitConverter.ToInt32(il, i + 1));
                        if (lit.StartsWith("Sounds/")) found.Add(lit);
                    }
                    catch (ArgumentException) { }
                }
            }
        return soundPaths = found.OrderBy(x => x).ToList();
    }

    // ------------------------------------------------------------------------------------------------ spawns

    /// <summary>
    /// Places an object for "Script[#Tag][:Name][@x,y[,z]][{Field=value;...}]". Without a position, the values go to
    /// the scene's own object that has the script (e.g. SceneIDScript{BGMNbrToPlay=5}); if none, one is made at 0,0.
    /// A name that is no script makes a plain trigger object with that tag (e.g. FireWall@12,1).
    /// Values: numbers, true/false, text, enum names, vectors "x,y,z"; for object fields: self, @Script (the scene's
    /// object with that script), #Tag, or a bare field name ("{bigRock}") to link the object whose script is named like it.
    /// </summary>
    public static GameObject Spawn(string spec)
    {
        spec = spec.Trim().TrimStart('+');
        string fields = "";
        int brace = spec.IndexOf('{');
        if (brace >= 0) { fields = spec.Substring(brace + 1).TrimEnd().TrimEnd('}'); spec = spec.Substring(0, brace); }
        Vector3? pos = null;
        int at = spec.IndexOf('@');
        if (at >= 0) { pos = ParseVector(spec.Substring(at + 1)); spec = spec.Substring(0, at); }
        string name = null, tag = null;
        int colon = spec.IndexOf(':');
        if (colon >= 0) { name = spec.Substring(colon + 1); spec = spec.Substring(0, colon); }
        int hash = spec.IndexOf('#');
        if (hash >= 0) { tag = spec.Substring(hash + 1); spec = spec.Substring(0, hash); }
        return Spawn(spec.Trim(), pos, fields, tag, name);
    }

    /// <summary>Places an object with the script at pos (null: set the values on the scene's existing one).</summary>
    public static GameObject Spawn(string script, Vector3? pos, string fieldValues, string tag = null, string name = null)
    {
        bool standalone = !EngineHost.Loading;
        if (standalone) EngineHost.Loading = true;
        Type t = ScriptType(script);
        GameObject go;
        if (t == null || !typeof(Component).IsAssignableFrom(t))
        {
            // Not a script: a plain trigger object carrying the name as its tag (FireWall, SpikesFloor, WaterCollider ...).
            go = Trigger(Body(Obj(name ?? script, tag ?? script, null, pos ?? Vector3.zero)), 1f, 2f, 1f);
            go.GetComponent<Collider>().isTrigger = !Tables.SolidTags.Contains(tag ?? script);
            // "Floor@x,y": a floor as wide as the level's, its top at y (for arenas the scripts place far below it).
            if (script == "Floor") { go.GetComponent<BoxCollider>().size = new Vector3(2000f, 1f, Depth); go.GetComponent<BoxCollider>().center = new Vector3(0, -0.5f, 0); }
        }
        else
        {
            Component existing = pos == null ? Live.Where(g => !spawned.Contains(g)).Select(g => g.GetComponent(t)).FirstOrDefault(c => c != null) : null;
            if (existing != null) go = existing.gameObject;
            else spawned.Add(go = MakeSpawn(t, pos ?? Vector3.zero, tag, name));
            Component comp = go.GetComponent(t);
            foreach (var (field, value) in ParseFields(fieldValues)) SetFromText(comp, field, value);
        }
        if (standalone) { Finish(); EngineHost.FinishLoading(); }
        return go;
    }

    static GameObject MakeSpawn(Type t, Vector3 pos, string tag, string name)
    {
        Tables.Spawns.TryGetValue(t.Name, out Kind kind);
        if (tag != null && Tables.Spawns.TryGetValue(t.Name + "#" + tag, out Kind tagged)) kind = tagged;
        kind = kind ?? new Kind();
        GameObject parent = null;
        // "@Script": a part of the scene's object with that script (the large K's shield and necklace).
        if (kind.Parent != null && kind.Parent.StartsWith("@")) parent = Live.FirstOrDefault(g => Comp(g, kind.Parent.Substring(1)) != null);
        else if (kind.Parent != null) parent = Child(kind.Parent, null, pos, false, false);
        if (parent != null && kind.OuterX != null) parent.transform.parent = Obj(parent.name + "Area", null, null, new Vector3(kind.OuterX.Value, pos.y, pos.z)).transform;
        string baseName = t.Name.EndsWith("Script") && t.Name.Length > 6 ? t.Name.Substring(0, t.Name.Length - 6) : t.Name;
        var go = Body(Obj(name ?? kind.Name ?? baseName, tag ?? kind.Tag, parent, pos, t.Name));
        go.GetComponent<Collider>().isTrigger = !kind.Solid;
        var body = go.GetComponent<Rigidbody>();
        if (body != null) body.useGravity = kind.Gravity;
        foreach (string s in kind.Scripts) AddScript(go, s);
        // A mover that comes with the spawn (the big rock's, a zombie's) holds its place: both its points are where it stands.
        if (t.Name != "MovingTwoPointScript" && Comp(go, "MovingTwoPointScript") is Component mover) { Set(mover, "PositionA", pos); Set(mover, "PositionB", pos); }
        foreach (string c in kind.Children) Child(c, go, pos, false);
        Rows(go, kind.Rows, false);
        foreach (var (field, value) in ParseFields(kind.Values)) SetFromText(go.GetComponent(t), field, value);
        // One child sprite, for scripts that turn or find their first child.
        Ui(Obj(go.name + "Sprite", null, go, pos));
        return go;
    }

    /// <summary>Makes "Name#Tag:ScriptA+ScriptB" under parent (as an asset when asset is true).</summary>
    static GameObject Child(string spec, GameObject parent, Vector3 pos, bool asset, bool body = true)
    {
        string scripts = "", tag = null, name = spec;
        int colon = spec.IndexOf(':');
        if (colon >= 0) { scripts = spec.Substring(colon + 1); name = spec.Substring(0, colon); }
        int hash = name.IndexOf('#');
        if (hash >= 0) { tag = name.Substring(hash + 1); name = name.Substring(0, hash); }
        // "Script{Field=value;...}": the child's script with Inspector values (a boss prefab's bossType).
        string values = null;
        int brace = scripts.IndexOf('{');
        if (brace >= 0) { values = scripts.Substring(brace + 1).TrimEnd('}'); scripts = scripts.Substring(0, brace); }
        var go = asset ? NewAsset(name, tag, parent) : Obj(name, tag, parent, pos);
        foreach (string s in scripts.Split('+', StringSplitOptions.RemoveEmptyEntries)) AddScript(go, s, asset ? 1 : 0, asset);
        foreach (var (field, value) in ParseFields(values)) SetFromText(Comp(go, scripts.Split('+').Last()), field, value);
        // A parent made around a spawn gets a trigger box (unless it has a controller) but no rigidbody: the spawn keeps
        // its own, so contacts report the spawn itself.
        if (body) Body(go);
        else if (go.GetComponent<Collider>() == null) Trigger(Ui(go), 1, 1);
        return go;
    }

    // ------------------------------------------------------------------------------------------------ objects

    /// <summary>A live scene object with name, tag, parent, world position and components (by type name).</summary>
    public static GameObject Obj(string name, string tag, GameObject parent, Vector3 pos, params string[] components)
    {
        var go = new GameObject(name);
        if (!string.IsNullOrEmpty(tag)) go.tag = tag;
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.position = pos;
        made.Add(go);
        foreach (string c in components) AddScript(go, c);
        return go;
    }

    static GameObject NewAsset(string name, string tag, GameObject parent)
    {
        var go = EngineHost.NewPrefab(name);
        if (!string.IsNullOrEmpty(tag)) go.tag = tag;
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>Adds the component named (a script of src, an engine or tk2d type) unless it is there; the scripts'
    /// Inspector fields are filled at the end of the build. Unknown names are noted once and skipped.</summary>
    public static Component AddScript(GameObject go, string typeName, int depth = 0, bool asset = false)
    {
        Type t = ScriptType(typeName);
        if (t == null || !typeof(Component).IsAssignableFrom(t))
        {
            if (missingNoted.Add(typeName)) EngineHost.Out.WriteLine("[host] no component type " + typeName + " (skipped)");
            return null;
        }
        Component have = go.GetComponent(t);
        if (have != null && have.GetType() == t) return have;
        Component c = go.AddComponent(t);
        if (c is MonoBehaviour && t.Assembly == GameAssembly) toFill.Enqueue((c, depth, asset));
        return c;
    }

    /// <summary>The object's component of the type named, or null (also when there is no such type).</summary>
    public static Component Comp(GameObject go, string typeName)
    {
        Type t = ScriptType(typeName);
        return t == null || go == null ? null : go.GetComponent(t);
    }

    public static Type ScriptType(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        return GameAssembly.GetType(name) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + name)
            ?? typeof(tk2dSprite).Assembly.GetType(name) ?? typeof(Scenes).Assembly.GetType(name);
    }

    /// <summary>What screen objects carry: renderer, text, sprite, animator, audio, legacy animation, particles.</summary>
    public static GameObject Ui(GameObject go)
    {
        foreach (string c in new[] { "MeshRenderer", "TextMesh", "tk2dSprite", "tk2dSpriteAnimator", "AudioSource", "Animation", "ParticleSystem" })
            AddScript(go, c);
        return go;
    }

    /// <summary>What world objects carry: Ui plus a trigger box and (unless a parent has one) a rigidbody without gravity.</summary>
    public static GameObject Body(GameObject go)
    {
        Ui(go);
        // Boxes are deep on z: the scripts move their objects on z for drawing order, which must not part them.
        if (go.GetComponent<Collider>() == null) { var b = (BoxCollider)AddScript(go, "BoxCollider"); b.isTrigger = true; b.size = new Vector3(1, 1, Depth); }
        if (Tables.Boxes.TryGetValue(go.name, out var wh)) go.GetComponent<BoxCollider>().size = new Vector3(wh.W, wh.H, Depth);
        // One rigidbody per object tree (on its top object): child colliders belong to it, as in Unity.
        bool hasBody = false;
        for (Transform t = go.transform; t != null; t = t.parent) hasBody |= t.gameObject.GetComponent<Rigidbody>() != null;
        if (!hasBody) { var r = (Rigidbody)AddScript(go, "Rigidbody"); r.useGravity = false; }
        return go;
    }

    /// <summary>Depth (z) of every box the host makes.</summary>
    public static float Depth = 20f;

    static GameObject Trigger(GameObject go, float w, float h, float d = 0)
    {
        if (d < Depth) d = Depth;
        var box = go.GetComponent<BoxCollider>() ?? (BoxCollider)AddScript(go, "BoxCollider");
        box.isTrigger = true;
        box.size = new Vector3(w, h, d);
        return go;
    }

    public static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>The prefab for a field name or Resources path (one per build): a blank asset with the scripts of
    /// Tables.Prefabs, or the script named like it, plus menu rows and children.</summary>
    public static GameObject Prefab(string key, string ownerType = null)
    {
        // An owner's own prefab for a field name other scripts use too ("GateHeadPrefabScript.fireBallHoming").
        if (ownerType != null && Tables.Prefabs.ContainsKey(ownerType + "." + key)) key = ownerType + "." + key;
        if (prefabs.TryGetValue(key, out GameObject p)) return p;
        Tables.Prefabs.TryGetValue(key, out Kind kind);
        string guessed = kind == null ? GuessScript(key, ownerType) : null;
        kind = kind ?? Kind.K(guessed);
        string name = kind.Name ?? key.TrimStart('_');
        var go = NewAsset(name, kind.Tag, null);
        prefabs[key] = go;
        Body(go);
        go.GetComponent<Collider>().isTrigger = !kind.Solid;
        go.GetComponent<Collider>().enabled = !kind.Effect;
        go.GetComponent<Rigidbody>().useGravity = kind.Gravity;
        foreach (string s in kind.Scripts) AddScript(go, s, 1, true);
        foreach (string c in kind.Children) Child(c, go, Vector3.zero, true);
        Rows(go, kind.Rows, true);
        // The Inspector values the prefab holds go to its first script (the keys' ItemScript.InventoryIdNbr).
        foreach (var (field, value) in ParseFields(kind.Values)) SetFromText(Comp(go, kind.Scripts[0]), field, value);
        return go;
    }

    /// <summary>Menu rows: children tagged NameEntryChr with NameEntryChrScript.chrOrder 1..n and a TextMesh, one
    /// unit apart downwards.</summary>
    static void Rows(GameObject menu, int n, bool asset)
    {
        for (int i = 1; i <= n; i++)
        {
            Vector3 at = menu.transform.position + new Vector3(0, -i, 0);
            var row = asset ? NewAsset("Row" + i, "NameEntryChr", menu) : Obj("Row" + i, "NameEntryChr", menu, at);
            if (asset) row.transform.localPosition = new Vector3(0, -i, 0);
            Ui(row);
            Set(AddScript(row, "NameEntryChrScript", 1, asset), "chrOrder", i);
        }
    }

    /// <summary>The script named like a field: "beeObj" -> BeeScript, "CalendarPiece" -> CalendarPieceScript.</summary>
    public static string GuessScript(string field, string ownerType = null)
    {
        string n = field.Split('/').Last().TrimStart('_');
        string stem = System.Text.RegularExpressions.Regex.Replace(n, "(Prefab|Obj|Object)$", "");
        foreach (string cand in new[] { stem + "Script", n + "Script", stem + "PrefabScript" })
        {
            Type t = GameAssembly.GetTypes().FirstOrDefault(x => string.Equals(x.Name, cand, StringComparison.OrdinalIgnoreCase)
                && typeof(MonoBehaviour).IsAssignableFrom(x));
            if (t != null && t.Name != ownerType) return t.Name;
        }
        return null;
    }

    // ------------------------------------------------------------------------------------------------ Inspector

    /// <summary>Sets a field by hand (the fill leaves it alone).</summary>
    public static void Set(Component c, string field, object value)
    {
        if (c == null) return;
        FieldInfo f = FindField(c.GetType(), field);
        if (f == null) throw new ArgumentException(c.GetType().Name + " has no field " + field);
        f.SetValue(c, value);
        setByHand.Add((c, f.Name));
    }

    static FieldInfo FindField(Type t, string name)
    {
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase;
        for (; t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, flags | BindingFlags.DeclaredOnly);
            if (f != null) return f;
        }
        return null;
    }

    static IEnumerable<(string, string)> ParseFields(string text)
    {
        if (string.IsNullOrWhiteSpace(text)) yield break;
        // Items are split on ';' or, when there is none, on ',' (a ',' not followed by "name=" belongs to a vector).
        var items = new List<string>();
        if (text.Contains(';')) items.AddRange(text.Split(';'));
        else
            foreach (string part in text.Split(','))
            {
                string p = part.Trim();
                bool number = p.Length > 0 && (char.IsDigit(p[0]) || p[0] == '-' || p[0] == '.');
                if (items.Count > 0 && !p.Contains('=') && number && items[items.Count - 1].Contains('=')) items[items.Count - 1] += "," + p;
                else items.Add(p);
            }
        foreach (string item in items.Select(i => i.Trim()).Where(i => i.Length > 0))
        {
            int eq = item.IndexOf('=');
            if (eq < 0) yield return (item, null);
            else yield return (item.Substring(0, eq).Trim(), item.Substring(eq + 1).Trim());
        }
    }

    /// <summary>Sets a field from text: numbers, bools, strings, enums, vectors, colors; object fields by
    /// self / @Script / #Tag / a bare field name (link resolved when the build ends).</summary>
    public static void SetFromText(Component c, string field, string value)
    {
        int dot = field.IndexOf('.');
        if (dot > 0)
        {
            // "OtherScript.Field": a field of another script on the same object.
            c = Comp(c.gameObject, field.Substring(0, dot)) ?? throw new ArgumentException("no " + field.Substring(0, dot) + " on " + c.gameObject.name);
            field = field.Substring(dot + 1);
        }
        FieldInfo f = FindField(c.GetType(), field);
        if (f == null) throw new ArgumentException(c.GetType().Name + " has no field " + field);
        Type ft = f.FieldType;
        setByHand.Add((c, f.Name));
        if (value == null || typeof(UnityEngine.Object).IsAssignableFrom(ft) && (value == "self" || value.StartsWith("@") || value.StartsWith("#")))
        {
            if (value == "self") f.SetValue(c, AsFieldType(c.gameObject, ft));
            else links.Add((c, f, value));
            return;
        }
        object v;
        var inv = CultureInfo.InvariantCulture;
        if (ft == typeof(string)) v = value;
        else if (ft == typeof(int)) v = int.Parse(value, inv);
        else if (ft == typeof(float)) v = float.Parse(value, inv);
        else if (ft == typeof(double)) v = double.Parse(value, inv);
        else if (ft == typeof(bool)) v = value == "1" || bool.Parse(value);
        else if (ft.IsEnum) v = Enum.Parse(ft, value, true);
        else if (ft == typeof(Vector3)) v = ParseVector(value);
        else if (ft == typeof(Color)) { var p = value.Split(',').Select(s => float.Parse(s, inv)).ToArray(); v = new Color(p[0], p[1], p[2], p.Length > 3 ? p[3] : 1f); }
        else if (ft == typeof(AudioClip)) v = Clip(value);
        else if (ft == typeof(object)) v = value;
        else throw new ArgumentException("cannot set " + ft.Name + " field " + field + " from text");
        f.SetValue(c, v);
    }

    public static Vector3 ParseVector(string s)
    {
        var p = s.Split(',').Select(x => float.Parse(x.Trim(), CultureInfo.InvariantCulture)).ToArray();
        return new Vector3(p[0], p.Length > 1 ? p[1] : 0f, p.Length > 2 ? p[2] : 0f);
    }

    static object AsFieldType(GameObject go, Type ft)
    {
        if (go == null) return null;
        if (ft == typeof(GameObject)) return go;
        if (ft == typeof(Transform)) return go.transform;
        if (typeof(Component).IsAssignableFrom(ft)) return go.GetComponent(ft);
        return null;
    }

    /// <summary>Resolves the links, then fills every script's empty Inspector fields with placeholders.</summary>
    static void Finish()
    {
        foreach (var (c, f, value) in links)
        {
            GameObject target = null;
            if (value != null && value.StartsWith("@"))
            {
                Type t = ScriptType(value.Substring(1));
                target = t == null ? null : Live.Select(g => g.GetComponent(t)).FirstOrDefault(x => x != null)?.gameObject;
            }
            else if (value != null && value.StartsWith("#")) target = Live.FirstOrDefault(g => g.tag == value.Substring(1));
            else target = LinkByName(f.Name, c.gameObject);
            if (target == null) throw new ArgumentException("no object in the scene for " + c.GetType().Name + "." + f.Name + " " + value);
            f.SetValue(c, AsFieldType(target, f.FieldType));
        }
        links.Clear();
        while (toFill.Count > 0)
        {
            var (c, depth, asset) = toFill.Dequeue();
            Fill(c, depth, asset);
        }
    }

    /// <summary>The scene object (not owner) whose script is named like the field: "bigRock" -> the object with
    /// BigRockOutsideTemple1Script, "largeK" -> LargeKScript.</summary>
    static GameObject LinkByName(string field, GameObject owner)
    {
        string stem = System.Text.RegularExpressions.Regex.Replace(field.TrimStart('_'), "(Prefab|Obj|Object)$", "").ToLowerInvariant();
        if (stem.Length < 3) return null;
        GameObject best = null; int bestScore = 0;
        foreach (GameObject g in Live)
        {
            if (g == owner) continue;
            foreach (MonoBehaviour m in g.GetComponents<MonoBehaviour>())
            {
                if (m == null || m.GetType().Assembly != GameAssembly) continue;
                string n = m.GetType().Name.ToLowerInvariant();
                int score = n == stem + "script" || n == stem + "prefabscript" ? 3 : n.StartsWith(stem) ? 2 : n.Contains(stem) ? 1 : 0;
                if (score > bestScore) { best = g; bestScore = score; }
            }
        }
        return best;
    }

    /// <summary>
    /// Fills what the Inspector would hold: empty strings, empty arrays, new serializable records; a clip named after an
    /// AudioClip field; for a GameObject field a prefab (if the field holds one) or a scene object (linked to the scene's
    /// object with the script named like the field, else a placeholder child with that script); for component fields the
    /// owner's own component, else the scene's; Transform fields the owner's transform.
    /// </summary>
    static void Fill(Component c, int depth, bool asset)
    {
        Type owner = c.GetType();
        for (Type t = owner; t != null && t.Assembly == GameAssembly; t = t.BaseType)
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                #pragma warning disable SYSLIB0050
                if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || f.IsInitOnly || setByHand.Contains((c, f.Name))) continue;
                object cur = f.GetValue(c);
                Type ft = f.FieldType;
                if (!(cur is null) && !(cur is UnityEngine.Object o && o == null)) continue;
                object v = null;
                if (ft == typeof(string)) v = "";
                else if (ft.IsArray) v = Array.CreateInstance(ft.GetElementType(), 0);
                else if (ft == typeof(AudioClip)) v = Clip(f.Name);
                else if (ft == typeof(GameObject)) v = FieldObject(c, f.Name, depth, asset);
                else if (ft == typeof(Transform)) v = Tables.PrefabFields.Contains(f.Name) ? Prefab(f.Name, owner.Name).transform : c.transform;
                else if (ft == typeof(Font)) v = new Font { name = f.Name };
                else if (ft == typeof(Material)) v = new Material { name = f.Name };
                else if (ft == typeof(Texture2D)) v = new Texture2D { name = f.Name };
                else if (typeof(Component).IsAssignableFrom(ft))
                    v = c.GetComponent(ft) ?? (asset ? null : Live.Select(g => g.GetComponent(ft)).FirstOrDefault(x => x != null));
                else if (!typeof(UnityEngine.Object).IsAssignableFrom(ft) && ft.IsClass && !ft.IsAbstract
                         && ft.IsDefined(typeof(SerializableAttribute), false) && ft.GetConstructor(Type.EmptyTypes) != null)
                    v = Activator.CreateInstance(ft);
                if (v != null) f.SetValue(c, v);
            }
    }

    static GameObject FieldObject(Component c, string field, int depth, bool asset)
    {
        Type owner = c.GetType();
        bool staticCopy = owner.GetField(field.TrimStart('_'), BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic) != null && field.StartsWith("_")
            || owner.GetField("_" + field, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic) != null;
        bool prefabLike = Tables.PrefabFields.Contains(field) || Tables.Prefabs.ContainsKey(field) || staticCopy
            || System.Text.RegularExpressions.Regex.IsMatch(field, "(Prefab|Particles?|Poof|Sparkle|Effect)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        if (prefabLike) return Prefab(field, owner.Name);
        // In a prefab, parentObj is the part's parent and a part named like the field (the bomb's explosionTrigger) is
        // the one the field holds.
        if (asset && field.Equals("parentObj", StringComparison.OrdinalIgnoreCase) && c.transform.parent != null) return c.transform.parent.gameObject;
        // A boss's BossObj is the body it rides on: the BossController made around it, or beside it in a boss prefab.
        Transform body = c.transform.parent;
        if (field == "BossObj" && body != null) return (body.gameObject.tag == "BossController" ? body : body.Find("BossController") ?? body).gameObject;
        Transform ownPart = asset ? c.transform.root.Find(field) : null;
        if (ownPart != null && ownPart != c.transform) return ownPart.gameObject;
        if (!asset)
        {
            GameObject linked = LinkByName(field, c.gameObject);
            if (linked != null && GuessScript(field, owner.Name) != null) return linked;
        }
        // A scene object of the owner (a child of the prefab when the owner is one), with the script named like the
        // field, one level deep.
        var go = asset ? NewAsset(field, null, c.gameObject) : Obj(field, null, c.gameObject, c.transform.position);
        // Parts of a world object (one with a rigidbody) belong to its body; parts of the scene's bookkeeping objects
        // stand alone.
        bool world = false;
        for (Transform t = c.transform; t != null; t = t.parent) world |= t.gameObject.GetComponent<Rigidbody>() != null;
        if (world) Body(go);
        else Trigger(Ui(go), 1, 1);
        string scripts = Tables.FieldScripts.Where(kv => kv.Key.StartsWith(owner.Name + ".") && field.StartsWith(kv.Key.Substring(owner.Name.Length + 1)))
            .Select(kv => kv.Value).FirstOrDefault() ?? (depth < 1 ? GuessScript(field, owner.Name) : null);
        if (scripts != null) foreach (string s in scripts.Split('+')) AddScript(go, s, depth + 1, asset);
        // Its box is on only for a part named as one that senses (yukiCollider, SpiderFallingTrigger, ...HitBox); other
        // parts' boxes stay off until a script turns them on, so they add no contacts of their own.
        go.GetComponent<Collider>().enabled = System.Text.RegularExpressions.Regex.IsMatch(field, "Collider|Trigger|HitBox", System.Text.RegularExpressions.RegexOptions.IgnoreCase)
            && !Tables.IdleParts.Contains(owner.Name + "." + field);
        if (Tables.HiddenParts.Any(p => (owner.Name + "." + field).StartsWith(p))) go.GetComponent<Renderer>().enabled = false;
        // A shop's zone and items (owners with IncomingColliderEvent) stand apart, each a trigger telling the shop its number.
        if (!asset && Tables.ShopParts.TryGetValue(field, out var part) && owner.GetMethod("IncomingColliderEvent") != null)
        {
            go.transform.position = c.transform.position + new Vector3(part.X, 1, 0);
            Set(AddScript(go, "StoreCollidersScript", depth + 1), "colliderType", part.Type);
            var box = (BoxCollider)go.GetComponent<Collider>();
            box.size = new Vector3(part.Width, 1, 2);
            box.enabled = true;
        }
        return go;
    }
}
