/*
 * Tracks which weapons, armours and mercs a player has unlocked and how many of each they stack,
 * and saves that state in a fixed binary layout. The constructor takes the armour, weapon and merc
 * lists, sorts the equipment by quality, and builds lists of flags and counts whose indexes match
 * the sorted arrays. Lookups find an item by reference, itemID or sortingID and then read or
 * change the entry at the same index. CheckUnlockArmorAndWeapon unlocks entries whose level or
 * reborn thresholds are met. EquipmentData is the per-item asset, and it also places an item's
 * visual under a parent transform.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

[System.Serializable]
public class EquipmentUnlock{
	
	/// <summary>
	/// Unlock flags and stack counts are parallel lists: entry i belongs to the item at index i of
	/// the sorted weapon or armour array.
	/// </summary>
	public List<bool> _weaponUnlock;
	public List<bool> _armorUnlock;
	public List<Int32> _weaponStackCount;
	public List<Int32> _armorStackCount;

	/// <summary>
	/// LoadEquipmentDataFromResource returns the array it is given, and SortByQuality sorts that
	/// same array in place. Each public sorted array and its private counterpart therefore hold one
	/// shared array. Player stores indexes into these arrays as the equipped IDs, so those IDs
	/// match the unlock list indexes.
	/// </summary>
	public EquipmentData[] sortedIDWeaponArray;
	public EquipmentData[] sortedIDArmorArray;

	private EquipmentData[] sortedWeaponArray;
	private EquipmentData[] sortedArmorArray;


	//for merc save
	public List<MercUnlockData> mercUnlock;
	public MercenaryData[] mercDataList;

	public EquipmentUnlock(EquipmentData[] armor, EquipmentData[] weapon, MercenaryData[] merc){
		_weaponUnlock = new List<bool>();
		_armorUnlock = new List<bool>();
		_weaponStackCount = new List<int>();
		_armorStackCount = new List<int>();

		mercUnlock = new List<MercUnlockData>(); 
		mercDataList = merc;
		//all merc bool is false
		for(int i = 0; i < merc.Length; i++)
		{
			// Every merc starts locked, at level 1, with a stack count of 1 and an upgrade cost of
			// 10. Player.Reborn later sets the level and cost back to these values.
			MercUnlockData mercdata = new MercUnlockData();
			mercdata.isUnlocked = false;
			mercdata.mercLevel = 1;
			mercdata.mercStackCount = 1;
			mercdata.mercUpgradeCost = 10;
			mercUnlock.Add(mercdata);
		}

		//not sorted
		sortedWeaponArray = LoadEquipmentDataFromResource(weapon);
		sortedArmorArray = LoadEquipmentDataFromResource(armor);

		//sort the array based on quality
		sortedIDArmorArray = SortByQuality(armor);
		sortedIDWeaponArray = SortByQuality(weapon);

		for(int i = 0; i < sortedWeaponArray.Length; i++){
			_weaponUnlock.Add(false);
			_weaponStackCount.Add(0);
		}
		for(int i = 0; i < sortedArmorArray.Length; i++){
			_armorUnlock.Add(false);
			_armorStackCount.Add(0);
		}
	}

	/// <summary>
	/// Layout: weapon count, armour count and merc count, then the weapon bools, the armour bools,
	/// the weapon and the armour stack counts, and for each merc a bool, two ints and a double.
	/// ReadObjectState must read them in exactly this order.
	/// </summary>
	public void WriteObjectState(BinaryWriter binaryWriter)
	{

            binaryWriter.Write(_weaponUnlock.Count);
            binaryWriter.Write(_armorUnlock.Count);
		binaryWriter.Write(mercUnlock.Count);


        foreach (bool bWeaponVal in _weaponUnlock)
        {
            binaryWriter.Write(bWeaponVal);
        }

        foreach (bool bArmorVal in _armorUnlock)
        {
            binaryWriter.Write(bArmorVal);
        } 

		foreach (int stack in _weaponStackCount)
		{
			binaryWriter.Write(stack);
		}
		foreach (int stack in _armorStackCount)
		{
			binaryWriter.Write(stack);
		}
	

		foreach (MercUnlockData mercdata in mercUnlock)
		{
			binaryWriter.Write(mercdata.isUnlocked);
			binaryWriter.Write(mercdata.mercLevel);
			binaryWriter.Write(mercdata.mercStackCount);
			binaryWriter.Write(mercdata.mercUpgradeCost);
		}
	}

	/// <summary>
	/// Entries are overwritten in place, so each saved count must not exceed the list sizes that
	/// the constructor built from the current assets; a larger count makes the indexer throw. A
	/// smaller count leaves the remaining entries as they were. The merc cost is read as a double
	/// to match the double that WriteObjectState writes.
	/// </summary>
	public void ReadObjectState(BinaryReader binaryReader)
	{
		int weaponValueCount = binaryReader.ReadInt32();
		int armorValueCount = binaryReader.ReadInt32();
		int mercUnlockCount = binaryReader.ReadInt32();

		for (int i = 0; i < weaponValueCount; ++i)
		{
			_weaponUnlock[i] = binaryReader.ReadBoolean();
		}
		for (int i = 0; i < armorValueCount; ++i)
		{
			_armorUnlock[i] = binaryReader.ReadBoolean();
		}
		for (int i = 0; i < weaponValueCount; ++i)
		{
			_weaponStackCount[i] = binaryReader.ReadInt32();
		}
		for (int i = 0; i < armorValueCount; ++i)
		{
			_armorStackCount[i] = binaryReader.ReadInt32();
		}

		for (int i = 0; i < mercUnlockCount; ++i)
		{
			mercUnlock[i].isUnlocked = binaryReader.ReadBoolean();
			mercUnlock[i].mercLevel = binaryReader.ReadInt32();
			mercUnlock[i].mercStackCount = binaryReader.ReadInt32();
			mercUnlock[i].mercUpgradeCost = binaryReader.ReadDouble();
		}
	}

	/// <summary>
	/// Items are matched by reference, with the weapon check first; in multiplayer either check
	/// passes for any listed item. A missing or still locked item changes nothing. Example: an
	/// unlocked weapon at sorted index 3 with a count of 1 goes to 2.
	/// </summary>
	public void upgradeEquipment(EquipmentData equipment){
		if(isWeaponUnlocked(equipment)){
			for(int i = 0; i < sortedWeaponArray.Length; i++){
				if(sortedWeaponArray[i] == equipment){
					_weaponStackCount[i] = _weaponStackCount[i] + 1;
				}
			}
		}else if(isArmorUnlocked(equipment)){
			for(int i = 0; i < sortedArmorArray.Length; i++){
				if(sortedArmorArray[i] == equipment){
					_armorStackCount[i] = _armorStackCount[i] + 1;
				}
			}
		}
	}

	public void upgradeMerc(int mercID){
		mercUnlock[mercID].mercStackCount++;
	}


	//unlock method
	public void unlockWeapon(int itemID){
		for(int i = 0; i < sortedWeaponArray.Length; i++){
			if(sortedWeaponArray[i].itemID == itemID){
				_weaponUnlock[i] = true;
			}
		}
	}

	public void unlockArmor(int itemID){
		for(int i = 0; i < sortedArmorArray.Length; i++){
			if(sortedArmorArray[i].itemID == itemID){
				_armorUnlock[i] = true;
			}
		}
	}


	/// <summary>
	/// The first call only sets the flag. A call for a merc that is already unlocked adds one to
	/// its stack count instead, so from the constructor's start of 1 a second call gives 2.
	/// </summary>
	public void unlockMerc(int mercID){
		if(mercUnlock[mercID].isUnlocked == true){
			upgradeMerc(mercID);
		}
		mercUnlock[mercID].isUnlocked = true;
	}

	public bool isMercUnlocked(int mercID){
		return mercUnlock[mercID].isUnlocked;
	}
	public bool isWeaponUnlocked(EquipmentData equipment)
	{
		for(int i = 0; i < sortedWeaponArray.Length; i++)
		{
			if(sortedWeaponArray[i] == equipment)
			{
				// In multiplayer every listed weapon counts as unlocked, whatever its flag.
				if(_weaponUnlock[i] == true || GameManager.instance._gameState == GameState.MULTIPLAYER)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Matches on sortingID and answers from the stored flag alone; if several items share the
	/// sortingID, any unlocked one gives true.
	/// </summary>
	public bool isWeaponUnlocked(int sortingID)
	{
		for(int i = 0; i < sortedWeaponArray.Length; i++)
		{
			if(sortedWeaponArray[i].sortingID == sortingID)
			{
				if(_weaponUnlock[i] == true)
				{
					return true;
				}
			}
		}
		return false;
	}

	public bool isArmorUnlocked(EquipmentData equipment){ 

		for(int i = 0; i < sortedArmorArray.Length; i++)
		{
			if(sortedArmorArray[i] == equipment)
			{
				if(_armorUnlock[i] == true || GameManager.instance._gameState == GameState.MULTIPLAYER)
				{
					return true;
				}
			}
		}
		return false;
	}

	public bool isArmorUnlocked(int sortingID){ 

		for(int i = 0; i < sortedArmorArray.Length; i++)
		{
			if(sortedArmorArray[i].sortingID == sortingID)
			{
				if(_armorUnlock[i] == true || GameManager.instance._gameState == GameState.MULTIPLAYER)
				{
					return true;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Armour is searched before weapons, and the first reference match returns its count. An item
	/// found in neither array, or null arrays, gives 0.
	/// </summary>
	public int EquipmentStackCount(EquipmentData equipment){
		int stackCount = 0;

		if(sortedArmorArray != null){
			for(int i = 0; i < sortedArmorArray.Length; i++)
			{
				if(sortedArmorArray[i] == equipment)
				{
					return _armorStackCount[i];
				}
			}
		}
		if(sortedWeaponArray != null){
			for(int i = 0; i < sortedWeaponArray.Length; i++)
			{
				if(sortedWeaponArray[i] == equipment)
				{
					return _weaponStackCount[i];
				}
			}
		}

		return stackCount;
	}
	
	/*load equipment resource*/
	private EquipmentData[]	LoadEquipmentDataFromResource(EquipmentData[] equipment)
	{

		// Returns the same array reference it receives, unchanged.
		EquipmentData[] loadedEquipment = equipment; 
		int[] itemIDs = new int[loadedEquipment.Length];

		for(int i = 0; i < loadedEquipment.Length; i++)
		{
			itemIDs[i] = loadedEquipment[i].itemID;
			
		}
		
		return loadedEquipment;
	}

	private EquipmentData[] SortByQuality(EquipmentData[] equipment)
	{
		EquipmentData[] loadedEquipment = equipment;
		int[] qualities = new int[loadedEquipment.Length];
		for(int i = 0; i < loadedEquipment.Length; i++)
		{
			qualities[i] = loadedEquipment[i].quality;
			
		}

		// Array.Sort with a keys array reorders the passed array by ascending quality, so the
		// caller's array is sorted too. The sort is not stable: items of equal quality may end up
		// in any relative order, which moves their indexes.
		Array.Sort(qualities , loadedEquipment);
		
		return loadedEquipment;
	}

	/// <summary>
	/// Armour is checked first, then weapons, then mercs, at every index. The reborn count affects
	/// only the equipment; merc unlocks depend on level alone.
	/// </summary>
	public void CheckUnlockArmorAndWeapon(int level, int reborn)
	{
		for(int i = 0; i < _armorUnlock.Count; i++)
		{
			CheckAndUpdateUnlockArmor(i, level, reborn);
		}

		for(int i = 0; i < _weaponUnlock.Count; i++)
		{
			CheckandUpdateUnlockWeapon(i, level, reborn);	
		}

		//update merc

		for(int i = 0; i < mercUnlock.Count; i++)
		{
			CheckAndUpdateUnlockMerc(i, level, reborn);
		}
	}

	private void CheckAndUpdateUnlockMerc(int id, int level, int reborn)
	{
		bool unlocked = false;
		if(this.mercUnlock[id].isUnlocked == true){
			return;
		}
		// A LevelUnlock of -1 means the merc is never unlocked by level. Otherwise it unlocks once
		// the level reaches the threshold: a threshold of 20 unlocks at level 20 but not at 19.
		if(mercDataList[id].LevelUnlock == -1){
			return;
		}
		else
			if(mercDataList[id].LevelUnlock <= level)
		{
			unlocked = true;
		}
		this.mercUnlock[id].isUnlocked = unlocked;

	}
	private void CheckAndUpdateUnlockArmor(int id, int level, int reborn)
	{
		bool armorUnlock = false;
		// The early return keeps an unlocked item from gaining another stack each time the checks
		// run.
		if(_armorUnlock[id] == true)
		{
			return;
		}
		else
			if((sortedArmorArray[id].unlockLevelCondition.required == true 
			    && sortedArmorArray[id].unlockLevelCondition.unlockValue <= level)
			    ||
			    (sortedArmorArray[id].unlockRebornCondition.required == true 
			     && sortedArmorArray[id].unlockRebornCondition.unlockValue <= reborn))
		{
			// Either condition is enough when it is marked required. For example, a level
			// threshold of 50 unlocks the item at level 50, and the unlock raises its stack count
			// from 0 to 1. The gem condition is not checked here.
			armorUnlock = true;
			_armorStackCount[id] = _armorStackCount[id] + 1;
		}
		_armorUnlock[id] = armorUnlock;
		
	}

	private void CheckandUpdateUnlockWeapon(int id, int level, int reborn)
	{
		bool weaponunlock = false;
		if(_weaponUnlock[id] == true)
		{
			return;
		}
		else 
			if((sortedWeaponArray[id].unlockLevelCondition.required == true 
			    && sortedWeaponArray[id].unlockLevelCondition.unlockValue <= level)
			   ||
			   (sortedWeaponArray[id].unlockRebornCondition.required == true 
			    && sortedWeaponArray[id].unlockRebornCondition.unlockValue <= reborn))
		{
			weaponunlock = true;
			// Same rule as armour: the first unlock adds one stack, and the early return above
			// prevents repeats.
			_weaponStackCount[id] = _weaponStackCount[id] + 1;
		}
		_weaponUnlock[id] = weaponunlock;
	}

	public int ReturnTotalArmorCount()
	{
		int total =0;
		foreach(bool unlocked in _armorUnlock)
		{
			if(unlocked == true)
			{
				total ++;
			}
		}
		return total;
	}

	public int ReturnTotalWeaponCount()
	{
		int total =0;
		foreach(bool unlocked in _weaponUnlock)
		{
			if(unlocked == true)
			{
				total ++;
			}
		}
		return total;
	}
}

