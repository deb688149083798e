using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>J35-J39: the temple gods, the serpent, the Sun God prop and Shadow Sydney, Kukulkan and both endings, the
/// boss rush. The final fights' scene is not named in the game: they run in SkyPortal with their start scripts spawned,
/// on a floor placed where the scripts put the arena (y about -62).</summary>
public class FinalBossJobsTests
{
    /// <summary>Jump-and-whip from frame first, every gap frames (Space held 18 frames, [B] at the top).</summary>
    static string JumpWhips(int first, int count, int gap)
        => string.Concat(Enumerable.Range(0, count).Select(i => "," + (first + i * gap) + ":Space+," + (first + i * gap + 10) + ":[B]," + (first + i * gap + 18) + ":Space-"));

    static (string, object)[] Profile(params (string, object)[] more)
        => new (string, object)[] { ("currentProfileIndex", 1), ("1_profileName", "SYD") }.Concat(more).ToArray();

    // A temple god's room: the player comes from x -40, the door at -36, the battle trigger at -32, the god at 3.
    static string[] TempleRoom(string boss) => new[]
    {
        "SceneIDScript{PlayerStartingPosX=-40;CamStartingPosX=-30}", "BossWallScript@-36,1",
        "BossStartBattleColliderScript@-32,1{FinalBossSmall=@BossFinalBossSmallScript}", "BossFinalBossSmallScript@-10,2", boss,
    };

    [Fact]
    public void TempleGodBosses()
    {
        // The Maize god (BossVersion2, type 3): 18 whips from a full meter of 105 at 6 each. Left alone after the 7th
        // whip (health 63) it sends its tidal wave along the floor, a chain of walls.
        var run = new GameRun(Profile(("1_SGDia_boss3", 1))).Run("Temple3", keys: Whips("280-400:[Right]", 1050, 7, 45) + Whips("", 1965, 38, 45), frames: 3800,
            spawns: TempleRoom("BossVersion2Script@3,1{bossType=3;ThisBossCalId=3}"));
        Assert.True(run.Has("------------ RaiseWall() "));
        Assert.True(run.FrameOf("[sound] SndFloorShake") > 1650 && run.Has("[destroy] ObjectToSpawn(Clone)"));
        int fill = run.FrameOf("FillPowerMeter");
        Assert.True(fill > run.Printed("RaiseWall") && run.FrameOf("[sound] SndBossHit") > fill);
        Assert.Equal(18, run.Count("[sound] SndBossHit"));
        Assert.Equal(105 - 18 * 6, BossVersion2Script.health);
        Assert.Equal("Dead", BossVersion2Script.BossState);
        Assert.True(run.FrameOf("[prefs] 1_BOSSID3=true") > run.Printed("BGM : StartNewSong : StopSong"));
        Assert.True(run.Has("SetSaveLevelCompleteFlag : Temple3 : True"));
        Assert.Equal(3, UnityEngine.Object.FindObjectOfType<CalendarPieceScript>().calId);

        // The Death god (BossVersion3, type 6) loses 5 a hit; brought near its end, its last hit runs the death steps.
        run = new GameRun(Profile(("1_SGDia_boss6", 1))).Run("Temple6", keys: Whips("280-400:[Right]", 1050, 40, 45), frames: 1300,
            spawns: TempleRoom("BossVersion3Script@3,1{bossType=6;ThisBossCalId=6}"));
        Assert.Equal(2, run.Count("[sound] SndBossHit"));
        Assert.Equal(105 - 2 * 5, BossVersion3Script.health);
        BossVersion3Script.health = 5;
        run.Frames(900);
        Assert.True(run.FrameOf("...UpdateBossDeathSeq()... 1") > 1300);
        Assert.True(run.FrameOf("...UpdateBossDeathSeq()... 4") > run.Printed("...UpdateBossDeathSeq()... 1"));
        Assert.True(run.Has("[prefs] 1_BOSSID6=true"));

        // A first visit shows the Maize god's intro (dialogue 76, read with [B]); once the small boss gives control back
        // (frame 1321), the player walks again.
        run = new GameRun(Profile()).Run("Temple3", keys: Whips("280-400:[Right],1330-1360:[Left]", 760, 13, 20), frames: 1330,
            spawns: TempleRoom("BossVersion2Script@3,1{bossType=3;ThisBossCalId=3}"));
        float x = Scenes.Player.transform.position.x;
        run.Frames(30);
        Assert.True(Scenes.Player.transform.position.x < x - 2);

        // The Jaguar (BossScript, type 1) claws a player within reach: its claw effect hurts him while it lasts (30 frames).
        run = new GameRun(Profile(("1_SGDia_boss1", 1))).Run("Temple1-2", keys: Whips("280-400:[Right]", 1050, 10, 45), frames: 1520,
            spawns: TempleRoom("BossScript@3,1{bossType=1;ThisBossCalId=1}"));
        Assert.Contains(run.Lines, l => l.Line == "ChangePlayerHealth : 1 : health 2"
            && run.Lines.Any(c => c.Line == "[destroy] ClawEffectObj(Clone)" && c.Frame - l.Frame >= 0 && c.Frame - l.Frame <= 30));

        // The Bee (BossScript, type 2) sends homing bees; one that reaches the player hurts him and dies of it.
        run = new GameRun(Profile(("1_SGDia_boss2", 1))).Run("Temple2", keys: Whips("280-400:[Right]", 1050, 7, 45), frames: 1320,
            spawns: TempleRoom("BossScript@3,1{bossType=2;ThisBossCalId=2}"));
        int bees = run.FrameOf("AttackTypeQue == 1 : Summon Bees");
        Assert.Contains(run.Lines, l => l.Frame > bees && l.Line == "ChangePlayerHealth : 1 : health 2"
            && run.Lines.Any(b => b.Frame == l.Frame && b.Line == "[destroy] beePrefab(Clone)"));

        // The Chaac god (BossVersion2, type 5): its hammer slam smokes the room's collapsible floor.
        run = new GameRun(Profile(("1_SGDia_boss5", 1))).Run("Temple5", keys: Whips("280-400:[Right]", 1050, 5, 45), frames: 1300,
            spawns: TempleRoom("BossVersion2Script@3,1{bossType=5;ThisBossCalId=5}"));
        Assert.True(run.Has("SlamHammer()......") && GameObject.Find("smokeParticleObj(Clone)") != null);
        Assert.False(run.Has("[error]"));
    }

