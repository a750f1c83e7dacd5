using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Builds the tiled floor for the current biome; runs in edit mode too, so floors can be built and
/// cleared outside play.
/// </summary>
[System.Serializable]
[ExecuteInEditMode]
public class BiomeManager : MonoBehaviour {
	private static BiomeManager _instance;

	/// <summary>
	/// Lazy singleton: AddComponent runs Awake at once, which sets _instance, so the new object is
	/// what gets returned.
	/// </summary>
	public static BiomeManager instance {
		get {
			if (_instance == null) {
				GameObject go = new GameObject("BiomeManager");
				go.AddComponent<BiomeManager>();
			}
			return _instance;
		}
	}

	private void Awake() {
		_instance = this;
	}

	public GameObject baseBlock;

	[SerializeField]
	public BiomeData currentBiome;

	[SerializeField]
	public GameObject[,] TileArray;

	public int[] floorDimensions = new int[2];

	public List<GameObject> spawnedTiles = new List<GameObject>();

	public void SetNewBiome(BiomeData newBiomeData) {
		currentBiome = newBiomeData;
		SpawnFloor();
	}

	/// <summary>
	/// Builds a levelSize by levelSize grid centred on this transform, two units per tile, and
	/// gives every tile the same floor prefab.
	/// </summary>
	public void NewBiome(string newBiomeName, GameObject baseFloor, int levelSize) {
		BiomeData newBiomeData = new BiomeData();
		newBiomeData.biomeName = newBiomeName;
		newBiomeData.floorPrefabID = baseFloor;
		floorDimensions [0] = levelSize;
		floorDimensions [1] = levelSize;
		TileArray = null;
		TileArray = new GameObject[floorDimensions [0], floorDimensions [1]];

		int x, y;
		int offset = 2;
		// for loop that spawns in the tiles based on bioem dimensions
		for (x = 0; x < floorDimensions [0]; x++) {
			for (y = 0; y < floorDimensions [1]; y++) {
				
				// Centres the grid with integer math: for size 4 and offset 2, x=0 gives 0 - 4 + 1
				// = -3 and x=3 gives 3, an even spread around zero.
				GameObject floorTile = Instantiate (baseBlock, new Vector3 (x * offset - (offset * floorDimensions [0] / 2) + offset / 2, 0, y * offset - (offset * floorDimensions [1] / 2) + offset / 2), transform.rotation);
				floorTile.transform.parent = transform;
				spawnedTiles.Add (floorTile);
				TileArray [x, y] = floorTile;
				floorTile.GetComponent<Block> ().X = x;
				floorTile.GetComponent<Block> ().Y = y;
			}
		}

		//for each tile in the tile array, create a new bloack using the floor data for that block
		// Iterates the 2D array row by row, so every tile filled above gets its block set up.
		foreach (GameObject go in TileArray) {
			go.GetComponent<Block> ().NewBlock(newBiomeData.floorPrefabID, newBiomeName);
		}
		currentBiome = newBiomeData;
	}

