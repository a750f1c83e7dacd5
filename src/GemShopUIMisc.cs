using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The misc list of the gem shop: the five items that stay in effect (19 damage x5, 20 one-hit
/// taps, 21 critical chance, 23 and 24 boss coin drop rates), in that order. An item in effect
/// shows its mark and its buy button no longer works. Refreshed when the list opens and after each
/// purchase.
/// </summary>
public class GemShopUIMisc : MonoBehaviour
{
    public Button[] buyButtons;
    public GameObject[] ownedMarks;

    void OnEnable()
    {
        UpdateMiscUnlocked();
    }

    public void UpdateMiscUnlocked()
    {
        Player player = FindObjectOfType<Player>();
        if (player == null || player._newPlayer == null) { return; }

        PlayerDefault p = player._newPlayer;
        bool[] owned = { p.isMultiplyEffect, player.oneHitCount > 0, p.isCritEffect, p.bossCoinDropRate1, p.bossCoinDropRate2 };
        for (int i = 0; i < owned.Length; i++)
        {
            buyButtons[i].interactable = !owned[i];
            ownedMarks[i].SetActive(owned[i]);
        }
    }
}
