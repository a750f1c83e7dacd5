/*
 * Returns this object to the pool timeToDespawn seconds after every enable, so each reuse from the
 * pool restarts the countdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DespawnAfterSeconds : MonoBehaviour
{
    public float timeToDespawn = 3.0f;

    // Use this for initialization
    void OnEnable()
    {
        StartCoroutine(wait(timeToDespawn));
    }

    private IEnumerator wait(float time)
    {
        yield return new WaitForSeconds(time);
        Despawn();
    }

    void Despawn()
    {
        ObjectPooling.instance.PoolObject(gameObject);
    }
}