	/// <summary>
	/// Rebuilds the floor from currentBiome; expects LevelSize, biomeDensity and blockDataArray to
	/// be set on it.
	/// </summary>
	public void SpawnFloor() {
		// removes any blocks that already exist since transitioning to this floor
		if (spawnedTiles.Count > 0) {
			cleanCurrentFloor();
		}

		floorDimensions [0] = currentBiome.LevelSize;
		floorDimensions [1] = currentBiome.LevelSize;
		TileArray = null;
		TileArray = new GameObject[floorDimensions [0], floorDimensions [1]];

		// For race conditions mainly, if the gmae manager finds that the pool mgr doesnt exist it instantiates it
		if (ObjectPooling.instance == null) {
			GameObject.Find ("PoolManager").GetComponent<ObjectPooling> ().InitializePool ();
		}

		int x, y;

		// level generator modified for AssetData based biomes
		BiomeDensity density = currentBiome.biomeDensity;
		// The block data is loaded from Resources once, when the list is missing or empty; after
		// that the biome keeps the cached list. With no block data the default visual is used.
		if (currentBiome.blockDataArray == null || currentBiome.blockDataArray.Count == 0) {
			currentBiome.blockDataArray = new List<BlockData> ();
			BlockData[] AssetDataArray = Resources.LoadAll<BlockData> ("AssetData/BiomeData/ArrayData/" + currentBiome.biomeName + "_Data/");
			foreach (BlockData data in AssetDataArray) {
				currentBiome.blockDataArray.Add (data);
			}
		}
		for (x = 0; x < floorDimensions [0]; x++) {
			for (y = 0; y < floorDimensions [1]; y++) {
				int offset = 2;
				// instantiates the base floor tile
				GameObject floorTile = Instantiate (baseBlock, new Vector3 (x * offset - (offset * floorDimensions [0] / 2) + offset / 2, 0, y * offset - (offset * floorDimensions [1] / 2) + offset / 2), transform.rotation);
				floorTile.transform.parent = transform;
				spawnedTiles.Add (floorTile);

				TileArray [x, y] = floorTile;

				Block tileBlock = TileArray [x, y].GetComponent<Block> ();
				if (currentBiome.blockDataArray.Count == 0) {
					tileBlock.InitializeBlock (currentBiome.floorPrefabID);
				} else {
					tileBlock.InitialzeBlock (returnBlockInArray (currentBiome.blockDataArray, x, y), density, currentBiome.miscFloorItems, x, y);
				}
			}
		}
	}

	/// <summary>
	/// Linear scan that returns the last entry matching x,y; with no match it falls back to the
	/// first entry, so the list must not be empty.
	/// </summary>
	private BlockData returnBlockInArray(List<BlockData> data, int x, int y) {
		// check every block and return the one with x,y coordinates
		BlockData returnblock = data[0];
		foreach (BlockData block in data) {
			if (block.X == x && block.Y == y) {
				returnblock = block;
			}
		}
		return returnblock;

	}

	// function to clean the current floor,
	public void cleanCurrentFloor() {
		// In edit mode children are destroyed outright, since the pool is only used while playing.
		if (!Application.isPlaying) {
			while (transform.childCount > 0) {
				foreach (Transform child in transform) {
					DestroyImmediate (child.gameObject);
				}
				spawnedTiles.Clear ();
			}
		}
		else if (Application.isPlaying) {
			ObjectPooling objPool = ObjectPooling.instance;
			// The outer loop repeats while children remain, so it relies on pooling each tile to
			// detach it from this transform.
			while (transform.childCount > 0) {
				foreach (GameObject go in spawnedTiles) {
					objPool.PoolObject (go);
				}
				spawnedTiles.Clear ();
			}
		}
	}

	/// <summary>
	/// Returns a value in [-maxHeightDiff, maxHeightDiff], clamped to ±0.6, or 0 when random height
	/// is off.
	/// </summary>
	private float randomHeight() {
		float height = UnityEngine.Random.Range (-currentBiome.maxHeightDiff, currentBiome.maxHeightDiff);
		if (currentBiome.randomHeightEnabled) {
			if (height > 0.6f) {
				height = 0.6f;
			}
			if (height < -0.6f) {
				height = -0.6f;
			}
		} else {
			height = 0;
		}
		return height;
	}

	// wave the block height using a sinewave
	private void WaveFloor(float offsetRadian) {
		// Tiles at equal Manhattan distance from the centre share a phase, so the floor ripples
		// outward in rings.
		int centerX = floorDimensions[0] / 2;
		int centerY = floorDimensions[1] / 2;

		if (TileArray == null) {
			return;
		}

		int x, y;
		for (x = 0; x < floorDimensions[0]; x++) {
			for (y = 0; y < floorDimensions[1]; y++) {
				int distanceX = Math.Abs(centerX - x);
				int distanceY = Math.Abs(centerY - y);
				int sum = distanceX + distanceY;
					
					Vector3 tilePosition = TileArray [x, y].transform.position;
					// sum / 2 is integer division, so each pair of neighbouring rings moves
					// together; amplitude is 0.3 units.
					tilePosition.y = (.3f) * Mathf.Cos(offsetRadian + ((sum / 2) * 5));
					TileArray [x, y].transform.position = tilePosition;
			}
		}
	}

	public void RandomBlockHeight() {

	}
}
