using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>J28-J30: flying and swimming enemies, ground critters, undead. Each family is placed in Temple2 once the
/// player has control (PlayerScript.Start hands it over at about frame 255), facing right with the whip box about
/// 2.6 to its right.</summary>
public class EnemyJobsTests
{
    const int Control = 256;

    /// <summary>Temple2 run up to the player's control; the spawns are placed then (live at once).</summary>
    static (GameRun Run, GameObject[] Spawned) Level(params string[] spawns)
    {
        Steamworks.SteamUserStats.ResetAllStats(true);
        var run = new GameRun().Run("Temple2", frames: Control);
        return (run, spawns.Select(Scenes.Spawn).ToArray());
    }

    /// <summary>Presses of [B] every <paramref name="every"/> frames from now on, then runs the frames.</summary>
    static GameRun Whip(GameRun run, int count, int frames, int every = 30, int from = 1)
    {
        int now = EngineHost.FrameCount;
        Runner.AddKeys(string.Join(",", Enumerable.Range(0, count).Select(i => now + from + i * every + ":[B]")));
        return run.Frames(frames);
    }

    static object Field(GameObject go, string script, string field)
    {
        var c = go.GetComponent(Scenes.ScriptType(script));
        return c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(c);
    }

    static bool Gone(GameObject go) => go == null;

    /// <summary>One family: the enemy placed at <paramref name="whipSpot"/> wakes in the FocusPlane and dies to the
    /// whip (its death line printed, its object gone); one placed on the player hurts it. Returns the whip's run.</summary>
    static GameRun Family(string script, string whipSpot, int whips, string deathLine, string touchSpot = null, string values = "", string wakeField = "inFocus")
    {
        var (run, spawned) = Level(script + "@" + whipSpot + values);
        run.Frames(2);
        if (wakeField != null) Assert.True((bool)Field(spawned[0], script, wakeField), script + " wakes");
        Whip(run, whips, whips * 30 + 90);
        Assert.True(run.Has(deathLine), script + " dies: " + deathLine + "\n" + run.Text);
        Assert.True(Gone(spawned[0]), script + " removed");
        Assert.Equal(0, run.Count("[error]"));

        var (touch, _) = Level(script + "@" + (touchSpot ?? "0.5,1") + values);
        touch.Frames(150);
        Assert.True(touch.Has("ChangePlayerHealth : "), script + " hurts on contact\n" + touch.Text);
        Assert.Equal(0, touch.Count("[error]"));
        return run;
    }

    [Fact]
    public void FlyingEnemies()
    {
        // Bats: the red one takes two hits, four particles a hit; each death SndBatHit, BatKillCount + 1, removal;
        // I_AM_BATMAN only at the 25th bat of the level.
        var (run, bats) = Level("EnemyBatScript@2.6,1{ParticleColor=red;maxhealth=2}");
        PlayerScript.BatKillCount = 23;
        Whip(run, 1, 20);
        Assert.Equal(1, run.Count("[sound] SndEnemyHit"));
        Assert.Equal(4, UnityEngine.Object.FindObjectsOfType<WhitePoofScript>().Length);
        Assert.False(Gone(bats[0]));
        Whip(run, 1, 40, from: 20);
        Assert.True(Gone(bats[0]));
        Assert.Equal(2, run.Count("[sound] SndEnemyHit"));
        Assert.Equal(1, run.Count("[sound] SndBatHit"));
        Assert.Equal(24, PlayerScript.BatKillCount);
        Assert.False(run.Has("I_AM_BATMAN"));
        Scenes.Spawn("EnemyBatScript@2.6,1");
        Whip(run, 1, 40, from: 20);
        Assert.Equal(2, run.Count("[sound] SndBatHit"));
        Assert.Equal(1, run.Count("[achievement] I_AM_BATMAN"));
        Assert.Equal(0, run.Count("[error]"));
        // A plain bat that touches the player deals 1 and dies of it.
        (run, bats) = Level("EnemyBatScript@-1.5,1");
        run.Frames(60);
        Assert.True(run.Has("ChangePlayerHealth : 1 : health 2"));
        Assert.True(Gone(bats[0]));

        // The ghost shows itself when the player comes near, hurts on contact, and dies on the second hit.
        var (ghostRun, ghost) = Level("EnemyGhostScript@5.5,2");
        Runner.AddKeys(EngineHost.FrameCount + 2 + "-" + (EngineHost.FrameCount + 12) + ":[Right]");
        ghostRun.Frames(140);
        Assert.True(ghostRun.Has("[sound] SndGhostAppear"));
        Assert.True(ghostRun.Has("ChangePlayerHealth : 1"));
        Whip(ghostRun, 3, 200);
        Assert.Equal(2, ghostRun.Count("[sound] ghostHit"));
        Assert.True(ghostRun.FrameOf("[sound] SndEnemyDeath") > ghostRun.Printed("[sound] ghostHit"));
        Assert.Equal(1, ghostRun.Count("[achievement] Who_You_Gonna_Call"));
        Assert.True(Gone(ghost[0]));

        // Hive (three hits; its bees home in on the player), bees, fish; the jellyfish's shock hurts during a burst.
        Family("BeeHiveScript", "2.6,1", 4, "[sound] ghostHit");
        Family("BeeScript", "2.6,1", 1, "[sound] SndEnemyDeath");
        // A fish whose maxhealth holds its two health still takes both hits before it dies.
        Assert.Equal(2, Family("FishScript", "2.6,1", 1, "[sound] SndEnemyDeath", values: "{maxhealth=2}").Count("[sound] SndEnemyHit"));
        var (jellyRun, _) = Level("ElectricJellyFishAttackScript@0.5,1");
        jellyRun.Frames(30);
        Assert.True(jellyRun.Has("ChangePlayerHealth : 1"));
    }

