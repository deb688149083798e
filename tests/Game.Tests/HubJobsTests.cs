using System;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;
using static Play;
using Object = UnityEngine.Object;

/// <summary>J25-J27: the statue room hub and the idol return, the calendar puzzle, traps and hazards.</summary>
public class HubJobsTests
{
    static string Sprite(GameObject go) => ((tk2dSprite)go.GetComponent(typeof(tk2dSprite))).CurrentSpriteName;

    static readonly string[] Hub =
    {
        "StatueRoomSaveManagerScript{MaxDoorID=4}", "DoorScript@30,1{DoorID=3}", "DoorScript@40,1{DoorID=4}", "StoneHeadScript@12,4", "HaabStatueScript@20,1",
    };

    [Fact]
    public void StatueRoomHub()
    {
        // Bosses 1 and 2 beaten, boss 2's defeat queued by its level end, door 3 saved open, the first idol brought back.
        var run = new GameRun(("1_BOSSID1", "true"), ("1_BOSSID2", "true"), ("1_cSQue", "Boss2Defeated"), ("1_DOORID3", "True"),
            ("1_ClearedOutsideTemple1", 1)).Run("StatueRoom", frames: 200, spawns: Hub);
        Assert.True(run.Has("zzzzzzzzzzzzzzzzzzzzzzzzzz SetupStatues() :Boss2Defeated: true"));
        Assert.Equal("Statues_SpriteSheet1/1", Sprite(StatueGameMainScript._Statue1));
        Assert.NotEqual("Statues_SpriteSheet1/3", Sprite(StatueGameMainScript._Statue2));
        Assert.True(run.Has("-------> LoadDoors()"));
        Assert.Equal(1, run.Count("ForceUnlockFromSave()..."));
        Assert.True(Object.FindObjectsOfType<DoorScript>().Single(d => d.DoorID == 3).Unlocked);
        Assert.False(Object.FindObjectsOfType<DoorScript>().Single(d => d.DoorID == 4).Unlocked);
        Assert.True(run.Has("Stone Head is in focus......"));
        Assert.True(run.Has("[sound] SndArrowTrap"));
        Assert.Equal("", PlayerPrefs.GetString("1_cSQue"));

        // Boss 2's statue turns (the poofs' block hits, then its sprite), then the idol goes back on its statue.
        run.Frames(1100);
        int hit = run.FrameOf("[sound] SndBlockHit");
        Assert.True(hit > 200);
        Assert.Equal("Statues_SpriteSheet1/3", Sprite(StatueGameMainScript._Statue2));
        int idol = run.FrameOf("[prefs] 1_EventClearedOutsideTemple1=1");
        Assert.True(idol > hit);
        Assert.True(run.FrameOf("---- StartReturnIdolAnim() : DONE") > idol);
        Assert.False(PlayerScript._cutSceneInProgress);

        // The next visit plays neither again.
        Again(run, "StatueRoom", "", 1300, Hub);
        Assert.True(run.Has("SetupStatues() :: true"));
        Assert.Equal("Statues_SpriteSheet1/3", Sprite(StatueGameMainScript._Statue2));
        Assert.False(run.Has("SndBlockHit"));
        Assert.False(run.Has("StartReturnIdolAnim"));

        // (Above, its arrows fly over the player's head.) A head level with the player shoots him once he can move.
        Again(run, "StatueRoom", "", 340, "StoneHeadScript@12,3");
        Assert.True(run.Has("ChangePlayerHealth : 1 : health 2"));
    }

    static bool Shown(GameObject piece) => piece.GetComponent<Renderer>().enabled;

