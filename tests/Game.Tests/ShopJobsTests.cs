using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>J18-J20: stores, the money game, the helper bird.</summary>
public class ShopJobsTests
{
    /// <summary>Runs n frames and returns every text the mesh showed, in order, once each.</summary>
    static List<string> Watch(GameRun run, GameObject textObj, int n)
    {
        var seen = new List<string>();
        var mesh = textObj.GetComponent<TextMesh>();
        for (int i = 0; i < n; i++)
        {
            run.Frames(1);
            if (seen.Count == 0 || seen[seen.Count - 1] != mesh.text) seen.Add(mesh.text);
        }
        return seen;
    }

    static int Poofs() => Object.FindObjectsOfType<Transform>().Count(t => t.name.ToLowerInvariant() == "poofobj(clone)");

    [Fact]
    public void StoreBuyRefuse()
    {
        // A diamond gives 100 gems; the shop's item 1 (a purple key) costs 150, item 2 (a red key) 50. The player stops
        // in the shop, then walks over item 1 onto item 2.
        var run = new GameRun().Run("Temple2", keys: "300-423:[Right],500-551:[Right]", frames: 0,
            spawns: new[] { "ItemScript@6,1{InventoryIdNbr=16;awardPoints=100}",
                "StoreScript@20,0{item1_cycle1_Price=150;item1_cycle1_InventoryID=4;item2_cycle1_Price=50;item2_cycle1_InventoryID=13}" });
        var store = Object.FindObjectOfType<StoreScript>();
        var texts = Watch(run, store.shopKeeperTxt, 500);
        Assert.Contains("WELCOME TO MY SHOP. \nSELECT AN ITEM", texts);
        Assert.Contains("WELCOME TO", texts);
        Assert.True(run.Count("[sound] SndTextType") > 30);
        Assert.Equal(100, MainGameScript.gems);
        texts = Watch(run, store.shopKeeperTxt, 140);
        Assert.Contains("SORRY, YOU DO NOT HAVE\nENOUGH MONEY FOR THAT.", texts);
        Assert.Equal("THANK YOU, COME AGAIN.", texts.Last());
        Assert.Equal(2, run.Count("Players Available Balance : 100"));
        Assert.Equal(1, PlayerScript.RedKeyCount);
        Assert.Equal(0, PlayerScript.PurpleKeyCount);
        Assert.Equal(50, MainGameScript.gems);
        Assert.Equal(2, Poofs());

        // The mini store upstairs sells the fourth heart (at its own price, 3000) and unlocks the achievement.
        new GameRun(("1_gems", 3000)).Run("Temple2", keys: "300-369:[Left]", frames: 420, spawns: "MiniStoreScript@-8,0{isTopStore=true;item2_cycle1_InventoryID=58}");
        Assert.True(PlayerScript.hasHeart4);
        Assert.Equal(0, MainGameScript.gems);
        Assert.Contains("[achievement] Weezing_Grindage", EngineHost.Output);
        Assert.Contains("[prefs] 1_HasHeart4=True", EngineHost.Output);

        // With the heart, the lower store sells papaya seeds into slot 14.
        new GameRun(("1_gems", 100), ("1_HasHeart4", "True")).Run("Temple2", keys: "300-343:[Right]", frames: 400, spawns: "MiniStoreScript@8,0{item1_cycle1_Price=50;item1_cycle1_InventoryID=14}");
        Assert.Equal(14, PlayerScript.subMenuInventory[14]);
        Assert.Equal(50, MainGameScript.gems);
        Assert.Contains("[prefs] 1_InventorySlot14=14", EngineHost.Output);
    }

    // Item 1 is a key (not the playable gem, 17), item 2 a gem too dear, item 3 the 10-gem game.
    const string MoneyGame = "MoneyGameScript@20,0{item1_cycle1_InventoryID=5;item1_cycle1_Price=1;item2_cycle1_InventoryID=17;item2_cycle1_Price=500;item3_cycle1_InventoryID=17;item3_cycle1_Price=10}";

    /// <summary>Onto items 1, 2, 3; then out of the shop to the right and back onto item 3, ten times.</summary>
    static string MoneyGameKeys()
    {
        string keys = "300-449:[Right],520-546:[Right],620-646:[Right]";
        for (int k = 0; k < 10; k++) { int b = 700 + 200 * k; keys += "," + b + "-" + (b + 36) + ":[Right]," + (b + 100) + "-" + (b + 136) + ":[Left]"; }
        return keys;
    }