    [Fact]
    public void SerpentBoss()
    {
        // Temple4: the serpent starts when the room's boss (BossScript, type 4; it sits out of reach below the floor)
        // reports type 4. Only the head takes hits: 7 each, from 100 to -5 in 15.
        var room = new[]
        {
            "BossStartBattleColliderScript@4,1{FinalBossSmall=@BossFinalBossSmallScript}", "BossFinalBossSmallScript@10,4",
            "BossScript@60,-5{bossType=4}", "BossSerpentBodySegmentScript@14,1{BodyPartType=1}",
            "BossSerpentScript@14,1{BodyHead=@BossSerpentBodySegmentScript;ThisBossCalId=4}",
        };
        var run = new GameRun(Profile(("1_SGDia_boss4", 1))).Run("Temple4", keys: Whips("260-330:[Right],1140-1215:[Right]", 1560, 16, 25), frames: 2450,
            spawns: room);
        int start = run.FrameOf("Serpent update() : startBattle");
        Assert.True(start > 0 && run.Printed("Serpent SetState() : startBattle") <= start);
        Assert.True(run.FrameOf("AnimationManagerAttackPattern1 - SerpentPattern1") > start);
        Assert.Equal(15, run.Count("[sound] sfx serphit chip"));
        Assert.Equal(100 - 15 * 7, UnityEngine.Object.FindObjectOfType<BossSerpentScript>().health);
        int death = run.Lines.Where(l => l.Line == "[sound] sfx serphit chip").Select(l => l.Frame).Last();
        Assert.Equal(death, run.Lines.Where(l => l.Line == "[sound] sfx - serpdead smp2").Select(l => l.Frame).Last());
        Assert.True(run.FrameOf("[prefs] 1_BOSSID4=true") > death);
        Assert.True(run.FrameOf("[sound] SndBossDeathMaskSpawn") > death && run.FrameOf("[sound] SndWarpEffect") > run.Printed("[sound] SndBossDeathMaskSpawn"));
        Assert.Equal(4, UnityEngine.Object.FindObjectOfType<CalendarPieceScript>().calId);

        // A first visit shows the intro (dialogue 77, read with [B]); once the small boss gives control back (frame 1261),
        // the player walks again.
        run = new GameRun(Profile()).Run("Temple4", keys: Whips("260-330:[Right],1400-1440:[Left]", 700, 10, 20), frames: 1400, spawns: room);
        float x = Scenes.Player.transform.position.x;
        run.Frames(40);
        Assert.True(Scenes.Player.transform.position.x < x - 2);
    }

