/*
 * Monster asset with a prefab and boss flag, whose name is read from the MonsterNames row for the
 * current language at column ID.
 */
using System;
using UnityEngine;

[Serializable]
public class MonsterData : ScriptableObject {

	public int ID;
    public string monsterName
    {
        get { return Google2u.MonsterNames.Instance.GetRow((Google2u.MonsterNames.rowIds)LanguageManager.instance.ReturnCurrentLanguage()).GetStringDataByIndex(ID); }
    }
	    public GameObject visualPrefab;
    public bool isBoss;
}