    [Fact]
    public void GroundEnemies()
    {
        // Frog: two hits (its health logged), then it is gone.
        Family("EnemyFrogScript", "3,1", 2, "Frog health : 0");
        // Rat: SndRatHit; snake: its bite (SndSnakeBite) hurts, and killing a spawner's IdleSnakePrefab(Clone) gives "snakes".
        Family("EnemyRatScript", "2.6,1", 1, "[sound] SndRatHit");
        // A rat that runs into the screen's right edge turns back.
        var (ratRun, rat) = Level("EnemyRatScript@28,1");
        ratRun.Frames(240);
        Assert.True(rat[0].transform.position.x < 24, "rat x " + rat[0].transform.position.x);
        var (run, snake) = Level("EnemySpawnPrefabScript@2.6,1");
        Whip(run, 1, 40);
        Assert.Equal(1, run.Count("[achievement] snakes"));
        Assert.True(run.Has("[destroy] IdleSnakePrefab(Clone)"));
        (run, snake) = Level("SnakeScript@2.8,1{SnakeType=1}");
        Runner.AddKeys(EngineHost.FrameCount + "-" + (EngineHost.FrameCount + 14) + ":[Right]");
        run.Frames(90);
        Assert.True(run.Has("[sound] Snd_SnakeBite"));
        Assert.True(run.Has("ChangePlayerHealth : 1"));
        // A spawned snake (at z -2.5) bites too.
        (run, _) = Level("EnemySpawnPrefabScript@2.8,1");
        Runner.AddKeys(EngineHost.FrameCount + "-" + (EngineHost.FrameCount + 14) + ":[Right]");
        run.Frames(90);
        Assert.True(run.Has("ChangePlayerHealth : 1"));
        // The spawner places its enemy when it is in the FocusPlane, and only then.
        (run, _) = Level("EnemySpawnPrefabScript@20,1", "EnemySpawnPrefabScript@45,1");
        run.Frames(2);
        var clones = UnityEngine.Object.FindObjectsOfType<GameObject>().Where(g => g.name == "IdleSnakePrefab(Clone)").ToList();
        Assert.Single(clones);
        Assert.Equal(new Vector3(20, 1, -2.5f), clones[0].transform.position);

        // Scorpion (lands, then walks), beetle (rides its path walker, TempFreeze on a hit), slime, Mayan ghost soldier, worm.
        Family("EnemyScorpionScript", "2.6,1", 1, "[sound] SndRatHit");
        Family("BeetleScript", "2.6,1", 1, "[sound] SndBatHit");
        Family("SlimeEnemyScript", "2.6,1", 1, "[sound] SndEnemyHit");
        Family("MayanGhostSoldierScript", "2.6,1", 3, "[sound] SndBlockHit", values: "{health=1}");
        // A placed worm is no clone: no "snakes".
        Assert.False(Family("SnakeScript", "2.6,1", 1, "[sound] SndEnemyHit", "1.5,1", "{SnakeType=3}").Has("[achievement] snakes"));

        // Spider: it drops when the player comes under it and bites; the whip takes its falling hit box's health.
        var (spiderRun, spider) = Level("SpiderScript@2.6,2");
        Whip(spiderRun, 1, 30);
        Assert.True(spiderRun.Has("[sound] SndRatHit"));
        Assert.True(Gone(spider[0]));
        (spiderRun, spider) = Level("SpiderScript@3,2.9");
        Runner.AddKeys(EngineHost.FrameCount + "-" + (EngineHost.FrameCount + 20) + ":[Right]");
        spiderRun.Frames(40);
        Assert.True(spiderRun.Has("Spider Falling Hit By : PlayerSprite"));
        Assert.True(spiderRun.Has("ChangePlayerHealth : 1"));
    }