    // Kukulkan's arena: the floor top at y -62.3, the player from x 370, the trigger at 372, the large K at 379 with its
    // shield and necklace on it, the small K and the Sun God prop.
    static readonly string[] KukulkanArena =
    {
        "SceneIDScript{PlayerStartingPosX=370;PlayerStartingPosY=-61.3;CamStartingPosX=378;CamStartingPosY=-52}", "Floor@370,-62.3",
        "KulkulkanBattleTriggerScript@372,-61.3{smallK=@SmallKulkulkanScript;sunGodProp=@SunGodPropShadowFightScript}",
        "LargeKScript@379,-53{smallK=@SmallKulkulkanScript;sunGodProp=@SunGodPropShadowFightScript;kShield=@LargeKShieldScript;kNecklace=@kNecklaceScript}",
        "LargeKShieldScript@379,-53", "kNecklaceScript@379,-53", "SmallKulkulkanScript@379,-59.3", "SunGodPropShadowFightScript@379,-30",
    };

    /// <summary>Walk into the trigger; [B], [A] a frame later, through dialogues 83-84; jump-whip the shield and necklace
    /// from x 372.4; with the shield at its last point step under the K (its touch costs 3) and break it; [B] and [A]
    /// through dialogues 85-87. (Seed 3: the K's falling rocks hit the player twice, so he lives.)</summary>
    static readonly string KukulkanKeys = "260-290:[Right],3470-3516:[Right]"
        + string.Concat(Enumerable.Range(0, 30).Select(i => "," + (700 + 20 * i) + ":[B]," + (700 + 20 * i + 1) + ":[A]"))
        + JumpWhips(1900, 71, 22) + JumpWhips(3520, 2, 45)
        + string.Concat(Enumerable.Range(0, 60).Select(i => "," + (4600 + 20 * i) + ":[B]," + (4600 + 20 * i + 1) + ":[A]"));

    static (string, object)[] KukulkanProfile(bool sunScreen) => Profile(("1_HasSunScreen", sunScreen ? "True" : "False"), ("1_hasHelperBird", "True"),
        ("1_HasHeart4", "True"), ("1_HasHeart5", "True"), ("1_HasHeart6", "True"));

    [Fact]
    public void KukulkanEndings()
    {
        // No sun screen: the Sun God turns the player to stone and the bad ending starts.
        var run = new GameRun(KukulkanProfile(false)).Run("SkyPortal", keys: KukulkanKeys, frames: 5900, seed: 3, spawns: KukulkanArena);
        Assert.True(run.FrameOf("SunGodEntersSeq() Started...") > run.Printed("QueD :: 83"));
        Assert.True(run.FrameOf("PlayerScript.AllowPlayerControl = true;") > run.Printed("SunGodEnlarge() Started..."));
        Assert.Equal(4, run.Count("NecklaceHealthUpdate : Respawn Shield : "));
        int broke = run.FrameOf("NecklaceJustBroke()... ");
        Assert.True(broke > 0 && run.FrameOf("[achievement] BigK") > broke);
        Assert.True(run.FrameOf("StartBirdTurnToStoneAnim() Started...") > broke);
        int bad = run.FrameOf("StartBadEnding() Start... ");
        Assert.True(bad >= run.Printed("SydneyGetsBlasted() Player DOES NOT HAVE lotion... ") && bad > 0);
        Assert.Equal(bad, run.FrameOf("[prefs] 1_currentCPOwnerSceneFileName=StatueRoom"));
        Assert.True(run.Has("[prefs] 1_currentCPID=0") && run.Has("[prefs] 1_BossRushComplete=false"));
        Assert.Contains(run.Lines, l => l.Frame > bad && l.Line == "[sound] Snd_Stoned");
        Assert.False(run.Has("StartShadowSydneyFight()"));
    }

    const string Shadow = "ShadowSydneyBossScript@385,-61.2{ShadowBossController=#ShadowSydneyController;sunGodProp=@SunGodPropShadowFightScript}";

