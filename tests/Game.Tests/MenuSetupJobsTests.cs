using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>J5-J7: control setup, pause menu with its return sub-menu, debug menu.</summary>
public class MenuSetupJobsTests
{
    // Pause at 300 ([Select] = Escape), [Down] x4 to row 5 (CONTROL SETUP), [B] opens the control setup at 360.
    const string OpenSetup = "300:[Select],320:[Down],330:[Down],340:[Down],350:[Down],360:[B]";

    static string Row(int order) => Object.FindObjectsOfType<NameEntryChrScript>().First(r => r.chrOrder == order).GetComponent<TextMesh>().text;

    [Fact]
    public void ControlRemapSaveCancel()
    {
        // [Down] x5, [B] (reset to defaults); [Up] x5, [Right] (row 1 JUMP -> ATTACK); [Down] x6, [B] (save).
        var run = new GameRun().Run("Temple2", frames: 370, keys: OpenSetup
            + ",380:[Down],390:[Down],400:[Down],410:[Down],420:[Down],430:[B],440:[Up],450:[Up],460:[Up],470:[Up],480:[Up],490:[Right]"
            + ",500:[Down],510:[Down],520:[Down],530:[Down],540:[Down],550:[Down],560:[B]");
        Assert.Equal(1E-05f, Time.timeScale);
        Assert.Equal("[A] : ", Row(1));
        run.Frames(65);
        Assert.Equal("[A] : JUMP", Row(1));
        run.Frames(60);
        Assert.Equal("[A] : ATTACK", Row(1));
        Assert.Equal(1E-05f, Time.timeScale);
        run.Frames(75);
        foreach (var saved in new[] { "PPCMap_A=B", "PPCMap_B=B", "PPCMap_X=B", "PPCMap_Y=Y", "ItemUseOption=false", "PPCMap_KB_Attack=Z",
            "PPCMap_KB_Jump=SPACE", "PPCMap_KB_Item=Y", "PPCMap_KB_WPNSelect=W", "PPCMap_KB_ItemSelect=A" })
            Assert.Equal(560, run.FrameOf("[prefs] " + saved));
        Assert.Equal(560, run.FrameOf("SAVED CHANGES : BBBY"));
        Assert.Equal("B", PlayerScript.PPCMap_A);
        Assert.InRange(run.FrameOf("[destroy] controlMenuObj(Clone)"), 561, 565);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(PlayerScript.gamePaused);
        Assert.False(run.Has("SndThrow"));   // the menu's [B] presses never reach the whip

        // Closing with [Select] after a change writes nothing and gives control back: Escape pauses again.
        run = new GameRun().Run("Temple2", frames: 450, keys: OpenSetup + ",380:[Right],400:[Select],440:Escape");
        Assert.InRange(run.FrameOf("[destroy] controlMenuObj(Clone)"), 401, 405);
        Assert.False(run.Has("[prefs] PPCMap_"));
        Assert.False(run.Has("[prefs] ItemUseOption"));
        Assert.Equal(2, run.Count("SceneIDScript._thisSceneFileName : Temple2"));
    }

    [Fact]
    public void RemapTakesEffectAtOnce()
    {
        // Row 8 (ATTACK key) [Left] x2: Z -> X; row 9 (JUMP key) [Right] x2: SPACE -> B; row 7 saves. Then in the same
        // run Space (500) and Z (540) do nothing, B (580) jumps and X (620) whips.
        var run = new GameRun().Run("Temple2", frames: 660, keys: OpenSetup
            + ",380:[Down],385:[Down],390:[Down],395:[Down],400:[Down],405:[Down],410:[Down],420:[Left],425:[Left],430:[Down]"
            + ",440:[Right],445:[Right],450:[Up],455:[Up],460:[B],500:Space,540:Z,580:B,620:X");
        Assert.Equal(460, run.FrameOf("[prefs] PPCMap_KB_Attack=X"));
        Assert.Equal(460, run.FrameOf("[prefs] PPCMap_KB_Jump=B"));
        Assert.InRange(run.FrameOf("SndPlayerJump"), 580, 583);
        Assert.InRange(run.FrameOf("SndThrow"), 620, 623);
    }

