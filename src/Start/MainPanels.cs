/*
 * Builds the hero upgrade panel and the inventory panel, each on a hidden canvas with its slide
 * clips and a button on mainUI that opens it, so mainUI must exist first. BuildHeroPanel fills
 * "List" with the hero row, which gets the tap-damage handler and the cheat button, and six skill
 * rows whose level-up buttons call the list's SkillButtonHandler. SkillRow builds every row the
 * same way and leaves the button callbacks to the caller. BuildInventory makes the weapon and
 * armor lists, each with one slot per EquipmentData asset. The statics set here are read later by
 * BuildOverlays, BuildHeroSkills, BuildMercEquipment and Build.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The hero upgrade panel and the inventory, as far as the Player's initialisation finds them:
/// "List" with the hero row and six skill rows, "WeaponPanelList" and "ArmorPanelList". Their
/// slide clips are stood in for by PanelSlide.
/// </summary>
public static partial class MainScene
{
    static Canvas heroCanvas, inventoryCanvas;
    /// <summary>
    /// Their Images become the tutorial's uiButton array.
    /// </summary>
    static Button heroButton, inventoryButton;
    static CheatScript cheat;
    /// <summary>
    /// The hero row's TapDamageHandler. BuildHeroSkills and PlayerSkillsManager both use it.
    /// </summary>
    static TapDamageHandler heroRow;

    static void BuildHeroPanel()
    {
        heroCanvas = Ui.Canvas("HeroUpgradeCanvas", false);
        PanelSlide.Add(heroCanvas.gameObject, "HeroStatSlideOpen", "HeroStatSlideClose");
        HeroUpgradeControlScript control = heroCanvas.gameObject.AddComponent<HeroUpgradeControlScript>();
        heroButton = Ui.Button(mainUI.transform, "HeroButton", "Hero", control.SlideHeroPanelOpen);

        // Child 0 of "List" is the hero's row, children 1-6 the skills' rows.
        SkillButtonHandler list = Ui.Add<SkillButtonHandler>("List", heroCanvas.transform);
        // Made before any skill row, so it is child 0 of the list.
        SkillUIElement hero = SkillRow(list.transform, "Hero");
        hero.playerNamePlaceHolder = Ui.Text(hero.transform, "PlayerName");
        heroRow = hero.gameObject.AddComponent<TapDamageHandler>();
        heroRow.uiElement = hero;
        heroRow.levelUpSprite = new Sprite[6];
        heroRow.levelUpEffect = Resources.Load<GameObject>("LevelUpEffect");
        // Buttons 0, 1 and 2 are the x1, x10 and x100 buttons, in the order of SkillRow's names.
        hero.skillLevelUpButtons[0].onClick.AddListener(heroRow.LevelUptap);
        hero.skillLevelUpButtons[1].onClick.AddListener(heroRow.LevelUptap10);
        hero.skillLevelUpButtons[2].onClick.AddListener(heroRow.LevelUptap100);
        // Made with no callback because the listener needs the CheatScript instance that is added
        // to the button's own object.
        cheat = Ui.Button(hero.transform, "CheatButton", "Cheat", null).gameObject.AddComponent<CheatScript>();
        cheat.GetComponent<Button>().onClick.AddListener(cheat.AddGold);
        for (int i = 0; i < 6; i++)
        {
            // A copy per pass, so row 2's buttons call with 2 and not with the final value of i.
            int skill = i;
            SkillUIElement row = SkillRow(list.transform, "Skill" + i);
            row.skillLevelUpButtons[0].onClick.AddListener(() => list.SkillButtonLevelUp(skill));
            row.skillLevelUpButtons[1].onClick.AddListener(() => list.SkillButtonLevelUp10(skill));
            row.skillLevelUpButtons[2].onClick.AddListener(() => list.SkillButtonLevelUp100(skill));
        }
    }

    /// <summary>
    /// A row as SkillUIElement gathers it: the x1, x10 and x100 buttons each have two Texts.
    /// </summary>
    static SkillUIElement SkillRow(Transform list, string name)
    {
        SkillUIElement row = Ui.Add<SkillUIElement>(name, list);
        row.skillImage = Ui.Image(row.transform, "Icon");
        row.skillName = Ui.Text(row.transform, "Name");
        row.skillLevel = Ui.Text(row.transform, "Level");
        row.skillDescription = Ui.Text(row.transform, "Description");
        row.goldCoinImage = Ui.Image(row.transform, "Coin");
        row.skillLevelUpButtons = new Button[3];
        row.LevelUpImage = new Image[3];
        string[] names = { "LevelUp", "LevelUp10", "LevelUp100" };
        for (int i = 0; i < 3; i++)
        {
            // Left without a callback, since the hero row and the skill rows wire different
            // handlers.
            row.skillLevelUpButtons[i] = Ui.Button(row.transform, names[i], "", null);
            // Together with the label Ui.Button makes, this gives each button its two Texts.
            Ui.Text(row.skillLevelUpButtons[i].transform, "Value");
            row.LevelUpImage[i] = row.skillLevelUpButtons[i].GetComponent<Image>();
        }
        return row;
    }

    static void BuildInventory()
    {
        inventoryCanvas = Ui.Canvas("InventoryCanvas", false);
        // The clip names are the open and close slides that PanelSlide stands in for.
        PanelSlide.Add(inventoryCanvas.gameObject, "InventorySlideOpen", "InventorySlideClose");
        InventoryUpgradeControlScript control = inventoryCanvas.gameObject.AddComponent<InventoryUpgradeControlScript>();
        inventoryButton = Ui.Button(mainUI.transform, "InventoryButton", "Inventory", control.SlideInventoryOpen);

        Transform equip = Ui.Go("EquipPanel", inventoryCanvas.transform).transform;
        // BuildMercEquipment treats the list named "WeaponPanelList" as weapons and any other list
        // as armor.
        EquipmentList(equip, "WeaponPanel", "WeaponPanelList", "AssetData/WeaponData/");
        EquipmentList(equip, "ArmorPanel", "ArmorPanelList", "AssetData/ArmorData/");
    }

    /// <summary>
    /// One slot per item: child 0 the EquipmentButton, child 1 the card Image; a locked slot hides
    /// both.
    /// </summary>
    static void EquipmentList(Transform parent, string panel, string name, string data)
    {
        Transform list = Ui.Add<EquipmentHandler>(name, Ui.Go(panel, parent).transform).transform;
        // The slot count follows the number of assets, so five weapon assets give Slot0 through
        // Slot4.
        int count = Resources.LoadAll<EquipmentData>(data).Length;
        for (int i = 0; i < count; i++)
        {
            EquimentUISlot slot = Ui.Add<EquimentUISlot>("Slot" + i, list);
            EquipmentButton button = Ui.Button(slot.transform, "Button", "", null).gameObject.AddComponent<EquipmentButton>();
            button.GetComponent<Button>().onClick.AddListener(button.PopOutWindow);
            // The button is made before the card, so it is child 0 and index 0, and the card is
            // child 1 and index 1.
            slot.deactiveObjects = new GameObject[] { button.gameObject, Ui.Image(slot.transform, "Card").gameObject };
        }
    }
}
