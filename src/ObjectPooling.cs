/*
 * Keeps a scene-wide pool of prefab instances, matched by name. Setup builds one inactive list and
 * one holder object per prefab entry. GetObject hands out a pooled instance, or a new one when the
 * list is empty, and PoolObject takes instances back by name. That name match is why new copies
 * have "(Clone)" stripped.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class ObjectPooling : MonoBehaviour
{
	public bool isEditorMode;
	static ObjectPooling _instance;
	[SerializeField]
	public ObjectPoolingData ObjectPoolData;
	[SerializeField]
	PooledObject[] objectPrefabs;
	[SerializeField]
	List<GameObject>[] objectPools;
	[SerializeField]
	GameObject[] pools;
	[SerializeField]
	GameObject poolHolder;

	/// <summary>
	/// Falls back to finding an object named PoolManager when Awake has not yet set the instance.
	/// </summary>
	public static ObjectPooling instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = GameObject.Find("PoolManager").GetComponent<ObjectPooling>();
			}
			return ObjectPooling._instance;
		}
	}

	void Awake()
	{
		ObjectPooling._instance = this;
		InitializePool();
	}

	/// <summary>
	/// Destroys any first child immediately before building a new holder, so repeated
	/// initialization replaces it instead of adding another.
	/// </summary>
	void InitPoolHolder()
	{
		if (transform.childCount > 0)
		{
			DestroyImmediate(transform.GetChild(0).gameObject);
		}
		poolHolder = new GameObject("Pools");
		poolHolder.transform.parent = transform;
	}

	void InitPoolData()
	{
		objectPrefabs = ObjectPoolData.objectPrefabs;
	}

	void InitializePools()
	{
		// Both arrays are indexed like objectPrefabs, so pool i, list i and prefab i belong
		// together.
		objectPools = new List<GameObject>[objectPrefabs.Length];
		pools = new GameObject[objectPrefabs.Length];
		//OBJECT POOLING
		for (int i = 0; i < objectPrefabs.Length; ++i)
		{
			PooledObject prefab = objectPrefabs[i];
			GameObject pool = new GameObject(prefab.Prefab.name + "_Pool");
			pool.transform.parent = poolHolder.transform;
			pools[i] = pool;
			objectPools[i] = new List<GameObject>();

			//Instantiate inital pool size
			for (int preInit = prefab.initialPoolSize, j = 0; j < preInit; j++)
			{
				var obj = Instantiate(prefab.Prefab);
				// Named exactly like the prefab so PoolObject can match it.
				obj.name = prefab.Prefab.name;
				PoolObject(obj);
			}
		}
	}

	/// <summary>
	/// An object whose name matches no prefab is left as it is, still active.
	/// </summary>
	public void PoolObject(GameObject obj)
	{
		for (int i = 0; i < objectPrefabs.Length; ++i)
		{
			if (objectPrefabs[i].Prefab.name == obj.name)
			{
				obj.SetActive(false); // disable 
				obj.transform.SetParent(pools[i].transform);
				obj.transform.position = new Vector3(-50, -50, -50); // Teleport obj to holding area
				objectPools[i].Add(obj); // Add object to pool
				return;
			}
		}
	}

	public GameObject GetObject(string id, Transform transform)
	{
		GameObject result = GetObject(id, Vector3.zero, Vector3.zero);
		result.transform.SetParent(transform, false);
		result.transform.localPosition = Vector3.zero;
		result.transform.localEulerAngles = Vector3.zero;
		result.transform.localScale = Vector3.one;

		return result;
	}

	//used for objects that are pre-loaded in game, very likely to be called everytime user taps the screen
	public GameObject GetObject(string id, Vector3 pos, Vector3 rotation)
	{
		// This walks ObjectPoolData.objectPrefabs but indexes objectPools; the two line up because
		// InitPoolData copies that array.
		for (int i = 0; i < ObjectPoolData.objectPrefabs.Length; ++i)
		{
			PooledObject prefab = ObjectPoolData.objectPrefabs[i];
			if (prefab.Prefab.name == id)
			{
				// In edit mode every call instantiates, and nothing is taken from the lists.
				if (isEditorMode)
				{
					var obj = Instantiate(prefab.Prefab);
					obj.transform.position = pos;
					obj.transform.eulerAngles = rotation;
					obj.name = obj.name.Replace("(Clone)", string.Empty);
					return obj;
				}
				else
				{
					if (objectPools[i].Count > 0)
					{
						// Takes the front of the list; objects returned by PoolObject go to the
						// back.
						GameObject retObject = objectPools[i][0];
						objectPools[i].RemoveAt(0);
						retObject.transform.SetParent(null, false);
						retObject.SetActive(true);
						retObject.transform.position = pos;
						retObject.transform.eulerAngles = rotation;
						return retObject;
					}
					else
					{
						var obj = Instantiate(prefab.Prefab);
						obj.transform.position = pos;
						obj.transform.eulerAngles = rotation;
						obj.name = obj.name.Replace("(Clone)", string.Empty);
						return obj;
					}
				}
			}            
		}      
		// Null when no prefab has that name.
		return null;
	}

	public GameObject GetObject(string id)
	{
		for (int i = 0; i < objectPrefabs.Length; ++i)
		{
			PooledObject prefab = objectPrefabs[i];
			if (prefab.Prefab.name == id)
			{
				// Uses the prefab's own position and rotation as the spawn pose.
				return GetObject(id, prefab.Prefab.transform.position, prefab.Prefab.transform.eulerAngles);
			}
		}
		Debug.Log("Object:" + id.ToString() + " not found!");
		return null;
	}

	public string getName(GameObject obj)
	{
		for (int i = 0; i < objectPrefabs.Length; ++i)
		{
			PooledObject prefab = objectPrefabs[i];
			if (prefab.Prefab.name == obj.name)
			{
				return prefab.Prefab.name;
			}
		}
		Debug.LogError("No Gameobject of name:" + obj.name + " found");
		// Returns the string "NULL", not null, when nothing matches.
		return "NULL";
	}

	public void InitializePool()
	{
		if (_instance == null)
		{
			_instance = this;
		}
		// Order matters: InitializePools reads objectPrefabs and parents new objects under
		// poolHolder, so both must be set first.
		InitPoolData();
		InitPoolHolder();
		InitializePools();
	}
}
