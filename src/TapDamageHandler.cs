/*
 * Drives the hero upgrade panel: three level-up buttons, their enabled state and sprites, and the
 * stat and cost texts. SetUp stores the player and refreshes the panel. The panel also refreshes
 * whenever UpdateHeroUpgradeButton fires while it is enabled, such as after a coin pickup. Each
 * level-up handler levels the player, refreshes, fires UpdateSkillText and spawns a pooled effect
 * above the player. Nothing is refreshed in multiplayer, and SetUp must run before any refresh or
 * button press.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TapDamageHandler : MonoBehaviour
{
    private Player _localPlayer;
    public Sprite[] levelUpSprite;
    public SkillUIElement uiElement;
    public GameObject levelUpEffect;

    void OnEnable()
    {
        EventManager.StartListening("UpdateHeroUpgradeButton", UpdateText);
    }

    void OnDisable()
    {
        EventManager.StopListening("UpdateHeroUpgradeButton", UpdateText);
    }

    public void SetUp(Player Player)
    {
        _localPlayer = Player;


        UpdateText();
    }

    public void LevelUptap()
    {
        if (!TutorialManager.isTutorialOneEnded)
            EventManager.TriggerEvent("TutorialOneStep2.2");
        // During tutorial three, before it ends, single level-ups are blocked; the x10 and x100
        // handlers have no tutorial checks.
        if (TutorialManager.isTutorialThree && !TutorialManager.isTutorialThreeEnded)
            return;

        _localPlayer.LevelUpTap();
        UpdateText();
        EventManager.TriggerEvent("UpdateSkillText");

        Vector3 pos = _localPlayer.transform.position;
        // The effect keeps the player's x and z, sits at height 1.4 and is turned 270 degrees
        // about x; the pool finds it by prefab name.
        pos.y = 1.4f;
        Vector3 rot = new Vector3(270, 0, 0);
        ObjectPooling.instance.GetObject(levelUpEffect.name, pos, rot);
    }

    public void LevelUptap10()
    {
        _localPlayer.LevelUpTap10();
        UpdateText();
        EventManager.TriggerEvent("UpdateSkillText");


        Vector3 pos = _localPlayer.transform.position;
        pos.y = 1.4f;
        Vector3 rot = new Vector3(270, 0, 0);
        ObjectPooling.instance.GetObject(levelUpEffect.name, pos, rot);
    }

    public void LevelUptap100()
    {
        _localPlayer.LevelUpTap100();
        UpdateText();
        EventManager.TriggerEvent("UpdateSkillText");


        Vector3 pos = _localPlayer.transform.position;
        pos.y = 1.4f;
        Vector3 rot = new Vector3(270, 0, 0);
        ObjectPooling.instance.GetObject(levelUpEffect.name, pos, rot);
    }

    public void UpdateText()
    {
        if (GameManager.instance._gameState == GameState.MULTIPLAYER)
            return;
        PlayerDefault player = _localPlayer._newPlayer;
        UpdateButtonImage();

        // Text slots: 0 is the name, 1 the level, 2 the reborn count, damage and crit chance, 3
        // the single-level cost, 4 its "+1" label, and 5 and 6 the costs of 10 and 100 levels.
        // Slot 7 is read by setName.
        uiElement.skillText[0].text = player._playerName;
        uiElement.skillText[1].text = ("Lv. <color=#A1EA32>" + player.playerLevel.ToString() + "</color>");
        // Crit chance is stored as a fraction, so 0.25 shows as 25%.
        uiElement.skillText[2].text = ("\t\t\t\t| Reborn: <color=#A1EA32>" + player._playerRebornCount.ToString() + "</color>" +
            "\nCurrent Damage: <color=#33C1EE>" + NumberFormatting.formatNumber(player.playerTotalCritLessDamage().damage) + "</color>" +
            "\nCrit Chance : <color=#33C1EE>" + player._playerTotalCritChance * 100f + "%</color>");
        uiElement.skillText[3].text = NumberFormatting.formatNumber(_localPlayer._newPlayer.playerUpgradeCost);
        uiElement.skillText[4].text = "+1";
        uiElement.skillText[5].text = NumberFormatting.formatNumber(_localPlayer._newPlayer.getNextMultipleLevelUpCost(10));
        uiElement.skillText[6].text = NumberFormatting.formatNumber(_localPlayer._newPlayer.getNextMultipleLevelUpCost(100));


    }

    public void UpdateButtonImage()
    {
        if (GameManager.instance._gameState == GameState.MULTIPLAYER)
            return;
        // Buttons 0, 1 and 2 level up by 1, 10 and 100. Button k is enabled with
        // levelUpSprite[2k+1] when its cost is at most the current gold, and otherwise disabled
        // with levelUpSprite[2k]. For example, 1000 gold and a cost of exactly 1000 enables it.
        if (_localPlayer._newPlayer.getNextMultipleLevelUpCost(100) <= _localPlayer._newPlayer.PlayerCurrentGold)
        {
            uiElement.skillLevelUpButtons[2].interactable = true;
            uiElement.LevelUpImage[2].sprite = levelUpSprite[5];
        }
        else
        {
            uiElement.skillLevelUpButtons[2].interactable = false;
            uiElement.LevelUpImage[2].sprite = levelUpSprite[4];
        }

        if (_localPlayer._newPlayer.getNextMultipleLevelUpCost(10) <= _localPlayer._newPlayer.PlayerCurrentGold)
        {
            uiElement.skillLevelUpButtons[1].interactable = true;
            uiElement.LevelUpImage[1].sprite = levelUpSprite[3];
        }
        else
        {
            uiElement.skillLevelUpButtons[1].interactable = false;
            uiElement.LevelUpImage[1].sprite = levelUpSprite[2];
        }

        if (_localPlayer._newPlayer.playerUpgradeCost <= _localPlayer._newPlayer.PlayerCurrentGold)
        {
            uiElement.skillLevelUpButtons[0].interactable = true;
            uiElement.LevelUpImage[0].sprite = levelUpSprite[1];

        }
        else
        {
            uiElement.skillLevelUpButtons[0].interactable = false;
            uiElement.LevelUpImage[0].sprite = levelUpSprite[0];
        }
    }

    public void setName()
    {
        _localPlayer._newPlayer._playerName = uiElement.skillText[7].text;
    }


}
