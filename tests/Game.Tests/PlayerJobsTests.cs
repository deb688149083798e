using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>J8-J11: level start, walking/jumping/landing, climbing vines, swimming with the air timer.</summary>
public class PlayerJobsTests
{
    static Vector3 PlayerPos => Scenes.Player.transform.position;

    static string Clip => Scenes.PlayerSprite.GetComponent<tk2dSpriteAnimator>().CurrentClip;

    static int Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    [Fact]
    public void LevelStartSetup()
    {
        // A saved helper bird, boomerang and fourth heart; the scene's own start values; [A] pressed before control.
        var run = new GameRun(("currentProfileIndex", 1), ("1_hasHelperBird", "True"), ("1_Boomerang", "True"), ("1_HasHeart4", "True"))
            .Run("Temple2", keys: "200:[A]", frames: 120,
                spawns: "SceneIDScript{PlayerStartingPosX=5;PlayerStartingPosY=1;CamStartingPosX=12;CamStartingPosY=6;StartMessageLine1=TEMPLE TWO;StartMessageLine2=THE DEEP}");
        Assert.True(run.Has("Level Start Message : TEMPLE TWO : THE DEEP"));
        Assert.Contains("LevelStartTxt: TEMPLE TWO\nTHE DEEP", Runner.ActiveTexts());
        Assert.Equal(12f, Scenes.Camera.transform.position.x);
        Assert.True(run.Has("Helper Bird Load state for profile 1 = True"));
        Assert.Equal(1, Tagged("HelperBirdInGamePrefab"));
        Assert.Contains("SubMenuButtonUsageTxt: [Back] RELICS    [Start] EXIT    [LB]/[RB] WEAPON SELECT", Runner.ActiveTexts());
        // The relics Start cleared come back from the profile.
        Assert.True(PlayerScript.hasBoomerang);
        Assert.Equal(4f, PlayerScript._health);
        run.Frames(130);
        Assert.False(PlayerScript.AllowPlayerControl);
        Assert.Equal(new Vector3(5, 1, Scenes.PlayerZ), PlayerPos);
        run.Frames(10);
        Assert.True(PlayerScript.AllowPlayerControl);
        Assert.False(run.Has("SndPlayerJump"));
        Assert.DoesNotContain("LevelStartTxt: TEMPLE TWO\nTHE DEEP", Runner.ActiveTexts());

        // "true" is not how the bird is saved: no bird.
        run = new GameRun(("currentProfileIndex", 1), ("1_hasHelperBird", "true")).Run("Temple2", frames: 120);
        Assert.True(run.Has("Helper Bird Load state for profile 1 = true"));
        Assert.Equal(0, Tagged("HelperBirdInGamePrefab"));
        Assert.False(PlayerScript.hasBoomerang);
        Assert.Equal(3f, PlayerScript._health);
    }

    [Fact]
    public void WalkJumpLand()
    {
        var run = new GameRun().Run("Temple2", keys: "200:[A],300-360:[Right],400-460:[Left],500:[A],560:Space,600-720:[Right]",
            frames: 330, spawns: "FireWall@12,1");
        float x = PlayerPos.x;
        Assert.True(x > 1f, "x " + x);
        Assert.Equal(2, PlayerScript._PlayerDirection);
        Assert.Equal("Walk", Clip);
        run.Frames(70);
        Assert.Equal("Idle", Clip);
        x = PlayerPos.x;
        run.Frames(60);
        Assert.True(PlayerPos.x < x - 1f, "x " + PlayerPos.x);
        Assert.Equal(1, PlayerScript._PlayerDirection);
        // [A] at 500: take-off, a rise, the Jump clip, then the landing (with its smoke) and Idle.
        run.Frames(48);
        Assert.True(CharacterMotor.isJumping);
        Assert.True(PlayerPos.y > 1.5f, "y " + PlayerPos.y);
        Assert.Equal("Jump", Clip);
        run.Frames(52);
        Assert.False(CharacterMotor.isJumping);
        Assert.Equal(1f, PlayerPos.y, 2);
        Assert.Equal("Idle", Clip);
        // Space jumps too; the press at 200, before control, did nothing.
        run.Frames(140);
        Assert.Equal(2, run.Count("[destroy] PlayerLandSmokeCubeParticle(Clone)"));
        Assert.Equal(new[] { 502, 562 }, run.Lines.Where(l => l.Line == "[sound] SndPlayerJump").Select(l => l.Frame).ToArray());
        Assert.Equal(1, run.Count("PlayerScript.Start()"));
        // The fire wall at x 12.
        Assert.True(run.Has("Foot Collider Hit : FireWall"));
        Assert.True(run.Has("ChangePlayerHealth : 80 : health 0"));
    }

