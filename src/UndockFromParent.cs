/*
 * Detaches this object from its parent at Start, moving it to the scene root.
 */
using UnityEngine;

public class UndockFromParent : MonoBehaviour
{


    void Start()
    {
        transform.parent = null;
    }

}
