using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The gem pack list of the gem shop: its first four packs (items 6 to 9, products 1 to 4) can be
/// bought once. A bought pack shows its mark and its buy button no longer works. Refreshed when
/// the list opens and after each purchase.
/// </summary>
public class GemShopUIGem : MonoBehaviour
{
    public Button[] buyButtons;
    public GameObject[] ownedMarks;

    void OnEnable()
    {
        UpdateGemUnlocked();
    }

    public void UpdateGemUnlocked()
    {
        Player player = FindObjectOfType<Player>();
        if (player == null || player._newPlayer == null) { return; }

        PlayerDefault p = player._newPlayer;
        bool[] owned = { p.product1Bought, p.product2Bought, p.product3Bought, p.product4Bought };
        for (int i = 0; i < owned.Length; i++)
        {
            buyButtons[i].interactable = !owned[i];
            ownedMarks[i].SetActive(owned[i]);
        }
    }
}