    [Fact]
    public void VineClimb()
    {
        // The vines' boxes are 9 high, so the climb stops at y 1 + 9.1 / 3; the walkable top sits on vine 1.
        var run = new GameRun().Run("Temple1-1", keys: "300-350:[Right],360-460:[Up],470-540:[Down],560-700:[Right],705-785:[Left],790-830:[Up],840-870:[Right],840:Space+,855:Space-", frames: 375,
            spawns: new[] { "VinePrefabScript@6,1{vine=self}", "VinePrefabScript@12,1", "VineWalkableTopTriggerScript@6,5" });
        Assert.True(PlayerScript._isClimbing);
        Assert.Equal(6.17f, PlayerPos.x, 3);
        Assert.Equal("Climb", Clip);
        Collider top = GameObject.Find("VineWalkableTop").GetComponent<Collider>();
        Assert.True(top.enabled);
        run.Frames(45);
        Assert.Equal(PlayerScript._climableItemYMax, PlayerPos.y, 3);
        Assert.Equal(1f + 9.1f / 3f, PlayerScript._climableItemYMax, 3);
        Assert.Equal("ClimbIdle", Clip);
        Assert.False(top.enabled);
        // Down to the floor lets go of the vine; the top's box is back once the player is out of its trigger.
        run.Frames(100);
        Assert.False(PlayerScript._isClimbing);
        Assert.Equal(1f, PlayerPos.y, 2);
        Assert.True(top.enabled);
        // Walking past vine 2 on the ground catches nothing.
        run.Frames(140);
        Assert.True(PlayerPos.x > 14f);
        Assert.False(PlayerScript._isClimbing);
        // Back at vine 2, Up catches it; a jump off it with [Right] leaves it and lands on the floor beside it.
        run.Frames(270);
        Assert.True(PlayerPos.x > 14f && PlayerPos.y < 1.01f);
    }

    [Fact]
    public void WaterTimer()
    {
        var run = new GameRun().Run("UnderGroundCave1", keys: "300-385:[Right],1400-1500:[Right]", frames: 380, spawns: "WaterScript@10,0");
        int entered = run.FrameOf("PLAYER ENTERED THE WATER BOX...");
        Assert.InRange(entered, 330, 360);
        Assert.True(PlayerScript._isInWater);
        Assert.NotNull(GameObject.Find("WaterBubble(Clone)"));
        run.Frames(60);
        // The seconds of air left, shown over the player once a second.
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<TextMesh>(), t => t.gameObject.name == "floatingTextPrefab(Clone)" && t.text == "16");
        // 16 s of air, then one unit of damage and 16 s again; leaving the water ends the timer.
        run.Frames(1100);
        Assert.InRange(run.Lines.First(l => l.Line.StartsWith("ChangePlayerHealth : 1 ")).Frame, entered + 958, entered + 962);
        Assert.Equal(1, run.Count("PLAYER ENTERED THE WATER BOX..."));
        Assert.True(run.Has("PLAYER LEFT THE WATER BOX..."));
        Assert.False(PlayerScript._isInWater);

        // With the air tank: no damage.
        run = new GameRun(("currentProfileIndex", 1), ("1_HasAirTank", "True")).Run("UnderGroundCave1", keys: "300-385:[Right]", frames: 1400, spawns: "WaterScript@10,0");
        Assert.True(PlayerScript._isInWater);
        Assert.False(run.Has("ChangePlayerHealth"));
    }

    [Fact]
    public void KeysBeforeControlDoNothing()
    {
        // Jump, attack, weapon select, item and walking pressed during the level start's 4.25 s.
        var run = new GameRun(("currentProfileIndex", 1), ("1_Boomerang", "True"), ("1_InventorySlot1", 8))
            .Run("Temple2", keys: "100:[A],120:[B],140:W,160:Y,180-240:[Right]", frames: 254);
        Assert.False(PlayerScript.AllowPlayerControl);
        Assert.Equal(new Vector3(0, 1, Scenes.PlayerZ), PlayerPos);
        Assert.Equal(2, PlayerScript.CurrentWeaponId);
        Assert.Equal(8, PlayerScript.subMenuInventory[1]);
        Assert.False(run.Has("SndPlayerJump") || run.Has("SndThrow") || run.Has("Used item"));
        // Once control is given the same keys work.
        Runner.AddKeys("270:W,290:Y");
        run.Frames(40);
        Assert.Equal(3, PlayerScript.CurrentWeaponId);
        Assert.True(run.Has("Used item 8 from slot 1"));
    }
}
