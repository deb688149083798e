using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>J1-J4: boot, title, profile select, opening story.</summary>
public class MenuJobsTests
{
    [Fact]
    public void BootSplash()
    {
        var run = new GameRun().Run("Boot", frames: 200);
        Assert.Equal(150, run.FrameOf("[load] TitleScreen"));
        Assert.Equal(1, run.Count("[load]"));
        Assert.False(new GameRun().Run("Boot", frames: 100).Has("[load]"));
    }

    [Fact]
    public void TitleBatsAndStart()
    {
        // Each new bat is seen in the frame it is made (its first step, up to 0.3 up and 0.15 aside, may be done).
        var run = new GameRun().Run("TitleScreen", frames: 0, spawns: "TitleScreenBatMoveScript@0,19");
        var made = new Dictionary<GameObject, int>();
        for (int f = 0; f < 200; f++)
        {
            run.Frames(1);
            foreach (var bat in UnityEngine.Object.FindObjectsOfType<TitleScreenBatMoveScript>().Select(b => b.gameObject).Where(g => g.name == "batObj(Clone)" && !made.ContainsKey(g)))
            {
                made[bat] = EngineHost.FrameCount;
                Vector3 p = bat.transform.position;
                Assert.InRange(p.y, 19f, 19.3f);
                Assert.True(Mathf.Abs(p.x - Mathf.Round(p.x)) <= 0.15f && Mathf.Round(p.x) >= -12 && Mathf.Round(p.x) <= 21, "bat x " + p.x);
            }
        }
        Assert.Equal(new[] { 1, 181, 181, 181 }, made.Values.OrderBy(v => v).ToArray());
        var spawned = GameObject.Find("TitleScreenBatMove").GetComponent<TitleScreenBatMoveScript>();
        Assert.StartsWith("TitleBat", spawned.anim.CurrentClip);
        run.Frames(540);
        Assert.InRange(run.FrameOf("[destroy] TitleScreenBatMove"), 715, 735);
        Assert.False(run.Has("[load]"));

        Assert.Equal(120, new GameRun().Run("TitleScreen", keys: "120:[B]", frames: 125).FrameOf("[load] ProfileSelect"));
        Assert.Equal(60, new GameRun().Run("TitleScreen", keys: "60:[Start]", frames: 65).FrameOf("[load] ProfileSelect"));
    }

    static ProfileSelectScript Profiles => UnityEngine.Object.FindObjectOfType<ProfileSelectScript>();

    [Fact]
    public void ProfileNewLoadDelete()
    {
        // (a) a new profile in the empty slot 2: B, B (A), Right, B (B), A (deletes B), Down x3 to DONE, B.
        var run = new GameRun().Run("ProfileSelect", keys: "90:[Down],100:[B],120:[B],130:[Right],140:[B],150:[A],160:[Down],170:[Down],180:[Down],190:[B]", frames: 88);
        Assert.Equal(60, run.FrameOf("Profile Select Start()"));
        Assert.Equal("[B] CONFIRM  :  [Y] DELETE PROFILE", Text(Profiles.txtSelectProfile));
        run.Frames(57);
        Assert.Equal("AB_", Text(Profiles.nameEntryObj));
        run.Frames(10);
        Assert.Equal("A_", Text(Profiles.nameEntryObj));
        run.Frames(75);
        Assert.True(run.Has("SaveNewProfile...2 NAME: A"));
        Assert.True(run.Has("[prefs] 2_profileName=A"));
        Assert.True(run.Has("[prefs] 2_currentCPOwnerSceneFileName=StatueRoom"));
        Assert.True(run.Has("[prefs] currentProfileIndex=2"));
        Assert.Equal(208, run.FrameOf("[load] ProfileSelect"));
        Assert.Equal("A", Text(Profiles.SceneTitle_txt_2));

        // (b) a saved game goes on in its checkpoint scene; one that never saw the opening goes to it after 8 s.
        var saved = new (string, object)[] { ("1_profileName", "SYD"), ("1_currentCPOwnerSceneFileName", "Temple2"), ("currentProfileIndex", 1) };
        run = new GameRun(saved.Append(("1_EventNewGameStartedHaadEvent", 1)).ToArray()).Run("ProfileSelect", keys: "90:[B]", frames: 92);
        Assert.True(run.Has("Profile Load Level for index : 1 FILENAME: Temple2"));
        Assert.Equal(90, run.FrameOf("[load] Temple2"));
        run = new GameRun(saved).Run("ProfileSelect", keys: "90:[B]", frames: 580);
        Assert.Equal(570, run.FrameOf("[load] OpeningStory"));

        // (c) delete: Y, Right (yes), B resets the slot and reloads 5 s later; with Left (no) nothing is written.
        run = new GameRun(saved).Run("ProfileSelect", keys: "90:[Y],100:[Right],110:[B]", frames: 412);
        Assert.Equal(110, run.FrameOf("DELETE PROFILE"));
        Assert.True(run.Has("[prefs] 1_profileName=EMPTY    "));
        Assert.True(run.Has("[prefs] 1_HasStoneEye=False"));
        for (int boss = 1; boss <= 7; boss++) Assert.True(run.Has("[prefs] 1_BOSSID" + boss + "=false"));
        Assert.Equal(410, run.FrameOf("[load] ProfileSelect"));
        run = new GameRun(saved).Run("ProfileSelect", keys: "90:[Y],100:[Left],110:[B]", frames: 420);
        Assert.Equal(110, run.FrameOf("EXIT DELETE"));
        Assert.DoesNotContain(run.Lines, l => l.Frame > 0 && l.Line.StartsWith("[prefs]"));
        Assert.False(run.Has("[load]"));
    }

