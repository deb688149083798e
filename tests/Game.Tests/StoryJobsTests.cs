using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>J21-J24: NPC dialogue and story events, doors and level ends, portals, saving and map-item save ids.</summary>
public class StoryJobsTests
{
    [Fact]
    public void NpcDialogueBranch()
    {
        // The twins (event 48): the player stands at them; [Up] once the dialogue table is loaded (3 s), [B] through the acts.
        var run = new GameRun().Run("Temple2", keys: "250:[Up]", frames: 300, spawns: "NPCScript@1,1{NPCDialogueID=48}");
        Assert.Equal(250, run.FrameOf("QueD :: 48"));
        Assert.True(run.Has("CheckForBranchingLogicEvent() started : EventId = 48"));
        Assert.True(run.Has("CheckForBranchingLogicEvent() completed : EventId = 48"));
        Assert.True(DialogueScript.dialogueInProgress);
        Assert.Equal("Mayan Twins:", Text("DialogueSpeakerText"));
        Assert.NotEmpty(Text("DialogueText").Trim());
        Assert.True(run.Has("[sound] SndTextType"));
        // [B] held moves the dialogue one step, not one every other frame.
        Runner.AddKeys("300-340:[B]");
        run.Frames(45);
        Assert.True(DialogueScript.dialogueInProgress);
        Runner.AddKeys("345:[B],380:[B],420:[B],460:[B]");
        run.Frames(150);
        Assert.False(DialogueScript.dialogueInProgress);
        int saved = run.FrameOf("CheckForEventAnimationAfterDialogueExit() 48 : saved that player talked to twins.");
        Assert.InRange(saved, 300, 450);
        Assert.Equal(saved, run.FrameOf("[prefs] 1_twinTalk=1"));

        // Talking to them again on that save branches to the potion-upgrade line.
        Again(run, "Temple2", "250:[Up]", 260, "NPCScript@1,1{NPCDialogueID=48}");
        Assert.True(run.Has("CheckForBranchingLogicEvent() completed : EventId = 106"));

        // NPC 44 branches to 46 in the full game; the arcade machine (type 20) loads the arcade.
        run = new GameRun().Run("Temple2", keys: "250:[Up]", frames: 260, spawns: "NPCScript@1,1{NPCDialogueID=44}");
        Assert.True(run.Has("Dialogue Branch : 44 => 46"));
        Assert.True(run.Has("CheckForBranchingLogicEvent() completed : EventId = 46"));
        run = new GameRun().Run("Temple2", keys: "150:[Up]", frames: 190, spawns: "NPCScript@1,1{NPCType=20}");
        Assert.Equal(180, run.FrameOf("[load] sopBootUp"));
        Assert.True(PlayerScript._isPlayingArcade);

        // A dialogue trigger with no delay queues its dialogue as it marks the tutorial seen.
        run = new GameRun().Run("Temple2", keys: "300-360:[Right]", frames: 330, spawns: "DialogueTriggerScript@3,1{DialogueEventIDToPlay=48;DialogueTutorialName=Twins}");
        Assert.True(run.Has("[prefs] 1_Tutorial_Twins=True"));
        Assert.True(run.Has("QueD :: 48"));
    }

    [Fact]
    public void DialogueIgnoresUpWhileTalking()
    {
        // [Up] again while the twins talk queues nothing more, and the prompt stays hidden.
        var run = new GameRun().Run("Temple2", keys: "250:[Up],280:[Up],290:[Up]", frames: 300, spawns: "NPCScript@1,1{NPCDialogueID=48}");
        Assert.True(run.Has("QueD :: 48"));
        Assert.DoesNotContain(run.Lines, l => l.Frame > 250 && l.Line.StartsWith("QueD"));
        Assert.True(DialogueScript.dialogueInProgress);
        Assert.False(Object.FindObjectOfType<NPCScript>().ActionText.GetComponent<Renderer>().enabled);
    }

