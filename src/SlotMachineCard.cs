using UnityEngine;
using UnityEngine.UI;

public class SlotMachineCard : MonoBehaviour
{

	public Sprite[] cardBacks;
	int mercID;
	private int value;
	private GachaType gachatype;

	/// <summary>
	/// value is a rating from 1 to 5 and picks both the card back and the mercenary rating.
	/// </summary>
	public void SetRandomGacha(GachaType type)
	{
		gachatype = type;
		switch(type)
		{		
		case GachaType.DiamondChest: 
			value = SlotMachineRandomizer.getRandomNumberDiamond();
			break;
		case GachaType.FreeChest:
			value = SlotMachineRandomizer.getRandomNumberFree();
			break;
		case GachaType.BossChest:
			value = SlotMachineRandomizer.getRandomNumberBoss();
			break;
		}
		UpdateCardBack();
	}

	private void UpdateCardBack()
	{
		// Ratings start at 1, so cardBacks needs at least as many sprites as the highest rating.
		GetComponent<Image>().overrideSprite = cardBacks[value -1];
	}

	public void WinThisGacha()
	{
		AudioManager.instance.PlayMiscSound("slotMachinePrize");
		// Only the local player gets the mercenary; the ID is stored on the scroll for its result
		// card.
		foreach(Player player in FindObjectsOfType<Player>()) {
			if(player.isLocal) {
				mercID = MercenaryManager.instance.RandomMercIDofRating(gachatype, value);
				player.UnlockMerc(mercID);
				GetComponentInParent<SlotMachineScroll>().unlockMercID = mercID;
				EventManager.TriggerEvent("SaveGame");
			}
		}
	}
}
