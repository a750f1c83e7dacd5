using System;
using CompleteProject;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The gem shop canvas (GemShopUI: the shop and gacha panels, the four item tabs, the purchase
/// window), its HUD buttons (shop, BuyCurrency's gold and gem), the slot machine canvas and the
/// chests' mercenary lists of MercenaryManager.
/// </summary>
public static class GemShop
{
    /// <summary>
    /// The boosts of the misc tab: ShopPurchaseWindow's item id, gem price, description.
    /// </summary>
    static readonly (int id, int price, string text)[] Boosts =
    {
        (17, 100, "Gold Bag: gold of 50 monsters"), (18, 50, "Instant Kill: the monster dies at once"),
        (19, 50, "Damage x5"), (20, 500, "One-Hit Taps: 20 taps that kill"), (21, 100, "Critical: higher critical chance"),
        (22, 100, "Cooldown Reset: every skill ready again"), (23, 300, "Boss Coins x2"), (24, 600, "Boss Coins x3")
    };

    /// <summary>
    /// The gem packs, items 6 to 16 (products 1 to 11 of Purchaser); the first four can be bought once.
    /// </summary>
    static readonly string[] Packs =
    {
        "100 Gems + Mercenary", "300x2 Gems", "600x2 Gems", "1200x2 Gems", "100 Gems", "300 Gems",
        "600 Gems", "1200 Gems", "3500 Gems", "6000 Gems", "12000 Gems"
    };

    /// <summary>
    /// Weapon and armour items 0-7 sell itemIDs 4 to 11 under these purchase ids.
    /// </summary>
    static readonly int[] WeaponIDs = { 0, 1, 2, 25, 26, 27, 28, 33 };
    static readonly int[] ArmorIDs = { 3, 4, 5, 29, 30, 31, 32, 34 };

    static GemShopUI shop;
    static ShopPurchaseWindow window;

    public static void Build(Transform hud, Camera[] cameras)
    {
        FillChests(UnityEngine.Object.FindObjectOfType<MercenaryManager>());

        Canvas canvas = Ui.Canvas("GemShopCanvas", false);
        shop = canvas.gameObject.AddComponent<GemShopUI>();
        shop.mainCamera = cameras;
        shop.Camera3D = Ui.Kept("Camera3D");
        shop.Camera3D.AddComponent<Camera>();
        shop.Camera3D.SetActive(false);
        shop.previewPosition = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            shop.previewPosition[i] = Ui.Go("Preview" + i, shop.Camera3D.transform, false);
        }
        Transform top = canvas.transform;
        shop.currencyText = new Text[] { Ui.Text(top, "Gems"), Ui.Text(top, "BossCoins") };
        Ui.Button(top, "CloseButton", "Close", shop.CloseShopPanel);
        Ui.Button(hud, "ShopButton", "Shop", shop.OpenShopPanel);
        Button gold = Ui.Button(hud, "BuyGoldButton", "+", null);
        gold.onClick.AddListener(gold.gameObject.AddComponent<BuyCurrency>().BuyGold);
        Button gem = Ui.Button(hud, "BuyGemButton", "+", null);
        gem.onClick.AddListener(gem.gameObject.AddComponent<BuyCurrency>().BuyGem);

        shop.gemShopUIButtonSprite = new Sprite[4];
        shop.gemShopUIButtonImage = new Image[]
        {
            Ui.Button(top, "ShopTab", "Shop", shop.openNormalPanel).GetComponent<Image>(),
            Ui.Button(top, "GachaTab", "Gacha", shop.openGachaPanel).GetComponent<Image>()
        };
        shop.gemShopUIPanel = new GameObject[] { Ui.Go("ShopPanel", top, false), Ui.Go("GachaPanel", top, false) };

        // The purchase window: its description is what "Insufficient Gems" replaces.
        window = Ui.Go("PurchaseWindow", top, false).AddComponent<ShopPurchaseWindow>();
        window.descpText = Ui.Text(window.transform, "Description");
        Text price = Ui.Text(window.transform, "Price");
        Ui.Button(window.transform, "BuyButton", "Buy", window.Purchase);

        BuildShopPanel(shop.gemShopUIPanel[0].transform, price);
        Ui.Button(window.transform, "CloseButton", "Close", shop.normalPanel[0].GetComponentInChildren<SelectedButton>(true).ClosePurchasePanel);
        BuildSlotMachine(BuildGachaPanel(shop.gemShopUIPanel[1].transform));
    }

    /// <summary>
    /// Free chests roll ratings 1-3 and draw from FreeChestMercs; boss chests roll 1-4 and draw
    /// from both lists, so the rating-4 mercs are the boss chest's own.
    /// </summary>
    public static void FillChests(MercenaryManager mercs)
    {
        mercs.FreeChestMercs = Array.FindAll(mercs.allMercenaries, m => m.QualityRating <= 3);
        mercs.BossChestMercs = Array.FindAll(mercs.allMercenaries, m => m.QualityRating == 4);
    }

    /// <summary>
    /// The four tabs, the stat rows of the 3D preview, and the item lists.
    /// </summary>
    static void BuildShopPanel(Transform panel, Text price)
    {
        string[] tabs = { "WeaponTab", "ArmorTab", "GemTab", "MiscTab" };
        UnityEngine.Events.UnityAction[] open = { shop.OpenPanel1, shop.OpenPanel2, shop.OpenPanel3, shop.OpenPanel4 };
        shop.normalPanelButtonSprite = new Sprite[10];
        shop.normalButtonImage = new Image[5];
        for (int i = 0; i < 4; i++)
        {
            shop.normalButtonImage[i] = Ui.Button(panel, tabs[i], tabs[i].Replace("Tab", ""), open[i]).GetComponent<Image>();
        }
        shop.normalButtonImage[4] = Ui.Image(panel, "TabFrame");
        shop.EquipStat = new Text[3];
        for (int i = 0; i < 3; i++)
        {
            shop.EquipStat[i] = Ui.Text(Ui.Go("Stat" + i, panel).transform, "Value");
        }

        shop.normalPanel = new GameObject[4];
        GemShopUIWeapon weapons = List<GemShopUIWeapon>(panel, 0, "WeaponPanel", price);
        GemShopUIArmor armors = List<GemShopUIArmor>(panel, 1, "ArmorPanel", price);
        GemShopUIGem gems = List<GemShopUIGem>(panel, 2, "GemPanel", price);
        GemShopUIMisc misc = List<GemShopUIMisc>(panel, 3, "MiscPanel", price);
        weapons.buyButtons = new Button[8];
        weapons.ownedMarks = new GameObject[8];
        armors.buyButtons = new Button[8];
        armors.ownedMarks = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            int item = i;
            EquipmentData weapon = Resources.Load<EquipmentData>("AssetData/WeaponData/Weapon" + (i + 4).ToString("00"));
            Button buy = Item(weapons, WeaponIDs[i], weapon.unlockGemCondition.unlockValue.ToString(), weapon.Name, out weapons.ownedMarks[i]);
            buy.onClick.AddListener(() => weapons.GetComponent<SelectedButton>().SpawnSword(weapon.visualPrefab3D));
            buy.onClick.AddListener(() => shop.UpdateStats(item));
            weapons.buyButtons[i] = buy;

            EquipmentData armor = Resources.Load<EquipmentData>("AssetData/ArmorData/Armor" + (i + 4).ToString("00"));
            buy = Item(armors, ArmorIDs[i], armor.unlockGemCondition.unlockValue.ToString(), armor.Name, out armors.ownedMarks[i]);
            buy.onClick.AddListener(() => armors.GetComponent<SelectedButton>().SpawnSword(armor.visualPrefab3D));
            buy.onClick.AddListener(() => shop.UpdateStatsArmor(item));
            armors.buyButtons[i] = buy;
        }
        gems.buyButtons = new Button[4];
        gems.ownedMarks = new GameObject[4];
        for (int i = 0; i < Packs.Length; i++)
        {
            GameObject mark;
            Button buy = Item(gems, 6 + i, "Store", Packs[i], out mark);
            if (i < 4)
            {
                gems.buyButtons[i] = buy;
                gems.ownedMarks[i] = mark;
            }
        }
        misc.buyButtons = new Button[5];
        misc.ownedMarks = new GameObject[5];
        int listed = 0;
        foreach (var boost in Boosts)
        {
            GameObject mark;
            Button buy = Item(misc, boost.id, boost.price.ToString(), boost.text, out mark);
            if (boost.id == 19 || boost.id == 20 || boost.id == 21 || boost.id >= 23)
            {
                misc.buyButtons[listed] = buy;
                misc.ownedMarks[listed++] = mark;
            }
        }
    }

    /// <summary>
    /// A tab's panel with its list (T) and the SelectedButton that fills the purchase window.
    /// </summary>
    static T List<T>(Transform panel, int tab, string name, Text price) where T : Component
    {
        shop.normalPanel[tab] = Ui.Go(name, panel, false);
        T list = Ui.Add<T>("List", shop.normalPanel[tab].transform);
        SelectedButton selected = list.gameObject.AddComponent<SelectedButton>();
        selected.spawnPosition = shop.previewPosition[Math.Min(tab, 2)].transform;
        selected.PopOutWindow = window.gameObject;
        selected.updateText = new Text[] { window.descpText, price };
        return list;
    }

    /// <summary>
    /// An item as SelectedButton reads it: child 0 the highlight, child 3 the price, child 4 the
    /// buy button, child 5 the description; child 2 is the owned mark.
    /// </summary>
    static Button Item(Component list, int id, string price, string text, out GameObject owned)
    {
        SelectedButton selected = list.GetComponent<SelectedButton>();
        Transform item = Ui.Go("Item" + list.transform.childCount, list.transform).transform;
        Ui.Image(item, "Highlight", false);
        Ui.Image(item, "Icon");
        owned = Ui.Text(item, "Owned", "Owned").gameObject;
        owned.SetActive(false);
        Ui.Text(Ui.Image(item, "Price").transform, "Value", price);
        Button buy = Ui.Button(item, "Buy", "Buy", selected.previewWeapon);
        Ui.Text(item, "Description", text);
        buy.onClick.AddListener(() => window.SetItemID(id));
        buy.onClick.AddListener(selected.OpenPurchasePanel);
        return buy;
    }

    /// <summary>
    /// The three chests; each has its highlight (child 0), a preview button for MercGachaPreview and
    /// a play button. Returns the play buttons, which the slot machine is wired to.
    /// </summary>
    static Button[] BuildGachaPanel(Transform panel)
    {
        MercGachaPreview preview = panel.gameObject.AddComponent<MercGachaPreview>();
        preview.spawnPosition = shop.previewPosition[4].transform;
        string[] chests = { "FreeChest", "BossChest", "DiamondChest" };
        string[] prices = { "free", "", "100" };
        Button[] play = new Button[3];
        for (int i = 0; i < 3; i++)
        {
            int type = i;
            Transform chest = Ui.Go(chests[i], panel).transform;
            Ui.Image(chest, "Highlight", false);
            Button look = Ui.Button(chest, "Preview", "Mercs", preview.previewWeapon);
            look.onClick.AddListener(() => preview.SpawnMercPreview(type));
            play[i] = Ui.Button(chest, "Play", "Open", null);
            Text price = Ui.Text(chest, "Price", prices[i]);
            if (i == 0)
            {
                preview.freeGachaButton = play[i];
                preview.freeGachaCountText = price;
                preview.availableText = Ui.Text(chest, "Available");
            }
            else if (i == 1)
            {
                shop.bossGachaText = price;
            }
        }
        return play;
    }

    /// <summary>
    /// The slot machine's own canvas: the reel (ScrollRectOverride, child 0 the strip of cards),
    /// its center mark and glow, and the drop-down card that shows the mercenary won.
    /// </summary>
    static void BuildSlotMachine(Button[] play)
    {
        Canvas canvas = Ui.Canvas("SlotMachineCanvas", false);
        GameObject panel = Ui.Go("SlotMachinePanel", canvas.transform, false);
        GameObject reel = Ui.Go("Reel", panel.transform);
        ScrollRectOverride scroll = reel.AddComponent<ScrollRectOverride>();
        scroll.content = Ui.Go("Content", reel.transform).AddComponent<RectTransform>();
        scroll.vertical = false;
        SlotMachineScroll machine = reel.AddComponent<SlotMachineScroll>();
        machine.slotMachinePanel = panel;
        machine.mainUICanvas = canvas;
        machine.center = Ui.Go("Center", reel.transform).AddComponent<RectTransform>();
        machine.glowImage = Ui.Image(reel.transform, "Glow", false).transform;
        machine.NekoHead = Ui.Image(panel.transform, "NekoHead");
        machine.NekoHeadImage = new Sprite[2];

        GameObject card = Resources.NewPrefab("SlotMachineCard");
        card.AddComponent<RectTransform>();
        card.AddComponent<Image>();
        machine.bttnPrefab = card.AddComponent<Button>();
        card.AddComponent<SlotMachineCard>().cardBacks = new Sprite[5];

        machine.DropDownPanel = Ui.Go("DropDownPanel", panel.transform);
        machine.DropDownPanel.AddComponent<Animator>();
        machine.cardImg = Ui.Image(machine.DropDownPanel.transform, "Card");
        machine.cardText = Ui.Text(machine.DropDownPanel.transform, "MercName");
        Ui.Button(machine.DropDownPanel.transform, "CloseButton", "OK", machine.ClosePanel);
        for (int i = 0; i < 3; i++)
        {
            int type = i;
            play[i].onClick.AddListener(() => machine.PlayMachine(type));
        }
    }
}
