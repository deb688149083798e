using UnityEngine;
using Xunit;

/// <summary>J40: the arcade cabinet's own game (sopBootUp, sopTitleScene, sopNewRound1).</summary>
public class ArcadeTests
{
    // The round's ground is y 7 (the player stands at y 8, where the bats fly). The diamond's Start sets its award to
    // 50 whatever the Inspector holds; the bat snaps to 19.8,11 and flies left into the player walking right, on the
    // score collider, less than 0.35 s after the player entered it.
    static readonly string[] RoundSpawns =
    {
        "sopItemDiamondScript@3,8{awardPoints=500}", "sopItemRubyScript@6,8", "sopEnemyBatScript@10,2",
        "sopEnemyScoreColliderScript@10,8{awardPoints=200}",
    };

    static AudioSource RoundSong => GameObject.FindWithTag("sopMainGameLoopObj").GetComponent<AudioSource>();

    [Fact]
    public void ArcadeCabinet()
    {
        var run = new GameRun().Run("sopBootUp", frames: 835);
        Assert.Contains("txt1: RAM CHECK : 4096 OK", Runner.ActiveTexts());
        Assert.Contains("txt3: STARTING GAME", Runner.ActiveTexts());
        Assert.False(run.Has("[load]"));
        run.Frames(115);
        Assert.InRange(run.FrameOf("[load] sopTitleScene"), 836, 845);

        run = new GameRun().Run("sopBootUp", keys: "30:[B]", frames: 35);
        Assert.Equal(30, run.FrameOf("Player Skipped sop Boot Animation."));
        Assert.Equal(30, run.FrameOf("[load] sopTitleScene"));

        run = new GameRun().Run("sopTitleScene", keys: "120:[A]", frames: 185);
        Assert.Equal(180, run.FrameOf("[load] sopNewRound1"));
        Assert.True(run.Has("sop Round 1 Start. Score : 0 Lives : 3"));

        // Walk right: diamond, ruby, then the bat; the score collider entered just before gives nothing to the dead.
        run = new GameRun().Run("sopNewRound1", keys: "0-200:[Right]", frames: 120, spawns: RoundSpawns);
        Assert.True(run.Has("sop AwardPoints : 50 Score : 50"));
        Assert.True(run.Has("sop AwardPoints : 100 Score : 150"));
        Assert.True(run.FrameOf("TRIGGER : Flying Enemy hit Player : ENTER") > run.Printed("sop AwardPoints : 100"));
        Assert.True(sopPlayerScript._isDead);
        Assert.False(GameObject.Find("sopEnemyScoreCollider").GetComponent<Collider>().enabled);
        run.Frames(40);
        Assert.Equal(2, run.Count("sop AwardPoints"));
        Assert.Contains("scoreTxt: SCORE : 000150", Runner.ActiveTexts());
        Assert.Contains("livesTxt: LIVES : 2", Runner.ActiveTexts());

        // Jump (held: about 3 units high), then pause: the song stops with the game, and goes on when it closes.
        run = new GameRun().Run("sopNewRound1", keys: "10-40:[A],100:[Select],200:[Select]", frames: 35);
        Assert.True(Scenes.Player.transform.position.y > 10.5f, "jump to " + Scenes.Player.transform.position.y);
        run.Frames(70);
        Assert.True(sopPlayerScript.gamePaused);
        Assert.False(RoundSong.isPlaying);
        run.Frames(100);
        Assert.False(sopPlayerScript.gamePaused);
        Assert.True(RoundSong.isPlaying);
        Assert.Equal(8f, Scenes.Player.transform.position.y, 2);
    }

    [Fact]
    public void ArcadeLivesAndGameOver()
    {
        // Three deaths: the first two restart the round with the score kept; the last shows GAME OVER and returns to the
        // title, whose new game starts again at 0 points and 3 lives.
        var run = new GameRun().Run("sopNewRound1", keys: "0-1100:[Right]", frames: 1100, spawns: RoundSpawns);
        Assert.True(run.Has("sop Player Died. Lives left : 2"));
        Assert.True(run.Has("sop Round 1 Start. Score : 150 Lives : 2"));
        Assert.True(run.Has("sop Round 1 Start. Score : 300 Lives : 1"));
        int over = run.FrameOf("sop GAME OVER. Score : 450");
        Assert.True(over > 0);
        Assert.Equal(over + 180, run.FrameOf("[load] sopTitleScene"));
        Runner.AddKeys("1110:[B]");
        run.Frames(75);
        Assert.True(run.Has("sop Round 1 Start. Score : 0 Lives : 3"));
    }

    [Fact]
    public void ArcadeJumpsOnTheSavedJumpKey()
    {
        // sopFPSInputController jumps on the keyboard key the control setup saved (PPCMap_KB_Jump), read by sopPlayerScript.
        new GameRun(("PPCMap_KB_Jump", "J")).Run("sopNewRound1", keys: "10-40:J", frames: 35);
        Assert.Equal(KeyCode.J, sopPlayerScript.PPCMap_KB_Jump_KeyCode);
        Assert.True(Scenes.Player.transform.position.y > 10.5f);
    }
}
