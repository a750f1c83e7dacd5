/*
 * A skill that plays an animation and sound, spawns a pooled halo on the player's head, and raises
 * the player's money multiplier for the skill's duration. InitalizeSkill sets defaults, then
 * overwrites them from any loaded PlayerSkillData asset whose skillID matches, and then calls the
 * base. ActivateSkill is a networked coroutine that chains the visuals with CastSkillDuration.
 * UpdateText shows the current bonus, built from the same formula the buff uses.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Google2u;

public class MidasBlessing : PlayerSkills
{
    #region Variables
    /// <summary>
    /// This is the base money bonus; the applied value is this plus 0.1 per skill level. For
    /// example, 0.1 at level 2 gives 0.3, shown as 30%.
    /// </summary>
    private float moneyMultiplier = 0.1f;
    private string SkillDataPath = "AssetData/PlayerSkillsData";
    #endregion

    #region Unity Methods
    #endregion

    #region Public Methods


    /// <summary>
    /// Loads all skill data assets from the resources folder.
    /// </summary>
    private PlayerSkillData[] LoadSkillDataFromResource()
    {
        return Resources.LoadAll<PlayerSkillData>(SkillDataPath);
    }

    /// <summary>
    /// Initalizes the skills data from the Assets/Resources/AssetData. Make sure that there is a skillID identifier for this class.
    /// Set or get the Skill Data.
    /// </summary>
    /// <param name="handler">Skill button.</param>
    /// <param name="id">GameObject ID of the skill button</param>
    public override void InitalizeSkill(SkillButtonHandler[] handler, int id)
    {
        // These values stand only when no asset has skillID 5. A matching asset replaces all of
        // them except the level and the activated and unlocked flags.
        skillID = 5;
        skillDescription = "Buff and Halo appear on the head";
        skillCurrentLevel = 0;
        skillCoolDown = 300f;
        skillDuration = 20f;
        skillActivated = false;
        skillUnlockGoldCost = 5.04177e+55;
        skillUnlockLevel = 500;
        skillUnlocked = false;

        //Get data from files.
        PlayerSkillData[] playerSkillData = LoadSkillDataFromResource();

        //Assign data.
        foreach (PlayerSkillData skillData in playerSkillData)
        {
            // If several assets share this ID, the last one iterated wins.
            if (skillData.skillID == skillID)
            {
                skillDescription = skillData.Description;
                skillCoolDown = skillData.skillCoolDown;
                skillUnlockGoldCost = skillData.UnlockCost;
                skillUnlockLevel = skillData.LevelUpCondition;
                skillGUIGlowImage = skillData.GlowGUIImage;
                skillGUIImage = skillData.GUIImage;
                skillGUILockedImage = skillData.GUILockedImage;
                skillUnlockedImage = skillData.unlockedImage;
                skillNotUnlockedImage = skillData.notUnlockedImage;
                moneyMultiplier = skillData.moneyMultipler;
                visualPrefab = skillData.visualPrefab;
                skillDuration = skillData.skillDuration;
            }
        }

        // This runs after the asset values are assigned, so the base method sees the loaded data
        // rather than the defaults.
        base.InitalizeSkill(handler, id);
    }

    public override void UpdateText()
    {
        base.UpdateText();

        // Slot 4 always shows the fixed "+10%". Slot 2 wraps the computed percentage between two
        // localized halves chosen by the current language index.
        skillUIElement.skillText[4].text = "+10%";
        skillUIElement.skillText[2].text = SkillDescription.Instance.GetRow((SkillDescription.rowIds)LanguageManager.instance.ReturnCurrentLanguage())._MidasBlessing1 + " <color=#33C1EE>" + (100f * (moneyMultiplier + (skillCurrentLevel * 0.1f))).ToString() + "%</color> " + SkillDescription.Instance.GetRow((SkillDescription.rowIds)LanguageManager.instance.ReturnCurrentLanguage())._MidasBlessing2;
    }

    #region NetworkRPC
    [PunRPC]
    public override IEnumerator ActivateSkill(bool rpc)
    {
        // A local call needs the skill unlocked and no refresh in progress. An RPC call (rpc true)
        // skips both checks and also the already-activated check.
        if ((skillUnlocked && !_localPlayer.isSkillRefresh) || rpc)
        {
            if (!skillActivated || rpc)
            {
                _localPlayer.GetComponent<PlayerAnimation>().animatorBody.Play("MidasBlessing");
                _localPlayer.GetComponent<PlayerAnimation>().animatorArmor.Play("MidasBlessing");
                // The 0.25 s wait delays the sound and halo until after the animation starts.
                yield return new WaitForSeconds(0.25f);
                AudioManager.instance.PlayMiscSound("midasB");
                VisualMidasBlessing();
                yield return CastSkillDuration();
            }
        }
        base.ActivateSkill(rpc);
    }
    #endregion
    #region PlayerVisual

    void VisualMidasBlessing()
    {
        Vector3 vPos = _localPlayer.transform.position;
        vPos.y = _localPlayer.transform.position.y;
        // The halo sits 0.1 behind the player on z and is turned 90 degrees about y.
        vPos.z = _localPlayer.transform.position.z - 0.1f;

        Vector3 vRot = _localPlayer.transform.eulerAngles;
        vRot.y = _localPlayer.transform.eulerAngles.y + 90;

        GameObject halo = ObjectPooling.instance.GetObject(visualPrefab.name, vPos,vRot);
        // The halo is parented to the head bone so it follows the head while the buff lasts.
        halo.transform.SetParent(_localPlayer.GetComponentInChildren<PlayerBones>().head);
    }
    #endregion

    #endregion

    #region Private Methods
    /// <summary>
    /// Applies the money buff to the player for the skill duration.
    /// </summary>
    /// <returns>The skill duration.</returns>
    IEnumerator CastSkillDuration()
    {
        // The countdown uses a local copy, so skillDuration stays unchanged. With a duration of 20
        // at 60 fps, the loop runs about 1200 frames before the flag is cleared.
        float duration = skillDuration;
        _localPlayer._newPlayer.isMoneyBuff = true;

        //Player Money Multipler.
        _localPlayer._newPlayer.moneyBuffMultiplier = (moneyMultiplier + (skillCurrentLevel * 0.1f));

        while (duration > 0)
        {
            yield return null;

            duration -= Time.deltaTime;
        }
        _localPlayer._newPlayer.isMoneyBuff = false;
    }
    #endregion

    #region DataHandling
    /// <summary>
    /// These wrappers pass skillName to the base overloads.
    /// </summary>
    public void WriteObjectState()
    {
        WriteObjectState(skillName);
    }

    public void ReadObjectState()
    {
        ReadObjectState(skillName);
    }
    #endregion
}
