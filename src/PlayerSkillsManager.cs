/*
 * Loads every PlayerSkillData asset from Resources at Awake and builds the skill interface for the
 * local player. In singleplayer it sets up the tap level-up button and, in debug builds only, the
 * cheat button. It then adds one empty child object per skill, named after it.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerSkillsManager : MonoBehaviour {
	private PlayerSkillData[] _allSkills;

	private static PlayerSkillsManager _instance;

	public string SkillDataPath = "AssetData/PlayerSkillsData";

	public SkillButtonHandler levelUpHandler;
	public SkillButtonHandler descriptionHandler;
	public SkillButtonHandler activateHandler;

	private GameObject[] _playerSkills;

	public CheatScript cheatButton;

	public TapDamageHandler tapLevelUpButton;

	/// <summary>
	/// Returns the array cached by LoadSkillData, which is null until Awake has run.
	/// </summary>
	public PlayerSkillData[] allSkills() {
		return _allSkills;
	}

	public static PlayerSkillsManager instance {
		get {
			if (_instance == null) {
				GameObject go = new GameObject ("SkillManager");
				go.AddComponent<PlayerSkillsManager> ();
				GameObject managerGO = GameObject.Find ("_Manager");
				if (managerGO != null) {
					go.transform.parent = managerGO.transform;
				}
			}
			return _instance;
		}
	}

	void Awake() {
		_instance = this;
		LoadSkillData ();
	}

	private void LoadSkillData() {
		if (_allSkills == null) {
			_allSkills = LoadSkillDataFromResource ();
			if (_allSkills.Length == 0) {
				Debug.LogError ("No skill data found. Please check the path to SkillData folder");
			}
		}
	}

	/// <summary>
	/// Reads from Resources on every call rather than returning the cached array.
	/// </summary>
	public PlayerSkillData[] LoadSkillDataFromResource() {
		return Resources.LoadAll<PlayerSkillData> (SkillDataPath);
	}

	public void InitializePlayerSkillGUI(Player localPlayer) {
		_playerSkills = new GameObject[allSkills().Length];

		if (GameManager.instance._gameState == GameState.SINGLEPLAYER) {
			if (Debug.isDebugBuild) {
				cheatButton.SetUp (localPlayer);
			} else {
				cheatButton.gameObject.SetActive (false);
			}
			tapLevelUpButton.SetUp (localPlayer);
		}
		// Child i matches allSkills()[i], so the order follows what Resources returned.
		for (int i = 0; i < allSkills ().Length; i ++) {
			_playerSkills [i] = new GameObject ();
			_playerSkills [i].transform.parent = this.gameObject.transform;
			_playerSkills [i].name = allSkills () [i].Name;
		}
	}
}
