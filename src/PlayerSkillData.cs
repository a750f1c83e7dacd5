/*
 * Player skill asset holding cooldown, duration, level, unlock cost and level-up condition. It
 * also holds UI sprites for locked, unlocked and glowing states, tap damage and money multipliers,
 * and prefabs for the cast effect and the enemy-hit effect.
 */
using UnityEngine;

[System.Serializable]
public class PlayerSkillData : ScriptableObject {

    public int skillID;
    public string Name = "newSkills";
    public string Description = " ";
    public float skillCoolDown;
    public float skillDuration;
    public float skillLevel = 1;
    public double UnlockCost;
    public int LevelUpCondition;
    public Sprite GUIImage;
    public Sprite GUILockedImage;
    public Sprite GlowGUIImage;
    public Sprite[] unlockedImage;
    public Sprite[] notUnlockedImage;
    public float tapDamageMultipler;
    public float moneyMultipler;

    public GameObject visualPrefab;
    public GameObject visualPrefabEnemyHit;
}
