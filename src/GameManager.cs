/*
 * Tracks whether the session is singleplayer or multiplayer and whether play has begun. Awake
 * turns an unset mode into SINGLEPLAYER. While the manager is enabled, it listens to
 * Monster.OnSpawnMonster, so the first spawn sets GameStart and raises OnGameStarted.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {
	public delegate void GameAction();
	public static event GameAction OnGameStarted;
	
	public GameState _gameState = GameState.NONE;

	public bool GameStart = false;

	private static GameManager _instance;
	/// <summary>
	/// With no instance, AddComponent runs Awake at once, which sets _instance, so the new object
	/// is returned; it is placed under "_Manager" when that object is found.
	/// </summary>
	public static GameManager instance {
		get {
			if (_instance == null) {
				GameObject go = new GameObject ("GameManager");
				go.AddComponent<GameManager> ();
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
		if (_gameState == GameState.NONE) {
			_gameState = GameState.SINGLEPLAYER;
		}
	}

	void Start() {
		CrashLog.CrashReporting.Init("YOUR_CRASH_REPORTING_APP_ID", string.Empty, string.Empty);
		if (_gameState == GameState.MULTIPLAYER) {
			return;
		}
	}

	private void ChooseGameState() {
		if (_gameState == GameState.MULTIPLAYER) {
		} else {

		}
	}

	/// <summary>
	/// Disconnects from Photon first, then loads the named scene, and ends without waiting a frame.
	/// </summary>
	IEnumerator DoSwitchLevel(string level)
	{
		PhotonNetwork.Disconnect ();
		SceneManager.LoadScene (level);
		yield break;
	}

	private void StartGame() {
		// Only the first spawn raises OnGameStarted.
		if (!GameStart) {
			GameStart = true;
			if (OnGameStarted != null) {
				OnGameStarted ();
			}
		}
	}

	void OnEnable() {
		Monster.OnSpawnMonster += StartGame;
	}

	void OnDisable() {
		Monster.OnSpawnMonster -= StartGame;
	}
}
