/*
 * Implements a channelled multi-hit skill. InitalizeSkill fixes skillID 2, overrides its defaults
 * from the matching PlayerSkillData asset and runs the base setup. ActivateSkill, also a Photon
 * RPC target, plays the animation and waits on CastSkillDuration. That method plays the sound,
 * spawns a pooled portal visual above the player, then deals 20 hits spread across skillDuration.
 * UpdateText shows the per-hit multiplier, which grows by 10 per level.
 */
using UnityEngine;
using System.Collections;

public class GateOfJustice : PlayerSkills {
    
    /// <summary>
    /// Per-hit multiplier before levels, replaced by the asset value.
    /// </summary>
    private float tapDamagMultipler = 10;



    string SkillDataPath = "AssetData/PlayerSkillsData";
    private PlayerSkillData[] LoadSkillDataFromResource()
    {
        return Resources.LoadAll<PlayerSkillData>(SkillDataPath);
    }
    public override void InitalizeSkill(SkillButtonHandler[] handler, int id)
    {
        skillID = 2;
        skillDescription = "Open a portal of flying swords";
        skillCurrentLevel = 0;
        skillCoolDown = 300;
        skillDuration = 20;
        skillActivated = false;
        skillUnlockGoldCost = 1.17828e31;
        skillUnlockLevel = 150;
        skillUnlocked = false;
       

        PlayerSkillData[] skillDatas = LoadSkillDataFromResource();
        foreach (PlayerSkillData skillData in skillDatas)
        {
            if (skillData.skillID == this.skillID)
            {
                this.skillDescription = skillData.Description;
                this.skillCoolDown = skillData.skillCoolDown;
                this.skillUnlockGoldCost = skillData.UnlockCost;
                this.skillUnlockLevel = skillData.LevelUpCondition;
                this.skillGUIGlowImage = skillData.GlowGUIImage;
                this.skillGUIImage = skillData.GUIImage;
                this.skillGUILockedImage = skillData.GUILockedImage;
                this.skillUnlockedImage = skillData.unlockedImage;
                this.skillNotUnlockedImage = skillData.notUnlockedImage;
                this.tapDamagMultipler = skillData.tapDamageMultipler;
                this.visualPrefab = skillData.visualPrefab;
                this.skillDuration = skillData.skillDuration;
            
            }
        }
        
        base.InitalizeSkill(handler, id);

    }
    public override void UpdateText()
    {
        base.UpdateText();

        // Each level adds 10 to the multiplier, shown as +1000%; for example, 10 at level 2
        // displays 3000%.
        skillUIElement.skillText[4].text = "+1000%";

        skillUIElement.skillText[2].text = Google2u.SkillDescription.Instance.GetRow((Google2u.SkillDescription.rowIds)LanguageManager.instance.ReturnCurrentLanguage())._GateofJustice1
            + " <color=#33C1EE>" + (100 * (tapDamagMultipler + skillCurrentLevel * 10)).ToString() + "%</color> " + Google2u.SkillDescription.Instance.GetRow((Google2u.SkillDescription.rowIds)LanguageManager.instance.ReturnCurrentLanguage())._GateofJustice2; 
    }

    [PunRPC]
    public override IEnumerator ActivateSkill(bool rpc)
    {
        if (skillUnlocked && !_localPlayer.isSkillRefresh || rpc)
        {
            if (!skillActivated || rpc)
            {
                _localPlayer.GetComponent<PlayerAnimation>().animatorBody.Play("GateOfJustice", -1);
                _localPlayer.GetComponent<PlayerAnimation>().animatorArmor.Play("GateOfJustice", -1);
                // Always 20 hits, however long skillDuration is. The outer coroutine waits for all
                // of them before the base call.
                yield return CastSkillDuration(skillDuration, 20);
            }
        }
        base.ActivateSkill(rpc);
    }

    void VisualGateOfJustice()
    {
        Vector3 position = _localPlayer.transform.position;
        // The portal spawns 4 units above the player.
        position.y = _localPlayer.transform.position.y + 4;

        Vector3 rotation = _localPlayer.transform.eulerAngles;
        rotation.x = _localPlayer.transform.eulerAngles.x + 300;
        // 0315 is read as decimal 315. The three offsets tilt the portal relative to the player's
        // own rotation.
        rotation.y = _localPlayer.transform.eulerAngles.y + 0315;
        rotation.z = _localPlayer.transform.eulerAngles.z + 40;

        ObjectPooling.instance.GetObject(visualPrefab.name, position,
                                           rotation);
    }

    IEnumerator CastSkillDuration(float duration, int counter)
    {
		
		AudioManager.instance.PlayMiscSound ("gateJ");
        VisualGateOfJustice();
        // Example: duration 20 over 20 hits gives 1 s between hits. The first lands at once and
        // the last at 19 s, with the coroutine ending at 20 s.
        float hitInterval = duration / counter;

        while (counter > 0)
        {
            // Player damage is read afresh on every hit, so changes during the channel apply to
            // later hits.
            Damage playerDmg = _localPlayer._newPlayer.playerTotalDamage();
            playerDmg.damage = playerDmg.damage * (tapDamagMultipler + (skillCurrentLevel * 10));
            // Only the owning client adds each hit to its damage tally.
            if (_localPlayer.photonView.isMine)
            {
                _localPlayer._newPlayer.tempTotalDamageDealt += playerDmg.damage;
            }
            _localMonster.DetectHit(playerDmg, _localPlayer);
            yield return new WaitForSeconds(hitInterval);
            counter--;
        }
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
