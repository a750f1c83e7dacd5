/*
 * Saves and loads every active component that implements ISaveable. Saves run on Escape before the
 * exit panel opens, every 120 seconds in singleplayer, on quit, on losing focus outside
 * multiplayer, and on the "SaveGame" event; "LoadGame" loads and "QuitGame" quits.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections;

public class SaveLoadScript : MonoBehaviour {

	public bool resettingGame = false;
	/// <summary>
	/// Static so other code can tell a save is under way; it is true only while SaveAll runs.
	/// </summary>
	public static bool saving = false;

	public string saveFile = "playerData.dat"; // SINGLEPLAYER SAVE FILE NAME
	public string multiplayerSaveFile = "MultiplayerData.dat"; // MULTIPLAYER SAVE FILE NAME

	void Update() {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			SaveAll();
			EventManager.TriggerEvent ("OpenExitPanel");
		}
	}

	void Awake() {
		Environment.SetEnvironmentVariable ("MONO_REFLECTION_SERIALIZER", "yes");
	}

	void Start () {
		if (GameManager.instance._gameState == GameState.SINGLEPLAYER) {
			StartCoroutine (SaveEvery2min ());
		}
	}

	/// <summary>
	/// Counts down by frame time and saves once the timer drops below zero, then restarts from 120;
	/// at 60 frames per second that is about 7,200 frames between saves.
	/// </summary>
	IEnumerator SaveEvery2min() {
		float time = 120;
		while (true) {
			if (time >= 0) {
				time -= Time.deltaTime;
			} else if (time < 0) {
				SaveAll ();
				time = 120;
			}
			yield return null;
		}
	}

	/// <summary>
	/// Every ISaveable component on each active object writes its own state, so an object with two
	/// saveables gets two calls.
	/// </summary>
	public void SaveAll() {
		saving = true;
		GameObject[] gos = (GameObject[])FindObjectsOfType(typeof(GameObject));
		foreach (GameObject go in gos) {
			if ((go.activeInHierarchy) && (go.GetComponent(typeof(ISaveable)) != null)) {
				foreach (ISaveable saveable in go.GetComponents(typeof(ISaveable))) {
					saveable.WriteObjectState();
				}
			}
		}
		saving = false;
	}

	public void LoadAll() {
		GameObject[] gos = (GameObject[])FindObjectsOfType(typeof(GameObject));
		foreach (GameObject go in gos) {
			if ((go.activeInHierarchy) && (go.GetComponent(typeof(ISaveable)) != null)) {
				foreach (ISaveable saveable in go.GetComponents(typeof(ISaveable))) {
					saveable.ReadObjectState();
				}
			}
		}
	}

	/// <summary>
	/// Waits the given number of seconds, then loads everything.
	/// </summary>
	IEnumerator waitFor(float sec) {
		yield return new WaitForSeconds (sec);
		LoadAll ();
	}

	void OnApplicationQuit() {
		SaveAll();
	}

	void OnApplicationFocus (bool focus)
	{
		if (GameManager.instance._gameState == GameState.MULTIPLAYER) {
			return;
		}
		if (!focus) {
			SaveAll ();
		}
	}

	void OnEnable() {
		EventManager.StartListening ("QuitGame", QuitGame);
		EventManager.StartListening ("SaveGame", SaveAll);
		EventManager.StartListening ("LoadGame", LoadAll);
	}

	void OnDisable() {
		EventManager.StopListening ("QuitGame", QuitGame);
		EventManager.StopListening ("SaveGame", SaveAll);
		EventManager.StopListening ("LoadGame", LoadAll);
		if (GameManager.instance._gameState == GameState.SINGLEPLAYER) {
			StopCoroutine (SaveEvery2min ());
		}
	}

	void QuitGame() {
		Application.Quit ();
	}
}
