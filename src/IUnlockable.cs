/*
 * Contract for items that can be unlocked through UnlockItem.
 */
using UnityEngine;

public interface IUnlockable
{
    void UnlockItem();
}