    [Fact]
    public void OpeningSkipAndTimeout()
    {
        Assert.Equal(240, new GameRun().Run("OpeningStory", keys: "240:[B]", frames: 245).FrameOf("[load] StatueRoom"));
        Assert.False(new GameRun().Run("OpeningStory", keys: "60:[A]", frames: 300).Has("[load]"));
        Assert.Equal(2640, new GameRun().Run("OpeningStory", frames: 2645).FrameOf("[load] StatueRoom"));
    }

    [Fact]
    public void ProfileSlotsShowTheirOwnData()
    {
        // Slot 1 has gems, the idol, a fourth heart and boss 2's statue; slot 2 has none of them.
        var run = new GameRun(("1_profileName", "SYD"), ("1_gems", 120), ("1_HasIdol", "True"), ("1_HasHeart4", "True"), ("1_BOSSID2", "true"),
            ("2_profileName", "ANA"), ("2_gems", 7), ("2_HasIdol", "False"), ("currentProfileIndex", 1));
        Action<string, bool> shows = (gems, items) =>
        {
            Assert.Equal(gems, Text(Profiles.Cash_txt));
            Assert.Equal(items, Profiles.relicSprite3.GetComponent<Renderer>().enabled);
            Assert.Equal(items, Profiles.heartSprite4.GetComponent<Renderer>().enabled);
            Assert.Equal(items, Profiles.statueSprite2.GetComponent<Renderer>().enabled);
        };
        run.Run("ProfileSelect", keys: "90:[Down],100:[Up],110:[Down],120:[Down],130:[Down]", frames: 80);
        shows("120", true);
        run.Frames(15);
        shows("7", false);
        run.Frames(10);
        shows("120", true);
        run.Frames(40);
        Assert.Equal(3, Profiles.CurrentProfileNbrSelected);
        Assert.Equal(3, MainGameScript.CurrentProfileIndex);

        // The slot saved as current is the one shown at the start.
        run = new GameRun(("1_profileName", "SYD"), ("1_gems", 120), ("1_HasIdol", "True"), ("2_profileName", "ANA"), ("2_gems", 7), ("currentProfileIndex", 2));
        run.Run("ProfileSelect", frames: 5);
        Assert.Equal("7", Text(Profiles.Cash_txt));
        Assert.False(Profiles.relicSprite3.GetComponent<Renderer>().enabled);
    }

    [Fact]
    public void ProfileMistakesAreHarmless()
    {
        // DONE with no name typed: the slot is still free after the reload (and opens name entry again).
        var run = new GameRun().Run("ProfileSelect", keys: "90:[B],110:[Down],120:[Down],130:[Down],140:[B]", frames: 300);
        Assert.True(run.Has("SaveNewProfile...1 NAME: "));
        Assert.Equal(158, run.FrameOf("[load] ProfileSelect"));
        Assert.Contains(run.Lines, l => l.Frame >= 158 && l.Line == "ResetSaveProfile : 1 : new");
        Assert.Equal("EMPTY    ", PlayerPrefs.GetString("1_profileName"));
        Runner.AddKeys("300:[B]");
        run.Frames(5);
        Assert.Equal("Name", Profiles.currentMode);
        // A on an empty name goes back to the slots.
        Runner.AddKeys("330:[A]");
        run.Frames(30);
        Assert.Equal("Main", Profiles.currentMode);

        // Y then B (the dialog opens on "no"), and Y, Right, Left, B: back out of the delete dialog, nothing deleted.
        run = new GameRun(("1_profileName", "SYD"), ("currentProfileIndex", 1)).Run("ProfileSelect", keys: "90:[Y],100:[B],120:[Y],130:[Right],140:[Left],150:[B]", frames: 460);
        Assert.Equal(2, run.Count("EXIT DELETE"));
        Assert.False(run.Has("DELETE PROFILE"));
        Assert.False(run.Has("[load]"));
        Assert.Equal("SYD", PlayerPrefs.GetString("1_profileName"));
        Assert.Equal("Main", Profiles.currentMode);
    }

    [Fact]
    public void ProfileSelectStartsOverAStaleResetFlag()
    {
        // A reset left unfinished (the flag still true) must not hang ProfileSelectScript.Start, which waits on it
        // without yielding: CheckForExistingProfileData clears it even when no slot needs a reset.
        var run = new GameRun(("1_profileName", "SYD"), ("2_profileName", "ANA"), ("3_profileName", "BOB"));
        MainGameScript.ResetGameSaveDataInProgress = true;
        var task = Task.Run(() => run.Run("ProfileSelect", frames: 65));
        bool finished = task.Wait(TimeSpan.FromSeconds(5));
        if (!finished) { MainGameScript.ResetGameSaveDataInProgress = false; task.Wait(); }
        Assert.True(finished, "ProfileSelectScript.Start waited forever");
        Assert.False(run.Has("ResetSaveProfile"));
        Assert.True(run.Has("Profile Select Start()"));
    }
}
