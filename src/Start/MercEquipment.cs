using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Mercenaries and equipment: the merc visuals, the inventory's tabs, merc cards and item windows,
/// the 3D previews, and the hero panel's merc slots (GetMercDetail).
/// </summary>
public static partial class MainScene
{
    /// <summary>
    /// The merc visuals "Mercenaries/MercNN_E": the "Attack" trigger stands for the attack clip,
    /// whose events hit, show the hit effect and roll the special skill. The Player's sockets get
    /// their evolution effect (child 0, so that the visual is child 1 as the multiplayer branch
    /// expects), the evolution material and a PhotonView for the Attack RPC.
    /// </summary>
    public static void RegisterMercPrefabs()
    {
        for (int i = 0; i < 25; i++)
        {
            for (int e = 1; e <= 3; e++)
            {
                GameObject merc = Resources.NewPrefab("Mercenaries/Merc" + i.ToString("00") + "_" + e);
                merc.AddComponent<MercenaryAnimation>();
                Ui.Add<SkinnedMeshRenderer>("Body", merc.transform);
                Animator animator = merc.AddComponent<Animator>();
                animator.AddEvent("Attack", "DoDamage", 0.3f);
                animator.AddEvent("Attack", "AttackHitEffect", 0.3f);
                animator.AddEvent("Attack", "SpawnSpecialSkill", 0.3f);
            }
        }
        foreach (string effect in new[] { "FreezeHit", "GhostHit", "SamuraiCatHit", "SamuraiCatSkill", "MercSkill14", "MercSkill15", "MercSkill16" })
        {
            Resources.NewPrefab("Effects/" + effect).AddComponent<DestroyAfterTime>().lifetime = 1.5f;
        }
        foreach (Mercenary socket in Resources.Load<GameObject>("Player").GetComponentsInChildren<Mercenary>())
        {
            socket.EvolveEffect = Ui.Go("EvolveEffect", socket.transform, false);
            socket.material = Resources.Load<Material>("Materials/EvolveFlash");
            socket.gameObject.AddComponent<PhotonView>();
        }
    }

    static void BuildMercEquipment()
    {
        Transform inventory = inventoryCanvas.transform;
        Transform equip = inventory.Find("EquipPanel");
        InventoryActivateButton tabs = Ui.Add<InventoryActivateButton>("Tabs", inventory);
        tabs.EquipPanel = equip.gameObject;
        tabs.weaponPanel = equip.Find("WeaponPanel").gameObject;
        tabs.armorPanel = equip.Find("ArmorPanel").gameObject;
        tabs.EquipTab = Ui.Button(tabs.transform, "EquipTab", "Equipment", tabs.OpenEquipPanel).GetComponent<Image>();
        tabs.MercTab = Ui.Button(tabs.transform, "MercTab", "Mercenaries", tabs.OpenMercPanel).GetComponent<Image>();
        tabs.weaponBtn = Ui.Button(tabs.transform, "WeaponTab", "Weapons", tabs.WeaponPanel).GetComponent<Image>();
        tabs.armorBtn = Ui.Button(tabs.transform, "ArmorTab", "Armour", tabs.ArmorPanel).GetComponent<Image>();
        tabs.EquipTabSprite = tabs.MercTabSprite = tabs.weaponButtonImg = tabs.armorButtonImg = new Sprite[2];
        tabs.MecPanel = Ui.Go("MercPanel", inventory, false);

        // The 3D views share one camera with five preview positions; position 3 keeps the hero's
        // model as child 0, whose weapon socket takes the weapon preview.
        GameObject camera3D = Ui.Kept("Camera3D");
        camera3D.AddComponent<Camera>();
        camera3D.SetActive(false);
        GameObject[] previews = new GameObject[5];
        for (int i = 0; i < previews.Length; i++)
        {
            previews[i] = Ui.Go("PreviewPosition" + i, camera3D.transform);
        }
        Transform previewSocket = Ui.Go("WeaponSocket", Ui.Go("HeroPreview", previews[3].transform).transform).transform;
        // The hero's turntable: each new equipment preview sets it back to face the camera.
        previews[3].AddComponent<RotateOnY>();

        InitializeMercDataToButton list = Ui.Add<InitializeMercDataToButton>("MercList", tabs.MecPanel.transform);
        Mer3DUIScript merc3D = BuildMerc3D(camera3D, previews, list);
        BuildMercCards(inventory, list, merc3D);

        Equipment3DUIScript equip3D = Ui.Canvas("Equipment3DCanvas", false).gameObject.AddComponent<Equipment3DUIScript>();
        equip3D.canvas2D = new[] { equip.gameObject };
        equip3D.Camera3D = camera3D;
        equip3D.mainCamera = cameras;
        equip3D.previewPosition = previews;
        equip3D.cardImage = Ui.Image(equip3D.transform, "Card");
        equip3D.descText = Ui.Text(equip3D.transform, "Description");
        Ui.Button(equip3D.transform, "Close", "Close", equip3D.OffEqp3DCanvas);
        foreach (EquipmentHandler handler in inventory.GetComponentsInChildren<EquipmentHandler>(true))
        {
            bool weapon = handler.name == "WeaponPanelList";
            UnityAction spawn = weapon ? () => equip3D.SpawnWeaponVisual(previewSocket) : equip3D.SpawnArmorVisual;
            EquipmentWindow(inventory, handler, weapon ? "WeaponWindow" : "ArmorWindow", equip3D, spawn);
        }
        BuildMercSlots();
    }

