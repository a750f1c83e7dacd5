/*
 * Shows or hides every object in deactiveObjects together with a single SetObjectState call.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquimentUISlot : MonoBehaviour
{
    public GameObject[] deactiveObjects;

    public void SetObjectState(bool state)
    {
        foreach (GameObject go in deactiveObjects)
        {
            go.SetActive(state);
        }
    }
}
