using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>J12-J14: the whip, the boomerang, bombs, the fire-ring shot and the spear.</summary>
public class WeaponJobsTests
{
    static string Clip => Scenes.PlayerSprite.GetComponent<tk2dSpriteAnimator>().CurrentClip;

    static int Named(string name) => UnityEngine.Object.FindObjectsOfType<GameObject>().Count(g => g.name == name);

    [Fact]
    public void WhipBreaksBlocks()
    {
        // A plain block right of the player, a black one left: [B], [B], turn left, [B].
        string[] blocks = { "BreakableBlockScript@4,1{BlockColor=0}", "BreakableBlockScript#ObsidianBlock@-3.5,1" };
        // (Seed 2: the block's roll gives its gem, as it does 3 times in 5.)
        var run = new GameRun().Run("Temple2", keys: "300:[B],330:[B],360:[Left],400:[B]", frames: 310, seed: 2, spawns: blocks);
        Assert.True(PlayerScript.IsPlayerWhipping());
        Assert.Equal("whip", Clip);
        var block = GameObject.Find("BreakableBlock").GetComponent<BreakableBlockScript>();
        run.Frames(20);
        Assert.False(PlayerScript.IsPlayerWhipping());
        Assert.Equal("Mayan_Tiles1-7-4flat/57", block.tmpSprite.CurrentSpriteName);
        run.Frames(30);
        Assert.Equal(2, run.Count("[sound] SndBlockHit"));
        Assert.False(block.isVisible);
        Assert.True(run.Has("[prefs] 1_BreakableBlock_Temple2_x4_y1=False"));
        Assert.Equal(1, Named("smallGem(Clone)"));
        // The black block clanks and stands; no whip particles without the obsidian stone.
        run.Frames(120);
        Assert.InRange(run.FrameOf("[sound] Snd_ObsidianClank"), 401, 430);
        Assert.Equal(2, run.Count("[sound] SndBlockHit"));
        Assert.NotNull(GameObject.Find("BreakableBlockBlackParent"));
        Assert.Equal(0, Named("WhipParticles(Clone)") + run.Count("[destroy] WhipParticles(Clone)"));

        // With the obsidian stone the swing is whipObsidian, with its particles, and the black block breaks.
        run = new GameRun(("currentProfileIndex", 1), ("1_Obsidian", "True")).Run("Temple2", keys: "300:[B],360:[Left],400:[B]", frames: 310, spawns: blocks);
        Assert.Equal("whipObsidian", Clip);
        Assert.Equal(1, Named("WhipParticles(Clone)"));
        run.Frames(150);
        Assert.False(run.Has("Snd_ObsidianClank"));
        Assert.True(run.Has("[destroy] BreakableBlockBlackParent"));
    }

    [Fact]
    public void BoomerangRoundTrip()
    {
        string[] spawns = { "BreakableBlockScript@6,1", "EnemyBatScript@8,3" };
        var run = new GameRun(("currentProfileIndex", 1), ("1_Boomerang", "True")).Run("Temple2", keys: "300:W,320:[B]", frames: 330, spawns: spawns);
        Assert.Equal(3, PlayerScript.CurrentWeaponId);
        Assert.True(run.Has("CurrentWeaponId : 3"));
        Assert.Equal("ThrowB", Clip);
        // Out to the right and back: the bat and the block are hit, the player catches it.
        run.Frames(60);
        Assert.True(GameObject.Find("BoomerangPrefab").transform.position.x > 6f);
        var clips = new System.Collections.Generic.List<string>();
        for (int f = 0; f < 40; f++) { run.Frames(1); clips.Add(Clip); }
        Assert.Contains("Catch", clips);
        Assert.True(run.Has("[sound] SndEnemyHit"));
        Assert.True(run.Has("[sound] SndBlockHit"));
        Assert.True(run.Has("REMOVING boomerang --------------------------------"));
        Assert.True(run.Has("[destroy] Boomerang(Clone)"));
        Assert.True(run.Has("CATCH DONE."));
        Assert.False(run.Has("ChangePlayerHealth"));

        // Without the boomerang, W keeps the whip and [B] whips.
        run = new GameRun().Run("Temple2", keys: "300:W,320:[B]", frames: 330, spawns: spawns);
        Assert.Equal(2, PlayerScript.CurrentWeaponId);
        Assert.False(run.Has("CurrentWeaponId : 3"));
        Assert.Equal("whip", Clip);
        Assert.Null(GameObject.FindGameObjectWithTag("Boomerang"));
    }

