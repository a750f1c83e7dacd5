/*
 * Weighted draws for the three chest types: each table repeats a rating once per chance, and a
 * uniform index picks one entry.
 */
using UnityEngine;

public static class SlotMachineRandomizer
{
	/// <summary>
	/// 28 entries: rating 5 comes up 1 time in 28, 4 is 3 in 28, 3 is 6 in 28, 2 is 8 in 28 and 1
	/// is 10 in 28.
	/// </summary>
	private static  int[] _slotNumbersDiamond = {
		5,
		4, 4, 4,
		3, 3, 3, 3, 3, 3,
		2, 2, 2, 2, 2, 2, 2, 2,
		1, 1, 1, 1, 1, 1, 1, 1, 1, 1
	};
	private static  int[] _slotNumbersBoss = {
		4, 4, 4,
		3, 3, 3, 3, 3, 3,
		2, 2, 2, 2, 2, 2, 2, 2,
		1, 1, 1, 1, 1, 1, 1, 1, 1, 1
	};

	private static int[] _slotNumbersFree = {
		3, 3, 3, 3, 3, 3,
		2, 2, 2, 2, 2, 2, 2, 2,
		1, 1, 1, 1, 1, 1, 1, 1, 1, 1
	};


	public static int getRandomNumberDiamond() 
	{
		// The integer Range excludes its maximum, so the indices run from 0 to Length minus 1.
		int rndNum = Random.Range(0, _slotNumbersDiamond.Length);
		return _slotNumbersDiamond[rndNum];
	}
	public static int getRandomNumberFree()
	{
		int rndNum = Random.Range(0, _slotNumbersFree.Length);
		return _slotNumbersFree[rndNum];
	}
	public static int getRandomNumberBoss()
	{
		int rndNum = Random.Range(0, _slotNumbersBoss.Length);
		return _slotNumbersBoss[rndNum];
	}

}