    /// <summary>
    /// One card per mercenary, labelled with its name, and the window that a card opens.
    /// </summary>
    static void BuildMercCards(Transform inventory, InitializeMercDataToButton list, Mer3DUIScript merc3D)
    {
        GameObject window = Ui.Go("MercWindow", inventory, false);
        Image image = Ui.Image(window.transform, "Card");
        Ui.Text(image.transform, "Name");
        MercenaryData[] mercs = Resources.LoadAll<MercenaryData>("AssetData/MercenaryData");
        MercEquip first = null;
        for (int i = 0; i < mercs.Length; i++)
        {
            string label = Google2u.MercenaryNames.Instance.GetRow(Google2u.MercenaryNames.rowIds.ID_English).GetStringDataByIndex(i);
            MercEquip card = Ui.Button(list.transform, "Card" + i, label, null).gameObject.AddComponent<MercEquip>();
            card.GetComponent<Button>().onClick.AddListener(card.PopOutWindow);
            card.popOutWindow = window;
            card.popOutImage = image;
            card.itemStack = Ui.Image(card.transform, "Stack");
            card.itemStackText = Ui.Text(card.itemStack.transform, "Count");
            card.itemStackSprite = new Sprite[5];
            first = first ?? card;
        }
        Ui.Button(window.transform, "Equip", "Equip", list.EquipMerc);
        Ui.Button(window.transform, "View3D", "3D View", () =>
        {
            merc3D.OpenMerc3DCanvas();
            merc3D.SpawnMercVisual();
        });
        Ui.Button(window.transform, "Close", "Close", first.CloseWindow);
    }

    /// <summary>
    /// The merc's 3D view: its stats, its three looks (300 and 600 locked until reached), and its
    /// three passives, the last two unlocked by evolution, each opening its description.
    /// </summary>
    static Mer3DUIScript BuildMerc3D(GameObject camera3D, GameObject[] previews, InitializeMercDataToButton list)
    {
        Mer3DUIScript merc3D = Ui.Canvas("Merc3DCanvas", false).gameObject.AddComponent<Mer3DUIScript>();
        Transform view = merc3D.transform;
        merc3D.canvas2D = new[] { mainUI, inventoryCanvas };
        merc3D.animator2D = new[] { mainUI.GetComponent<Animator>() };
        merc3D.Camera3D = camera3D;
        merc3D.mainCamera = cameras;
        merc3D.previewPosition = previews;
        merc3D.mercList = list;
        merc3D.cardImage = Ui.Image(view, "Card");
        merc3D.mercDetails = new[] { Ui.Text(view, "Level"), Ui.Text(view, "Damage"), Ui.Text(view, "Rate") };
        merc3D.unlockText = new[] { Ui.Text(view, "Unlock300", "Unlocks at Lv. 300"), Ui.Text(view, "Unlock600", "Unlocks at Lv. 600") };
        merc3D.unlockText[0].enabled = merc3D.unlockText[1].enabled = false;
        Ui.Button(view, "Look1", "Lv. 1", merc3D.SpawnMercVisual);
        Ui.Button(view, "Look300", "Lv. 300", merc3D.SpawnMercVisual300);
        Ui.Button(view, "Look600", "Lv. 600", merc3D.SpawnMercVisual600);
        merc3D.textDisable = new Text[3];
        merc3D.imageDisable = new Image[2];
        merc3D.descButton = new Button[2];
        merc3D.passiveLocked = new GameObject[2];
        for (int i = 0; i < 3; i++)
        {
            int skill = i;
            Button passive = Ui.Button(view, "Passive" + i, "", () => merc3D.PopOutDescWindow(skill));
            merc3D.textDisable[i] = passive.GetComponentInChildren<Text>();
            if (i > 0)
            {
                merc3D.descButton[i - 1] = passive;
                merc3D.imageDisable[i - 1] = Ui.Image(passive.transform, "Icon");
                merc3D.passiveLocked[i - 1] = Ui.Text(passive.transform, "Locked", "Locked until Lv. " + 300 * i).gameObject;
            }
        }
        merc3D.descPanel = Ui.Go("PassiveDesc", view, false);
        merc3D.descImage = Ui.Image(merc3D.descPanel.transform, "Icon");
        merc3D.passiveSprite = new Sprite[3];
        merc3D.descText = new Text[5];
        string[] lines = { "Name", "Hero", "Ally", "Crit", "Gold" };
        for (int i = 0; i < lines.Length; i++)
        {
            merc3D.descText[i] = Ui.Text(merc3D.descPanel.transform, lines[i]);
        }
        Ui.Button(merc3D.descPanel.transform, "Close", "Close", merc3D.CloseDescWindow);
        Ui.Button(view, "Close", "Close", merc3D.OffMerc3DCanvas);
        return merc3D;
    }

