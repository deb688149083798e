using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>J31-J34: the big rock, the gate head, the idol boss, the sea boss.</summary>
public class BossJobsTests
{
    /// <summary>Lines containing text printed from frame from on.</summary>
    static int CountFrom(GameRun run, string text, int from) => run.Lines.Count(l => l.Frame >= from && l.Line.Contains(text));

    const string BigRock = "BigRockOutsideTemple1Script@15,2";
    const string BigRockTrigger = "BigRockOutsideTemple1TriggerEventScript@5,1{bigRock}";

    [Fact]
    public void BigRockBoss()
    {
        var run = new GameRun().Run("OutsideTemple1", keys: Whips("270-370:[Right]", 390, 55), frames: 2300, spawns: new[] { BigRockTrigger, BigRock });
        int battle = run.FrameOf("BGM : StartNewSong : Boss1"), death = run.FrameOf("BGM : StartNewSong : StopSong");
        Assert.True(battle > 0 && death > battle, "battle " + battle + " death " + death);
        // One SndZombieHit per hit until health 50 is gone; then the break sounds and the save.
        Assert.Equal(50, run.Lines.Count(l => l.Frame > battle && l.Frame <= death && l.Line == "[sound] SndZombieHit"));
        Assert.True(run.FrameOf("[sound] SndBoneWallBreak") >= death);
        Assert.True(run.Has("CreateHaabStatueSeq : 1"));
        Assert.True(run.FrameOf("[prefs] 1_ClearedOutsideTemple1=1") > run.Printed("CreateHaabStatueSeq : 1"));
        Assert.True(run.Has("[sound] SndSecretFound"));
        Assert.Equal(1, PlayerPrefs.GetInt("1_ClearedOutsideTemple1"));
        // Its falling rocks hit the player standing there.
        Assert.True(run.Has("ChangePlayerHealth : 1"));

        // Cleared before: the rock is fought, but no Haab statue again.
        run = new GameRun(("1_ClearedOutsideTemple1", 1)).Run("OutsideTemple1", keys: Whips("270-370:[Right]", 390, 55), frames: 2150, spawns: new[] { BigRockTrigger, BigRock });
        Assert.True(run.Has("[sound] SndBoneWallBreak"));
        Assert.False(run.Has("CreateHaabStatueSeq"));
    }

    const string GateTrigger = "GateHeadBattleStartTriggerScript@4,1";
    const string GateWalk = "270-330:[Right],900-960:[Right]";

    [Fact]
    public void GateHeadBoss()
    {
        // Whipped three times once its homing fireballs fly.
        var run = new GameRun().Run("OutsideTemple2", keys: Whips(GateWalk, 1300, 3), frames: 1560, spawns: new[] { GateTrigger, "GateHeadPrefabScript@14,2" });
        Assert.True(run.Has("DoorBarrierScript is running"));
        Assert.True(run.Has("SetBossBannerVisibility : True : boss"));
        Assert.True(CountFrom(run, "[sound] SndFireLong", 1000) > CountFrom(run, "[sound] SndFireLong", 1300));
        Assert.True(run.Has("[destroy] fireBallHoming(Clone)"));
        int death = run.FrameOf("[sound] SndBossDeathMaskSpawn");
        Assert.Equal(3, run.Lines.Count(l => l.Frame >= 1300 && l.Frame < run.FrameOf("[sound] SndBoneWallBreak") && l.Line == "[sound] SndBlockHit"));
        Assert.True(death > 1300);
        Assert.True(run.FrameOf("[prefs] 1_ClearedOutsideTemple2=1") > death);
        Assert.True(run.Has("CreateHaabStatueSeq : 2"));

        // The lightning head of Challenge1 saves its own level and Haab statue 3. It starts its fireballs at the first hit
        // (a 4 s Invoke); killed before that shot is due, the dead head shoots nothing.
        run = new GameRun().Run("Challenge1", keys: Whips(GateWalk, 1300, 3), frames: 1700, spawns: new[] { GateTrigger, "GateHeadPrefabScript@14,2{isLightningBoss=true}" });
        Assert.True(run.Has("isLightningBoss is focus.."));
        Assert.True(run.Has("[prefs] 1_ClearedChallenge1=1"));
        Assert.True(run.Has("CreateHaabStatueSeq : 3"));
        Assert.False(run.Has("1_ClearedOutsideTemple2"));
        Assert.InRange(run.FrameOf("[sound] SndBossDeathMaskSpawn"), 1300, 1300 + 240);
        Assert.False(run.Has("fireBallHoming(Clone)"));
        Assert.Empty(Object.FindObjectsOfType<GateHeadFireBallHomingScript>());
    }

