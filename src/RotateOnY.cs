/*
 * Spins the object around its y axis while it is enabled, using a coroutine started on enable and
 * stopped on disable.
 */
using UnityEngine;
using System.Collections;

public class RotateOnY : MonoBehaviour {

    public float rotationSpeed = 1f;

    void OnEnable()
    {
        StartCoroutine(rotate());
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }

    IEnumerator rotate()
    {
        while (true)
        {
            yield return null;
            Vector3 rot = transform.eulerAngles;
            // The rate is 100 times rotationSpeed degrees per second, so the default of 1 gives
            // 100.
            rot.y += Time.deltaTime * 100 * rotationSpeed;
            transform.eulerAngles = rot;
        }
    }
}