    [Fact]
    public void DoorsAndLevelEnd()
    {
        // Door 3 (no skulls needed) at the player: [Up] after the stay time unlocks it, [Up] again walks in.
        var run = new GameRun().Run("StatueRoom", keys: "100:[Up],300:[Up]", frames: 320,
            spawns: new[] { "StatueRoomSaveManagerScript{MaxDoorID=4}", "DoorScript@1,1{DoorID=3,LevelToLoad=Temple2}" });
        Assert.Equal(100, run.FrameOf("OPEN LOCKED"));
        Assert.True(run.Has("Blue Diamonds : 0"));
        int secret = run.FrameOf("[sound] SndSecretFound");
        Assert.InRange(secret, 101, 200);
        Assert.InRange(run.FrameOf("[prefs] 1_DOORID3=True"), secret, 200);
        Assert.Equal(300, run.FrameOf("OPEN DOOR"));
        Assert.InRange(run.FrameOf("[sound] Snd_WalkIntoRoom"), 300, 301);
        run.Frames(200);
        Assert.Equal(486, run.FrameOf("[load] Temple2"));
        Assert.True(run.Has("[prefs] 1_currentCPOwnerSceneFileName=Temple2"));

        // The level end: level-complete flag and save, the queued cut scene, then the statue room.
        run = new GameRun().Run("Temple2", frames: 200, spawns: "LevelEndTriggerScript@1,1{NextLevelName=StatueRoom,CutSceneQueName=Boss2Defeated}");
        int saved = run.FrameOf("[prefs] 1_LevelComplete_Temple2=True");
        Assert.True(saved > 0);
        Assert.True(run.Has("[prefs] 1_gems=0"));
        Assert.Equal(saved, run.FrameOf("[prefs] 1_cSQue=Boss2Defeated"));
        Assert.Equal(saved, run.FrameOf("[load] StatueRoom"));
        Assert.Equal("Boss2Defeated", MainGameScript._CutSceneQue);
    }

    [Fact]
    public void LockedDoorsStayLocked()
    {
        // Door 4 needs two crystal skulls: with none it stays locked; [Up] before 30 stay frames is not seen at all.
        var run = new GameRun().Run("StatueRoom", keys: "20:[Up],100:[Up]", frames: 200,
            spawns: new[] { "StatueRoomSaveManagerScript{MaxDoorID=4}", "DoorScript@1,1{DoorID=4,BlueDiamondsRequired=2}" });
        Assert.Equal(100, run.FrameOf("OPEN LOCKED"));
        Assert.Equal(1, run.Count("OPEN LOCKED"));
        Assert.True(run.Has("Blue Diamonds : 0"));
        Assert.False(run.Has("SndSecretFound"));
        Assert.False(Object.FindObjectOfType<DoorScript>().Unlocked);
        Assert.Equal("", PlayerPrefs.GetString("1_DOORID4"));

        // With the two skulls saved, the same door opens.
        run = new GameRun(("1_blueDiamondCount", 2)).Run("StatueRoom", keys: "100:[Up]", frames: 260,
            spawns: new[] { "StatueRoomSaveManagerScript{MaxDoorID=4}", "DoorScript@1,1{DoorID=4,BlueDiamondsRequired=2}" });
        Assert.True(run.Has("Blue Diamonds : 2"));
        Assert.True(run.Has("[prefs] 1_DOORID4=True"));
        Assert.True(Object.FindObjectOfType<DoorScript>().Unlocked);
    }