    [Fact]
    public void GateHeadDeathRules()
    {
        // The player dies while the head breaks apart: no clear, no statue.
        var run = new GameRun().Run("OutsideTemple2", keys: Whips(GateWalk, 1300, 3), frames: 1400, spawns: new[] { GateTrigger, "GateHeadPrefabScript@14,2" });
        Assert.True(run.Has("[sound] SndBoneWallBreak"));
        PlayerScript.isInvincible = false;
        PlayerScript.ChangePlayerHealth(10);
        run.Frames(150);
        Assert.True(run.FrameOf("[sound] SndSecretFound") > 1400);
        Assert.False(run.Has("1_ClearedOutsideTemple2"));
        Assert.False(run.Has("CreateHaabStatueSeq"));
    }

    const string IdolStart = "SceneIDScript{PlayerStartingPosX=184;PlayerStartingPosY=13;CamStartingPosX=193;CamStartingPosY=12}";

    [Fact]
    public void IdolBoss()
    {
        // Take the idol and stand at the pedestal; from f1300 the fight is played by sight. The boss can be hurt only in
        // its hit windows (a red flicker, then 4 s; one every seventh move), so the player keeps a few steps from it
        // until it flickers, then walks up beside its head, faces it and whips once: six hits of 20 (the meter fills to
        // 105), one per window (f1664 to f7320). In its first smash the player stands under it and takes a fist (2, its
        // only damage); its fists smash where it stands, and its falling rocks and flames are walked clear of.
        const string keys = "270-330:[Right],1307-1331:[Left],1656:[B],1665-1700:[Left],1723-1749:[Left],1756-1789:[Right],"
            + "2028-2062:[Right],2574-2598:[Right],2970-3010:[Left],3010:[B],3033-3047:[Right],3047-3071:[Left],"
            + "3614-3625:[Left],3807-3894:[Right],3992:[B],5030-5044:[Right],5044:[B],5053-5077:[Right],"
            + "5591-5613:[Left],5629-5665:[Left],5677-5683:[Left],6032-6064:[Left],6370:[B],6814-6838:[Right],"
            + "6840-6852:[Left],6886-6895:[Left],7306-7307:[Right],7307:[B]";
        var run = new GameRun(("1_HasHeart4", "True"), ("1_HasHeart5", "True"), ("1_HasHeart6", "True")).Run("IdolCave", keys: keys, frames: 9300, seed: 45,
            spawns: new[] { IdolStart, "ItemIdolScript@186,13", "IdolBossScript@192,14" });
        Assert.True(run.Has("CHECK IF IDOL BOSS WAS DEFEATED............."));
        Assert.Contains(run.Lines, l => l.Line.StartsWith("ChangePlayerHealth : 2 ") && run.Lines.Any(s => s.Frame == l.Frame && s.Line == "[sound] SndIdolBossFistSmash"));
        Assert.True(run.Printed("[sound] SndCollectedItem") < run.FrameOf("[sound] SndItemPickup1"));
        int death = run.FrameOf("DeathSeq() Start...");
        Assert.Equal(6, run.Lines.Count(l => l.Frame < death && l.Line == "[sound] SndBossHit"));
        // No hit lands before the first window opens.
        int window = run.Printed("Flicker Boss Color");
        Assert.DoesNotContain(run.Lines, l => l.Frame < window && l.Line == "[sound] SndBossHit");
        Assert.True(run.Printed("SAVING BOSS DEFEATED STATUS : 7") <= run.FrameOf("[prefs] 1_BOSSID7=true"));
        Assert.True(run.Has("[prefs] 1_LevelComplete_IdolCave=True"));
        Assert.True(run.Has("PlayerWonBossBattle() Start... boss 7"));
        Assert.True(run.Has("[load] StatueRoom"));
        Assert.True(run.Has("CutSceneQue = BossIdolDefeated"));

        // Beaten before: in the scene from its start, it finds the saved status (loaded in PlayerScript.Start) and goes
        // away; the pedestal wakes nothing.
        run = new GameRun(("1_BOSSID7", "true")).Run("IdolCave", keys: "270-330:[Right]", frames: 600,
            spawns: new[] { IdolStart, "ItemIdolScript@186,13", "IdolBossScript@192,14" });
        Assert.True(run.Has("IDOL BOSS WAS ALREADY DEFEATED..................."));
        Assert.True(PlayerScript._hasItemIdol);
        Assert.False(run.Has("Boss Lower Start") || run.Has("[sound] SndItemPickup1"));
    }