    /// <summary>
    /// The window shared by one list's items: equip, the 3D preview with the item's visual, close.
    /// </summary>
    static void EquipmentWindow(Transform inventory, EquipmentHandler list, string name, Equipment3DUIScript equip3D, UnityAction spawn)
    {
        GameObject window = Ui.Go(name, inventory, false);
        Image image = Ui.Image(window.transform, "Card");
        Ui.Text(image.transform, "Name");
        EquipmentButton[] buttons = list.GetComponentsInChildren<EquipmentButton>(true);
        foreach (EquipmentButton button in buttons)
        {
            button.popOutWindow = window;
            button.popOutImage = image;
        }
        Ui.Button(window.transform, "Equip", "Equip", equip3D.SetNewEquipment);
        Ui.Button(window.transform, "View3D", "3D View", () =>
        {
            equip3D.OpenEqp3DCanvas();
            spawn();
        });
        Ui.Button(window.transform, "Close", "Close", buttons[0].CloseWindow);
    }

    /// <summary>
    /// The hero panel's two merc slots. Slot 1 (socket 0) uses passive images 3-5 and buttons 0-2,
    /// slot 2 (socket 1) passive images 0-2 and buttons 3-5; the level buttons stay off until a
    /// merc fills the slot, and the hire button opens the inventory's merc tab.
    /// </summary>
    static void BuildMercSlots()
    {
        HeroUpgradeControlScript control = heroCanvas.GetComponent<HeroUpgradeControlScript>();
        GetMercDetail detail = Ui.Add<GetMercDetail>("Mercs", heroCanvas.transform);
        detail.mercImage = new Image[2];
        detail.passiveImage = new Image[6];
        detail.buttonImage = new Image[6];
        detail.buttonText = new Text[6];
        detail.buttonImageSprite = new Sprite[6];
        string[] names = { "LevelUp", "LevelUp10", "LevelUp100" };
        for (int s = 0; s < 2; s++)
        {
            int socket = s;
            Transform slot = Ui.Go("Slot" + (s + 1), detail.transform).transform;
            detail.mercImage[s] = Ui.Image(slot, "Avatar");
            Text[] texts = { Ui.Text(slot, "Name"), Ui.Text(slot, "Stats") };
            UnityAction[] levelUp = { () => control.AddMercLevel(socket), () => control.AddMercLevel10(socket), () => control.AddMercLevel100(socket) };
            for (int i = 0; i < 3; i++)
            {
                detail.passiveImage[(1 - s) * 3 + i] = Ui.Image(slot, "Passive" + i, false);
                Button button = Ui.Button(slot, names[i], "", levelUp[i]);
                button.enabled = false;
                detail.buttonImage[s * 3 + i] = button.GetComponent<Image>();
                detail.buttonText[s * 3 + i] = button.GetComponentInChildren<Text>();
            }
            GameObject hire = Ui.Button(slot, "Hire", "Hire", detail.OpenInventory).gameObject;
            if (s == 0)
            {
                detail.merc1Text = texts;
                detail.merc1Button = hire;
            }
            else
            {
                detail.merc2Text = texts;
                detail.merc2Button = hire;
            }
        }

        // The panel's tabs: the hero's and skills' rows, or the merc slots (tutorial three's step 6.2).
        ShopActivateButton tabs = heroCanvas.gameObject.AddComponent<ShopActivateButton>();
        tabs.HeroPanel = heroCanvas.transform.Find("List").gameObject;
        tabs.MercPanel = detail.gameObject;
        tabs.HeroTab = Ui.Button(heroCanvas.transform, "HeroTab", "Hero", tabs.OpenHeroPanel).GetComponent<Image>();
        tabs.MercTab = Ui.Button(heroCanvas.transform, "MercsTab", "Mercenaries", tabs.OpenMercPanel).GetComponent<Image>();
        tabs.HeroTabSprite = tabs.MercTabSprite = new Sprite[2];
    }
}
