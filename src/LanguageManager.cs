/*
 * Holds the chosen language as one row id per localization table. SetLanguage casts a single
 * Misc.rowIds value into each table's row enum by its number, so a Misc id of 2 sets every table
 * to its own row 2; the row enums must line up numerically for each table to pick the same
 * language. ReturnCurrentLanguage gives that number back.
 */
using UnityEngine;
using Google2u;

public class LanguageManager : MonoBehaviour {
	private static LanguageManager _instance;
	public static LanguageManager instance {
		get {
			if (_instance == null) {
				GameObject go = new GameObject ("LanguageManager");
				go.AddComponent<LanguageManager> ();
			}
			return _instance;
		}
	}

	void Awake() {
		_instance = this;
	}
	public MercenaryNames.rowIds mercenaryNames;
	public Misc.rowIds misc;
	public Settings.rowIds settings;
	public MercenarySkill1.rowIds mercenarySkill1;
	public MercenarySkill2.rowIds mercenarySkill2;
	public MercenarySkill3.rowIds mercenarySkill3;
	public BiomeNames.rowIds biomeNames;
	public SkillNames.rowIds skillNames;

	public void SetLanguage(Misc.rowIds id) {
		mercenaryNames = (MercenaryNames.rowIds)id;
		misc = id;
		settings = (Settings.rowIds)id;
		mercenarySkill1 = (MercenarySkill1.rowIds)id;
		mercenarySkill2 = (MercenarySkill2.rowIds)id;
		mercenarySkill3 = (MercenarySkill3.rowIds)id;
		biomeNames = (BiomeNames.rowIds)id;
		skillNames = (SkillNames.rowIds)id;
	}

	public int ReturnCurrentLanguage() {
		return (int)misc;
	}

}
