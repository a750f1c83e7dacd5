/*
 * Loads every MercenaryData asset from Resources once, keeps them ordered by id, and picks random
 * mercenaries of a given quality rating. RandomMercIDofRating filters by chest type and returns a
 * position in allMercenaries found through getMercIndex. returnRandomMercFromRating returns the
 * data itself. FreeChestMercs and BossChestMercs decide which mercenaries the free and boss chests
 * may give.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Google2u;

public class MercenaryManager : MonoBehaviour {
	private MercenaryData[] _allMercenaries;

	private static MercenaryManager _instance;

	public string MercenaryDataPath = "AssetData/MercenaryData/";

	public MercenaryData[] FreeChestMercs;

	public MercenaryData[] BossChestMercs;

	/// <summary>
	/// Diamond chests draw from every mercenary of the rating, free chests only from those also in
	/// FreeChestMercs, and boss chests from those in either list. With ratings 1, 2, 2, 3 and
	/// rating 2 from a diamond chest, each of the two matching indices has equal chance. An
	/// unlisted chest type returns -1.
	/// </summary>
	public int RandomMercIDofRating(GachaType type, int rating) {
		int returnIndex = -1;
		List<int> listToBeRandomized = new List<int> ();
		switch (type) {
		case GachaType.DiamondChest:
			{
				foreach (MercenaryData data in allMercenaries) {
					if (data.QualityRating == rating) {
						listToBeRandomized.Add (getMercIndex (data.id));
					}
				}
				returnIndex = listToBeRandomized [UnityEngine.Random.Range(0, listToBeRandomized.Count)];
			}
			break;
		case GachaType.FreeChest:
			{
				foreach (MercenaryData data in allMercenaries) {
					if (data.QualityRating == rating && isInMercList(FreeChestMercs, data)) {
						listToBeRandomized.Add (getMercIndex (data.id));				
					}
				}
				returnIndex = listToBeRandomized [UnityEngine.Random.Range(0, listToBeRandomized.Count)];
			}
			break;
		case GachaType.BossChest:
			{
				foreach (MercenaryData data in allMercenaries) {
					if (data.QualityRating == rating) {
						if (isInMercList(FreeChestMercs, data) || isInMercList(BossChestMercs, data)) {
							listToBeRandomized.Add (getMercIndex (data.id));				
						}
					}
				}
				returnIndex = listToBeRandomized [UnityEngine.Random.Range(0, listToBeRandomized.Count)];
					break;
			}
		}
		return returnIndex;
	}

	/// <summary>
	/// Linear search by id; logs an error and returns -1 when nothing matches.
	/// </summary>
	public int getMercIndex(Google2u.MercenaryData.rowIds id) {
		for (int i = 0; i < allMercenaries.Length; i ++) {
			if (id == allMercenaries[i].id) {
				return i;
			}
		}
		Debug.LogError ("NO MERC FOUND WITH THIS ID");
		return -1;
	}

	/// <summary>
	/// Compares ids rather than references and scans the whole list.
	/// </summary>
	private bool isInMercList(MercenaryData[] list, MercenaryData checkfor) {
		bool answer = false;
		foreach (MercenaryData merc in list) {
			if (checkfor.id == merc.id) {
				answer = true;
			}
		}
		return answer;
	}

	/// <summary>
	/// Strips every "M" and parses the rest, so "M12" gives 12; text that does not parse gives 0,
	/// because TryParse writes 0 on failure.
	/// </summary>
	private int idConversion(string id) {
		id = id.Replace ("M", string.Empty);
		int parsedId = -1;
		int.TryParse (id, out parsedId);
		return parsedId;
	}
		
	/// <summary>
	/// Loads on first use, so it works even when read before Awake; the quality sort runs first,
	/// but the id sort after it decides the final order.
	/// </summary>
	public MercenaryData[] allMercenaries {
		get {
			if (_allMercenaries == null) {
				_allMercenaries = SortByQuality(Resources.LoadAll<MercenaryData> (MercenaryDataPath));
				Array.Sort(_allMercenaries, delegate(MercenaryData x, MercenaryData y) {
					return x.id.CompareTo(y.id);
				});
			}
			return _allMercenaries;
		}
	}

	/// <summary>
	/// AddComponent runs Awake immediately, which sets _instance and loads the data, so a new
	/// manager is returned ready; it goes under "_Manager" when found.
	/// </summary>
	public static MercenaryManager instance {
		get {
			if (_instance == null) {
				GameObject go = new GameObject ("MercenaryManager");
				go.AddComponent<MercenaryManager> ();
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
		LoadMercData ();
	}

	private void LoadMercData() {
		if (_allMercenaries == null) {
			_allMercenaries = SortByQuality (Resources.LoadAll<MercenaryData> (MercenaryDataPath));
			Array.Sort(_allMercenaries, delegate(MercenaryData x, MercenaryData y) {
				return x.id.CompareTo(y.id);
			});

			if (_allMercenaries.Length == 0) {
				Debug.LogError ("No weapon data found. Please check the path to WeaponData folder.");
			}
		}
	}

	/// <summary>
	/// Array.Sort with a key array reorders the mercenaries in place by rating, lowest first:
	/// ratings 3, 1, 2 put the one rated 1 first. The same array is returned.
	/// </summary>
	private MercenaryData[] SortByQuality(MercenaryData[] mercDataArray) {
		// Sorting Mechanism by quality, lowest quality first
		int[] qualityRatings = new int[mercDataArray.Length];
		for (int i = 0; i < mercDataArray.Length; i ++) {
			qualityRatings[i] = mercDataArray[i].QualityRating;
		}
		Array.Sort(qualityRatings, mercDataArray);
		return mercDataArray;
	}

	/// <summary>
	/// Ignores the chest lists and returns the data rather than its index.
	/// </summary>
	public MercenaryData returnRandomMercFromRating(int rating) {
		List<MercenaryData> list = new List<MercenaryData> ();
		foreach (MercenaryData merc in allMercenaries) {
			if (merc.QualityRating == rating) {
				list.Add (merc);
			}
		}
		return list[UnityEngine.Random.Range(0, list.Count)];
	}
}
