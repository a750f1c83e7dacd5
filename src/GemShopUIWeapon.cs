using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The weapon list of the gem shop: item i sells the weapon with itemID 4 + i, as ShopPurchaseWindow
/// unlocks them. An owned item shows its mark and its buy button no longer works. Refreshed when
/// the list opens and after each purchase.
/// </summary>
public class GemShopUIWeapon : MonoBehaviour
{
    public Button[] buyButtons;
    public GameObject[] ownedMarks;

    void OnEnable()
    {
        UpdateWeaponUnlocked();
    }

    public void UpdateWeaponUnlocked()
    {
        Player player = FindObjectOfType<Player>();
        if (player == null || player._newPlayer == null) { return; }

        EquipmentUnlock unlock = player._newPlayer.unlockStates;
        foreach (EquipmentData item in unlock.sortedIDWeaponArray)
        {
            int i = item.itemID - 4;
            if (i >= 0 && i < buyButtons.Length)
            {
                bool owned = unlock.isWeaponUnlocked(item);
                buyButtons[i].interactable = !owned;
                ownedMarks[i].SetActive(owned);
            }
        }
    }
}
