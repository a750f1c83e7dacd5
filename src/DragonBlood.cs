/*
 * Implements a timed damage buff. InitalizeSkill fixes skillID 3, overrides its defaults from the
 * matching PlayerSkillData asset and calls the base setup. ActivateSkill, also a Photon RPC
 * target, plays the animation, sound and a pooled visual above the player. It then runs
 * DragonBloodCast, which sets the player's dragon buff flag and multiplier and clears the flag
 * after skillDuration seconds of frame time.
 */
using UnityEngine;
using System.Collections;

public class DragonBlood : PlayerSkills {
   
    /// <summary>
    /// Buff multiplier before levels; the asset value replaces it, and each level adds 1.
    /// </summary>
    private float tapDamagMultipler = 2;


    string SkillDataPath = "AssetData/PlayerSkillsData";
    private PlayerSkillData[] LoadSkillDataFromResource()
    {
        return Resources.LoadAll<PlayerSkillData>(SkillDataPath);
    }
    public override void InitalizeSkill(SkillButtonHandler[] handler, int id)
    {
        skillID = 3;
        skillDescription = "Buffs that increases damage";
        skillCurrentLevel = 0;
        skillCoolDown = 180;
        skillDuration = 30;
        skillActivated = false;
        skillUnlockGoldCost = 4.5302e38;
        skillUnlockLevel = 250;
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
                this.tapDamagMultipler = skillData.tapDamageMultipler;
                this.visualPrefab = skillData.visualPrefab;
            }
        }
        
        base.InitalizeSkill(handler,  id);
    }


    [PunRPC]
    public override IEnumerator ActivateSkill(bool rpc)
    {
        // An RPC call bypasses the unlock, refresh and skillActivated checks, so the buff also
        // runs on other users' copies.
        if (skillUnlocked && !_localPlayer.isSkillRefresh || rpc)
        {
            if (!skillActivated || rpc)
            {

                _localPlayer.GetComponent<PlayerAnimation>().animatorBody.Play("DragonB", -1);
                _localPlayer.GetComponent<PlayerAnimation>().animatorArmor.Play("DragonB", -1);
				AudioManager.instance.PlayMiscSound ("dragonB");
                VisualDragonBlood();
                // Yielding the nested enumerator makes this coroutine wait until the buff ends
                // before reaching the base call.
                yield return DragonBloodCast();
            }
        }

        base.ActivateSkill(rpc);
    }

    public override void UpdateText()
    {
        base.UpdateText();

        skillUIElement.skillText[4].text = "+100%";
        skillUIElement.skillText[2].text = Google2u.SkillDescription.Instance.GetRow((Google2u.SkillDescription.rowIds)LanguageManager.instance.ReturnCurrentLanguage())._DragonsBlood1
            + " <color=#33C1EE>" + (100 * (tapDamagMultipler + skillCurrentLevel)).ToString() + "%</color>" + Google2u.SkillDescription.Instance.GetRow((Google2u.SkillDescription.rowIds)LanguageManager.instance.ReturnCurrentLanguage())._DragonsBlood2;

    }
    void VisualDragonBlood()
    {
        Vector3 position = _localPlayer.transform.position;
        // Spawns the visual half a unit above the player's position.
        position.y = _localPlayer.transform.position.y + 0.5f;

        // Rotation is always fixed at (0, 90, 0); the player's own rotation is not used.
        Vector3 rotation = new Vector3(0, 90, 0);

        ObjectPooling.instance.GetObject(visualPrefab.name, position,
                                           rotation);
    }
    IEnumerator DragonBloodCast()
    {
        _localPlayer._newPlayer.isDragonBuff = true;

        float duration = skillDuration;

        // Example: multiplier 2 at level 4 sets 6, shown by UpdateText as 600%.
        _localPlayer._newPlayer.dragonBuffMultipler = (tapDamagMultipler + skillCurrentLevel );

        // Counts down by frame time rather than WaitForSeconds. With skillDuration 30 the flag
        // stays set for about 30 s of frames.
        while (duration > 0)
        {
            yield return null;
            duration -= Time.deltaTime;
        }
        _localPlayer._newPlayer.isDragonBuff = false;
    }
    /// <summary>
    /// The save file name comes from skillName, which is looked up in the current language.
    /// </summary>
    public void WriteObjectState()
    {
        base.WriteObjectState(skillName);
    }
    public void ReadObjectState()
    {
        base.ReadObjectState(skillName);
    }
}