    [Fact]
    public void PauseReturnTitleStatue()
    {
        // Row 2 (return to the statue room), [Down] to Yes, [B]. Boss 2 not beaten: a block broken in Temple2 (by a bomb's
        // blast) is saved as taken, and leaving puts it back (J24).
        var run = new GameRun(("1_BOSSID2", "false")).Run("Temple2", frames: 320, keys: "300:[Select],330:[Down],340:[B],360:[Down],370:[B]",
            spawns: new[] { "BreakableBlockScript@98,-13", "ExplodingBomb@98,-13" });
        Assert.True(run.Has("--------- SAVE ID ARRAY START -------------"));
        Assert.Equal(0, run.FrameOf("[prefs] 1_BreakableBlock_Temple2_x98_y-13=False"));
        Assert.True(run.Has("[sound] Snd_Pause"));
        Assert.True(run.Has("SceneIDScript._thisSceneFileName : Temple2"));
        Assert.Equal(1E-05f, Time.timeScale);
        Assert.True(PlayerScript.gamePaused);
        var pause = Object.FindObjectOfType<PauseMenuScript>();
        Assert.Equal("[B] CONFIRM  /  [Back] Cancel", pause.confirmTxt.GetComponent<TextMesh>().text);
        Assert.Equal("CONTROL SETUP", Row(5));
        run.Frames(30);
        Assert.Equal(340, run.FrameOf("PauseReturnSubMenuScript.StartPauseSubMenu() started...."));
        Assert.StartsWith("Leaving this level early\n", Object.FindObjectOfType<PauseReturnSubMenuScript>().messageTxt.GetComponent<TextMesh>().text);
        Assert.Equal(1E-05f, Time.timeScale);
        run.Frames(90);
        Assert.Equal(370, run.FrameOf("RevertMapSaveItems() Start. 1 : Temple2"));
        Assert.True(run.Has("1 : Contains found :BreakableBlock_Temple2_x98_y-13"));
        Assert.Equal(370, run.FrameOf("[prefs] 1_BreakableBlock_Temple2_x98_y-13=True"));
        Assert.Equal(436, run.FrameOf("[load] StatueRoom"));   // 1.1 s after Yes

        // Row 3 (return to title) + Yes.
        run = new GameRun().Run("Temple2", frames: 375, keys: "300:[Select],330:[Down],335:[Down],340:[B],360:[Down],370:[B]");
        Assert.Equal(370, run.FrameOf("[load] TitleScreen"));
        Assert.Equal(1, run.Count("[load]"));
    }

    [Fact]
    public void PauseMistakesAreHarmless()
    {
        // "No" in the return sub-menu: it closes, nothing is reverted or loaded, time runs again.
        var run = new GameRun().Run("Temple2", frames: 450, keys: "300:[Select],330:[Down],340:[B],370:[B]");
        Assert.InRange(run.FrameOf("[destroy] pauseSubMenuObj(Clone)"), 390, 396);
        Assert.False(run.Has("RevertMapSaveItems"));
        Assert.False(run.Has("[load]"));
        Assert.Equal(1f, Time.timeScale);
        Assert.False(PlayerScript.gamePaused);

        // "Yes", then [B] and [Select] again during the 1.1 s wait: the level is put back once and the statue room loads.
        run = new GameRun().Run("Temple2", frames: 450, keys: "300:[Select],330:[Down],340:[B],360:[Down],370:[B],385:[B],400:[Select]");
        Assert.Equal(1, run.Count("RevertMapSaveItems() Start"));
        Assert.Equal(436, run.FrameOf("[load] StatueRoom"));

        // In the statue room row 2 is greyed: [B] only plays the cancel clip and the menu stays.
        run = new GameRun().Run("StatueRoom", frames: 400, keys: "300:[Select],330:[Down],340:[B]");
        Assert.Equal(340, run.FrameOf("[sound] Snd_Cancel"));
        Assert.False(run.Has("StartPauseSubMenu"));
        Assert.NotNull(Object.FindObjectOfType<PauseMenuScript>());
        Assert.Equal(1E-05f, Time.timeScale);

        // Reset to defaults (row 6) without saving, then [Select]: nothing is written.
        run = new GameRun().Run("Temple2", frames: 420, keys: OpenSetup + ",380:[Down],385:[Down],390:[Down],395:[Down],400:[Down],410:[B],430:[Select]");
        Assert.Equal("[A] : JUMP", Row(1));
        run.Frames(40);
        Assert.DoesNotContain(run.Lines, l => l.Frame > 300 && l.Line.StartsWith("[prefs]"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void DebugLevelSelectCheat()
    {
        // Row 3 loads Temple2.
        var run = new GameRun().Run("Temple1-1", frames: 50, keys: "60:[Down],70:[Down],80:[B]", spawns: "DebugMenuScript@0,0");
        Assert.Equal(0.00001f, Time.timeScale);
        run.Frames(35);
        Assert.Equal(80, run.FrameOf("[load] Temple2"));
        Assert.Equal(1f, Time.timeScale);

        // Row 16 (Up twice from row 1): all seven bosses defeated, then the statue room.
        run = new GameRun().Run("Temple1-1", frames: 85, keys: "60:[Up],70:[Up],80:[B]", spawns: "DebugMenuScript@0,0");
        for (int boss = 1; boss <= 7; boss++) Assert.Equal(80, run.FrameOf("[prefs] 1_BOSSID" + boss + "=true"));
        Assert.Equal(80, run.FrameOf("[load] StatueRoom"));

        // Row 17 closes: no load, time runs again.
        run = new GameRun().Run("Temple1-1", frames: 120, keys: "60:[Up],80:[B]", spawns: "DebugMenuScript@0,0");
        Assert.Equal(104, run.FrameOf("[destroy] DebugMenu"));
        Assert.False(run.Has("[load]"));
        Assert.Equal(1f, Time.timeScale);
    }
}
