/*
 * Drives level progression and its saved state. Each level uses an entry of levelOrder, which
 * supplies a random ring setup, the regular monsters and the boss. getNewMonster hands out ten
 * regular monsters before the boss. NextLevel advances to the next entry, in order at first and at
 * random once the level reaches randomLevelsAfterLevel, and nextScene picks the scene index to
 * fade into, one higher at night. Progress is saved through ISaveable, shared over Photon as the
 * level number, and reset by the "Reborn" event.
 */
using System;
using System.IO;
using UnityEngine;
using Google2u;

[System.Serializable]
public class LevelManager : MonoBehaviour, ISaveable {
	/// <summary>
	/// _currentLevel counts levels since the last reborn, starting at 1; currentLevelNumber is the
	/// index into levelOrder and wraps.
	/// </summary>
	private int _currentLevel = 1;
	private int _HighestLevel = 0;

	public int CurrentScene = 0;

	public int currentReborn = 0;

	public int randomLevelsAfterLevel = 7;

	private int lastMonsterIndex;

	private int _monsterCount = 0;

	public bool randomLevelOn = false;

	public LevelData[] levelOrder;

	/// <summary>
	/// Previous, current and upcoming indices into levelOrder; a previous index of -1 means no
	/// level has been advanced yet.
	/// </summary>
	private int currentLevelNumber;
	private int preLevelNumber = -1;
	private int nextLevelNumber = 1;

	private RingSetup currentLevelBiome;

	public Transform[] biomeRingTransforms;

	private MonsterData[] currentLevelMonsterDataArray;

	private MonsterData currentLevelBossMonster;

	private static LevelManager _instance;

	public int currentLevel {
		get {
			return _currentLevel;
		}
	}

	public int HighestLevel {
		get {
			return _HighestLevel;
		}
		// Only raises the stored value, so assigning 40 and then 25 leaves 40.
		set {
			if (value > _HighestLevel) {
				_HighestLevel = value;
			}
		}
	}

	/// <summary>
	/// Uses the device's local hour: 8 through 18 counts as day, any other hour as night.
	/// </summary>
	public bool SpawnNightTime {
		get {
			if (System.DateTime.Now.Hour > 7 && System.DateTime.Now.Hour < 19) {
				return false;
			} else {
				return true;
			}
		}
	}

	public int monsterCount {
		get {
			return _monsterCount;
		}
	}

	public int _currentLevelNumber {
		get {
			return currentLevelNumber;
		}
		set {
			currentLevelNumber = value;
		}
	}

	public Animator animator {
		get {
			return GetComponent<Animator> ();
		}
	}

	public static LevelManager instance {
		get {
			if (_instance == null) {
				GameObject go = new GameObject ("LevelManager");
				go.AddComponent<LevelManager> ();
			}
			return _instance;
		}
	}

	public void OnLevelWasLoaded(int level) {
		setNewBiome ();
	}

	/// <summary>
	/// At Awake currentLevelNumber still holds its default of 0, so the first levelOrder entry is
	/// set up; levelOrder needs at least one entry.
	/// </summary>
	void Awake() {
		_instance = this;
		InitalizeLevelData (levelOrder [currentLevelNumber]);
	}

	public void InitializeCurrentLevel() {
		if (randomLevelOn) {
			InitalizeLevelData (levelOrder [currentLevelNumber]);
		} else {
			InitalizeLevelData (levelOrder [currentLevelNumber]);
		}
	}

	private void InitalizeLevelData(LevelData level) {
		// The int overload of Random.Range leaves out its upper bound, so any biome in levelBiome
		// can be picked, and an array of one gives index 0.
		currentLevelBiome = level.levelBiome[UnityEngine.Random.Range(0, level.levelBiome.GetLength(0))];
		currentLevelMonsterDataArray = level.MonstersInLevel;
		currentLevelBossMonster = level.BossMonster;

		// In singleplayer, level 300 or more enables the reborn button and anything lower disables
		// it, and the highest level is reported to the leaderboard each time a level is set up.
		if(GameManager.instance._gameState == GameState.SINGLEPLAYER) {
			if (_currentLevel >= 300) {
				EventManager.TriggerEvent("EnableRebornButton");
			} else {
				EventManager.TriggerEvent("DisableRebornButton");
			}
			GoogleApiManager.ReportScoreToLeaderBoard(_HighestLevel);
		}
	}

