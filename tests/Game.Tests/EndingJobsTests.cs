/*
 * Plays the ending scenes and a few Temple2 setups through GameRun with scripted keys and spawns,
 * then checks the logged lines, the frames they were printed on, and objects found in the scene.
 * The tests that count achievements first reset the Steam stats. A run can be continued with
 * Frames, so one test can assert, advance, and assert again in the same world.
 */
using System.Linq;
using Steamworks;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>J41-J45: the good and bad endings, achievements, music and sound, effects.</summary>
public class EndingJobsTests
{
    // [B] every second from f300, [A] a frame later, answers the ending's dialogues (events 88-92); they are over by f6000.
    static string DialogueKeys => string.Join(",", Enumerable.Range(0, 95).Select(i => (300 + 60 * i) + ":[B]," + (301 + 60 * i) + ":[A]"));

    /// <summary>
    /// Builds 95 key pairs: i = 0 gives "300:[B],301:[A]" and i = 94 gives "5940:[B],5941:[A]",
    /// joined with commas into one key script.
    /// </summary>
    [Fact]
    public void GoodEndingCredits()
    {
        // Passing true also resets achievements, not just stats.
        SteamUserStats.ResetAllStats(true);
        // Space at f601 and again after The End (f21100), both before the ending takes input; Space at f21300 leaves.
        var run = new GameRun().Run("EndingScene1", keys: DialogueKeys + ",601:Space,21100:Space,21300:Space", frames: 8200);
        var ending = Object.FindObjectOfType<GoodEndingScene1Script>();
        Assert.StartsWith("The Curse of the Maya has been broken", Text(ending.scrollingText));
        // 8200 frames plus these 13030 make 21230 frames, which is past The End but still short of
        // the Space at f21300.
        run.Frames(13030);
        Assert.True(run.Has("[sound] SND_SOP_RISE"));
        string[] steps =
        {
            "QueD :: 88", "BlastSmallkAwaken() Started.", "QueD :: 89", "QueD :: 90", "TeleportSydneyHide() started.", "QueD :: 91",
            "SunGodFlyAway() started.", "QueD :: 92", "SmallKTurnAround() started.", "StartEndStoryTextScroll() Text scroll ended.",
            "TeleportSydneyShow() started.", "[destroy] SmallPlane", "[achievement] GoodEnding",
        };
        // Looks up the frame of each step. A step is only counted as found when its frame is
        // positive, and the failure message pairs every step with its frame.
        int[] frames = steps.Select(run.FrameOf).ToArray();
        Assert.All(frames, f => Assert.True(f > 0, string.Join(" / ", steps.Zip(frames))));
        // Sorting changes nothing only when the steps appeared in the listed order; equal frames
        // are allowed.
        Assert.Equal(frames.OrderBy(f => f), frames);
        Assert.Contains("PROGRAMMER", Text(ending.scrollingText));
        Assert.EndsWith("Thank you for playing!\n\n\n\n\n\n\n\n", Text(ending.scrollingText));
        Assert.Equal(1f, ending.theEndImage.GetComponent<Renderer>().material.color.a);
        Assert.Equal("DaughterTransform", ending.daughteranim.CurrentClip);
        Assert.False(run.Has("[load]"));
        Assert.False(ending.didControllerMapperStartComplete);
        // Another 80 frames takes the run to 21310, so the load caused by the Space at f21300 is
        // included.
        run.Frames(80);
        Assert.Equal(21300, run.FrameOf("[load] TitleScreen"));
        Assert.Equal(1, run.Count("[achievement]"));
    }

    [Fact]
    public void BadEndingCredits()
    {
        SteamUserStats.ResetAllStats(true);
        // Space at f600 and after The End (f7100), before input opens; Space at f7200 leaves.
        var run = new GameRun(("currentProfileIndex", 1)).Run("BadEnding", keys: "600:Space,7100:Space,7200:Space", frames: 10);
        var ending = Object.FindObjectOfType<BadEndingScript>();
        Assert.Equal("Sleeping", ending.anim.CurrentClip);
        run.Frames(800);
        Assert.Equal(240, run.FrameOf("[prefs] 1_BossRushComplete=false"));
        Assert.StartsWith("Sydney Hunter & the Curse\nof the Mayan Staff", Text(ending.creditRollTextObj));
        run.Frames(6390);
        Assert.Equal("TearSplash", ending.tearSprite.GetComponent<tk2dSpriteAnimator>().CurrentClip);
        Assert.Equal(1f, ending.theEnd.GetComponent<Renderer>().material.color.a);
        Assert.True(ending.starMovementStopped);
        Assert.Equal(7045, run.FrameOf("[achievement] IceIce"));
        Assert.False(run.Has("[load]"));
        run.Frames(10);
        Assert.Equal(7200, run.FrameOf("[load] TitleScreen"));
    }

