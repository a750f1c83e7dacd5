/*
 * Builds one grid tile from pooled objects: a large visual under child 5, an optional middle item,
 * and up to four small decorations on the corner spawners. InitialzeBlock lays out a tile from its
 * BlockData and a biome's spawn chances. NewBlock and InitializeBlock only swap the visual.
 * Whatever was placed is handed back to ObjectPooling when the block is disabled, or destroyed at
 * once outside play mode, so children are removed before the block is reused.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Block : MonoBehaviour {
	public bool isImportant;

	[SerializeField]
	public int X;
	[SerializeField]
	public int Y;


	public Transform middleSpawner;

	public Transform[] smallSpawners = new Transform[4];

	private Transform _visualBlock;

	private BlockData data;


	public string BiomeName;




	/// <summary>
	/// Cached on first use; the block must have at least six children, with the visual holder at
	/// index 5.
	/// </summary>
	public Transform visualBlock{

		get{

			if(_visualBlock == null){
				_visualBlock = transform.GetChild(5).transform;
			}

			return _visualBlock;
		}
	}
	

	/// <summary>
	/// The block's height comes from data.height. A named middle item is placed with its stored
	/// local position, rotation and scale. With no middle item, a roll from 1 to 100 must be at or
	/// below biomeDensity.totalChance before any decoration is spawned.
	/// </summary>
	public void InitialzeBlock(BlockData newData, BiomeDensity biomeDensity, List<GameObject> miscItems, int x, int y){
		data = newData;
		X = x;
		Y = y;
		
		//Instantiating the large visual asset
		GameObject g = ObjectPooling.instance.GetObject(data.visualBlockString, visualBlock);
		g.transform.parent = visualBlock;
		g.transform.localPosition = Vector3.zero;
		
		transform.position = new Vector3(transform.position.x, data.height, transform.position.z);

		//Setting the middle item


		if(data.middleItem != string.Empty)
		{
			GameObject mid = ObjectPooling.instance.GetObject(data.middleItem, middleSpawner);
			mid.transform.localPosition = data.middleItemTransform.pos;
			mid.transform.localEulerAngles = data.middleItemTransform.rotation;
			mid.transform.localScale = data.middleItemTransform.scale;
		}
		else if(data.middleItem == string.Empty) {
			int chance = UnityEngine.Random.Range(1,101);
			if(chance <= biomeDensity.totalChance)
			{
				// With all four object chances at zero no roll can succeed: one round, then none.
				bool done = biomeDensity.TotalObjectChance1 + biomeDensity.TotalObjectChance2 + biomeDensity.TotalObjectChance3 + biomeDensity.TotalObjectChance4 <= 0;
				// Each round rolls the four chances in order, and the first success spawns that
				// many decorations (1 to 4). For example, if TotalObjectChance1 is 0 and a roll of
				// 40 is at or below TotalObjectChance2 = 50, two decorations are spawned. If every
				// roll fails, the round repeats.
				do {
					#region Item1.1 Generation

					chance = UnityEngine.Random.Range (1, 101);
					if (chance <= biomeDensity.TotalObjectChance1) {

						SpawnDeco (1, miscItems);
						done = true;
						break;

					}
					#endregion

					#region Item1.2 Generation

					chance = UnityEngine.Random.Range (1, 101);
					if (chance <= biomeDensity.TotalObjectChance2) {

						SpawnDeco (2, miscItems);
						done = true;
						break;
					}

					#endregion

					#region Item1.3 Generation

					chance = UnityEngine.Random.Range (1, 101);
					if (chance <= biomeDensity.TotalObjectChance3) {

						SpawnDeco (3, miscItems);
						done = true;
						break;
					}
					#endregion

					#region Item1.4 Generation

					chance = UnityEngine.Random.Range (1, 101);
					if (chance <= biomeDensity.TotalObjectChance4) {

						SpawnDeco (4, miscItems);
						done = true;
						break;
					}
					#endregion

				} while(!done);
			}
		}
	}

	/// <summary>
	/// Makes at most five tries, each at a random one of the four spawners, and only fills spawners
	/// that are still empty. So fewer than count items can be placed: with count 3 and two picks
	/// landing on the same spawner in five tries, only two may appear.
	/// </summary>
	private void SpawnDeco(int count, List<GameObject> miscItems)
	{

		int loop = 0;

		do {


			int spawnerIndex = UnityEngine.Random.Range (0, 4);

			if (smallSpawners [spawnerIndex].childCount == 0) {
				int miscPick = UnityEngine.Random.Range (0, miscItems.Count);
				GameObject small = ObjectPooling.instance.GetObject (miscItems [miscPick].name, smallSpawners [spawnerIndex]);

				// The yaw is 0 to 6 times 45, which gives 0 to 270 degrees in steps of 45, since
				// the int upper bound is exclusive. X and Z are copied from the block itself.
				small.transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, UnityEngine.Random.Range (0, 7) * 45, transform.localEulerAngles.z);

				count--;
			}

			loop++;
		} while(count > 0 && loop < 5);


	}

	/// <summary>
	/// Replaces data with an empty BlockData, then matches the pooled visual's world position and
	/// rotation to the holder before parenting it.
	/// </summary>
	public void InitializeBlock(GameObject defaultVisual){
		GameObject g = ObjectPooling.instance.GetObject(defaultVisual.name, visualBlock);
		data = new BlockData();

		g.transform.position = visualBlock.position;
		g.transform.eulerAngles = visualBlock.eulerAngles;
		g.transform.parent = visualBlock;

	}

	/// <summary>
	/// The fresh data keeps the block's grid coordinates and the visual's prefab name along with
	/// the biome name.
	/// </summary>
	public void NewBlock(GameObject newBlock, string biomeName){
		data = new BlockData();
		data.X = X;
		data.Y = Y;
		
		//Instantiating the large new visual asset
		GameObject g = ObjectPooling.instance.GetObject(newBlock.name, Vector3.zero, Vector3.zero);
		g.transform.parent = visualBlock;
		g.transform.localPosition = Vector3.zero;
		this.BiomeName = biomeName;
		data.visualBlockString = newBlock.name;
	}

	private mTransform getmTransform(Vector3 pos, Vector3 rotation, Vector3 scale){
		return new mTransform { pos = pos, rotation = rotation, scale = scale};
	}

	public void OnDisable()
	{

		CleanOutChildrenJunk ();
	}

	/// <summary>
	/// Removes only the first child of each slot. In play mode it goes back to the pool; in the
	/// editor it is destroyed at once.
	/// </summary>
	public void CleanOutChildrenJunk()
		{

		if (Application.isPlaying) {

				ObjectPooling pool = ObjectPooling.instance;


				if (middleSpawner.childCount > 0) {
					
					pool.PoolObject (middleSpawner.transform.GetChild (0).gameObject);
				
			
				}

				foreach (Transform spawner in smallSpawners)
				{
					if (spawner.childCount > 0) {
				
						pool.PoolObject (spawner.transform.GetChild (0).gameObject);
				
					}
				}


				if (visualBlock.childCount > 0) {
				
					pool.PoolObject (visualBlock.transform.GetChild (0).gameObject);
				
			
				}
			} 
			else 
			{

				if (middleSpawner.childCount > 0) {
				
		
					DestroyImmediate (middleSpawner.transform.GetChild (0).gameObject);
				
			
				}

				foreach (Transform spawner in smallSpawners) {
					if (spawner.childCount > 0) {
				
				
						DestroyImmediate (spawner.transform.GetChild (0).gameObject);
				
					}
				}


				if (visualBlock.childCount > 0) {
				
			 
				 
			
					DestroyImmediate (visualBlock.transform.GetChild (0).gameObject);
			
				}
			}
		}

		/// <summary>
		/// Red marks an important block and yellow any other, drawn one unit above its position.
		/// </summary>
		public void OnDrawGizmos(){
		if(isImportant == true)
		{
			Gizmos.color = Color.red;
			Vector3 pos = transform.position; 
			pos.y++;
			Gizmos.DrawSphere(pos, 0.4f);
		}
		else{
			Gizmos.color = Color.yellow; 
			Vector3 pos = transform.position; 
			pos.y++;
			Gizmos.DrawSphere(pos, 0.4f);
		}
	}
	}