	/// <summary>
	/// Shifts the three indices along one step, then picks the new upcoming one: the next index in
	/// order, or a random index other than the one that just became current, wrapping to 0 past the
	/// end. With five entries, -1, 0, 1 in order become 0, 1, 2, and 1, 2, 4 become 2, 4, 0.
	/// </summary>
	private void preGenerateRandomLevel() {
		preLevelNumber = currentLevelNumber;
		currentLevelNumber = nextLevelNumber;
		if (!randomLevelOn) {
			nextLevelNumber++;
		} else {
			int newRandom;
			do {
				newRandom = UnityEngine.Random.Range(0, levelOrder.Length);
			} while (newRandom == nextLevelNumber);

			nextLevelNumber = newRandom;
		}
		if (nextLevelNumber >= levelOrder.Length) {
			nextLevelNumber = 0;
		}
		FindObjectOfType<BiomePreview> ().BiomePreviewUI (preLevelNumber, currentLevelNumber, nextLevelNumber);
	}

	/// <summary>
	/// The owner sends _currentLevel and other clients overwrite theirs with the received int, so
	/// both sides keep this one-value order.
	/// </summary>
	private void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info) {
		if (stream.isWriting) {
			stream.SendNext(_currentLevel);
		} else {
			_currentLevel = (int)stream.ReceiveNext();
		}
	}

	/// <summary>
	/// Multiplayer only cycles currentLevelNumber, while singleplayer also raises the high score,
	/// updates the three-entry preview and plays the unlock animation; both reset the monster
	/// counter before the new entry is set up.
	/// </summary>
	public void NextLevel() {
		_currentLevel++;
		if (GameManager.instance._gameState == GameState.MULTIPLAYER) {
			currentLevelNumber++;
			if (currentLevelNumber >= levelOrder.Length) {
				currentLevelNumber = 0;
			}
		} else if (GameManager.instance._gameState == GameState.SINGLEPLAYER) {
			HighestLevel = _currentLevel;
			preGenerateRandomLevel ();
			StartCoroutine (FindObjectOfType<MainUIControlScript> ().UnlockAnimation ());
		}
		_monsterCount = 0;

		// turn on random level generation after going through one cycle of the level data arrary
		if (_currentLevel >= randomLevelsAfterLevel && GameManager.instance._gameState == GameState.SINGLEPLAYER) {
			// The upcoming index was already chosen above, so random order first affects the
			// following NextLevel; nothing here turns it off again.
			randomLevelOn = true;
		}
		InitializeCurrentLevel ();
	}

	/// <summary>
	/// Multiplayer always gets the boss. Otherwise calls one to ten advance the counter and return
	/// regular monsters, and the eleventh and later return the boss until NextLevel resets it; a
	/// retry after a failed boss leaves the counter alone and returns a regular monster.
	/// </summary>
	public MonsterData getNewMonster(bool failedBoss) {
		if (GameManager.instance._gameState == GameState.MULTIPLAYER) {
			return currentLevelBossMonster;
		}
		if (!failedBoss) {
			// count 10 non consecutive monsters
			_monsterCount++;
			if (_monsterCount > 10) {
				return currentLevelBossMonster;
			}
		}

		// With more than one monster, indices are redrawn until one differs from the last pick, so
		// no monster comes twice in a row; a single monster repeats.
		int index = UnityEngine.Random.Range(0, currentLevelMonsterDataArray.Length);
		if (currentLevelMonsterDataArray.Length > 1)    {
			while (index == lastMonsterIndex) {
				index = UnityEngine.Random.Range(0, currentLevelMonsterDataArray.Length);
			}
		} else if (currentLevelMonsterDataArray.Length == 0) {
			Debug.LogError ("Monster array empty!");
		}
		lastMonsterIndex = index;
		return currentLevelMonsterDataArray[index];
	}

	private void removeCurrentBiome() {
		foreach (Transform ring in biomeRingTransforms) {
			if (ring.childCount > 0) {
				foreach (Transform child in ring) {
					Destroy(child.gameObject);
				}
			}
		}
	}

	/// <summary>
	/// Moves the children of "LevelVisuals" into the rings in order: each move takes GetChild(0)
	/// out of LevelVisuals, so the next pass finds the following child. With three rings and two
	/// children, ring 2 stays empty.
	/// </summary>
	public void setNewBiome() {
		if (GameManager.instance._gameState == GameState.MULTIPLAYER) {
			return;
		}
		Transform levelVisTransforms;

		do {
			levelVisTransforms = GameObject.Find("LevelVisuals").transform;
		}
		while (levelVisTransforms == null);

		for (int i = 0; i < currentLevelBiome.rings.Length; i++) {
			if (levelVisTransforms.childCount > 0) {
				Transform child = levelVisTransforms.GetChild (0);
				child.transform.parent = biomeRingTransforms [i];
			}
		}
	}

	/// <summary>
	/// Scene indices step by two per level; in random order they are recomputed as 2 + 2 ×
	/// currentLevelNumber, so index 3 gives scene 8, or scene 9 at night.
	/// </summary>
	public void nextScene() {
		if (GameManager.instance._gameState == GameState.MULTIPLAYER) {
			return;
		}
		CurrentScene += 2;
		removeCurrentBiome ();
		if (randomLevelOn) {
			CurrentScene = 2 + 2 * currentLevelNumber;
		}
		if (SpawnNightTime) {
			StartCoroutine (GetComponent<SceneFadeInOut> ().FadeInAnimation (CurrentScene + 1, currentLevelNumber));
		} else {
			StartCoroutine (GetComponent<SceneFadeInOut> ().FadeInAnimation (CurrentScene, currentLevelNumber));
		}
	}

	public int getCurrentLevel {
		get {
			return _currentLevel;
		}
		set {
			_currentLevel = value;
		}
	}

	/// <summary>
	/// The boss coins that the reborn panel shows, level × (1 + bonus); Reborn keeps them before it
	/// resets the level, for Player.Reborn, which hears "Reborn" after LevelManager.
	/// </summary>
	public float rebornReward;

	/// <summary>
	/// Integer division steps the bonus up once per full hundred levels: level 350 gives 3, so 0.3,
	/// and a reborn reward of 350 × 1.3 = 455.
	/// </summary>
	public float tempRebornBonus {
		get {
			return 0.1f * (currentLevel / 100); // 10 / 100
		}
	}

	/// <summary>
	/// Writes ten ints and one bool in a fixed order that ReadObjectState must match field for
	/// field; multiplayer is not saved.
	/// </summary>
	public void WriteObjectState() {  //called on pause
		if (GameManager.instance._gameState == GameState.MULTIPLAYER) {
			return;
		}
		using (FileStream fs = File.OpenWrite(Utils.filePath ("LevelData.dat"))) {
			BinaryWriter w = new BinaryWriter (fs);
			w.Write(_currentLevel);
			w.Write(_HighestLevel);
			w.Write(currentReborn);
			w.Write(CurrentScene);
			w.Write(lastMonsterIndex);
			w.Write(_monsterCount);
			w.Write (randomLevelsAfterLevel);
			w.Write(randomLevelOn);
			w.Write (currentLevelNumber);
			w.Write (preLevelNumber);
			w.Write (nextLevelNumber);
		}
	}

	/// <summary>
	/// A missing file leaves every field as it is.
	/// </summary>
	public void ReadObjectState() { //called on resume
		if (GameManager.instance._gameState == GameState.MULTIPLAYER) {
			return;
		}
		if (File.Exists (Utils.filePath("LevelData.dat"))) { 
			using (FileStream fs = File.OpenRead(Utils.filePath("LevelData.dat"))) {
				BinaryReader br = new BinaryReader (fs);
				_currentLevel = br.ReadInt32();
				_HighestLevel = br.ReadInt32();
				currentReborn = br.ReadInt32();
				CurrentScene = br.ReadInt32();
				lastMonsterIndex = br.ReadInt32();
				_monsterCount = br.ReadInt32();
				randomLevelsAfterLevel = br.ReadInt32();
				randomLevelOn = br.ReadBoolean();
				currentLevelNumber = br.ReadInt32();
				preLevelNumber = br.ReadInt32();
				nextLevelNumber = br.ReadInt32();
			}
			//minus one to compensate for when this is called on initializing
			if(monsterCount != 0) {
				_monsterCount--;
			}
			// Stepping back two means the next nextScene call, which adds two, lands on the saved
			// scene again; at 0 it stays.
			if (CurrentScene != 0) {
				CurrentScene -= 2;
			}
			if (preLevelNumber != -1) {
			FindObjectOfType<BiomePreview> ().BiomePreviewUI (preLevelNumber, currentLevelNumber, nextLevelNumber);
			}
		}
	}
	void OnEnable() {
		EventManager.StartListening ("Reborn", Reborn);
	}

	void OnDisable() {
		EventManager.StopListening ("Reborn", Reborn);
	}

	/// <summary>
	/// Computes the reward before the level is reset, then returns the level, monster count,
	/// levelOrder indices and scene to their starting values. HighestLevel, currentReborn and
	/// randomLevelOn are left as they were.
	/// </summary>
	public void Reborn() {
		rebornReward = currentLevel * (1f + tempRebornBonus);
		_currentLevel = 1;
		_monsterCount = 0;
		currentLevelNumber = 0;
		preLevelNumber = -1;
		nextLevelNumber = 1;
		CurrentScene = 0;

		foreach (TransitionToNextScene tNext in FindObjectsOfType<TransitionToNextScene>())  {
			Destroy (tNext.gameObject);
		}
		// Saving and reading back stores the reset state. With monster count 0, scene 0 and
		// previous index -1, the read-side adjustments change nothing before the main scene
		// reloads.
		WriteObjectState ();
		ReadObjectState ();
		UnityEngine.SceneManagement.SceneManager.LoadScene ("_Main");
	}
}
