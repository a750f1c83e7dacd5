/*
 * Implements a single-hit skill. InitalizeSkill replaces its defaults with values from the
 * PlayerSkillData asset whose skillID matches, then lets PlayerSkills bind the button and UI
 * panel. ActivateSkill can also be called as a Photon RPC. It deals one scaled hit to the bound
 * monster and plays the animation, then after a short wait spawns the pooled visual, shakes the
 * camera and plays the sound. InitalizeToPlayer must have bound _localPlayer and _localMonster
 * before activation.
 */
using UnityEngine;
using System.Collections;

public class Cataclysm : PlayerSkills {

   
    /// <summary>
    /// Base damage multiplier, replaced by the matching asset's value in InitalizeSkill. Each skill
    /// level adds 1 to it when damage is computed.
    /// </summary>
    private float tapDamagMultipler = 20;

    string SkillDataPath = "AssetData/PlayerSkillsData";
    private PlayerSkillData[] LoadSkillDataFromResource()
    {
        return Resources.LoadAll<PlayerSkillData>(SkillDataPath);
    }
    public override void InitalizeSkill (SkillButtonHandler[] handler, int id)
	{
        skillDescription = "Summon Holy Excalibur from heaven that deals 2000% Base Damage";
        skillCurrentLevel = 0;
        skillCoolDown = 120;
        skillActivated = false;
        skillUnlockGoldCost = 500;
        skillUnlockLevel = 10;
        skillUnlocked = false;


        // Unlike the other skills, no skillID is assigned first, so the match uses whatever
        // skillID already holds. The hard-coded values above stay if no asset matches.
        PlayerSkillData[] skillDatas = LoadSkillDataFromResource();
        foreach (PlayerSkillData skillData in skillDatas)
        {
            if (skillData.skillID == this.skillID)
            {
                this.skillID = skillData.skillID;
                this.skillDescription = skillData.Description;
                this.skillCoolDown = skillData.skillCoolDown;
                this.skillUnlockGoldCost = skillData.UnlockCost;
                this.skillUnlockLevel = skillData.LevelUpCondition;
                this.skillGUIImage = skillData.GUIImage;
                this.skillGUILockedImage = skillData.GUILockedImage;
                this.skillGUIGlowImage = skillData.GlowGUIImage;
                this.skillUnlockedImage = skillData.unlockedImage;
                this.skillNotUnlockedImage = skillData.notUnlockedImage;
                this.tapDamagMultipler =skillData.tapDamageMultipler ;
                this.visualPrefab = skillData.visualPrefab;
          
            }
        }
        base.InitalizeSkill(handler, id);

    }


    // Skill Activation

    [PunRPC]
    public override IEnumerator ActivateSkill(bool rpc)
    {
        // Parsed as (skillUnlocked && !isSkillRefresh) || rpc, so an RPC call skips the unlock and
        // refresh checks. It still needs skillActivated to be false on the next line.
        if (skillUnlocked && !_localPlayer.isSkillRefresh || rpc) // rpc == true will activate on other user's end.
        {
            if (!skillActivated)
            {
                Damage playerDmg = _localPlayer._newPlayer.playerTotalDamage();
                // Example: multiplier 20 at level 3 gives 23 times the player's total damage,
                // which UpdateText shows as 2300%.
                playerDmg.damage = playerDmg.damage * (tapDamagMultipler + skillCurrentLevel);

                _localMonster.DetectHit(playerDmg, _localPlayer);
                // Only the owning client adds to its damage tally, so copies run by RPC for other
                // users do not count it.
                if (_localPlayer.photonView.isMine)
                {
                    _localPlayer._newPlayer.tempTotalDamageDealt += playerDmg.damage;
                }
                _localPlayer.GetComponent<PlayerAnimation>().animatorBody.Play("Cataclysm", -1);
                _localPlayer.GetComponent<PlayerAnimation>().animatorArmor.Play("Cataclysm", -1);

				// The visual, shake and sound start 0.4 s after the animation.
				yield return new WaitForSeconds (0.4f);

                VisualCataclysm();
                AnimationAndScreenShake();
				AudioManager.instance.PlayMiscSound ("cataclysm");
            }
        }
        base.ActivateSkill(rpc);
    }

    void VisualCataclysm()
    {
        ObjectPooling.instance.GetObject(visualPrefab.name, _localMonster.transform.position,
                                           _localMonster.transform.eulerAngles);
    }
    public override void UpdateText()
    {
      
   
        base.UpdateText();

        skillUIElement.skillText[4].text = "+100%";
        skillUIElement.skillText[2].text = Google2u.SkillDescription.Instance.GetRow((Google2u.SkillDescription.rowIds)LanguageManager.instance.ReturnCurrentLanguage())._Cataclysm1
            + " <color=#33C1EE>" + (100 * (tapDamagMultipler+ skillCurrentLevel)).ToString() + "%</color> " + Google2u.SkillDescription.Instance.GetRow((Google2u.SkillDescription.rowIds)LanguageManager.instance.ReturnCurrentLanguage())._Cataclysm2;

    }
    void AnimationAndScreenShake()
    {
        Camera.main.GetComponent<cameraShake>().Shake(0.01f, 0.2f);
    }
    public void WriteObjectState()
    {
        base.WriteObjectState(skillName);
    }
    public void ReadObjectState()
    {
        base.ReadObjectState(skillName);
    }
}
