// What the scenes held in the Unity editor and the scripts cannot say themselves: which scripts and tags a
// prefab or a placed object carries. Art is blank; every object only gets the components scripts look up.
using System;
using System.Collections.Generic;

/// <summary>How to make an object of one kind: its scripts, tag, name, menu rows, children, parent.</summary>
public class Kind
{
    public string[] Scripts = new string[0];
    public string Tag, Name;
    /// <summary>Menu rows: children tagged NameEntryChr with NameEntryChrScript.chrOrder 1..Rows.</summary>
    public int Rows;
    /// <summary>Children, each "Name#Tag:ScriptA+ScriptB" (tag and scripts optional).</summary>
    public string[] Children = new string[0];
    /// <summary>A parent made around the object, "Name#Tag:ScriptA+ScriptB" (spawns only).</summary>
    public string Parent;
    /// <summary>A solid (non-trigger) box, for things that collide (OnCollision*) rather than trigger; Gravity: it falls.</summary>
    public bool Solid, Gravity;

    public static Kind K(string scripts = null, string tag = null, string name = null, int rows = 0, string parent = null, params string[] children)
        => new Kind { Scripts = string.IsNullOrEmpty(scripts) ? new string[0] : scripts.Split('+'), Tag = tag, Name = name, Rows = rows, Parent = parent, Children = children };
}

public static class Tables
{
    static Kind K(string scripts = null, string tag = null, string name = null, int rows = 0, string parent = null, params string[] children)
        => Kind.K(scripts, tag, name, rows, parent, children);

    static Kind Solid(Kind k) { k.Solid = true; return k; }

    static Kind Fall(Kind k) { k.Solid = true; k.Gravity = true; return k; }