    [Fact]
    public void UndeadEnemies()
    {
        // The skeleton rests until the player touches it (SndSkeletonWake), gets up, and walks.
        var (run, skeleton) = Level("WalkingSkeletonScript@1.4,1{health=2}");
        run.Frames(2);
        Assert.True(run.Has("[sound] SndSkeletonWake"));
        run.Frames(80);
        Assert.Equal("walking", Field(skeleton[0], "WalkingSkeletonScript", "mode"));
        // Hit 1: SndZombieHit, the head flies off, the headless walk.
        Whip(run, 1, 40);
        Assert.Equal(1, run.Count("[sound] SndZombieHit"));
        Assert.Equal(1, run.Count("[destroy] headSpriteObj(Clone)"));
        var anim = ((GameObject)Field(skeleton[0], "WalkingSkeletonScript", "zombieSprite")).GetComponent<tk2dSpriteAnimator>();
        Assert.True(anim.IsPlaying("SkeletonNoHeadWalking"));
        // Hit 2: spinning bones, slow motion (0.01) that MainGameScript lifts a quarter second later, removal.
        Whip(run, 1, 10);
        Assert.Equal(2, run.Count("[sound] SndZombieHit"));
        Assert.Equal(0.01f, Time.timeScale);
        Assert.NotEmpty(UnityEngine.Object.FindObjectsOfType<BoneSpinEffectScript>());
        run.Frames(30);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Gone(skeleton[0]));
        Assert.Equal(0, run.Count("[error]"));

        // Zombie: one hit (SndZombieHit), slow motion, removal.
        Assert.True(Family("ZombieScript", "2.6,1", 1, "[sound] SndZombieHit").Has("Slow Motion : 0.01"));

        // Flame skeleton: woken the same way; the first hit puts out its flame with the head, a touch costs 2.
        (run, skeleton) = Level("WalkingFlameSkeletonScript@1.4,1{health=2}");
        run.Frames(82);
        Assert.True(run.Has("[sound] SndSkeletonWake"));
        Whip(run, 2, 90, every: 40);
        Assert.Equal(2, run.Count("[sound] SndZombieHit"));
        Assert.True(run.Has("[destroy] fireObj"));
        Assert.True(run.Has("ChangePlayerHealth : 2"));
        Assert.True(Gone(skeleton[0]));
        Assert.Equal(0, run.Count("[error]"));

        // Burning skull: its fire burns while in the FocusPlane; one hit breaks it into three jewels. It has no touch.
        (run, skeleton) = Level("BurningSkullScript@2.6,1");
        run.Frames(2);
        Assert.True(((GameObject)Field(skeleton[0], "BurningSkullScript", "FireParticle")).GetComponent<ParticleSystem>().enableEmission);
        Whip(run, 1, 30);
        Assert.True(run.Has("[sound] SndBlockHit"));
        Assert.Equal(3, UnityEngine.Object.FindObjectsOfType<GameObject>().Count(g => g.name == "SmallBlueJewel(Clone)"));
        Assert.True(Gone(skeleton[0]));
        // Bouncing skull: bounces and hurts on a touch; nothing in it answers the whip.
        (run, skeleton) = Level("BouncingSkullScript@0.5,1{speed=3;direction=1;yDirection=2;allowNextTrigger=true}");
        Whip(run, 2, 60);
        Assert.True(run.Has("ChangePlayerHealth : 1"));
        Assert.False(Gone(skeleton[0]));
    }

    /// <summary>A whip that misses, or meets an enemy that can't be hurt yet, leaves its health as it was.</summary>
    [Fact]
    public void WhipMissesLeaveHealth()
    {
        var (run, e) = Level("EnemyFrogScript@7,1", "ZombieScript@-2.6,1{health=1}", "WalkingSkeletonScript@2.6,1{health=2}",
            "SlimeEnemyScript@2.6,4");
        Whip(run, 3, 100);
        Assert.Equal(2, Field(e[0], "EnemyFrogScript", "health"));
        Assert.Equal(1, Field(e[1], "ZombieScript", "health"));
        // A resting skeleton takes no hit (nor does it wake: only the player's touch wakes it).
        Assert.Equal(2, Field(e[2], "WalkingSkeletonScript", "health"));
        Assert.Equal("rest", Field(e[2], "WalkingSkeletonScript", "mode"));
        Assert.Equal(1, Field(e[3], "SlimeEnemyScript", "health"));
        Assert.False(run.Has("[sound] SndEnemyHit") || run.Has("[sound] SndZombieHit"));
    }

    /// <summary>Slow motion is lifted after a quarter second, but never over a pause; a gem's trigger removes its
    /// parent through DestroyParentObj(int), the argument passed as an object so it reaches the int parameter.</summary>
    [Fact]
    public void SlowMotionAndParentMessages()
    {
        var (run, _) = Level();
        Time.timeScale = 0;
        MainGameScript.slowMotionRequest = 0.01f;
        run.Frames(30);
        Assert.Equal(0f, Time.timeScale);
        Time.timeScale = 1;
        MainGameScript.slowMotionRequest = 0.01f;
        run.Frames(2);
        Assert.Equal(0.01f, Time.timeScale);
        run.Frames(16);
        Assert.Equal(1f, Time.timeScale);

        var (pickup, _) = Level("PotScript@20,1");
        var gem = (GameObject)UnityEngine.Object.Instantiate(Scenes.Prefab("SmallJewel"), new Vector3(0.5f, 1, 0), Quaternion.identity);
        pickup.Frames(3);
        Assert.True(pickup.Has("[sound] SND_GemPickUp"));
        Assert.True(Gone(gem));
        Assert.Equal(0, pickup.Count("[error]"));
    }
}