    [Fact]
    public void MoneyGameOdds()
    {
        var run = new GameRun(("1_gems", 100)).Run("Temple2", keys: MoneyGameKeys(), frames: 0, spawns: MoneyGame);
        var game = Object.FindObjectOfType<MoneyGameScript>();
        var texts = Watch(run, game.shopKeeperTxt, 640);
        // Items 1 and 2 are refused and cost nothing.
        Assert.Contains("SORRY, YOU DO NOT HAVE\nENOUGH MONEY FOR THAT.", texts);
        Assert.Equal(100, MainGameScript.gems);
        // Each play costs 10; a win pays 1500, 3000 or 6000 a second later; the third win closes the booth.
        int plays = 0, gems = MainGameScript.gems;
        var wins = new List<int>();
        for (int i = 0; i < 1350; i++)
        {
            run.Frames(1);
            int d = MainGameScript.gems - gems;
            gems = MainGameScript.gems;
            if (d == -10) plays++;
            else if (d != 0) wins.Add(d);
        }
        Assert.Equal(3, wins.Count);
        Assert.All(wins, w => Assert.Contains(w, new[] { 1500, 3000, 6000 }));
        Assert.True(plays > 3);
        Assert.Equal(100 - 10 * plays + wins.Sum(), MainGameScript.gems);
        Assert.True(run.Has("Player won 3 times, shut down money game."));
        Assert.Equal("THAT WAS YOUR THIRD WIN.\nI'M OUT OF HERE.", game.shopKeeperTxt.GetComponent<TextMesh>().text);
        Assert.False(game.storeMainCollider.GetComponent<Collider>().enabled);
    }

    [Fact]
    public void MoneyGameDrawIsFair()
    {
        new GameRun().Run("Temple2", frames: 1, spawns: MoneyGame);
        var game = Object.FindObjectOfType<MoneyGameScript>();
        Random.InitState(3);
        var draws = Enumerable.Range(0, 2400).Select(_ => game.PlayMoneyGame()).ToList();
        Assert.All(draws, d => Assert.Contains(d, new[] { 0, 1500, 3000, 6000 }));
        Assert.Equal(draws.Count(d => d > 0), game.winsCount);
        // 3 winning numbers of 0..11: a quarter of the draws, each prize alike.
        Assert.InRange(game.winsCount, 500, 700);
        foreach (int prize in new[] { 1500, 3000, 6000 }) Assert.InRange(draws.Count(d => d == prize), 150, 250);
    }

    [Fact]
    public void BirdSeedUpgrade()
    {
        // A saved bird comes back with the level; walking into the bird's spot with papaya seeds feeds it.
        var run = new GameRun(("1_hasHelperBird", "True"), ("1_InventorySlot14", 14))
            .Run("Temple2", keys: "300-360:[Right]", frames: 1580, spawns: "StoreBirdActionColliderScript@8,1");
        Assert.True(PlayerScript.hasBird);
        Assert.True(run.Has("Player is touching bird action collider and has Papaya seeds in inventory....."));
        Assert.True(run.Has("[sound] flap"));
        int upgrade = run.FrameOf("ReceivedUpgradeAfterEatingAnim()");
        Assert.True(upgrade > 0);
        Assert.True(run.FrameOf("QueD :: 55") > upgrade);
        Assert.True(run.Has("[prefs] 1_hasPotionUpgrade=True"));
        Assert.True(run.Has("[prefs] 1_InventorySlot14=52"));
        Assert.True(run.FrameOf("BGM : StartNewSong : BGM4") > run.Printed("QueD :: 55"));

        // With papaya and cacao seeds both held, the bird eats the papaya first.
        run = new GameRun(("1_hasHelperBird", "True"), ("1_InventorySlot14", 14), ("1_InventorySlot15", 11))
            .Run("Temple2", keys: "300-360:[Right]", frames: 1580, spawns: "StoreBirdActionColliderScript@8,1");
        Assert.True(run.Has("[sound] flap"));
        Assert.True(run.Has("[prefs] 1_InventorySlot14=52"));
        Assert.True(run.Has("QueD :: 55"));

        // Without seeds nothing happens.
        run = new GameRun(("1_hasHelperBird", "True")).Run("Temple2", keys: "300-360:[Right]", frames: 500, spawns: "StoreBirdActionColliderScript@8,1");
        Assert.False(run.Has("Player is touching bird action collider"));
        Assert.False(run.Has("QueD"));

        // In Challenge1 the bird hides once the mask relic is saved (as SavePlayerPrefs writes it, "True").
        run = new GameRun(("1_MaskUpgrade", "True")).Run("Challenge1", frames: 130, spawns: "HelperBirdScript@5,1");
        Assert.True(run.Has("Helper Bird is on Challenge1 level and player already has Mask Relic - Hide Bird....."));
        Assert.Null(Object.FindObjectOfType<HelperBirdScript>());
        run = new GameRun(("1_MaskUpgrade", "False")).Run("Challenge1", frames: 130, spawns: "HelperBirdScript@5,1");
        Assert.False(run.Has("Hide Bird"));
        Assert.NotNull(Object.FindObjectOfType<HelperBirdScript>());
    }
}
