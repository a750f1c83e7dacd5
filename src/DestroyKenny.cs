/*
 * Spawns a kennyPrefab copy under kennyVisual every timeToSpawn seconds while the object is
 * enabled, playing the KennyRotation animation each time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyKenny : MonoBehaviour
{

    public GameObject kennyVisual;
    Animator anim;

    public GameObject kennyPrefab;
    public float timeToSpawn = 5;


    public void destroyEndframe()
    {
        if(kennyVisual.transform.childCount <= 0)
        {
            return;
        }
        Destroy(kennyVisual.transform.GetChild(0).gameObject);
    }

    private void OnEnable()
    {
        // The first wait ends before anim is read, so assigning it after the coroutine starts
        // still works.
        StartCoroutine(eventDropTime(timeToSpawn));
        anim = GetComponent<Animator>();
    }

    private void OnDisable()
    {
        StopAllCoroutines();
    }


    IEnumerator eventDropTime(float time)
    {
        yield return new WaitForSeconds(time);

        GameObject obj = Instantiate(kennyPrefab, kennyVisual.transform.position, Quaternion.identity);
        obj.transform.SetParent(kennyVisual.transform);
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localEulerAngles = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        anim.Play("KennyRotation");
        // Starting itself again repeats the spawn until OnDisable stops all coroutines.
        StartCoroutine(eventDropTime(time));

    }
}
