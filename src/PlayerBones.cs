/*
 * Holds references to the weapon socket, weapon tip and head transforms.
 */
using UnityEngine;

public class PlayerBones : MonoBehaviour
{

    public Transform weaponSocket;
    public Transform weaponTip;
    public Transform head;

}
