/*
 * Tests the gem shop, gem packs and gacha chests, first as scripted runs and then through the
 * objects themselves. The scripted runs start from GameRun.SavedGame folders with chosen gems and
 * boss coins, and Buy builds the clicks for one item. The in-process tests create every object the
 * purchase code looks up (Player, MercenaryManager, the shop built by GemShop.Build, Monster and
 * GameManager) and then call Purchase, PlayMachine and BuyConsumable directly. Each test destroys
 * what it created in finally blocks, and UnityPurchasing.TestPays is reset there too, because
 * these objects and the flag are shared with later tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using CompleteProject;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>
/// The gem shop, gem packs and gacha, played from a saved game past the tutorials; the
/// rules they rest on (prices, draw ratings) grouped.
/// </summary>
public class ShopGachaTests
{
    /// <summary>Chooses an item of a shop list and presses Buy in the purchase window.</summary>
    static string Buy(string panel, int item)
    {
        // The short wait lets the purchase window come up before its Buy button is clicked.
        return "click " + panel + "/List/Item" + item + "/Buy\nwait 0.1\nclick PurchaseWindow/BuyButton\n";
    }

    [Fact]
    public void TheGemShopSellsForGemsAndSaysInsufficientGems()
    {
        // With 150 gems, weapon 0 costs 100 and leaves 50. Weapon 1 costs 150, which is more than
        // 50, so the window says Insufficient Gems and shows the item's name again after 1.1 s.
        string dir = GameRun.SavedGame(gems: 150, bossCoins: 0);
        string[] screens = GameRun.Screens(GameRun.Play(dir, GameRun.Start + "click BuyGemButton\nscreen\nclick ShopPanel/WeaponTab\n"
            + Buy("WeaponPanel", 0) + Buy("WeaponPanel", 1) + "screen\nwait 1.1\nscreen\n"));
        Assert.Contains("GemShopCanvas/Gems: 150.0", screens[0]);
        Assert.Contains("GemPanel/List/Item0/Description: 100 Gems + Mercenary", screens[0]);
        Assert.Contains("GemShopCanvas/Gems: 50.0", screens[1]);
        Assert.Contains("WeaponPanel/List/Item0/Owned: Owned", screens[1]);
        Assert.Contains("WeaponPanel/List/Item0/Buy (off)", screens[1]);
        Assert.Contains("PurchaseWindow/Description: Insufficient Gems", screens[1]);
        Assert.Contains("PurchaseWindow/Description: Thunder Brand", screens[2]);

        // A second run on the same folder shows that both the purchase and the remaining gems were
        // saved.
        screens = GameRun.Screens(GameRun.Play(dir, GameRun.Start + "click ShopButton\nscreen\n"));
        Assert.Contains("GemShopCanvas/Gems: 50.0", screens[0]);
        Assert.Contains("WeaponPanel/List/Item0/Owned: Owned", screens[0]);
    }

    [Fact]
    public void AGemPackGoesToTheStoreWhichDoesNotPay()
    {
        // With TestPays off the store never confirms, so gems stay at 0, the Buy button stays on
        // and no purchase window appears.
        string[] screens = GameRun.Screens(GameRun.Play(GameRun.SavedGame(gems: 0, bossCoins: 0), GameRun.Start + "click ShopButton\nclick ShopPanel/GemTab\n" + Buy("GemPanel", 0) + "screen\n"));
        Assert.Contains("GemShopCanvas/Gems: 0.0", screens[0]);
        Assert.Contains("GemPanel/List/Item0/Buy (on)", screens[0]);
        Assert.DoesNotContain("PurchaseWindow", screens[0]);

        // Only a test may make the store stand-in pay: then the pack's gems come, and pack 1 is
        // bought once and brings its mercenary.
        Player player = new GameObject("Player").AddComponent<Player>();
        // The 25-slot mercenary table leaves room for mercenary 24, which pack 1 unlocks.
        player._newPlayer = new PlayerDefault { unlockStates = new EquipmentUnlock(new EquipmentData[0], new EquipmentData[0], new MercenaryData[25]) };
        Purchaser store = new GameObject("Purchaser").AddComponent<Purchaser>();
        store.InitializePurchasing();
        // TestPays is static, so the finally block turns it off again for the tests that follow.
        UnityPurchasing.TestPays = true;
        try
        {
            // Pack 1 is bought twice on purpose, to test that it counts only once; the asserted
            // 12100 gems are what these three calls pay in total.
            store.BuyConsumable(1);
            store.BuyConsumable(1);
            store.BuyConsumable(11);
        }
        finally
        {
            UnityPurchasing.TestPays = false;
            UnityEngine.Object.DestroyImmediate(player.gameObject);
            UnityEngine.Object.DestroyImmediate(store.gameObject);
        }
        Assert.Equal(12100, player._newPlayer.playerGems);
        Assert.True(player._newPlayer.product1Bought);
        Assert.True(player._newPlayer.unlockStates.isMercUnlocked(24));
    }

    [Fact]
    public void ChestsSpinTheReelAndUnlockAMercenary()
    {
        // Starting with 120 boss coins, the free chest draws first and then waits 4 hours. The
        // boss chest costs 50, leaving 70, and its next price becomes 100. With 70 coins and 0
        // gems, the later boss and diamond presses are refused and no reel opens.
        string[] screens = GameRun.Screens(GameRun.Play(GameRun.SavedGame(gems: 0, bossCoins: 120), GameRun.Start + "click ShopButton\nclick GachaTab\n"
            + "click BossChest/Preview\nclick FreeChest/Play\nscreen\nwait 5\nscreen\nclick DropDownPanel/CloseButton\n"
            + "click BossChest/Play\nwait 5\nscreen\nclick DropDownPanel/CloseButton\nclick BossChest/Play\nclick DiamondChest/Play\nscreen\n"));
        // The name stays blank while the reel spins and is filled in once it stops.
        Assert.Contains("DropDownPanel/MercName: \n", screens[0]);
        Assert.Matches(@"DropDownPanel/MercName: \w+", screens[1]);
        Assert.Contains("FreeChest/Play (off)", screens[1]);
        Assert.Contains("FreeChest/Price: 4hrs left", screens[1]);
        Assert.Matches(@"DropDownPanel/MercName: \w+", screens[2]);
        Assert.Contains("GemShopCanvas/BossCoins: 70.0", screens[2]);
        Assert.Contains("BossChest/Price: 100", screens[2]);
        Assert.DoesNotContain("SlotMachineCanvas", screens[3]);
        Assert.Contains("GemShopCanvas/BossCoins: 70.0", screens[3]);
    }

    [Fact]
    public void EachItemAndEachBossChestDrawTakesItsPriceAndOneLessIsRefused()
    {
        // The start's shop built here, with a player and a monster; the engine runs no frames.
        MercenaryManager mercs = new GameObject("MercenaryManager").AddComponent<MercenaryManager>();
        GameObject hud = new GameObject("Hud");
        GemShop.Build(hud.transform, new[] { hud.AddComponent<Camera>() });
        GemShopUI shop = UnityEngine.Object.FindObjectOfType<GemShopUI>();
        // No frames run, so the first shop panel and the item panels are switched on by hand
        // before buying.
        shop.gemShopUIPanel[0].SetActive(true);
        Array.ForEach(shop.normalPanel, panel => panel.SetActive(true));
        // Passing true also finds inactive components, so the window and reel are found even while
        // hidden.
        ShopPurchaseWindow window = shop.GetComponentInChildren<ShopPurchaseWindow>(true);
        SlotMachineScroll reel = GameObject.Find("SlotMachineCanvas").GetComponentInChildren<SlotMachineScroll>(true);
        Player player = new GameObject("Player").AddComponent<Player>();
        player._playerSkills = new PlayerSkills[0];
        player._newPlayer = new PlayerDefault { unlockStates = new EquipmentUnlock(Resources.LoadAll<EquipmentData>("AssetData/ArmorData/"),
            Resources.LoadAll<EquipmentData>("AssetData/WeaponData/"), mercs.allMercenaries) };
        Monster monster = new GameObject("Monster").AddComponent<Monster>();
        GameRun.WakeGameManager();
        try
        {
            // Weapons, armour, then the boosts but 17 (its gold needs the hero's equipment).
            int[] ids = { 0, 1, 2, 25, 26, 27, 28, 33, 3, 4, 5, 29, 30, 31, 32, 34, 18, 19, 20, 21, 22, 23, 24 };
            int[] prices = { 100, 150, 200, 200, 250, 250, 300, 300, 100, 150, 200, 200, 250, 250, 300, 300, 50, 50, 500, 100, 100, 300, 600 };
            for (int i = 0; i < ids.Length; i++)
            {
                window.SetItemID(ids[i]);
                player._newPlayer.playerGems = prices[i] - 1;
                window.Purchase();
                Assert.Equal(prices[i] - 1, player._newPlayer.playerGems);
                player._newPlayer.playerGems = prices[i];
                window.Purchase();
                Assert.Equal(0, player._newPlayer.playerGems);
            }
            // These two checks show that the purchases took effect as unlocks, not only as gems
            // spent.
            Assert.True(player._newPlayer.unlockStates.isWeaponUnlocked(11) && player._newPlayer.bossCoinDropRate2);

            // The boss chest's price grows with each draw up to 1000; the diamond chest costs 100 gems.
            foreach (int price in new[] { 50, 100, 200, 400, 600, 800, 1000, 1000 })
            {
                player._newPlayer.PlayerCurrentBossCoin = price - 1;
                reel.PlayMachine(1);
                Assert.Equal(price - 1, player._newPlayer.PlayerCurrentBossCoin);
                player._newPlayer.PlayerCurrentBossCoin = price;
                reel.PlayMachine(1);
                Assert.Equal(0, player._newPlayer.PlayerCurrentBossCoin);
            }
            player._newPlayer.playerGems = 100;
            reel.PlayMachine(2);
            Assert.Equal(0, player._newPlayer.playerGems);
        }
        finally
        {
            // Every root object the test made is destroyed, including the reel's canvas root and
            // the shop's 3D camera, which are separate roots.
            foreach (Component root in new Component[] { mercs, hud.transform, shop, shop.Camera3D.transform, reel.transform.root, player, monster })
            {
                UnityEngine.Object.DestroyImmediate(root.gameObject);
            }
        }
    }

    [Fact]
    public void EveryDrawnRatingGivesAMercenaryOfThatRatingFromTheChest()
    {
        MercenaryManager mercs = new GameObject("MercenaryManager").AddComponent<MercenaryManager>();
        // FillChests fills the manager's chest pools, which RandomMercIDofRating draws from below.
        GemShop.FillChests(mercs);
        var chests = new (GachaType type, Func<int> draw, int top)[]
        {
            (GachaType.FreeChest, SlotMachineRandomizer.getRandomNumberFree, 3),
            (GachaType.BossChest, SlotMachineRandomizer.getRandomNumberBoss, 4),
            (GachaType.DiamondChest, SlotMachineRandomizer.getRandomNumberDiamond, 5)
        };
        foreach (var chest in chests)
        {
            // 3000 draws make it practically certain that every rating appears. The sorted
            // distinct ratings must be exactly 1 to top: 3 for the free chest, 4 for the boss
            // chest and 5 for the diamond chest.
            int[] ratings = Enumerable.Range(0, 3000).Select(i => chest.draw()).Distinct().OrderBy(r => r).ToArray();
            Assert.Equal(Enumerable.Range(1, chest.top), ratings);
            foreach (int rating in ratings)
            {
                // Each drawn rating must give a mercenary of that rating. Free draws must come
                // from the free pool and boss draws from the free or boss pool; diamond draws are
                // not limited to a pool.
                MercenaryData merc = mercs.allMercenaries[mercs.RandomMercIDofRating(chest.type, rating)];
                Assert.Equal(rating, merc.QualityRating);
                if (chest.type != GachaType.DiamondChest)
                {
                    Assert.Contains(merc, mercs.FreeChestMercs.Concat(chest.type == GachaType.BossChest ? mercs.BossChestMercs : new MercenaryData[0]));
                }
            }
        }
        UnityEngine.Object.DestroyImmediate(mercs.gameObject);
    }
}
