/*
 * Holds the shared state and logic for a player skill that subclasses customise. Subclasses fill
 * its fields, then InitalizeSkill binds a skill button and a UI panel by index. InitalizeToPlayer
 * then binds the player and monster and refreshes the UI; it must come before UpdateText,
 * LevelSkill or activation, which all read the player. LevelSkill unlocks or levels the skill for
 * gold, while LevelSkill10 and LevelSkill100 check a summed price first. CoolDownTimer drives the
 * cooldown overlay, and WriteObjectState and ReadObjectState save and load progress in a per-skill
 * binary file.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.IO;

/// <summary>
/// Plain serializable class rather than a MonoBehaviour, so its coroutines must be started by a
/// component.
/// </summary>
[System.Serializable]
public class PlayerSkills
{
    private SkillButton skillButton;
    public SkillUIElement skillUIElement;

    public int skillID;
    public string skillDescription;

    public int skillCurrentLevel;

    public float skillCoolDown;
    public float skillDuration;
    public float skillAnimationWaitDuration;
    /// <summary>
    /// Seconds left in the current cooldown. It is saved to file so CoolDownTimer(true) can resume
    /// from it.
    /// </summary>
    public float skillCurrentCoolDown;
    /// <summary>
    /// True while the cooldown runs; subclasses refuse a local activation while it is set.
    /// </summary>
    public bool skillActivated;

    public double skillUnlockGoldCost;
    public int skillUnlockLevel;
    public bool skillUnlocked;

    public Sprite skillGUIImage;
    public Sprite skillGUILockedImage;
    public Sprite skillGUIGlowImage;
    public Sprite[] skillUnlockedImage;
    public Sprite[] skillNotUnlockedImage;
    public GameObject visualPrefab;
    public GameObject visualPrefabHit;

    public string skillName
    {
        get
        {
            // Localized name: the current language's row of the skill name table, column skillID.
            return Google2u.SkillNames.Instance.GetRow((Google2u.SkillNames.rowIds)LanguageManager.instance.ReturnCurrentLanguage()).GetStringDataByIndex(skillID);
        }
    }
    public double skillLevelUpCost
    {
        get
        {
            // Price of the next single level: the unlock cost scaled by Utils.PowerOf(2,
            // skillCurrentLevel + 1). LevelSkill checks and charges this same price.
            return skillUnlockGoldCost * Utils.PowerOf(2, skillCurrentLevel + 1);
        }
    }
    /// <summary>
    /// Sums the single-level prices at levels current through current + level - 1. That is exactly
    /// what that many LevelSkill calls in a row charge, since each call raises skillCurrentLevel
    /// before the next. A level of 0 or less returns 0.
    /// </summary>
    public double skillLevelUpCostMultiple(int level)
    {
        double cost = skillLevelUpCost;
        double sum = 0.0f;
        for (int i = 0; i < level; i++)
        {
            cost = skillUnlockGoldCost * Utils.PowerOf(2, skillCurrentLevel + i + 1);
            sum += cost;
        }
        return sum;
    }
	public SkillButton _skillButton
	{
		get {return skillButton;}
	}

    public Monster _localMonster;
    public Player _localPlayer;

    public AnimationClip skillAnimationClip;

    public virtual void InitalizeSkill(SkillButtonHandler[] handler, int id)
    {
        // handler[0] supplies skill buttons and handler[1] UI panels, both indexed by id.
        // Subclasses must set the sprites first, since they are read here.
        skillButton = handler[0]._skillButtonArray[id];
        skillButton._image.sprite = skillGUILockedImage;
        skillButton._text.text = skillName;

        skillUIElement = handler[1]._skillUIElementArray[id];
        skillUIElement.skillImage.sprite = skillGUIImage;
        // skillUnlockedImage needs at least six entries because UpdateText uses indices 0 to 5.
        skillUIElement.LevelUpImage[0].sprite = skillUnlockedImage[0];
        skillUIElement.LevelUpImage[1].sprite = skillUnlockedImage[0];
        skillUIElement.LevelUpImage[2].sprite = skillUnlockedImage[0];
        skillUIElement.skillText[0].text = skillName;
        skillUIElement.skillText[1].text = "Level: " + skillCurrentLevel.ToString() + " Locked";
        skillUIElement.skillText[2].text = skillDescription;
        skillUIElement.skillText[3].text = NumberFormatting.formatNumber(skillLevelUpCost);
        skillUIElement.skillText[5].text = NumberFormatting.formatNumber(skillLevelUpCostMultiple(10));
        skillUIElement.skillText[6].text = NumberFormatting.formatNumber(skillLevelUpCostMultiple(100));
    }
    public void InitalizeToPlayer(Monster monster, Player localPlayer)
    {
        // UpdateText runs after both references are set, since it reads the player's gold and
        // level.
        _localMonster = monster;
        _localPlayer = localPlayer;
        UpdateText();
    }
    // Leveling up the skill
    public void LevelSkill()
    {
        // LevelSkill does not itself check skillUnlockLevel; UpdateText enables the button only
        // once the player level reaches it.
        if (skillUnlocked)
        {
            if (_localPlayer._newPlayer.PlayerCurrentGold >= skillLevelUpCost)
            {
                _localPlayer._newPlayer.PlayerCurrentGold -= skillLevelUpCost;
                skillCurrentLevel++;
            }
        }
        else
        {
            if (skillUnlockGoldCost <= _localPlayer._newPlayer.PlayerCurrentGold)
            {
                // Unlocking costs the flat unlock price and takes the skill from level 0 to 1.
                _localPlayer._newPlayer.PlayerCurrentGold -= skillUnlockGoldCost;
                skillCurrentLevel++;
                skillUnlocked = true;
            }
        }
        // Runs on every call, whether or not gold was spent, so LevelSkill10 and LevelSkill100
        // refresh the UI once per step.
        UpdateText();
    }
    public void LevelSkill10()
    {
        if (skillUnlocked)
        {
            // Checks the summed price up front so all ten steps are affordable. A locked skill
            // cannot be unlocked this way.
            if (_localPlayer._newPlayer.PlayerCurrentGold >= skillLevelUpCostMultiple(10))
            {
                for (int i = 0; i < 10; i++)
                {
                    LevelSkill();
                }
            }
        }
    }
    public void LevelSkill100()
    {
        if (skillUnlocked)
        {
            if (_localPlayer._newPlayer.PlayerCurrentGold >= skillLevelUpCostMultiple(100))
            {
                for (int i = 0; i < 100; i++)
                {
                    LevelSkill();
                }
            }
        }
    }
    // Using the skill
    public virtual IEnumerator ActivateSkill(bool rpcCalled)
    {
        yield return null;
    }
    // If condition is already fulfilled, check if player not enough gold to unlock/level up skill, etc.
    public virtual void UpdateText()
    {
        if (skillUnlocked)
        {
            skillButton._button.interactable = true;
            // While the cooldown runs the button keeps its plain sprite; CoolDownTimer restores
            // the glow when it ends.
            if (!skillActivated)
            {
                skillButton._image.sprite = skillGUIGlowImage;
            }
			skillUIElement.skillLevelUpButtons [1].gameObject.SetActive (true);
			skillUIElement.skillLevelUpButtons [2].gameObject.SetActive (true);

            if (_localPlayer._newPlayer.PlayerCurrentGold >= skillLevelUpCost)
            {
                // Sprite pairs per button: the even index marks an unaffordable price, the odd one
                // an affordable price.
                skillUIElement.LevelUpImage[0].sprite = skillUnlockedImage[1];
                skillUIElement.skillLevelUpButtons[0].interactable = true;
            }
            else
            {
                skillUIElement.LevelUpImage[0].sprite = skillUnlockedImage[0];
                skillUIElement.skillLevelUpButtons[0].interactable = false;
            }
            if (_localPlayer._newPlayer.PlayerCurrentGold >= skillLevelUpCostMultiple(10))
            {
                skillUIElement.LevelUpImage[1].sprite = skillUnlockedImage[3];
                skillUIElement.skillLevelUpButtons[1].interactable = true;
            }
            else
            {
                skillUIElement.LevelUpImage[1].sprite = skillUnlockedImage[2];
                skillUIElement.skillLevelUpButtons[1].interactable = false;
            }
            if (_localPlayer._newPlayer.PlayerCurrentGold >= skillLevelUpCostMultiple(100))
            {
                skillUIElement.LevelUpImage[2].sprite = skillUnlockedImage[5];
                skillUIElement.skillLevelUpButtons[2].interactable = true;
            }
            else
            {
                skillUIElement.LevelUpImage[2].sprite = skillUnlockedImage[4];
                skillUIElement.skillLevelUpButtons[2].interactable = false;
            }
            skillUIElement.skillText[1].text = "Lv. <color=#A1EA32>" + skillCurrentLevel.ToString() + "</color>";
            skillUIElement.skillText[3].text = NumberFormatting.formatNumber(skillLevelUpCost);
        }
        else
        {
            // A locked skill hides level-up buttons 1 and 2, whose checks use the 10- and
            // 100-level sums, and leaves only button 0 to unlock it.
            skillButton._button.interactable = false;
            skillButton._image.sprite = skillGUILockedImage;
			skillUIElement.skillLevelUpButtons [1].gameObject.SetActive (false);
			skillUIElement.skillLevelUpButtons [2].gameObject.SetActive (false);
            // The unlock button is enabled only when both the player level and the gold suffice.
            // Below the level, the price text is replaced by the required level.
            if (_localPlayer._newPlayer.playerLevel >= skillUnlockLevel)
            {
                if (_localPlayer._newPlayer.PlayerCurrentGold >= skillUnlockGoldCost)
                {
                    skillUIElement.skillLevelUpButtons[0].interactable = true;
                    skillUIElement.LevelUpImage[0].sprite = skillNotUnlockedImage[0];
                    // The unlock price, which LevelSkill charges for a locked skill.
                    skillUIElement.skillText[3].text = NumberFormatting.formatNumber(skillUnlockGoldCost);
                    skillUIElement.goldCoinImage.enabled = true;
                }
                else
                {
                    skillUIElement.skillLevelUpButtons[0].interactable = false;
                    skillUIElement.LevelUpImage[0].sprite = skillNotUnlockedImage[1];
                    skillUIElement.skillText[3].text = NumberFormatting.formatNumber(skillUnlockGoldCost);
                    skillUIElement.goldCoinImage.enabled = true;
                }
            }
            else
            {
                skillUIElement.skillLevelUpButtons[0].interactable = false;
                skillUIElement.LevelUpImage[0].sprite = skillNotUnlockedImage[1];
                skillUIElement.goldCoinImage.enabled = false;
                skillUIElement.skillText[3].text = "Lv. " + skillUnlockLevel;
            }
            skillUIElement.skillText[1].text = "Lv. " + Google2u.Misc.Instance.GetRow((Google2u.Misc.rowIds)LanguageManager.instance.ReturnCurrentLanguage())._Locked;
        }
        // Both sum texts are refreshed even while locked, priced from the current level.
        skillUIElement.skillText[5].text = NumberFormatting.formatNumber(skillLevelUpCostMultiple(10));
        skillUIElement.skillText[6].text = NumberFormatting.formatNumber(skillLevelUpCostMultiple(100));
    }
    // Activate Skill CoolDown
    public IEnumerator CoolDownTimer(bool resume)
    {
        // A locked skill never starts a cooldown.
        if (!skillUnlocked)
        {
            yield break;
        }
        skillButton._skilloverlay._image.transform.gameObject.SetActive(true);
        skillButton._image.sprite = skillGUIImage;
        // When resume is true, skillCurrentCoolDown keeps the value loaded by ReadObjectState
        // instead of restarting the full cooldown.
        if (!resume)
        {
            skillCurrentCoolDown = skillCoolDown;
        }
        skillActivated = true;
        while (skillCurrentCoolDown > 0f)
        {
            yield return null;
            // Disabled again every frame, so an UpdateText call during the cooldown, which enables
            // unlocked buttons, does not leave it clickable.
            skillButton._button.interactable = false;
            skillCurrentCoolDown -= Time.deltaTime;

            // Example: 30 s left of 120 gives a fill of 0.25 and the text 30.0.
            skillButton._skilloverlay._image.fillAmount = skillCurrentCoolDown / skillCoolDown;
            skillButton._skilloverlay._text.text = skillCurrentCoolDown.ToString("F1");
        }
        if (skillActivated)
        {
            skillActivated = false;
            skillButton._button.interactable = true;
        }
        skillButton._skilloverlay._image.transform.gameObject.SetActive(false);
        skillButton._image.sprite = skillGUIGlowImage;
    }
    public void WriteObjectState(string skillName)
    {
        // Nothing is saved in multiplayer games.
        if (GameManager.instance._gameState == GameState.MULTIPLAYER)
        {
            return;
        }
        using (FileStream stream = File.OpenWrite(Utils.filePath(skillName + "SkillData.dat")))
        {
            BinaryWriter writer = new BinaryWriter(stream);

            // Field order must match ReadObjectState exactly: an int, three floats, a bool and a
            // float.
            writer.Write(skillCurrentLevel);

            writer.Write(skillCoolDown);
            writer.Write(skillDuration);
            writer.Write(skillAnimationWaitDuration);

            writer.Write(skillUnlocked);
            writer.Write(skillCurrentCoolDown);
        }
    }
    public  void ReadObjectState(string skillName)
    {
        // With no file, the fields keep their current values.
        if (File.Exists(Utils.filePath(skillName + "SkillData.dat")))
        {
            using (FileStream stream = File.OpenRead(Utils.filePath(skillName + "SkillData.dat")))
            {
                BinaryReader reader = new BinaryReader(stream);
                skillCurrentLevel = reader.ReadInt32();

                skillCoolDown = reader.ReadSingle();
                skillDuration = reader.ReadSingle();
                skillAnimationWaitDuration = reader.ReadSingle();

                skillUnlocked = reader.ReadBoolean();
                skillCurrentCoolDown = reader.ReadSingle();
            }
        }
    }
}