    [Fact]
    public void CalendarPieces()
    {
        // (1) The calendar is broken and bosses 1 and 3 are beaten: only their two pieces are back.
        var run = new GameRun(("1_EventCalendarNowBroken", 1), ("1_BOSSID1", "true"), ("1_BOSSID3", "true"))
            .Run("StatueRoom", frames: 160, spawns: "LargeCalendarScript@7,18");
        Assert.Equal(150, run.FrameOf("Calendar _ arg 2 : 1 : True"));
        Assert.Equal(150, run.FrameOf("SetCalendarVisibilityFalse"));
        Assert.False(LargeCalendarScript._largeCalendarSprite.GetComponent<Renderer>().enabled);
        Assert.False(GameObject.FindWithTag("SunGodPrefab").GetComponent<Renderer>().enabled);
        var pieces = new[] { LargeCalendarScript._piece1, LargeCalendarScript._piece2, LargeCalendarScript._piece3, LargeCalendarScript._piece4,
            LargeCalendarScript._piece5, LargeCalendarScript._piece6, LargeCalendarScript._piece7 };
        Assert.Equal(new[] { true, false, true, false, false, false, false }, pieces.Select(Shown).ToArray());

        // (2) All seven beaten, with the arcade cabinet in the room: the seven pieces flicker in, the cabinet rises, the
        // rumble, and the completion is saved; the next visit only shows the cabinet.
        var all = Enumerable.Range(1, 7).Select(b => ("1_BOSSID" + b, (object)"true")).Append(("1_EventCalendarNowBroken", 1)).ToArray();
        string[] room = { "LargeCalendarScript@7,18", "sopArcadeCabStatusScript@30,1" };
        run = new GameRun(all).Run("StatueRoom", frames: 1000, spawns: room);
        Assert.Equal(180, run.FrameOf("ShowEventCalendarCompleted() Start..."));
        Assert.Equal(7, run.Lines.Count(l => l.Frame > 180 && l.Frame < 585 && l.Line == "[sound] SndCollectedItem"));
        Assert.True(LargeCalendarScript._piece7.GetComponent<Renderer>().enabled);
        int rise = run.FrameOf("sop Arcade appear started......");
        Assert.True(rise > run.Printed("[sound] SndCollectedItem"));
        // Snd_6SecRumble plays the clip the game loads for it, Sounds/SND_SOP_RISE (GoodEndingScene1Script.Start).
        Assert.InRange(run.FrameOf("[sound] SND_SOP_RISE"), rise + 200, rise + 220);
        int done = run.FrameOf("[prefs] 1_EventCalendarCompleted=true");
        Assert.InRange(done, rise + 350, rise + 370);
        Again(run, "StatueRoom", "", 400, room);
        Assert.True(run.Has("QuickAppear() sop Arcade appear......"));
        Assert.False(run.Has("ShowEventCalendarCompleted"));
        Assert.False(run.Has("SndCollectedItem"));

        // (3) A new game: the calendar is whole.
        run = new GameRun().Run("StatueRoom", frames: 160, spawns: "LargeCalendarScript@7,18");
        Assert.True(run.Has("Calendar _ arg 2 : 1 : False"));
        Assert.Equal(150, run.FrameOf("SetCalendarVisibilityTrue"));
        Assert.True(LargeCalendarScript._largeCalendarSprite.GetComponent<Renderer>().enabled);
    }

    [Fact]
    public void CalendarWaitsForALatePlayer()
    {
        // LargeCalendarScript.Start waits on PlayerScript.playerSetupComplete: a player set up late (after the calendar's
        // 2.5 s) must hold the calendar back without stopping the frame loop.
        var run = new GameRun(("1_EventCalendarNowBroken", 1), ("1_BOSSID2", "true"));
        var task = Task.Run(() =>
        {
            run.Run("StatueRoom", frames: 100, spawns: "LargeCalendarScript@7,18");
            PlayerScript.playerSetupComplete = false;
            run.Frames(100);
        });
        bool finished = task.Wait(TimeSpan.FromSeconds(10));
        if (!finished) { PlayerScript.playerSetupComplete = true; task.Wait(); }
        Assert.True(finished, "LargeCalendarScript.Start hung the frame loop");
        Assert.False(run.Has("Calendar _ arg 2"));
        PlayerScript.playerSetupComplete = true;
        run.Frames(2);
        Assert.Equal(200, run.FrameOf("Calendar _ arg 2 : 1 : True"));
        Assert.True(LargeCalendarScript._piece2.GetComponent<Renderer>().enabled);
    }

    [Fact]
    public void FirstLevelBreaksTheCalendarOnce()
    {
        // The first level's end queues the calendar break; the statue room plays it and saves the calendar broken.
        var run = new GameRun().Run("Temple1-1", frames: 100);
        Scenes.Spawn("LevelEndTriggerScript@1,1{NextLevelName=StatueRoom,CutSceneQueName=FirstLevelComplete}");
        run.Frames(70);
        Assert.True(run.Has("[prefs] 1_cSQue=FirstLevelComplete"));
        Assert.True(run.Has("[load] StatueRoom"));
        Scenes.Spawn("LargeCalendarScript@7,18");
        run.Frames(800);
        Assert.True(run.Has("FirstLevelCompleteSeq() Start..."));
        Assert.True(run.Has("CalBreakFlyAwaySeqStart"));
        Assert.True(run.Has("[prefs] 1_EventCalendarNowBroken=1"));
        Assert.True(run.Has("FirstLevelCompleteSeq() Done..."));
        Assert.False(LargeCalendarScript._largeCalendarSprite.GetComponent<Renderer>().enabled);

        // With the calendar already broken, the same level end queues nothing.
        run = new GameRun(("1_EventCalendarNowBroken", 1)).Run("Temple1-1", frames: 100);
        Scenes.Spawn("LevelEndTriggerScript@1,1{NextLevelName=StatueRoom,CutSceneQueName=FirstLevelComplete}");
        run.Frames(70);
        Assert.True(run.Has("[load] StatueRoom"));
        Assert.False(run.Has("1_cSQue"));
        Assert.Equal("", MainGameScript._CutSceneQue);
    }