    [Fact]
    public void BombRingSpear()
    {
        // A bomb in item slot 1, used with Y: it falls against the block, blows up 1.55 s later and takes it in one hit.
        var run = new GameRun(("currentProfileIndex", 1), ("1_InventorySlot1", 8)).Run("Temple2", keys: "300:Y", frames: 320, spawns: "BreakableBlockScript@2,1");
        Assert.True(run.Has("Used item 8 from slot 1"));
        Assert.Equal(0, PlayerScript.subMenuInventory[1]);
        Assert.Equal(1, Named("ExplodingBomb(Clone)"));
        Assert.True(run.Has("PlayerSprite OnCollisionEnter BombExplodingMainPrefabScript"));
        run.Frames(100);
        Assert.InRange(run.FrameOf("[sound] SndBombExplosion"), 390, 400);
        Assert.Equal(1, run.Count("[sound] SndBlockHit"));
        Assert.True(run.FrameOf("[sound] SndBlockHit") > run.Printed("[sound] SndBombExplosion"));
        Assert.True(run.Has("[prefs] 1_BreakableBlock_Temple2_x2_y1=False"));
        // The player stood within 3 units of it.
        Assert.True(run.Has("ChangePlayerHealth : 1 : health 2"));
        // Dropped to the left of x 0 and left behind on the right: the blast does not reach the player.
        run = new GameRun(("currentProfileIndex", 1), ("1_InventorySlot1", 8)).Run("Temple2", keys: "300:[Left],305:Y,310-340:[Right]", frames: 420);
        Assert.True(run.Has("[sound] SndBombExplosion"));
        Assert.False(run.Has("ChangePlayerHealth"));

        // The fire-ring upgrade: a swing to the left sends a ring shot that dies at the left bezel, in a poof.
        run = new GameRun(("currentProfileIndex", 1), ("1_ObsidianFireRingUpgrade", "True")).Run("Temple2", keys: "300:[Left],320:[B]", frames: 360);
        Assert.InRange(run.FrameOf("[destroy] PlayerFireRingShotPrefab(Clone)"), 340, 380);
        var poof = GameObject.Find("poofObj(Clone)");
        Assert.True(poof.transform.position.x < -9f);

        // The spear: W selects it, [B] throws it at a black block, which clanks.
        run = new GameRun(("currentProfileIndex", 1), ("1_Spear", "True")).Run("Temple2", keys: "300:W,320:[B]", frames: 325, spawns: "BreakableBlockScript#ObsidianBlock@6,1");
        Assert.Equal(60, PlayerScript.CurrentWeaponId);
        Assert.True(PlayerScript.IsPlayerSpearing());
        Assert.Equal(1, Named("SpearThrowPrefab(Clone)"));
        run.Frames(10);
        Assert.Equal("Spear", Clip);
        Assert.Equal(2, run.Count("[sound] Snd_ObsidianClank"));
        Assert.NotNull(GameObject.Find("BreakableBlockBlackParent"));
        Assert.False(run.Has("SendMessage"));
    }

    [Fact]
    public void WeaponSelectAndItemMistakes()
    {
        // Only the spear owned: W goes whip -> spear -> whip, skipping the boomerang; Y with no item does nothing;
        // a second boomerang is not thrown while one flies.
        var run = new GameRun(("currentProfileIndex", 1), ("1_Spear", "True")).Run("Temple2", keys: "300:W,320:W,340:Y", frames: 360);
        Assert.Equal(new[] { "CurrentWeaponId : 60", "CurrentWeaponId : 2" }, run.Lines.Where(l => l.Line.StartsWith("CurrentWeaponId")).Select(l => l.Line).ToArray());
        Assert.False(run.Has("Used item"));
        Assert.Equal(2, PlayerScript.CurrentWeaponId);

        run = new GameRun(("currentProfileIndex", 1), ("1_Boomerang", "True")).Run("Temple2", keys: "300:W,320:[B],370:[B],380:[B]", frames: 390);
        Assert.Equal(1, run.Count("[sound] SndThrow"));
        Assert.Single(GameObject.FindGameObjectsWithTag("Boomerang"));
    }
}