    /// <summary>J37.keys (seed 3): Kukulkan beaten by jump-whips (with a step aside from its feathers), [B] (and [A] a frame
    /// later) through the dialogues; then the shadow's seven rounds: keep away from it while it whips, from its bombs' blast
    /// and its spear's and boomerang's lane; walk to each shadow skeleton and whip it dead, and whip its beam back (facing
    /// right) into the prop. The player ends on one heart.</summary>
    static readonly string ShadowKeys = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "J37.keys")).Trim();

    [Fact]
    public void ShadowSydneyFight()
    {
        // Kukulkan beaten with sun screen: the shadow (its scene's bossType 5) appears, its meter is the Sun God prop's.
        var run = new GameRun(KukulkanProfile(true)).Run("SkyPortal", keys: ShadowKeys, frames: 8232, seed: 3,
            spawns: KukulkanArena.Concat(new[] { Shadow }).ToArray());
        Assert.True(run.Has("Player HAS lotion... "));
        int fight = run.FrameOf("StartShadowSydneyFight()");
        Assert.True(fight >= run.Printed("SydneyGetsBlasted() Player HAS lotion... ") && fight > 0);
        Assert.False(run.Has("StartBadEnding()"));
        Assert.True(run.FrameOf("SetBossBannerVisibility : True : shadow") > fight);
        var shadow = UnityEngine.Object.FindObjectOfType<ShadowSydneyBossScript>();
        var prop = UnityEngine.Object.FindObjectOfType<SunGodPropShadowFightScript>();
        Assert.Equal("Live", ShadowSydneyBossScript.BossState);
        Assert.Equal(100, prop.GetHealth());
        // It whips at the player; its whip's box, out of the shadow's own reach, takes his first heart.
        Assert.True(run.FrameOf("WhipAttack() Done") > fight);
        Assert.Equal(8231, run.FrameOf("ChangePlayerHealth : 1 : health 5"));
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<ShadowWhipColliderScript>());
        Assert.True(Mathf.Abs(shadow.transform.position.x - Scenes.Player.transform.position.x) > 2);

        // The first shadow skeleton, whipped dead, readies the shadow's power blast; its beam, whipped back, costs the
        // prop 15; whips on the shadow take nothing off (health -= 0).
        run.Frames(400);
        int skeleton = run.FrameOf("SetShadowFightObj() started....");
        Assert.True(run.FrameOf("PowerBlastReady()....") > skeleton && skeleton > fight);
        Assert.True(run.FrameOf("InitBeam().  started..") > run.Printed("PowerBlastReady()...."));
        Assert.Equal(85, prop.GetHealth());
        Assert.Equal(100, shadow.health);

        // Below 50 it throws its spear in shadow mode, which hurts the player; its bombs blow up and its boomerang flies.
        run.Frames(6453);
        Assert.Equal(15084, run.FrameOf("ChangePlayerHealth : 1 : health 3"));
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<PlayerFireRingShotScript>(), s => s.isShadowMode);
        Assert.Contains(run.Lines, l => l.Frame > fight && l.Line == "[sound] SndBombExplosion");
        Assert.True(run.Has("[destroy] shadowBoomerangObj(Clone)"));

        // Seven beams: the prop breaks, the shadow is pulled into the player, and the good ending loads.
        run.Frames(6100);
        Assert.Equal(7, run.Count("PowerBlastReady()...."));
        int death = run.FrameOf("StartDeathSeq()... Started");
        Assert.True(death > 18000 && prop.GetHealth() <= 0);
        Assert.True(run.FrameOf("[achievement] SunGod") > death);
        Assert.True(run.FrameOf("PullIntoPlayer() Started...") > death);
        Assert.True(run.Has("[prefs] 1_BadEnding=1"));
        Assert.Equal("StatueRoom", PlayerPrefs.GetString("1_currentCPOwnerSceneFileName"));
        Assert.True(run.FrameOf("[load] EndingScene1") > run.Printed("PullIntoPlayer() Ended..."));
        Assert.False(run.Has("[error]"));
    }

    // The Portal of the Gods in SkyPortal: the player from x 300 on a floor at y -60.6 (where the gods are set down),
    // the battle trigger, the small final boss, the calendar that slides in, the floor that falls after the rush, the
    // statues, and the BossController the first fight removes.
    static readonly string[] Portal =
    {
        "SceneIDScript{PlayerStartingPosX=300;PlayerStartingPosY=-59.6;CamStartingPosX=315;CamStartingPosY=-54}", "Floor@320,-60.6",
        "BossStartBattleColliderScript@303,-59.6{FinalBossSmall=@BossFinalBossSmallScript}",
        "BossFinalBossSmallScript@340,-50{isMainBattleRoyalFinalBossSprite=true}", "LargeCalendarSunGodTrapColliderScript@330,-45",
        "CollapsibleFloorScript@330,-70", "PortalOfTheGodsStatueScript@330,-40", "ParentRemovalScript#BossController@330,-35",
    };

    [Fact]
    public void BossRushChain()
    {
        // First visit: the calendar slides in, dialogue 31 ends, and a god wakes. The others are marked beaten (as the
        // statue script keeps them), so the Jaguar (boss 1) is the last one: whipped dead, the rush completes (its claws
        // cost the standing player 3 of his 6 health).
        var run = new GameRun(Profile(("1_HasHeart4", "True"), ("1_HasHeart5", "True"), ("1_HasHeart6", "True"))).Run("SkyPortal", keys: Whips("260-290:[Right]", 400, 120, 30), frames: 300, seed: 1, spawns: Portal);
        PortalOfTheGodsStatueScript._battleRoyalBossStatus2defeated = PortalOfTheGodsStatueScript._battleRoyalBossStatus4defeated = true;
        PortalOfTheGodsStatueScript._battleRoyalBossStatus5defeated = PortalOfTheGodsStatueScript._battleRoyalBossStatus6defeated = true;
        run.Frames(3700);
        Assert.True(run.FrameOf("SetDialogueCompletedFlag(31)....") > run.Printed("QueD :: 31"));
        int setup = run.FrameOf("SetupBossForBattleRoyalFight...1");
        Assert.True(setup > run.Printed("SetDialogueCompletedFlag(31)...."));
        Assert.True(run.Has("SetBattleRoyalForceBossFight : True"));
        int died = run.FrameOf("_battleRoyalCurrentBossJustDiedFlag = true");
        Assert.True(died > setup);
        Assert.True(run.FrameOf("Running logic to prep for next boss fight.") >= died);
        Assert.True(run.FrameOf("[destroy] Boss1(Clone)") >= died);
        Assert.False(run.Has("BOSSID1=true"));
        int done = run.FrameOf("All Boss Rush Bosses are dead. Stop song.");
        Assert.True(done > died);
        Assert.True(run.FrameOf("[prefs] 1_BossRushComplete=true") >= died);
        Assert.True(run.FrameOf("QueD :: 81") >= done && run.FrameOf("[achievement] BossRushDone") >= done);

        // A finished rush is skipped: the floor falls at once and no god wakes.
        run = new GameRun(Profile(("1_BossRushComplete", "true"), ("1_SGDia_boss7", 1))).Run("SkyPortal", keys: "260-290:[Right]", frames: 500, spawns: Portal);
        Assert.True(run.Has("SKIP Boss Rushtrue"));
        Assert.True(run.Has("[sound] SndSecretFound"));
        Assert.False(run.Has("SetupBossForBattleRoyalFight"));
    }

    [Fact]
    public void BossSideCollidersAndContact()
    {
        // A boss side collider (BossColliderScript) writes BossScript's flags; the fighting god (BossVersion2) copies
        // the same flag, so it sees the player it touched.
        var run = new GameRun(Profile(("1_SGDia_boss3", 1))).Run("Temple3", keys: "280-400:[Right]", frames: 1100,
            spawns: TempleRoom("BossVersion2Script@3,1{bossType=3}").Concat(new[] { "BossColliderScript@-26,1{ColliderSideType=Left}" }).ToArray());
        Assert.True(run.Has("Boss Left Collider Hit : PlayerController"));
        Assert.Equal("Live", BossVersion2Script.BossState);
        Assert.True(BossScript.BossLeftColliderHit);
        Assert.True(UnityEngine.Object.FindObjectOfType<BossVersion2Script>()._BossLeftColliderHit);
        Assert.False(BossScript.BossRightColliderHit);

        // Walking into a god costs 1 health; the god itself takes nothing from being touched.
        run = new GameRun(Profile(("1_SGDia_boss3", 1))).Run("Temple3", keys: "280-400:[Right]", frames: 500,
            spawns: TempleRoom("BossVersion2Script@-28,1{bossType=3}"));
        Assert.True(run.Has("ChangePlayerHealth : 1 : health 2"));
        Assert.False(run.Has("[sound] SndBossHit"));
    }
}