[System.Serializable]
public class MercUnlockData{
	public bool isUnlocked;
	public int mercLevel;
	public int mercStackCount;
	public double mercUpgradeCost;
}

[Serializable]
public class EquipmentData : ScriptableObject
{
    public string Name = "newWeapon";
    public int sortingID;
    public int itemID;

    /// <summary>
    /// Quality is the key that SortByQuality orders by; Range limits only the values set in the
    /// Unity inspector.
    /// </summary>
    [Range(0, 4)]
    public int quality;
    public GameObject visualPrefab;
    public GameObject visualPrefab3D;

    [Range(0, 1)]
    public float DamageMultiplerPercent;
    [Range(0, 1)]
    public float GoldMultiplerPercent;

    [Range(0, 15)]
    public int BaseDamageIncrement;

    public Sprite UI;

    public UnlockCondition unlockLevelCondition;
    public UnlockCondition unlockRebornCondition;
    public UnlockCondition unlockGemCondition;

    //returns new specified visual prefab obj
    public GameObject SpawnVisual(Transform parent)
    {
        // Without a prefab, an empty object named Placeholder stands in. The object initializer
        // sets the parent before the local position and rotation, so those values are relative to
        // the parent.
        if (visualPrefab == null)
        {
            return new GameObject("Placeholder")
            {
                transform =
                {
                    parent = parent,
                    localPosition = Vector3.zero,
                    localRotation = Quaternion.identity
                }
            };
        }
        else
        {
            GameObject visual = Instantiate(visualPrefab);
            // Setting the parent keeps the world position, so the local position and rotation are
            // reset afterwards to snap the visual onto the parent.
            visual.transform.parent = parent;
            visual.transform.localPosition = Vector3.zero;
            visual.transform.localRotation = Quaternion.identity;

            return visual;
        }
    }
}
