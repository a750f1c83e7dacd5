/*
 * Implements a delayed heavy strike. InitalizeSkill fixes skillID 4 and overrides its defaults,
 * including a second hit visual, from the matching PlayerSkillData asset, then runs the base
 * setup. ActivateSkill, also reached as a Photon RPC, waits on FinalCycloneCast. That method plays
 * the cast sound, visual and animation, waits three seconds, then spawns the hit visual on the
 * monster and deals one hit. Damage and the displayed percentage use the same formula: multiplier
 * plus 20 per level.
 */
using UnityEngine;
using System.Collections;

public class FinalCyclone : PlayerSkills {


    /// <summary>
    /// Starting multiplier, replaced by the asset's value; each level adds 20 to it.
    /// </summary>
    private float tapDamageMultipler = 100;


    string SkillDataPath = "AssetData/PlayerSkillsData";
    private PlayerSkillData[] LoadSkillDataFromResource()
    {
        return Resources.LoadAll<PlayerSkillData>(SkillDataPath);
    }
    public override void InitalizeSkill(SkillButtonHandler[] handler, int id)
    {
        skillID = 4;
        skillDescription = "Evil cleansing slash that deals 10000% Base Damage.";
        skillCurrentLevel = 0;
        // 600 seconds until the asset value replaces it.
        skillCoolDown = 120 * 5;
        skillDuration = 10;
        skillActivated = false;
        skillUnlockGoldCost = 7.65591e48;
        skillUnlockLevel = 400;
        skillUnlocked = false;
      

        PlayerSkillData[] skillDatas = LoadSkillDataFromResource();
        foreach (PlayerSkillData skillData in skillDatas)
        {
            if (skillData.skillID == this.skillID)
            {
                this.skillDescription = skillData.Description;
                this.skillCoolDown = skillData.skillCoolDown;
                this.skillDuration = skillData.skillDuration;
                this.skillUnlockGoldCost = skillData.UnlockCost;
                this.skillUnlockLevel = skillData.LevelUpCondition;
                this.skillGUIGlowImage = skillData.GlowGUIImage;
                this.skillGUIImage = skillData.GUIImage;
                this.skillGUILockedImage = skillData.GUILockedImage;
                this.skillUnlockedImage = skillData.unlockedImage;
                this.skillNotUnlockedImage = skillData.notUnlockedImage;
                this.tapDamageMultipler = skillData.tapDamageMultipler;
                this.visualPrefab = skillData.visualPrefab;
                // Only this skill loads visualPrefabHit, which VisualFinalCycloneEnemyHit spawns.
                this.visualPrefabHit = skillData.visualPrefabEnemyHit;
            }
        }
        
        base.InitalizeSkill(handler, id);
    }



    public override void UpdateText()
    {
        base.UpdateText();

        // Each level adds 20 to the multiplier, that is 2000% more damage, which this label shows.
        skillUIElement.skillText[4].text = "+2000%";
        // Example: multiplier 100 at level 2 gives (100 + 40) * 100 = 14000%.
        skillUIElement.skillText[2].text = Google2u.SkillDescription.Instance.GetRow((Google2u.SkillDescription.rowIds)LanguageManager.instance.ReturnCurrentLanguage())._FinalJudgement1
            + " <color=#33C1EE>" + ((tapDamageMultipler + (skillCurrentLevel * 20) ) * 100).ToString() + "%</color> " + Google2u.SkillDescription.Instance.GetRow((Google2u.SkillDescription.rowIds)LanguageManager.instance.ReturnCurrentLanguage())._FinalJudgement2; ;
    }

    [PunRPC]
    public override IEnumerator ActivateSkill(bool rpc)
    {
        if (skillUnlocked && !_localPlayer.isSkillRefresh || rpc)
        {
            if (!skillActivated || rpc)
            {
                // The outer coroutine waits the full three-second cast before calling the base
                // method.
                yield return(FinalCycloneCast());

            }
        }

        base.ActivateSkill(rpc);
    }

    void VisualFinalCyclone()
    {
        Vector3 position = _localPlayer.transform.position;
        // The cast visual sits 0.2 units above the player and takes the player's rotation.
        position.y = _localPlayer.transform.position.y + 0.2f;

        ObjectPooling.instance.GetObject(visualPrefab.name, position,
                                           _localPlayer.transform.eulerAngles);
    }
    void VisualFinalCycloneEnemyHit()
    {
        Vector3 position = _localMonster.transform.position;

        ObjectPooling.instance.GetObject(visualPrefabHit.name, position,
                                           _localMonster.transform.eulerAngles);
    }
    IEnumerator FinalCycloneCast()
    {
		AudioManager.instance.PlayMiscSound ("finalJC");
        VisualFinalCyclone();
        _localPlayer.GetComponent<PlayerAnimation>().animatorBody.Play("FinalJudgement", -1);
        _localPlayer.GetComponent<PlayerAnimation>().animatorArmor.Play("FinalJudgement", -1);

        // Damage is applied only after this wait, so the hit lands three seconds after activation
        // and uses the player's damage at that moment.
        yield return new WaitForSeconds(3.0f);
		AudioManager.instance.PlayMiscSound ("finalJT");
        VisualFinalCycloneEnemyHit();

        Damage playerDmg = _localPlayer._newPlayer.playerTotalDamage();
        playerDmg.damage = playerDmg.damage * (tapDamageMultipler + (skillCurrentLevel * 20));
        // Only the owning client adds to its damage tally; copies run for other users skip this.
        if (_localPlayer.photonView.isMine)
        {
            _localPlayer._newPlayer.tempTotalDamageDealt += playerDmg.damage;
        }
        _localMonster.DetectHit(playerDmg, _localPlayer);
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
