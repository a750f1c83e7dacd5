/*
 * One slot-machine card: it rolls a rating for its chest type, shows the matching card back, and,
 * when chosen, unlocks a random mercenary of that rating for the local player.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlotMachineCard : MonoBehaviour
{

	public Sprite[] cardBacks;
	int mercID;
	private int rating;
	private GachaType gachatype;

	/// <summary>
	/// rating runs from 1 to 5 and picks both the card back and the mercenary rating.
	/// </summary>
	public void SetRandomGacha(GachaType type)
	{
		gachatype = type;
		switch(type)
		{		
		case GachaType.DiamondChest: 
			rating = SlotMachineRandomizer.getRandomNumberDiamond();
			break;
		case GachaType.FreeChest:
			rating = SlotMachineRandomizer.getRandomNumberFree();
			break;
		case GachaType.BossChest:
			rating = SlotMachineRandomizer.getRandomNumberBoss();
			break;
		}
		UpdateCardBack();
	}

	private void UpdateCardBack()
	{
		// Rating 1 uses cardBacks[0], so the array needs one sprite per rating. If the type
		// matched no case, rating keeps its earlier value, which starts at 0 and would index -1.
		GetComponent<Image>().overrideSprite = cardBacks[rating -1];
	}

	public void WinThisGacha()
	{
		AudioManager.instance.PlayMiscSound("slotMachinePrize");
		// The mercenary is drawn for the local player, and its ID is handed to the parent scroll,
		// which reads it right after this call to show the won card.
		foreach(Player player in FindObjectsOfType<Player>()) {
			if(player.isLocal) {
				mercID = MercenaryManager.instance.RandomMercIDofRating(gachatype, rating);
				player.UnlockMerc(mercID);
				GetComponentInParent<SlotMachineScroll>().unlockMercID = mercID;
				EventManager.TriggerEvent("SaveGame");
			}
		}
	}
}
