/*
 * Mercenary asset that combines inspector-set prefabs, sprites and skill slots with stats read
 * live from Google2u tables. Quality, base damage and taps per second are fetched from the
 * Google2u.MercenaryData row for id on every access. The display name comes from the
 * MercenaryNames row for the current language. SpawnVisual picks one of three prefabs by level and
 * parents the instance under a given transform.
 */
using System;
using Google2u;
using UnityEngine;
using Object = System.Object;

[Serializable]
public class MercenaryData : ScriptableObject {

    public Google2u.MercenaryData.rowIds id;

    public GameObject visual1;
	public GameObject visual2;
    public GameObject visual3;

    public GameObject specialSkillEffect;
    public GameObject normalHitEffect;

	public int LevelUnlock = -1;

    /// <summary>
    /// Starts with three empty slots, which the inspector can resize.
    /// </summary>
    public MercenarySkillData[] Skills = new MercenarySkillData[3];

    [HideInInspector]
    public int QualityRating { get{ return Google2u.MercenaryData.Instance.GetRow(id)._Quality; } }

    [HideInInspector]
    public float BaseDamage { get { return Google2u.MercenaryData.Instance.GetRow(id)._BaseStats; } }
    [HideInInspector]
    public float TapPerSec { get { return Google2u.MercenaryData.Instance.GetRow(id)._TapPerSec; } }


   public string mercenaryName
    {
        // The current language number is cast to a MercenaryNames row id, and the integer value of
        // id selects the column within that row.
        get { return MercenaryNames.Instance.GetRow((MercenaryNames.rowIds)LanguageManager.instance.ReturnCurrentLanguage()).GetStringDataByIndex((int)id); }
    }

    public Sprite[] sprite;

    public Sprite[] spriteAvatar;

    public GameObject SpawnVisual(Transform parent, int level)
    {

        if (visual1 == null)
        {
            // Without visual1, a new empty GameObject is returned without a parent.
            return new GameObject(){ };
        }
        else
        {

            GameObject visual = null;
            // Levels 0 to 299 use visual1, 300 to 599 use visual2, and 600 or more use visual3, so
            // level 450 gets visual2.
            if (level >= 0 && level < 300)
            {
                visual = Instantiate(visual1);
            }
            else if (level >= 300 && level < 600)
            {
                visual = Instantiate(visual2);
            }
            else if (level >= 600)
            {
                visual= Instantiate(visual3);
            }

            visual.transform.parent = parent;
            // Assigning parent keeps the world position, so this centres the visual on the parent
            // in x and z and lifts it one unit above its re-parented local y.
            visual.transform.localPosition = new Vector3(0, visual.transform.localPosition.y + 1, 0);
            // Matches the parent's world rotation, regardless of the prefab's own rotation.
            visual.transform.rotation = parent.transform.rotation;

            return visual;
        }

    }

}
