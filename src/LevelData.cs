/*
 * Level asset listing the monsters that can appear, one boss monster, and ring setups, each an
 * array of ring prefabs.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelData : ScriptableObject {

    public string LevelName = "DefaultLevelName";

    public MonsterData[] MonstersInLevel;
    public MonsterData BossMonster;

    public RingSetup[] levelBiome;
}


[Serializable]
public class RingSetup
{
	public GameObject[] rings;
}