    /// <summary>Tags of plain spawns ("FireWall@12,1") that are solid: the foot collider meets them with OnCollisionEnter.</summary>
    public static readonly HashSet<string> SolidTags = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "FireWall" };

    /// <summary>Prefabs by Inspector field name or Resources path. Fields not listed get the script named like
    /// the field ("beeObj" -> BeeScript), if there is one.</summary>
    public static readonly Dictionary<string, Kind> Prefabs = new Dictionary<string, Kind>(StringComparer.OrdinalIgnoreCase)
    {
        ["PauseMenu"] = K("PauseMenuScript", rows: 6),
        ["PauseMenuObj"] = K("PauseMenuScript", name: "PauseMenu", rows: 6),
        ["pauseSubMenuObj"] = K("PauseReturnSubMenuScript", rows: 3),
        ["DebugMenu"] = K("DebugMenuScript", rows: 17),
        ["debugMenuObj"] = K("DebugMenuScript", rows: 17),
        ["controlMenuObj"] = K("ControlSetupMenuScript", rows: 12),
        ["batObj"] = K("TitleScreenBatMoveScript"),
        ["boomerang"] = K("BoomerangScript", "Boomerang", "Boomerang"),
        ["ExplodingBombWeapon"] = Fall(K("BombExplodingMainPrefabScript", "ExplodingBomb", "ExplodingBomb", 0, null, "BombExploding#ExplodingBomb:BombExplodingScript")),
        ["bombObj"] = Fall(K("BombExplodingMainPrefabScript", "BombExplodingPrefab", "BombExplodingPrefab", 0, null, "BombExploding#ExplodingBomb:BombExplodingScript")),
        ["PlayerFireRingShotPrefab"] = K("PlayerFireRingShotScript", name: "PlayerFireRingShotPrefab"),
        ["HelperBirdInGamePrefab"] = K("HelperBirdInGameScript", "HelperBirdInGamePrefab", "HelperBirdInGamePrefab"),
        ["helperBirdObj"] = K("HelperBirdInGameScript", "HelperBirdInGamePrefab", "HelperBirdInGamePrefab"),
        ["WhipParticles"] = K("WhipParticleScript"),
        ["KeyUnlockSprite"] = K("KeyUnlockSpriteScript"),
        ["SunGodPrefab"] = K("SunGodScript", "SunGodPrefab", "SunGodPrefab"),
        ["WhitePoofPrefab"] = K("WhitePoofScript"),
        ["WhitePoof"] = K("WhitePoofScript"),
        ["whitePoofObj"] = K("WhitePoofScript"),
        ["HelperBirdPotionRemainInfo"] = K("HelperBirdPotionRemainInfoScript"),
        ["potionRemainObj"] = K("HelperBirdPotionRemainInfoScript"),
        ["MagicSparklePrefab"] = K("MagicSparkleScript"),
        ["_magicSparkle"] = K("MagicSparkleScript"),
        ["MayanTextSpritePrefab"] = K("MayanTextSpriteScript", "MayanTextSprite"),
        ["mayanSpriteObj"] = K("MayanTextSpriteScript", "MayanTextSprite"),
        ["FallingLavaRockLargePrefab"] = K("FallingLavaRockScript", "FallingRock"),
        ["FallingLavaRockMediumPrefab"] = K("FallingLavaRockScript", "FallingRock"),
        ["FallingLavaRockSmallPrefab"] = K("FallingLavaRockScript", "FallingRock"),
        ["LavaRockLargePrefab"] = K("FallingLavaRockScript", "FallingRock"),
        ["LavaRockMediumPrefab"] = K("FallingLavaRockScript", "FallingRock"),
        ["LavaRockSmallPrefab"] = K("FallingLavaRockScript", "FallingRock"),
        ["SunBeamPrefab"] = K("SunBeamScript", name: "SunBeamPrefab"),
        ["SunBeam"] = K("SunBeamScript", name: "SunBeamPrefab"),
        ["beam"] = K("BlackBeamMainScript", name: "BlackBeamPrefab"),
        ["EnemyHitParticle"] = K("EnemyParticleScript"),
        ["smallItem"] = K("SmallItemScript"),
        ["_floatingTextPrefab"] = K("FloatingTextScript"),
        ["_WaterBubble"] = K("WaterBubbleScript"),
        ["_WaterSplashParticle"] = K("WaterSplashParticleScript"),
        ["endingBirdObj"] = K("EndingLittleBirdScript"),
        ["startObj"] = K("EndingCreditStarScript", "EndingCreditStarPrefab"),
        ["leafObj"] = K("LeafScript"),
        ["leafObject"] = K("LeafScript"),
        ["kFireball"] = K(null, "LargeKFireBallPrefab"),
        ["redBatObj"] = K(null, "EnemyFireBat"),
        ["JellyFishObj"] = K(null, "JellyFish"),
        ["mediumFlameObj"] = K(null, "MediumFlame"),
        ["enemyObj"] = K(null, "WalkingSkeletonPrefab"),
        ["spitObj"] = K("enemySpitScript"),
        ["wormSpitLeftObj"] = K("WormSpitScript"),
        ["wormSpitRightObj"] = K("WormSpitScript"),
        ["SandObj"] = K("FallingSandObjScript"),
        ["popCornStackObj"] = K(null, "PopCornStack"),
        ["HaabIdol1"] = K("HaabStatueScript"),
        ["HaabIdol2"] = K("HaabStatueScript"),
        ["HaabIdol3"] = K("HaabStatueScript"),
        ["HaabIdol4"] = K("HaabStatueScript"),
    };

    /// <summary>Objects a spawn makes, by script: tag, name, children, parent. Scripts not listed get a plain object
    /// named after the script (without "Script").</summary>
    public static readonly Dictionary<string, Kind> Spawns = new Dictionary<string, Kind>(StringComparer.OrdinalIgnoreCase)
    {
        ["PauseMenuScript"] = K(rows: 6),
        ["PauseReturnSubMenuScript"] = K(rows: 3),
        ["DebugMenuScript"] = K(rows: 17),
        ["ControlSetupMenuScript"] = K(rows: 12),
        ["BossFinalBossSmallScript"] = K(tag: "BossFinalSmallSprite", name: "FinalBossSmallPrefab"),
        ["BossWallScript"] = Solid(K()),
        ["BossVersion2Script"] = K(tag: "BossSprite", name: "BossSprite", parent: "BossController#BossController:CharacterController+CharacterMotor+BossCharacterMotor"),
        ["BossVersion3Script"] = K(tag: "BossSprite", name: "BossSprite", parent: "BossController#BossController:CharacterController+CharacterMotor+BossCharacterMotor"),
        ["BossScript"] = K(tag: "BossSprite", name: "BossSprite", parent: "BossController#BossController:CharacterController+CharacterMotor+BossCharacterMotor"),
        ["ShadowSydneyBossScript"] = K(tag: "ShadowSydneyBossSprite", parent: "ShadowSydneyController#ShadowSydneyController:CharacterController+BossCharacterMotor"),
        ["LargeKScript"] = K(tag: "LargeKulkulkan"),
        ["LargeKShieldScript"] = K(tag: "KShield"),
        ["KulkulkanBattleTriggerScript"] = K(tag: "KulkulkanBattleTrigger"),
        ["SunGodScript"] = K(tag: "SunGodPrefab", name: "SunGodPrefab"),
        ["GoodEndingScene1Script"] = K(tag: "EndingMainObj"),
        ["HelperBirdInGameScript"] = K(tag: "HelperBirdInGamePrefab", name: "HelperBirdInGamePrefab"),
        ["CollapsibleFloorScript"] = K(tag: "CollapsibleFloorTilesPrefab"),
        ["LargeCalendarSunGodTrapColliderScript"] = K(tag: "LargeCalendarMissingCenter"),
        ["DoorScript"] = K(tag: "Door"),
        ["sopArcadeCabStatusScript"] = K(tag: "Cabinet_SOP"),
        ["EndingCreditStarScript"] = K(tag: "EndingCreditStarPrefab"),
        ["BoomerangScript"] = K(tag: "Boomerang", name: "Boomerang"),
        ["BombExplodingMainPrefabScript"] = K(tag: "ExplodingBomb"),
        ["BombExplodingScript"] = K(tag: "ExplodingBomb"),
        ["WaterScript"] = K(tag: "WaterCollider"),
        ["FireWallScript"] = K(tag: "FireWall"),
        ["NameEntryChrScript"] = K(tag: "NameEntryChr"),
        ["ControllerTypeScript"] = K(tag: "ControlTypeObj"),
        ["WalkingSkeletonScript"] = K(tag: "WalkingSkeletonPrefab"),
        ["GateHeadPrefabScript"] = K(children: "GateHeadSprite:GateHeadSpriteScript"),
        ["BigRockOutsideTemple1Script"] = K("MovingTwoPointScript"),
        ["SnakeScript"] = K(name: "IdleSnakePrefab(Clone)"),
        ["sopMainGameScript"] = K(tag: "sopMainGameLoopObj"),
        ["sopTitleScreenScript"] = K(tag: "sopMainGameLoopObj"),
        ["PedestalJewelScript"] = K(null, null, null, 0, null, "PedestalItemEmerald#PedestalItemEmerald", "StalactiteEmeraldPrefab#StalactiteEmeraldPrefab"),
        ["PedestalSkullScript"] = K(null, null, null, 0, null, "PedestalItemSkull#PedestalItemSkull", "StalactiteSkullPrefab#StalactiteSkullPrefab"),
    };

    /// <summary>Scripts for an Inspector field that holds a scene object, "Owner.fieldPrefix" -> scripts.</summary>
    public static readonly Dictionary<string, string> FieldScripts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
    {
        ["BossSerpentScript.BodySeg"] = "BossSerpentBodySegmentScript",
        ["BossSerpentScript.BodyHead"] = "BossSerpentBodySegmentScript",
        ["BigRockOutsideTemple1Script.floorObj"] = "CollapsibleFloorScript",
        ["CollapsibleFloorScript.floorTile"] = "FallingFloorPieceScript",
    };

    /// <summary>Inspector fields that hold prefabs: every first argument of Instantiate in src, plus the prefabs
    /// the lost cores instantiate. Other GameObject fields hold scene objects, unless named like a prefab
    /// (…Prefab, …Particle, …Poof, …Sparkle, …Effect) or copied into a static field of the same name.</summary>
    public static readonly HashSet<string> PrefabFields = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
    {
        "ArrowLeft", "ArrowRight", "BlueGlowEffectObj", "BoneRedSpinEffectPrefab", "BoneSpinEffectPrefab", "BossDeathParticleObj",
        "BreakingBlockParticle", "Brick", "CalendarPiece", "CollectSpark", "DeathPoofObj", "DoorBarrier", "EnemyHitParticle",
        "FakePlayerEnterDoorSprite", "FireDripObj", "FireWallTidleWave", "FlamePoofObj", "HitCubeParticle", "JellyFishObj",
        "LavaRockLargePrefab", "LavaRockMediumPrefab", "LavaRockSmallPrefab", "Lightning", "LightningBallObj", "LightningObj",
        "MagicParticle", "MagicSparkle", "MagicSparkleObj", "MaizeWallTidleWave", "ObjectToSpawn", "Poof", "PoofObj", "PoofPrefab",
        "SandObj", "ShadowCollectParticle", "SmallBlueJewel", "SmallJewel", "StatueSmokeCubeParticle", "StingerObj", "SunBeam",
        "WalkingSpiderPrefab", "WarpEffect", "WhitePoof", "YellowSparkObj", "_Poof", "_magicSparkle", "_magicSparkleObj",
        "_whiteFlameEffect", "batObj", "beam", "beeObj", "blackBeamChargeObj", "bombObj", "boss1", "boss2", "boss3",
        "boss3Bodyparts", "boss4", "boss5", "boss6", "bossBkg5Lightning", "breakingParticle", "controlMenuObj", "crumbleObj",
        "debugMenuObj", "endingBirdObj", "enemyObj", "enemyToSpawnObj", "featherEmitter", "fireBallHoming", "firePoofObj",
        "ghostDeathObj", "headRedSpriteObj", "headSpriteObj", "helperBirdObj", "helperBirdSlashObj", "kFireball", "lavaSplashObj",
        "leafObj", "leafObject", "lightCrackEffectObj", "lightning", "lightningBall", "magicPoofObj", "magicSparkle",
        "magicSparkleObj", "mayanSpriteObj", "mediumBlackFlame", "mediumFlameObj", "miscItemObj", "partcileObj", "particleObj",
        "pauseSubMenuObj", "poof", "poofObj", "poofPrefab", "popCornStackObj", "potionRemainObj", "redBatObj", "relicStatueObj",
        "shadowBoomerangObj", "shadowSpearObj", "smackAnimObj", "smallFireObj", "smallFlameObj", "smallGem", "smallIdolRewardObj",
        "smallItem", "smokeParticleObj", "sparkle", "sparkleObj", "spitObj", "startObj", "sunBeamPrefab", "sunGodPrefab",
        "tmpEffect", "trailParticleObj", "whipCollider", "whiteCircleBurstObj", "whitePoof", "whitePoofObj", "whitePoofPrefab",
        "wormSpitLeftObj", "wormSpitRightObj",
        // instantiated by the lost cores (MainGameScript, PlayerScript)
        "boomerang", "ExplodingBombWeapon", "SpearThrowPrefab", "PlayerFireRingShotPrefab", "ConchWarpParticleObj",
        "_WaterSplashParticle", "_WaterBubble", "_floatingTextPrefab", "LargeLightningObj", "LargeLightningUpObj",
    };

    /// <summary>Resources.Load paths in src and what they hold (a GameObject prefab unless the path is a sound or font).
    /// Every "Sounds/..." path written in the code is registered too, as a clip named by its file.</summary>
    public static readonly string[] Resources =
    {
        "PauseMenu", "DebugMenu", "WhipParticles", "KeyUnlockSprite", "PlayerFireRingShotPrefab", "HelperBirdInGamePrefab",
        "SunGodPrefab", "WhitePoofPrefab", "HelperBirdPotionRemainInfo", "MagicSparklePrefab", "MayanTextSpritePrefab",
        "FallingLavaRockLargePrefab", "FallingLavaRockMediumPrefab", "FallingLavaRockSmallPrefab", "StatueSmokeCubeParticle",
        "SunBeamPrefab", "WarpEffect", "Font/sydneyhunter",
        "Sounds/SND_SOP_RISE", "Sounds/SndSunBeam", "Sounds/collectSound", "Sounds/flap", "Sounds/ghostHit",
        "Sounds/sfx - serpdead smp2", "Sounds/sfx serphit chip", "Sounds/tweet1", "Sounds/tweet2", "Sounds/LightningBallSnd",
        "Sounds/sfx-serpdead-short-hit",
    };

    /// <summary>tk2d clips that loop (walk cycles, idles, flying); all others stop after their length.</summary>
    public static readonly string[] LoopingClips =
    {
        "Idle", "Walk", "Climb", "ClimbIdle", "Falling", "Tired", "Duck", "Swim", "TitleBat1", "TitleBat2", "TitleBat3",
    };
}
