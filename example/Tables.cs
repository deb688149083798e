// What the scenes held in the Unity editor and the scripts cannot say themselves: which scripts and tags a
// prefab or a placed object carries. Art is blank; every object only gets the components scripts look up.
using System;
using System.Collections.Generic;
using System.Linq;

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
    /// <summary>An effect (a particle burst): its box is off, so it touches nothing (scripts that react to any trigger).</summary>
    public bool Effect;
    /// <summary>Inspector values of the object's own script (a prefab's: its first), as a spawn's "{...}" (the spawn's own values win).</summary>
    public string Values;
    /// <summary>The spawn's parent sits in a container at this x (the scripts move it by local position).</summary>
    public float? OuterX;

    public static Kind K(string scripts = null, string tag = null, string name = null, int rows = 0, string parent = null, params string[] children)
        => new Kind { Scripts = string.IsNullOrEmpty(scripts) ? new string[0] : scripts.Split('+'), Tag = tag, Name = name, Rows = rows, Parent = parent, Children = children };
}

public static class Tables
{
    static Kind K(string scripts = null, string tag = null, string name = null, int rows = 0, string parent = null, params string[] children)
        => Kind.K(scripts, tag, name, rows, parent, children);

    static Kind Solid(Kind k) { k.Solid = true; return k; }

    const string BossBody = "BossController#BossController:CharacterController+CharacterMotor+BossCharacterMotor";

    static Kind Values(Kind k, string values) { k.Values = values; return k; }

    static Kind With(Kind k, string scripts) { k.Scripts = k.Scripts.Concat(scripts.Split('+')).ToArray(); return k; }

    static Kind Removal(string tag = null) => K(tag: tag, parent: "Parent:ParentRemovalScript");

    static Kind Fall(Kind k) { k.Solid = true; k.Gravity = true; return k; }

    /// <summary>A trigger that falls (Rigidbody.useGravity): it passes through what it touches.</summary>
    static Kind Drop(Kind k) { k.Gravity = true; return k; }

    static Kind Effect(Kind k) { k.Effect = true; return k; }

    static Kind Outer(Kind k, float x) { k.OuterX = x; return k; }

    static Kind Puff() => Values(Effect(K("TimedDestroyScript")), "TimeTillDestroy=1");

    /// <summary>A dropped gem: it falls and lands (SmallItemScript), and its trigger part collects it and has the whole
    /// removed (SmallItemEmptyTriggerScript -> SmallItemParentScript.DestroyParentObj).</summary>
    static Kind Gem() => Fall(K("SmallItemScript+SmallItemParentScript", null, null, 0, null, "SmallItemTrigger:SmallItemEmptyTriggerScript"));

    static Kind Sparkle() => Values(Effect(K("TimedDestroyScript+MagicSparkleScript")), "TimeTillDestroy=1");

