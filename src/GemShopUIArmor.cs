using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The armor list of the gem shop: item i sells the armor with itemID 4 + i, as ShopPurchaseWindow
/// unlocks them. An owned item shows its mark and its buy button no longer works. Refreshed when
/// the list opens and after each purchase.
/// </summary>
public class GemShopUIArmor : MonoBehaviour
{
    public Button[] buyButtons;
    public GameObject[] ownedMarks;

    void OnEnable()
    {
        UpdateArmorUnlocked();
    }

    public void UpdateArmorUnlocked()
    {
        Player player = FindObjectOfType<Player>();
        if (player == null || player._newPlayer == null) { return; }

        EquipmentUnlock unlock = player._newPlayer.unlockStates;
        foreach (EquipmentData item in unlock.sortedIDArmorArray)
        {
            int i = item.itemID - 4;
            if (i >= 0 && i < buyButtons.Length)
            {
                bool owned = unlock.isArmorUnlocked(item);
                buyButtons[i].interactable = !owned;
                ownedMarks[i].SetActive(owned);
            }
        }
    }
}
