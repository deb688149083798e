using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>J15-J17: pickups, pots and bone walls, the inventory sub-menu and HUD.</summary>
public class ItemJobsTests
{
    // J15's items: a yellow diamond worth 100, a blue key, a health heart, the boomerang; walked through from frame 300.
    static readonly string[] Pickups =
    {
        "ItemScript@4,1{InventoryIdNbr=16;awardPoints=100}", "ItemScript@7,1{InventoryIdNbr=5}",
        "ItemScript@10,1{InventoryIdNbr=30}", "ItemScript@13,1{InventoryIdNbr=3;isWeapon=true}",
    };

    static ItemScript Item(int id) => Object.FindObjectsOfType<ItemScript>().FirstOrDefault(i => i.InventoryIdNbr == id);

    [Fact]
    public void PickupsAward()
    {
        var run = new GameRun().Run("Temple2", keys: "300-420:[Right]", frames: 430, spawns: Pickups);
        Assert.True(run.Has("NewFloatingText : 100"));
        Assert.Equal(100, MainGameScript.gems);
        Assert.Equal(1, PlayerScript._yellowDiamondCount);
        Assert.True(run.Has("[prefs] 1_YD_Temple2_x4_y1=False"));
        Assert.True(run.Has("QueSound : itempickup3"));
        Assert.Equal(1, PlayerScript.BlueKeyCount);
        Assert.True(run.Has("NewFloatingText : +1 HEALTH"));
        Assert.True(run.FrameOf("BGM : StartNewSong : StopSong") > 0);
        Assert.True(run.Has("[sound] SndSignificantItemFound"));
        Assert.True(PlayerScript.hasBoomerang);
        Assert.Equal(2, run.Count("[destroy] Item"));

        // With the lucky coin the diamond pays double; an owned boomerang is hidden from the start.
        run = new GameRun(("1_HasLuckyCoin", "True"), ("1_Boomerang", "True")).Run("Temple2", keys: "300-420:[Right]", frames: 430, spawns: Pickups);
        Assert.True(run.Has("NewFloatingText : 200"));
        Assert.Equal(200, MainGameScript.gems);
        Assert.False(run.Has("ReceivedPowerUp : 3"));
        Assert.False(Item(3).GetComponent<Collider>().enabled);

        // The K key shows its own power-up.
        run = new GameRun().Run("Temple2", keys: "300-360:[Right]", frames: 370, spawns: "ItemScript@4,1{InventoryIdNbr=72}");
        Assert.True(PlayerScript.hasKKey);
        Assert.True(run.Has("ReceivedPowerUp : 72"));
    }

    [Fact]
    public void TakenMapItemsStayTakenAndFullInventoryRefuses()
    {
        // The diamond and key saved as taken stay hidden; with slots 1-10 full a bomb pickup is refused and comes back.
        var run = new GameRun(("1_YD_Temple2_x4_y1", "False"), ("1_KeyB_Temple2_x7_y1", "False"),
            ("1_InventorySlot1", 8), ("1_InventorySlot2", 8), ("1_InventorySlot3", 8), ("1_InventorySlot4", 8), ("1_InventorySlot5", 8),
            ("1_InventorySlot6", 8), ("1_InventorySlot7", 8), ("1_InventorySlot8", 8), ("1_InventorySlot9", 8), ("1_InventorySlot10", 18))
            .Run("Temple2", keys: "300-420:[Right]", frames: 430, spawns: new[] { Pickups[0], Pickups[1], "ItemScript@10,1{InventoryIdNbr=8;IsInventoryItem=true}" });
        Assert.False(run.Has("NewFloatingText"));
        Assert.Equal(0, MainGameScript.gems);
        Assert.Equal(0, PlayerScript.BlueKeyCount);
        Assert.True(run.Has("InsertInventory : no room for 8"));
        Assert.False(run.Has("QueSound : itempickup"));
        var bomb = Item(8);
        Assert.False(bomb.GetComponent<Collider>().enabled);
        run.Frames(200);
        Assert.True(bomb.GetComponent<Collider>().enabled);
        Assert.Equal(18, PlayerScript.subMenuInventory[10]);
    }

    // J16: an empty pot, a pot holding the red key (DropLoot code 2), a blue key, and a blue bone wall that needs it.
    static readonly string[] PotsAndWall =
    {
        "PotScript@4,1", "PotScript@8,1{DropLootKey=2}", "ItemScript@11,1{InventoryIdNbr=5}",
        "BoneWallScript@14,1{InventoryIdNbrNeeded=5;BoneWallColor=blue}",
    };