    /// <summary>Tags of plain spawns ("FireWall@12,1") that are solid: the foot collider meets them with OnCollisionEnter.</summary>
    public static readonly HashSet<string> SolidTags = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "FireWall", "Floor" };

    /// <summary>Box sizes (width, height) of objects by name, where the 1 × 1 box is too small: a vine to climb, a
    /// pool of water, a bomb's blast.</summary>
    public static readonly Dictionary<string, (float W, float H)> Boxes = new Dictionary<string, (float, float)>
    {
        ["VinePrefab"] = (1f, 9f), ["Water"] = (8f, 8f), ["explosionTrigger"] = (5f, 4f),
        ["FloatingPlatform"] = (4f, 1f), ["FloatingPlatformTop"] = (4f, 1.4f),
    };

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
        // The boomerang homes on the player (BoomerangScript); its part tagged Boomerang is what hits and is caught,
        // carried out and back by its throw clip (ThrowClipFlight); the catch removes the whole (ParentRemovalScript).
        ["boomerang"] = K("BoomerangScript+ParentRemovalScript", null, "Boomerang", 0, null, "BoomerangPrefab#Boomerang:BoomberangParentRemovalScript+ThrowClipFlight"),
        // The bomb falls; its blast half (BombExplodingScript, own rigidbody and solid box, pinned to the bomb) arms the
        // explosionTrigger: these two are the ExplodingBomb boxes blocks (trigger) and rats and scorpions (collision) test for.
        ["ExplodingBombWeapon"] = Fall(K("BombExplodingMainPrefabScript", null, "ExplodingBomb", 0, null, "BombExploding#ExplodingBomb:BombExplodingScript+Rigidbody+BoxCollider", "explosionTrigger#ExplodingBomb")),
        // The player's spear flies as the shadow's does (SetDirection, SetStartPosition, StartObj); blocks and enemies
        // take it as a thrown weapon (tag Boomerang) and name it "SpearThrowPrefab(Clone)".
        ["SpearThrowPrefab"] = K("PlayerFireRingShotScript", "Boomerang", "SpearThrowPrefab"),
        // The shadow's bomb is the same bomb: its blast half has its own rigidbody and box (BombExplodingScript.Start).
        ["bombObj"] = Fall(K("BombExplodingMainPrefabScript", "BombExplodingPrefab", "BombExplodingPrefab", 0, null, "BombExploding#ExplodingBomb:BombExplodingScript+Rigidbody+BoxCollider")),
        ["PlayerFireRingShotPrefab"] = K("PlayerFireRingShotScript", name: "PlayerFireRingShotPrefab"),
        ["HelperBirdInGamePrefab"] = K("HelperBirdInGameScript", "HelperBirdInGamePrefab", "HelperBirdInGamePrefab"),
        ["helperBirdObj"] = K("HelperBirdInGameScript", "HelperBirdInGamePrefab", "HelperBirdInGamePrefab"),
        ["WhipParticles"] = K("WhipParticleScript"),
        ["KeyUnlockSprite"] = K("KeyUnlockSpriteScript"),
        ["SunGodPrefab"] = K("SunGodScript", "SunGodPrefab", "SunGodPrefab"),
        ["WhitePoofPrefab"] = Effect(K("WhitePoofScript")),
        ["WhitePoof"] = Effect(K("WhitePoofScript")),
        ["whitePoofObj"] = Effect(K("WhitePoofScript")),
        ["HelperBirdPotionRemainInfo"] = K("HelperBirdPotionRemainInfoScript"),
        ["potionRemainObj"] = K("HelperBirdPotionRemainInfoScript"),
        // A sparkle rises and falls back in a second (MagicSparkleScript) and nothing in src removes it: the prefab's own timer does.
        ["MagicSparklePrefab"] = Sparkle(), ["_magicSparkle"] = Sparkle(), ["MagicSparkle"] = Sparkle(),
        ["MagicSparkleObj"] = Sparkle(), ["_magicSparkleObj"] = Sparkle(),
        ["MayanTextSpritePrefab"] = K("MayanTextSpriteScript", "MayanTextSprite"),
        ["mayanSpriteObj"] = K("MayanTextSpriteScript", "MayanTextSprite"),
        ["FallingLavaRockLargePrefab"] = Drop(K("FallingLavaRockScript", "FallingRock")),
        ["FallingLavaRockMediumPrefab"] = Drop(K("FallingLavaRockScript", "FallingRock")),
        ["FallingLavaRockSmallPrefab"] = Drop(K("FallingLavaRockScript", "FallingRock")),
        ["LavaRockLargePrefab"] = Drop(K("FallingLavaRockScript", "FallingRock")),
        ["LavaRockMediumPrefab"] = Drop(K("FallingLavaRockScript", "FallingRock")),
        ["LavaRockSmallPrefab"] = Drop(K("FallingLavaRockScript", "FallingRock")),
        ["SunBeamPrefab"] = K("SunBeamScript", name: "SunBeamPrefab"),
        ["SunBeam"] = K("SunBeamScript", name: "SunBeamPrefab"),
        ["beam"] = K("BlackBeamMainScript", name: "BlackBeamPrefab"), ["blackBeamChargeObj"] = K("BlackBeamMainScript", name: "BlackBeamPrefab"),
        ["EnemyHitParticle"] = K("EnemyParticleScript"),
        ["smallItem"] = Gem(), ["SmallJewel"] = Gem(), ["SmallBlueJewel"] = Gem(), ["smallGem"] = Gem(),
        ["_floatingTextPrefab"] = K("FloatingTextScript"),
        ["_WaterBubble"] = K("WaterBubbleScript"),
        ["_WaterSplashParticle"] = K("WaterSplashParticleScript"),
        ["endingBirdObj"] = Effect(K("EndingLittleBirdScript")),
        ["startObj"] = Effect(K("EndingCreditStarScript", "EndingCreditStarPrefab")),
        ["leafObj"] = Effect(K("LeafScript")),
        ["leafObject"] = Effect(K("LeafScript")),
        ["lightCrackEffectObj"] = K("SunGodLightCrackEffectScript"),
        ["kFireball"] = K("LargeKFireScript", "LargeKFireBallPrefab"),
        ["redBatObj"] = K(null, "EnemyFireBat"),
        ["JellyFishObj"] = K("MovingTwoPointScript", "JellyFish"),
        ["mediumFlameObj"] = K(null, "MediumFlame"),
        // The shadow fight's black flames (SunGodPropShadowFightScript.DropFlames): nothing in src reads their touch, box off.
        ["mediumBlackFlame"] = Effect(K()),
        // Its shadow skeleton (DropEnemies): tagged as the drop counts it, removed whole (RemoveObject).
        ["enemyObj"] = K("WalkingSkeletonScript+WalkingSkeletonMasterObjScript+ParentRemovalScript", "WalkingSkeletonPrefab"),
        ["spitObj"] = K("enemySpitScript"),
        ["wormSpitLeftObj"] = K("WormSpitScript+ParentRemovalScript"),
        ["wormSpitRightObj"] = K("WormSpitScript+ParentRemovalScript"),
        ["beeObj"] = K("BeeScript+ParentRemovalScript"),
        ["headSpriteObj"] = K("SkeletonBouncingHeadScript"),
        ["MagicParticle"] = Values(Effect(K("TimedDestroyScript")), "TimeTillDestroy=1"),
        ["headRedSpriteObj"] = K("SkeletonBouncingHeadScript"),
        ["SandObj"] = Drop(K("FallingSandObjScript")),
        ["popCornStackObj"] = K(null, "PopCornStack"),
        // The gods' thrown corn, bones and stingers fly off and are gone after a few seconds.
        ["StingerObj"] = Values(K("TimedDestroyScript+EnemyParticleScript"), "TimeTillDestroy=3"),
        // The Bee god's homing bees (removed whole by RemoveObject); the Jaguar's claw, a short-lived box that hurts the
        // player it touches; the Maize and Death gods' tidal wave, a chain of walls (SetDirection, ObjectToSpawn).
        ["beePrefab"] = K("BossBeeHomingScript+ParentRemovalScript"),
        ["ClawEffectObj"] = Values(K("TimedDestroyScript+GenericTriggerHurtPlayerScript"), "TimeTillDestroy=0.5"),
        ["MaizeWallTidleWave"] = K("FireWallTidleWaveScript"),
        // The boss rush's gods (PortalOfTheGodsStatueScript): a root tagged as the boss scripts destroy it (Boss4..6), its
        // BossController and its BossSprite with the boss script and bossType.
        ["boss1"] = K(null, "Boss1", "Boss1", 0, null, BossBody, "BossSprite#BossSprite:BossScript{bossType=1}"),
        ["boss2"] = K(null, "Boss2", "Boss2", 0, null, BossBody, "BossSprite#BossSprite:BossScript{bossType=2}"),
        ["boss4"] = K(null, "Boss4", "Boss4", 0, null, BossBody, "BossSprite#BossSprite:BossVersion2Script{bossType=3}"),
        ["boss5"] = K(null, "Boss5", "Boss5", 0, null, BossBody, "BossSprite#BossSprite:BossVersion2Script{bossType=5}"),
        ["boss6"] = K(null, "Boss6", "Boss6", 0, null, BossBody, "BossSprite#BossSprite:BossVersion3Script{bossType=6}"),
        // Kukulkan's fight: its smoke, bursts and hit sparks play once and are gone.
        ["LargeKScript.PoofPrefab"] = Puff(), ["LargeKScript.whiteCircleBurstObj"] = Puff(), ["LargeKShieldScript.poofObj"] = Puff(),
        ["LargeKShieldScript.particleObj"] = Puff(), ["kNecklaceScript.poofObj"] = Puff(), ["LargeKFireScript.poofObj"] = Puff(),
        ["LargeKFireScript.whiteCircleBurstObj"] = Puff(), ["KulkulkanBattleTriggerScript.whitePoof"] = Puff(),
        ["LargeKShieldScript.EnemyHitParticle"] = Values(Effect(K("TimedDestroyScript+EnemyParticleScript")), "TimeTillDestroy=1"),
        // The shadow's whip: a short-lived box that hurts the player it touches.
        ["ShadowSydneyBossScript.whipCollider"] = Values(K("TimedDestroyScript+ShadowWhipColliderScript"), "TimeTillDestroy=0.5"),
        // The shadow's spear flies on the player's fire-ring shot script (same messages, SetShadowMode).
        ["shadowSpearObj"] = K("PlayerFireRingShotScript"),
        // Its boomerang takes the same three messages (SetDirection, SetStartPosition, StartObj), which only this script has.
        ["shadowBoomerangObj"] = K("PlayerFireRingShotScript"),
        ["GateHeadPrefabScript.fireBallHoming"] = K("GateHeadFireBallHomingScript+ParentRemovalScript", name: "fireBallHoming"),
        ["BossSerpentScript.fireBallHoming"] = K("FireballHomingScript+ParentRemovalScript", name: "fireBallHoming"),
        ["ObjectToSpawn"] = K("FireWallTidleWaveScript"),
        ["Brick"] = K("EnemyParticleScript"),
        // The idol boss's effects play once and are gone.
        ["crumbleObj"] = K("TimedDestroyScript"), ["lavaSplashObj"] = K("TimedDestroyScript"),
        ["smackAnimObj"] = K("TimedDestroyScript"), ["firePoofObj"] = K("TimedDestroyScript"),
        // The boss death particles' trail (BossDeathParticleScript.CreateTrailParticle, one a step each) fades at once.
        ["trailParticleObj"] = K("TimedDestroyScript"),
        // The loot MainGameScript.DropLoot drops (pots): keys by their item ids (ItemScript.Start), a bomb and an elixir.
        ["KeyGreen"] = Values(K("ItemScript"), "InventoryIdNbr=20"), ["KeyRed"] = Values(K("ItemScript"), "InventoryIdNbr=13"),
        ["KeyBlue"] = Values(K("ItemScript"), "InventoryIdNbr=5"), ["KeyPurple"] = Values(K("ItemScript"), "InventoryIdNbr=4"),
        ["Bomb"] = Values(K("ItemScript"), "InventoryIdNbr=8;IsInventoryItem=true"), ["GreenElixir"] = Values(K("ItemScript"), "InventoryIdNbr=18;IsInventoryItem=true"),
        // The bird's potion (HelperBirdInGameScript): it falls to the player, its timed destroy switched off.
        ["miscItemObj"] = K("TimedDestroyScript+HelpBirdPotionFallScript"),
        // The stone head's arrows fly left (1) or right (2) and are removed whole when they hit (RemoveObject).
        ["ArrowLeft"] = Values(K("ArrowScript+ParentRemovalScript"), "direction=1;speed=8"),
        ["ArrowRight"] = Values(K("ArrowScript+ParentRemovalScript"), "direction=2;speed=8"),
        // The enemy spawner's snake: its clones are the IdleSnakePrefab(Clone) the snake kills count (ParentEnemyTriggerScript).
        ["enemyToSpawnObj"] = Values(K("SnakeScript+ParentEnemyTriggerScript", name: "IdleSnakePrefab"), "SnakeType=1"),
        ["HaabIdol1"] = K("HaabStatueScript"),
        ["HaabIdol2"] = K("HaabStatueScript"),
        ["HaabIdol3"] = K("HaabStatueScript"),
        ["HaabIdol4"] = K("HaabStatueScript"),
    };

    /// <summary>Objects a spawn makes, by script: tag, name, children, parent. Scripts not listed get a plain object
    /// named after the script (without "Script").</summary>
    public static readonly Dictionary<string, Kind> Spawns = new Dictionary<string, Kind>(StringComparer.OrdinalIgnoreCase)
    {
        // Scripts that send RemoveObject up to a parent that destroys the whole object.
        ["ArrowScript"] = Removal(), ["BeeHiveScript"] = Removal(), ["BeeScript"] = Removal(), ["BeetleScript"] = K(parent: "Parent:ParentRemovalScript+PathwalkerScript"),
        ["BoomberangParentRemovalScript"] = Removal(), ["BossBeeHomingScript"] = Removal(), ["EnemyBatScript"] = Removal(),
        ["EnemyGhostScript"] = Removal(), ["EnemyRatScript"] = Removal(), ["EnemyScorpionScript"] = Solid(K(null, null, null, 0, "Parent:ParentRemovalScript", "ScorpionHitBox")),
        ["FireballHomingScript"] = Removal(), ["FishScript"] = Removal(), ["GateHeadFireBallHomingScript"] = Removal(),
        ["MayanGhostSoldierScript"] = With(Removal(), "MovingTwoPointScript"), ["SlimeEnemyScript"] = Removal(), ["WalkingFlameSkeletonScript"] = With(Removal(), "WalkingFlameSkeletonMasterObjScript"),
        ["WalkingSkeletonScript"] = With(Removal("WalkingSkeletonPrefab"), "WalkingSkeletonMasterObjScript"), ["WormSpitScript"] = Removal(), ["ZombieScript"] = With(Removal(), "MovingTwoPointScript"),
        // Scripts that use a second script on their own object.
        ["WalkingSkeletonMasterObjScript"] = With(Removal("WalkingSkeletonPrefab"), "WalkingSkeletonScript"),
        ["WalkingFlameSkeletonMasterObjScript"] = With(Removal(), "WalkingFlameSkeletonScript"),
        ["BigRockOutsideTemple1Script"] = K("MovingTwoPointScript"),
        ["BreakableBlockScript"] = K(parent: "BreakableBlockParent:BreakableBlockParentScript"),
        // "BreakableBlockScript#ObsidianBlock@x,y": a black block, removed whole by its parent (DestroyObject).
        ["BreakableBlockScript#ObsidianBlock"] = Values(K(parent: "BreakableBlockBlackParent:BreakableBlockBlackParentScript"), "BlockColor=9;isBlackBlock=true"),
        ["VineWalkableTopTriggerScript"] = K(parent: "VineWalkableTop:VineWalkableTopScript"),
        ["BreakableMysticBlockScript"] = K(parent: "BreakableBlockParent:BreakableBlockParentScript"),
        ["PauseMenuScript"] = K(rows: 6),
        ["PauseReturnSubMenuScript"] = K(rows: 3),
        ["DebugMenuScript"] = K(rows: 17),
        ["ControlSetupMenuScript"] = K(rows: 12),
        ["BossFinalBossSmallScript"] = K(tag: "BossFinalSmallSprite", name: "FinalBossSmallPrefab"),
        ["BossWallScript"] = Solid(K()),
        ["BossColliderScript"] = Solid(K()),
        ["BossVersion2Script"] = K(tag: "BossSprite", name: "BossSprite", parent: "BossController#BossController:CharacterController+CharacterMotor+BossCharacterMotor"),
        ["BossVersion3Script"] = K(tag: "BossSprite", name: "BossSprite", parent: "BossController#BossController:CharacterController+CharacterMotor+BossCharacterMotor"),
        ["BossScript"] = K(tag: "BossSprite", name: "BossSprite", parent: "BossController#BossController:CharacterController+CharacterMotor+BossCharacterMotor"),
        // Shadow Sydney's controller is kept by local x between -84 and -46 (Update, RecenterBoss, ZapBlackBeam): its container
        // stands at x 442, so that is x 358..396, the black beam's lane (357.6..399.7). Its scene holds bossType 5, the
        // type all its attacks are written for.
        ["ShadowSydneyBossScript"] = Values(Outer(K(tag: "ShadowSydneyBossSprite", parent: "ShadowSydneyController#ShadowSydneyController:CharacterController+BossCharacterMotor"), 442f), "bossType=5"),
        ["LargeKScript"] = K(tag: "LargeKulkulkan"),
        ["LargeKShieldScript"] = K(tag: "KShield", parent: "@LargeKScript"),
        ["kNecklaceScript"] = K(parent: "@LargeKScript"),
        ["KulkulkanBattleTriggerScript"] = K(tag: "KulkulkanBattleTrigger"),
        ["SunGodScript"] = K(tag: "SunGodPrefab", name: "SunGodPrefab"),
        ["GoodEndingScene1Script"] = K(tag: "EndingMainObj"),
        ["HelperBirdInGameScript"] = K(tag: "HelperBirdInGamePrefab", name: "HelperBirdInGamePrefab"),
        ["CollapsibleFloorScript"] = K(tag: "CollapsibleFloorTilesPrefab"),
        ["LargeCalendarSunGodTrapColliderScript"] = K(tag: "LargeCalendarMissingCenter"),
        // A floating platform is solid to stand on (the motor carries what stands on it); its top part feels the feet.
        ["FloatingPlatformScript"] = Solid(K(null, null, null, 0, null, "FloatingPlatformTop")),
        // The statue room's calendar holds the Sun God in its centre (LargeCalendarScript finds it by tag; SunGodScript idles there).
        ["LargeCalendarScript"] = K(null, null, null, 0, null, "SunGodPrefab#SunGodPrefab:SunGodScript"),
        ["DoorScript"] = K(tag: "Door"),
        ["sopArcadeCabStatusScript"] = K(tag: "Cabinet_SOP"),
        ["EndingCreditStarScript"] = K(tag: "EndingCreditStarPrefab"),
        // Yuki hears the touch of her child collider (YukiColliderScript: SendMessageUpwards).
        ["YukiScript"] = K(null, null, null, 0, null, "YukiCollider:YukiColliderScript"),
        ["BoomerangScript"] = K(tag: "Boomerang", name: "Boomerang"),
        ["BombExplodingMainPrefabScript"] = K(tag: "ExplodingBomb"),
        ["BombExplodingScript"] = K(tag: "ExplodingBomb"),
        ["WaterScript"] = K(tag: "WaterCollider"),
        ["FireWallScript"] = K(tag: "FireWall"),
        ["NameEntryChrScript"] = K(tag: "NameEntryChr"),
        ["ControllerTypeScript"] = K(tag: "ControlTypeObj"),
        ["GateHeadPrefabScript"] = Values(K(children: "GateHeadSprite:GateHeadSpriteScript"), "enabledState=true;HasHiddenDoorBarrier=true;shotFireBallType=1"),
        ["ItemIdolScript"] = Solid(K()),
        ["SnakeScript"] = K("ParentEnemyTriggerScript", name: "IdleSnakePrefab"),
        // The bouncing skull turns up/down when its sensor (the scorpion's collider reporter) meets a wall or floor.
        ["BouncingSkullScript"] = K(null, null, null, 0, null, "SkullSensor:EnemyScorpionCollidersScript"),
        // The jellyfish's shock: its collider is live during a burst, and a touch then hurts.
        ["ElectricJellyFishAttackScript"] = K("GenericTriggerHurtPlayerScript", "JellyFish"),
        // Bodies that fall (Rigidbody.useGravity) land on a solid box; their trigger parts take the hits and touches.
        ["SpiderScript"] = Solid(K(null, null, null, 0, null, "SpiderFallingTrigger:SpiderFallingTriggerScript", "SpiderFallingHitBox:SpiderFallingHitboxScript{health=1}")),
        ["sopMainGameScript"] = K(tag: "sopMainGameLoopObj"),
        // The arcade's gems are picked up by OnCollisionEnter: solid.
        ["sopItemDiamondScript"] = Solid(K()), ["sopItemRubyScript"] = Solid(K()), ["sopItemSmallEmeraldScript"] = Solid(K()),
        ["sopTitleScreenScript"] = K(tag: "sopMainGameLoopObj"),
        ["PedestalJewelScript"] = K(null, null, null, 0, null, "PedestalItemEmerald#PedestalItemEmerald", "StalactiteEmeraldPrefab#StalactiteEmeraldPrefab"),
        ["PedestalSkullScript"] = K(null, null, null, 0, null, "PedestalItemSkull#PedestalItemSkull", "StalactiteSkullPrefab#StalactiteSkullPrefab"),
    };

    /// <summary>Parts named like sensors that no script reads ("Owner.field"): their box stays off, so a hit on the boss
    /// body is not reported a second time through them.</summary>
    public static readonly HashSet<string> IdleParts = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
    {
        "BossVersion2Script.BossLeftCollider", "BossScript.BossLeftCollider", "BossVersion3Script.BossLeftCollider",
        "ShadowSydneyBossScript.BossLeftCollider", "ShadowSydneyBossScript.BossStartBattleCollider",
        "CollapsibleFloorScript.hiddenLargeFloorCollider",
    };

    /// <summary>Parts (owner script.field prefix) whose renderer is off in the scene until a script shows them: the large
    /// calendar's broken pieces (LargeCalendarScript.ShowCalendarPiece turns them on).</summary>
    public static readonly string[] HiddenParts = { "LargeCalendarScript.Piece" };

    /// <summary>A shop's parts (StoreScript, MiniStoreScript, MoneyGameScript, UndergroundCavernStoreScript): field ->
    /// x from the shop (y is one up, where the player walks), its StoreCollidersScript.colliderType and its width.</summary>
    public static readonly Dictionary<string, (float X, int Type, float Width)> ShopParts = new Dictionary<string, (float, int, float)>
    {
        ["storeMainCollider"] = (0, 0, 12), ["item1SpriteObj"] = (-3, 1, 1), ["item2SpriteObj"] = (0, 2, 1), ["item3SpriteObj"] = (3, 3, 1),
    };

    /// <summary>Scripts for an Inspector field that holds a scene object, "Owner.fieldPrefix" -> scripts.</summary>
    public static readonly Dictionary<string, string> FieldScripts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
    {
        ["BossSerpentScript.BodySeg"] = "BossSerpentBodySegmentScript",
        ["BossSerpentScript.BodyHead"] = "BossSerpentBodySegmentScript",
        ["WalkingFlameSkeletonScript.fireObj"] = "WalkingFlameSkeletonFlameScript",
        ["BigRockOutsideTemple1Script.floorObj"] = "CollapsibleFloorScript",
        ["BossVersion2Script.ChaacBossCollapsibleFloorObj"] = "CollapsibleFloorScript",
        ["BossVersion3Script.ChaacBossCollapsibleFloorObj"] = "CollapsibleFloorScript",
        ["IdolBossScript.leftFistCollider"] = "IdolBossFistColliderScript",
        ["IdolBossScript.rightFistCollider"] = "IdolBossFistColliderScript",
        ["GateHeadPrefabScript.GateFire"] = "FireBlockScript",
        ["CollapsibleFloorScript.floorTile"] = "FallingFloorPieceScript",
        ["FallingSpikeBlockScript.SpikesTrigger"] = "FallingSpikeBlockSpikeTriggerScript",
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
        "PlayerLandSmokeCubeParticle",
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