    [Fact]
    public void TrapsDamage()
    {
        // Two arrows fly at the player: the first costs one unit and is removed; the second lands in the invincibility
        // that follows and is removed without damage.
        var run = new GameRun().Run("Temple2", frames: 300);
        Scenes.Spawn("ArrowScript@3,1.5{direction=1;speed=10}");
        Scenes.Spawn("ArrowScript@5,1.5{direction=1;speed=10}");
        run.Frames(40);
        Assert.Equal(1, run.Count("ChangePlayerHealth : 1 : health 2"));
        Assert.Equal(1, run.Count("ChangePlayerHealth"));
        Assert.Empty(Object.FindObjectsOfType<ArrowScript>());
        Assert.Equal(2, run.Count("[destroy] Parent"));

        // The ground trigger springs its arrows.
        Scenes.Spawn("GroundArrowTriggerScript@1,0");
        run.Frames(20);
        Assert.True(Object.FindObjectOfType<GroundArrowTriggerScript>().anim.IsPlaying("GroundArrow"));
        Assert.True(run.FrameOf("[sound] SndArrowTrap") > 340);

        // Once the invincibility is over, the spike block falls on the player: 90, the floor shakes.
        run.Frames(120);
        Scenes.Spawn("FallingSpikeBlockScript@1,6{PositionA=1,6,0;PositionB=1,2,0}");
        run.Frames(30);
        Assert.True(run.Has("ChangePlayerHealth : 90 : health 0"));
        Assert.True(run.Has("[sound] SndFloorShake"));
        Assert.True(Object.FindObjectOfType<FallingSpikeBlockScript>().transform.position.y < 2.5f);

        // Lava: 60.
        run = new GameRun().Run("Temple2", frames: 300, spawns: "LavaScript@24,-1");
        Assert.Equal(-9.4f, Object.FindObjectOfType<LavaScript>().transform.position.y, 3);
        Object.FindObjectOfType<LavaScript>().transform.position = new Vector3(1, 1, 0);
        run.Frames(3);
        Assert.True(run.Has("ChangePlayerHealth : 60 : health 0"));

        // Sand grains from an emitter above fall on the player: 1.
        run = new GameRun().Run("Temple2", frames: 300, spawns: "FallingSandEmitterScript@1,8");
        Assert.True(run.Has("ChangePlayerHealth : 1 : health 2"));

        // A floating platform the player lands on: its feet touch it and it carries them up and down.
        run = new GameRun().Run("Temple2", frames: 280, spawns: "FloatingPlatformScript@4,0.5{omegaY=1;height=3}");
        var platform = Object.FindObjectOfType<FloatingPlatformScript>().transform;
        Scenes.Player.transform.position = new Vector3(4, 6, 0);
        run.Frames(40);
        Assert.True(PlayerScript.isTouchingPlatform);
        for (int i = 0; i < 4; i++)
        {
            run.Frames(15);
            // The motor follows the platform one step behind.
            Assert.InRange(Scenes.Player.transform.position.y - platform.position.y, 1.35f, 1.65f);
        }
    }

    [Fact]
    public void ArrowsGoWhenTheCameraMoves()
    {
        // An arrow in flight is removed while the camera moves to the next room (PlayerScript._CameraMoveInProgress),
        // and an arrow leaving the view by a bezel is removed too.
        var run = new GameRun().Run("Temple2", frames: 300);
        Scenes.Spawn("ArrowScript@15,8{direction=2;speed=1}");
        Scenes.Spawn("ArrowScript@28,3{direction=2;speed=10}");
        run.Frames(30);
        Assert.Single(Object.FindObjectsOfType<ArrowScript>());
        Scenes.Player.transform.position = new Vector3(31, 1, 0);
        run.Frames(3);
        Assert.True(run.Has("Camera move : room direction 1"));
        Assert.Empty(Object.FindObjectsOfType<ArrowScript>());
        run.Frames(60);
        Assert.False(PlayerScript._CameraMoveInProgress);
    }
}
