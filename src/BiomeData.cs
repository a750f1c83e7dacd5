/*
 * Describes a biome as a ScriptableObject asset: a floor prefab, optional random floor height
 * capped by maxHeightDiff, spawn chance percentages, extra floor items and a list of per-cell
 * BlockData entries. Each BlockData stores grid X and Y, a height and string references for a
 * middle item and a visual block, with an mTransform giving that item's position, rotation and
 * scale.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class BiomeData : ScriptableObject {

    [HideInInspector]
    public int LevelSize;

    public string biomeName = "DefaultBiome";
    public bool randomHeightEnabled;
    [Range(0, 0.6f)]
    public float maxHeightDiff;
    public GameObject floorPrefabID;
    public BiomeDensity biomeDensity;
    public List<GameObject> miscFloorItems;

    public List<BlockData> blockDataArray;
}

[System.Serializable]
public class BiomeDensity
{
    [Range(0,100)]
    public int totalChance;

    [Range(0, 100)]
    public int TotalObjectChance1;
    [Range(0,100)]
    public int TotalObjectChance2;
    [Range(0, 100)]
    public int TotalObjectChance3;
    [Range(0, 100)]
    public int TotalObjectChance4;
}

[System.Serializable]
public class BlockData : ScriptableObject
{
    public string middleItem;
    public mTransform middleItemTransform;
    public string visualBlockString;

    public int X;
    public int Y;
    public float height;
}

[System.Serializable]
public class mTransform
{
    public Vector3 pos;
    public Vector3 rotation;
    public Vector3 scale;

    /// <summary>
    /// The constructor is empty, so pos, rotation and scale all start at Vector3 zero, including
    /// scale.
    /// </summary>
    public mTransform()
    {

    }
}
