/*
 * Button hooks that only raise the BuyGold or BuyGem event through EventManager.
 */
using UnityEngine;
using UnityEngine.UI;
public class BuyCurrency : MonoBehaviour
{

    public void BuyGold()
    {
        EventManager.TriggerEvent("BuyGold");
    }

    public void BuyGem()
    {
        EventManager.TriggerEvent("BuyGem");
    }

}
