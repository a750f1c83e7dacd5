using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Google2u;


/// <summary>
/// Seven slash. Click skill button when it is unlocked.
/// </summary>
public class SevenSlash : PlayerSkills {

    #region Variables
    private float tapDamagMultipler = 10f;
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
        // Defaults for skill ID 1. A matching asset overwrites them, and the last match wins.
        skillID = 1;
        skillDescription = "Slash 7 times";
        skillCurrentLevel = 0;
        skillCoolDown = 120f;
        skillDuration = 2;
        skillActivated = false;
        skillUnlockGoldCost = 98078378100.0;
        skillUnlockLevel = 50;
        skillUnlocked = false;

        //Get data from files.
        PlayerSkillData[] playerSkillData = LoadSkillDataFromResource();

        //Assign data.
        foreach (PlayerSkillData skillData in playerSkillData)
        {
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
                tapDamagMultipler = skillData.tapDamageMultipler;
                visualPrefab = skillData.visualPrefab;
                skillDuration = skillData.skillDuration;
            }
        }

        base.InitalizeSkill(handler, id);
    }

    #region NetworkRPC
    [PunRPC]
    public override IEnumerator ActivateSkill(bool rpc)
    {
        if ((skillUnlocked && !_localPlayer.isSkillRefresh) || rpc)
        { 
            if (!skillActivated || rpc)
            {
                _localPlayer.GetComponent<PlayerAnimation>().animatorBody.Play("7slash");
                _localPlayer.GetComponent<PlayerAnimation>().animatorArmor.Play("7slash");
                // Seven hits per cast.
                yield return CastSkillDuration(7);
            }
        }
        base.ActivateSkill(rpc);
    }
    #endregion
    //Update skill tooltip desrcriptions.
    public override void UpdateText()
    {
        base.UpdateText();

        skillUIElement.skillText[4].text = "+1000%";
        // Shown bonus is 100 × (multiplier + level × 10), as each hit deals. For example, 10 at
        // level 2 shows 3000%.
        skillUIElement.skillText[2].text = SkillDescription.Instance.GetRow((SkillDescription.rowIds)LanguageManager.instance.ReturnCurrentLanguage())._SevenSlash1 + " <color=#33C1EE>" + (100f * (tapDamagMultipler + skillCurrentLevel * 10f)).ToString() + "%</color> " + SkillDescription.Instance.GetRow((SkillDescription.rowIds)LanguageManager.instance.ReturnCurrentLanguage())._SevenSlash2;
    }

    #region PlayerVisual
    void VisualSevenSlash()
    {
        Vector3 vPos = _localPlayer.transform.position;
        vPos.y = _localPlayer.transform.position.y + 1;
        Vector3 vRot = _localPlayer.transform.eulerAngles;

        ObjectPooling.instance.GetObject(visualPrefab.name, vPos,vRot);
    }
    #endregion
    #endregion

    #region Private Methods
    /// <summary>
    /// Plays the slash effect and deals the boosted damage once per hit.
    /// </summary>
    /// <param name="counter">Number of hits.</param>
    IEnumerator CastSkillDuration(int counter)
    {
        AudioManager.instance.PlayMiscSound("7slash");
        VisualSevenSlash();
        // The first hit lands 1.5 s after the sound and effect start.
        yield return new WaitForSeconds(1.5f);
        while (counter > 0)
        {

            // Damage is recomputed every hit, so changes to player damage during the cast apply.
            // With a multiplier of 10 at level 2, each hit deals 30× base damage.
            Damage playerDmg = _localPlayer._newPlayer.playerTotalDamage();
            playerDmg.damage = playerDmg.damage * (tapDamagMultipler + (skillCurrentLevel * 10)); 

            // Only the owning client adds to its damage total, but DetectHit runs wherever this
            // coroutine runs.
            if (_localPlayer.photonView.isMine)
            {
                _localPlayer._newPlayer.tempTotalDamageDealt += playerDmg.damage;
            }
            _localMonster.DetectHit(playerDmg,_localPlayer);


            // Hits land at 1.5, 1.6 … 2.1 s, and the coroutine ends at 2.2 s. A counter of zero or
            // less gives no hits.
            yield return new WaitForSeconds(0.1f);

            counter--;

        }
        yield break;
    }
    #endregion

    #region DataHandling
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
