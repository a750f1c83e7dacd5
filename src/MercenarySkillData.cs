/*
 * A serializable mercenary skill entry with 0-to-1 fractions for gold drop, ally damage, hero
 * damage and crit chance, plus a special-skill flag and effect.
 */
using System;
using UnityEngine;

[Serializable]
public class MercenarySkillData {

    public string skillName = "mercSkillName";



    [Range(0, 1)]
    public float GoldDrop;

    [Range(0, 1)]
    public float AllyDamage;

    [Range(0, 1)]
    public float HeroDamage;

    [Range(0, 1)]
    public float CritChance;


    public bool specialSkill;
    public GameObject specialVisualEffect;
}