    [Fact]
    public void PotsAndBoneWall()
    {
        var run = new GameRun().Run("Temple2", keys: "300-330:[Right],340:[B],400-560:[Right]", frames: 650, spawns: PotsAndWall);
        Assert.Equal(2, run.Count("[sound] SndBlockHit"));
        Assert.Equal(2, run.Count("[destroy] Pot"));
        // The empty pot's five gems are collected where the player walks.
        Assert.Equal(5, run.Count("[destroy] SmallJewel(Clone)"));
        Assert.Equal(2, Object.FindObjectsOfType<Transform>().Count(t => t.name == "Poof(Clone)" && (t.position.x == 4 || t.position.x == 8)));
        Assert.True(run.Has("DropLoot : 2"));
        Assert.Equal(1, PlayerScript.RedKeyCount);
        Assert.True(run.Has("[prefs] 1_KeyR_Temple2_x8_y1=False"));
        // The blue key opens the wall and is used up.
        Assert.True(run.Has("[destroy] KeyUnlockSprite(Clone)"));
        Assert.Equal(0, PlayerScript.BlueKeyCount);
        Assert.True(run.Has("[sound] SndBoneWallBreak"));
        Assert.True(run.Has("[prefs] 1_BoneWall_Temple2_x14_y1=False"));
        var wall = Object.FindObjectOfType<BoneWallScript>();
        Assert.False(wall.isVisible);
        Assert.False(wall.GetComponent<Renderer>().enabled);

        // Without the key the wall says so, once, and stays.
        run = new GameRun().Run("Temple2", keys: "300-420:[Right]", frames: 450, spawns: PotsAndWall[3]);
        Assert.Equal("Need key to open.", GameObject.FindWithTag("MessageTxt").GetComponent<TextMesh>().text);
        Assert.Equal(1, run.Count("[sound] SndBadEvent"));
        Assert.True(Object.FindObjectOfType<BoneWallScript>().isVisible);
        Assert.False(run.Has("SndBoneWallBreak"));
    }

    [Fact]
    public void BrokenWallsAndBlocksStayBroken()
    {
        var run = new GameRun(("1_BoneWall_Temple2_x14_y1", "False"), ("1_BreakableBlock_Temple2_x6_y1", "False"))
            .Run("Temple2", frames: 30, spawns: new[] { PotsAndWall[3], "BreakableBlockScript@6,1", "BreakableBlockScript@9,1" });
        Assert.False(Object.FindObjectOfType<BoneWallScript>().GetComponent<Collider>().enabled);
        var blocks = Object.FindObjectsOfType<BreakableBlockScript>().OrderBy(b => b.transform.position.x).ToArray();
        Assert.False(blocks[0].isVisible);
        Assert.False(blocks[0].GetComponent<Collider>().enabled);
        Assert.True(blocks[1].isVisible);
    }

    [Fact]
    public void SubMenuItemUse()
    {
        // Slot 1 papaya seeds, slot 2 a bomb, the boomerang owned. A (the item-select key) opens the sub-menu. Then a walk
        // over a blue key and the lucky coin.
        var run = new GameRun(("1_InventorySlot1", 14), ("1_InventorySlot2", 8), ("1_Boomerang", "True"))
            .Run("Temple2", keys: "300:A,330:[Right],360:[B],390:A,430:Y,470:W,510:Y,560-640:[Right]", frames: 340,
                spawns: new[] { "ItemScript@4,1{InventoryIdNbr=5}", "ItemScript@6,1{InventoryIdNbr=69}" });
        Assert.True(PlayerScript.subMenuVisible);
        Assert.Equal("BOMB", GameObject.FindWithTag("SubMenuItemText").GetComponent<TextMesh>().text);
        run.Frames(70);
        Assert.False(PlayerScript.subMenuVisible);
        Assert.True(run.FrameOf("SubMenu : False") > run.Printed("SubMenu : True"));
        Assert.Equal(8, PlayerScript.CurrentItemId);
        Assert.Equal(8, PlayerScript.HUDItemSpriteTexture.spriteId);
        run.Frames(30);
        // Y uses the bomb and empties its slot; the HUD shows the empty icon.
        Assert.True(run.Has("Used item 8 from slot 2"));
        Assert.True(run.Has("[sound] Snd_Fuse"));
        Assert.Equal(0, PlayerScript.subMenuInventory[2]);
        Assert.Equal(10, PlayerScript.HUDItemSpriteTexture.spriteId);
        run.Frames(100);
        Assert.Equal(3, PlayerScript.CurrentWeaponId);
        Assert.Equal(3, PlayerScript.HUDWeaponSpriteTexture.spriteId);
        // Y on the empty slot does nothing.
        Assert.Equal(1, run.Count("Used item"));
        Assert.Equal(14, PlayerScript.subMenuInventory[1]);
        // The coin is shown over the head, then saved with the profile; the HUD counts the key.
        run.Frames(300);
        Assert.True(run.FrameOf("[prefs] 1_HasLuckyCoin=True") > run.Printed("ReceivedPowerUp : 69"));
        Assert.Contains("HUDKeyCountTxt: 0  0  1  0", Runner.ActiveTexts());
    }
}