    [Fact]
    public void AchievementsOnce()
    {
        SteamUserStats.ResetAllStats(true);
        // Walk right past Jenny (x 5) and Yuki (x 9), back left, and right again.
        var run = new GameRun().Run("Temple2", keys: "300-400:[Right],420-560:[Left],600-700:[Right]", frames: 420,
            spawns: new[] { "JennyAchievementScript@5,1", "YukiScript@9,1" });
        Assert.True(run.Has("[achievement] Jenny"));
        Assert.False(Object.FindObjectOfType<JennyAchievementScript>().GetComponent<Collider>().enabled);
        Assert.Equal(1, run.Count("YukiColliderTouched()"));
        Assert.Equal("YukiBlink", Object.FindObjectOfType<YukiScript>().anim.CurrentClip);
        // Forget what Steam holds: only the scripts' own guards keep a second pass from unlocking again.
        SteamUserStats.ResetAllStats(true);
        // 420 + 700 = 1120 frames, enough to play the keys up to f700. Each count staying at 1
        // shows that the second pass unlocked nothing.
        run.Frames(700);
        Assert.Equal(1, run.Count("[achievement] Jenny"));
        Assert.Equal(1, run.Count("YukiColliderTouched()"));
        Assert.Equal(1, run.Count("[achievement] HuCard"));
        Assert.Equal(2, run.Count("[sound] SndCollectedItem"));
        // 11 * 60 is 660 frames, that is 11 seconds at 60 frames per second.
        Assert.True(run.FrameOf("[achievement] HuCard") >= run.Printed("YukiColliderTouched()") + 11 * 60);
    }

    [Fact]
    public void MusicAndSoundQueue()
    {
        var run = new GameRun().Run("Temple2", frames: 60, spawns: "SceneIDScript{BGMNbrToPlay=5}");
        // The song start is logged on frame 25, and its clip sound is logged on that same frame.
        Assert.Equal(25, run.FrameOf("BGM : StartNewSong : BGM5"));
        Assert.Equal(25, run.FrameOf("[sound] BGM5"));
        run = new GameRun().Run("StatueRoom", frames: 60);
        Assert.False(run.Has("[sound] BGM"));
        Assert.False(run.Has("StartNewSong : BGM"));

        // Two keys picked up in one frame: both jingles play.
        run = new GameRun().Run("Temple2", keys: "300-380:[Right]", frames: 380, spawns: new[] { "ItemScript@4,1{InventoryIdNbr=5}", "ItemScript@4,1{InventoryIdNbr=13}" });
        // Both pickups must sound on the single frame of the first jingle.
        int f = run.FrameOf("[sound] SndItemPickup3");
        Assert.Equal(2, run.Lines.Count(l => l.Frame == f && l.Line == "[sound] SndItemPickup3"));

        // Each name plays its own clip, all of them in the frame after they were queued; an unknown name plays nothing.
        var names = new[] { ("blockhit", "SndBlockHit"), ("EnemyHit", "SndEnemyHit"), ("Throw", "SndThrow"), ("SndBirdFlap", "flap"),
            ("Snd_6SecRumble", "SND_SOP_RISE"), ("SndThunderSmall", "SndThunderSmall"), ("bombexplosion", "SndBombExplosion") };
        // Only the first name of each pair is queued; the second is the clip expected to be
        // played.
        foreach (var (name, _) in names) MainGameScript.QueSound(name);
        MainGameScript.QueSound("NoSuchSound");
        // Remembers how many lines exist so far, so the check reads only the lines logged by the
        // next frame.
        int at = run.Lines.Count;
        run.Frames(1);
        // Compares order as well as contents. The unknown name adds no "[sound]" line, so the
        // lists match only if it was skipped.
        Assert.Equal(names.Select(n => "[sound] " + n.Item2), run.Lines.Skip(at).Select(l => l.Line).Where(l => l.StartsWith("[sound]")));
        Assert.True(run.Has("QueSound : no clip for NoSuchSound"));
    }

    [Fact]
    public void EffectsLifetimes()
    {
        var run = new GameRun().Run("Temple2", frames: 700, spawns: new[] { "TimedDestroyScript@0,0{TimeTillDestroy=1}",
            "TimedDestroyScript@2,0{TimeTillDestroy=2}", "BKGLightningEffectScript@0,10", "DarknessLayerForceBlackOnStartScript@0,0" });
        // Lifetimes of 1 s and 2 s end on frames 60 and 120, in spawn order.
        Assert.Equal(new[] { 60, 120 }, run.Lines.Where(l => l.Line == "[destroy] TimedDestroy").Select(l => l.Frame));
        int thunder = run.FrameOf("[sound] SndThunder");
        // The first thunder must come between 1 s and 9 s.
        Assert.InRange(thunder, 60, 540);
        Assert.NotNull(GameObject.Find("LightningObj(Clone)"));
        Assert.Equal(0.8f, Object.FindObjectOfType<BKGLightningEffectScript>().GetComponent<Renderer>().material.color.a);
        Assert.True(run.Has("New Darkness on Start Script is running"));
        Assert.Equal(Color.black.r, Object.FindObjectOfType<DarknessLayerForceBlackOnStartScript>().GetComponent<Renderer>().material.color.r);

        // Leaves fall for the 18 s their emitter gives them.
        run = new GameRun().Run("Temple2", frames: 1100, spawns: "LeafEmitterScript@0,0{emitRate=2}");
        // 18 s is 1080 frames, and the check allows 5 frames either side.
        Assert.InRange(run.FrameOf("[destroy] leafObject(Clone)"), 1075, 1085);
    }
}
