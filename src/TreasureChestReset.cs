/*
 * Restores the collider, gravity and closed pose on disable, undoing an opened chest's changes.
 */
using UnityEngine;

public class TreasureChestReset : MonoBehaviour
{

    public void OnDisable()
    {
        GetComponent<BoxCollider>().enabled = true;
        GetComponent<Rigidbody>().useGravity = true;
        GetComponent<Animator>().Play("Close");
    }
}
