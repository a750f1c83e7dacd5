/*
 * Sets the Monster's spawnChest flag TimeTillChest seconds after Start, or after any later
 * StartChestTimer call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MonsterChestReward : MonoBehaviour
{
    public float TimeTillChest = 1f;
    /// <summary>
    /// Reads and writes the flag on the Monster component of this same object, which must be
    /// present.
    /// </summary>
    private bool spawnChest
    {
        get { return GetComponent<Monster>().spawnChest; }
        set { GetComponent<Monster>().spawnChest = value; }
    }

    // Use this for initialization
    void Start()
    {
        StartChestTimer();
    }

    IEnumerator ChestTimer()
    {

        yield return new WaitForSeconds(TimeTillChest);
        spawnChest = true;
        StopCoroutine(ChestTimer());
    }

    public void StartChestTimer()
    {
        StartCoroutine(ChestTimer());
    }

}