    [Fact]
    public void IdolBossRules()
    {
        var run = new GameRun().Run("IdolCave", keys: "270-330:[Right]", frames: 400, spawns: new[] { IdolStart, "IdolBossScript@192,14" });
        var boss = Object.FindObjectsOfType<IdolBossScript>().Single();
        var whip = Scenes.Player.transform.Find("WhipHitBox").GetComponent<Collider>();
        // At the pedestal without the idol nothing wakes; with it the pedestal lowers, and a whip then does nothing.
        Assert.Equal("idle", boss.pedistalMode);
        PlayerScript.SetPlayerCollectedItem("idol");
        run.Frames(5);
        Assert.Equal("lowering", boss.pedistalMode);
        boss.OnTriggerStay(whip);
        Assert.Equal(1, boss.health);
        run.Frames(1000);
        Assert.Equal("battle", boss.mode);

        // The killing hit lands during a smash, in a hit window (out of one a whip takes nothing): the death goes on to the
        // end, the smash does not bring the battle back.
        boss.health = 5;
        boss.startBossSmashAttackSeq = true;
        run.Frames(150);
        Assert.Equal("smash", boss.mode);
        boss.OnTriggerStay(whip);
        Assert.Equal(5, boss.health);
        boss.SetBossHeadCollider(true);
        boss.OnTriggerStay(whip);
        Assert.Equal(-15, boss.health);
        run.Frames(450);
        Assert.Equal("dead", boss.mode);
        Assert.True(run.Has("SAVING BOSS DEFEATED STATUS : 7"));
        Assert.True(boss.transform.position.y < -0.9f, "boss y " + boss.transform.position.y);
    }

    const string SeaStart = "SceneIDScript{PlayerStartingPosY=13.5}";
    const string SeaBossSpawn = "SeaBossMainScript@19.731,13.5109";

    [Fact]
    public void SeaBoss()
    {
        // A whip in the intro, 20 in the first pattern, 21 in the third (the second keeps the boss out of reach).
        string keys = Whips("270-342:[Right],400:[B]", 660, 20) + Whips("", 2700, 21);
        var run = new GameRun().Run("UnderGroundCave1", keys: keys, frames: 3400, spawns: new[] { SeaStart, SeaBossSpawn });
        Assert.Equal(0, run.FrameOf("StartBattle......."));
        Assert.True(run.Has("BGM : StartNewSong : Boss1"));
        Assert.Equal(0, run.Lines.Count(l => l.Frame < 600 && l.Line == "[sound] sfx-serpdead-short-hit"));
        int pattern2 = run.FrameOf("AttackPattern2() Start");
        Assert.True(pattern2 > 1300);
        Assert.Equal(27, run.Count("[sound] sfx-serpdead-short-hit"));
        Assert.True(run.FrameOf("CreateHaabStatueSeq : 4") > pattern2);
        Assert.True(run.Has("[prefs] 1_ClearedUnderGroundCave1=1"));
        Assert.True(run.FrameOf("DeathSeq() Done - Allow player to move again.") > run.Printed("CreateHaabStatueSeq : 4"));
        var boss = Object.FindObjectsOfType<SeaBossMainScript>().Single();
        Assert.Equal(-3, boss.health);
        Assert.Equal("BossDead", boss.Mode);
    }

    [Fact]
    public void SeaBossStartAndRewardRules()
    {
        // Out of the camera's focus it waits; the battle starts once, when the camera comes to it.
        var run = new GameRun(("1_EventClearedUnderGroundCave1", 1)).Run("UnderGroundCave1", frames: 60, spawns: new[] { SeaStart, "SeaBossMainScript@60,13.5" });
        Assert.False(run.Has("StartBattle......."));
        Scenes.Camera.transform.position = new Vector3(50, 6, -10);
        run.Frames(5);
        Assert.Equal(1, run.Count("StartBattle......."));
        Scenes.Camera.transform.position = new Vector3(10, 6, -10);
        run.Frames(5);
        Scenes.Camera.transform.position = new Vector3(50, 6, -10);
        run.Frames(5);
        Assert.Equal(1, run.Count("StartBattle......."));
        // Its idol already returned: beaten, it saves the clear but makes no Haab statue.
        var boss = Object.FindObjectsOfType<SeaBossMainScript>().Single();
        boss.health = 0;
        boss.Mode = "BossDead";
        boss.AttackCounter = 0;
        run.Frames(480);
        Assert.True(run.Has("DeathSeq() Done - Allow player to move again."));
        Assert.True(run.Has("[prefs] 1_ClearedUnderGroundCave1=1"));
        Assert.False(run.Has("CreateHaabStatueSeq"));
    }
}
