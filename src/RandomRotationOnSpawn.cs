/*
 * Calls RotateRandom by name 0.1 seconds after each enable.
 */
using UnityEngine;

public class RandomRotationOnSpawn : MonoBehaviour {

    public void OnEnable()
    {
        Invoke("RotateRandom", 0.1f);
    }

    private void RotateRandom()
    {

    }
}