    [Fact]
    public void PortalWarp()
    {
        // A won boss fight (its death particle reaching the player) opens portal 1 three seconds later; portal 2 stays hidden.
        var run = new GameRun().Run("SkyPortal", frames: 300,
            spawns: new[] { "PortalScript@10,9{PortalID=1}", "PortalScript@20,9{PortalID=2}", "BossDeathParticleScript@1,1{cutSceneModeID=0}" });
        var portals = Object.FindObjectsOfType<PortalScript>();
        var portal1 = portals.Single(p => p.PortalID == 1);
        var portal2 = portals.Single(p => p.PortalID == 2);
        Assert.Equal(1, PortalScript._VerifyPortalID);
        Assert.True(PortalScript._isVisible);
        Assert.Equal(10.4f, portal1.transform.position.y, 1);
        Assert.True(portal1.GetComponent<Renderer>().enabled);
        Assert.Equal(9f, portal2.transform.position.y, 3);
        Assert.False(portal2.GetComponent<Renderer>().enabled);

        // Through portal 2: nothing. Through portal 1: the player vanishes, the portal leaves, the screen fades, the statue room.
        Scenes.Player.transform.position = new Vector3(20, 9, 0);
        run.Frames(20);
        Assert.Equal(1f, Scenes.PlayerSprite.transform.localScale.x);
        Assert.False(run.Has("WarpEffect"));
        Scenes.Player.transform.position = new Vector3(10, 10.4f, 0);
        run.Frames(3);
        Assert.Equal(0f, Scenes.PlayerSprite.transform.localScale.x);
        Assert.Equal(1000f, portal1.transform.position.y);
        Assert.NotNull(GameObject.Find("WarpEffect(Clone)"));
        var fade = GameObject.FindWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>();
        run.Frames(65);
        // The fade began a second after the warp: the black plane is on and on its way from clear to black.
        Assert.True(fade.enabled);
        Assert.InRange(fade.material.color.a, 0f, 0.5f);
        run.Frames(350);
        Assert.Equal(1, run.Count("PlayerWarpToStatueRoom() Start..."));
        Assert.Equal(1, run.Count("[load] StatueRoom"));
        Assert.InRange(run.FrameOf("[load] StatueRoom"), 560, 565);
    }

    [Fact]
    public void MapItemSaveRevert()
    {
        // Boss 2 not beaten, the block's save and revert: PauseReturnTitleStatue. Boss 2 beaten: the sub-menu says so,
        // and nothing is put back.
        string[] block = { "BreakableBlockScript@98,-13", "ExplodingBomb@98,-13" };
        var run = new GameRun(("1_BOSSID2", "true")).Run("Temple2", "300:[Select],330:[Down],340:[B]", 360, spawns: block);
        Assert.StartsWith("You previously completed this\nlevel.", Text("messageTxt"));
        Runner.AddKeys("360:[Down],370:[B]");
        run.Frames(80);
        Assert.True(run.Has("RevertMapSaveItems() Start. 1 : Temple2"));
        Assert.False(run.Has("Contains found"));
        Assert.Equal("False", PlayerPrefs.GetString("1_BreakableBlock_Temple2_x98_y-13"));

        // The level end's save: counts, relics, bosses, inventory, events, checkpoint owner and the level-complete flag.
        run = new GameRun(("1_EventCalendarNowBroken", 1), ("1_BOSSID1", "true")).Run("Temple2", frames: 100);
        Scenes.Spawn("LevelEndTriggerScript@1,1{NextLevelName=StatueRoom}");
        run.Frames(80);
        int save = run.FrameOf("SavePlayerPrefs : 1");
        Assert.True(save > 0);
        foreach (string key in new[] { "1_gems=0", "1_blueDiamondCount=0", "1_yellowDiamondCount=0", "1_HasStoneEye=False", "1_BOSSID1=true",
            "1_BOSSID2=false", "1_InventorySlot1=", "1_InventorySlot15=", "1_EventCalendarNowBroken=1", "1_currentCPOwnerSceneFileName=Temple2",
            "1_LevelComplete_Temple2=True" })
            Assert.Contains(run.Lines, l => l.Frame == save && l.Line.StartsWith("[prefs] " + key));
        Assert.Equal("StatueRoom", PlayerPrefs.GetString("1_currentCPOwnerSceneFileName"));
        Assert.Equal("", PlayerPrefs.GetString("1_cSQue"));
    }
}
