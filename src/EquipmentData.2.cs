using System;
using UnityEngine;

[Serializable]
public class EquipmentData : ScriptableObject
{
    public string Name = "newWeapon";
    public int sortingID;
    public int itemID;

    [Range(0, 4)]
    public int quality;
    public GameObject visualPrefab;
    public GameObject visualPrefab3D;

    [Range(0, 1)]
    public float DamageMultiplerPercent;
    [Range(0, 1)]
    public float GoldMultiplerPercent;

    [Range(0, 15)]
    public int BaseDamageIncrement;

    public Sprite UI;

    public UnlockCondition unlockLevelCondition;
    public UnlockCondition unlockRebornCondition;
    public UnlockCondition unlockGemCondition;

    //returns new specified visual prefab obj
    public GameObject SpawnVisual(Transform parent)
    {
        if (visualPrefab == null)
        {
            return new GameObject("Placeholder")
            {
                transform =
                {
                    parent = parent,
                    localPosition = Vector3.zero,
                    localRotation = Quaternion.identity
                }
            };
        }
        else
        {
            GameObject thisNew = Instantiate(visualPrefab);
            thisNew.transform.parent = parent;
            thisNew.transform.localPosition = Vector3.zero;
            thisNew.transform.localRotation = Quaternion.identity;

            return thisNew;
        }
    }
}
