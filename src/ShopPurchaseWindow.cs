/*
 * Handles a confirm press in the gem shop. Purchase maps the selected item ID to a price and an
 * effect. If the gem balance covers the price, it deducts gems and applies the unlock or effect;
 * if not, it briefly swaps the description to an insufficient-gems notice. SetItemID has to run
 * before Purchase to choose the item. A successful purchase hides this window and asks the
 * matching shop tab to refresh. Every press, successful or not, ends by redrawing the gem and
 * boss-coin labels and firing a save event.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using CompleteProject;

public class ShopPurchaseWindow : MonoBehaviour
{
	/// <summary>
	/// Looked up lazily on the first Purchase rather than assigned in the inspector;
	/// UpdateCurrencyText also depends on localPlayer having been found this way.
	/// </summary>
	private Player localPlayer;
	private Monster localMonster;
	public Purchaser purchase;
	/// <summary>
	/// Read only by Purchase; 0 selects the first weapon item, so the ID should be set before each
	/// purchase.
	/// </summary>
	public int purchaseItemID;
	public Text descpText;
	public SelectedButton miscPanel;
	/// <summary>
	/// True while the insufficient-gems notice is showing.
	/// </summary>
	private bool isPressed;

	public void SetItemID (int id) {
		purchaseItemID = id;
	}

	/// <summary>
	/// Deactivating the window stops its coroutines, which can leave isPressed stuck at true
	/// mid-notice; clearing it here lets the notice show again on the next opening.
	/// </summary>
	void OnEnable () {
		isPressed = false;
	}

	/// <summary>
	/// Shows the notice for one second, then restores the saved text. The isPressed guard makes
	/// repeat presses during that second do nothing, so the saved text is never the notice itself.
	/// </summary>
	IEnumerator changeInsufficientText () {
		if (isPressed) yield break;

		isPressed = true;
		string oldtext = descpText.text;
		descpText.text = "Insufficient Gems";
		yield return new WaitForSeconds(1f);
		isPressed = false;
		descpText.text = oldtext;
	}

	/// <summary>
	/// Hides the window by deactivating its GameObject, which also stops any running notice
	/// coroutine.
	/// </summary>
	void closePanel () {
		this.transform.gameObject.SetActive(false);
	}

	public void Purchase () {
		// Each lookup runs only while its field is null; if the scene has no Player, the gem
		// checks below throw.
		if (localPlayer == null) localPlayer = FindObjectOfType<Player>();
		if (localMonster == null) localMonster = FindObjectOfType<Monster>();
		if (purchase == null) purchase = FindObjectOfType<Purchaser>();

		// IDs 0, 1, 2, 25, 26, 27, 28 and 33 unlock weapons 4 to 11 in that order, at 100, 150,
		// 200, 200, 250, 250, 300 and 300 gems.
		if (purchaseItemID == 0) {
			// Gems are checked before anything changes, so a failed buy leaves the balance
			// untouched. For example, 120 gems buys item 0 and leaves 20, but item 1 at 150 only
			// shows the notice.
			if (localPlayer._newPlayer.playerGems >= 100) {
				localPlayer._newPlayer.unlockStates.unlockWeapon(4);
				localPlayer._newPlayer.playerGems -= 100;
				closePanel();
				FindObjectOfType<GemShopUIWeapon>().UpdateWeaponUnlocked();
			}
			else StartCoroutine(changeInsufficientText());
		}
		else if (purchaseItemID == 1) {
			if (localPlayer._newPlayer.playerGems >= 150) {
				localPlayer._newPlayer.unlockStates.unlockWeapon(5);
				localPlayer._newPlayer.playerGems -= 150;
				closePanel();
				FindObjectOfType<GemShopUIWeapon>().UpdateWeaponUnlocked();
			}
			else StartCoroutine(changeInsufficientText());
		}
		else if (purchaseItemID == 2) {
			if (localPlayer._newPlayer.playerGems >= 200) {
				localPlayer._newPlayer.unlockStates.unlockWeapon(6);
				localPlayer._newPlayer.playerGems -= 200;
				closePanel();
				FindObjectOfType<GemShopUIWeapon>().UpdateWeaponUnlocked();
			}
			else StartCoroutine(changeInsufficientText());
		}
		else if (purchaseItemID == 25) {
			if (localPlayer._newPlayer.playerGems >= 200) {
				localPlayer._newPlayer.unlockStates.unlockWeapon(7);
				localPlayer._newPlayer.playerGems -= 200;
				closePanel();
				FindObjectOfType<GemShopUIWeapon>().UpdateWeaponUnlocked();
			}
			else StartCoroutine(changeInsufficientText());
		}
		else if (purchaseItemID == 26) {
			if (localPlayer._newPlayer.playerGems >= 250) {
				localPlayer._newPlayer.unlockStates.unlockWeapon(8);
				localPlayer._newPlayer.playerGems -= 250;
				closePanel();
				FindObjectOfType<GemShopUIWeapon>().UpdateWeaponUnlocked();
			}
			else StartCoroutine(changeInsufficientText());
		}
		else if (purchaseItemID == 27) {
			if (localPlayer._newPlayer.playerGems >= 250) {
				localPlayer._newPlayer.unlockStates.unlockWeapon(9);
				localPlayer._newPlayer.playerGems -= 250;
				closePanel();
				FindObjectOfType<GemShopUIWeapon>().UpdateWeaponUnlocked();
			}
			else StartCoroutine(changeInsufficientText());
		}
		else if (purchaseItemID == 28) {
			if (localPlayer._newPlayer.playerGems >= 300) {
				localPlayer._newPlayer.unlockStates.unlockWeapon(10);
				localPlayer._newPlayer.playerGems -= 300;
				closePanel();
				FindObjectOfType<GemShopUIWeapon>().UpdateWeaponUnlocked();
			}
			else StartCoroutine(changeInsufficientText());
		}
		else if (purchaseItemID == 33) {
			if (localPlayer._newPlayer.playerGems >= 300) {
				localPlayer._newPlayer.unlockStates.unlockWeapon(11);
				localPlayer._newPlayer.playerGems -= 300;
				closePanel();
				FindObjectOfType<GemShopUIWeapon>().UpdateWeaponUnlocked();
			}
			else StartCoroutine(changeInsufficientText());
		}
		else if (purchaseItemID == 3) {
			// IDs 3, 4, 5, 29, 30, 31, 32 and 34 unlock armor 4 to 11, with the same price ladder
			// as the weapons.
			if (localPlayer._newPlayer.playerGems >= 100) {
				localPlayer._newPlayer.unlockStates.unlockArmor(4);
				localPlayer._newPlayer.playerGems -= 100;
				closePanel();
				FindObjectOfType<GemShopUIArmor>().UpdateArmorUnlocked();
			}
			else StartCoroutine(changeInsufficientText());
		}
		else if (purchaseItemID == 4) {
			if (localPlayer._newPlayer.playerGems >= 150) {
				localPlayer._newPlayer.unlockStates.unlockArmor(5);
				localPlayer._newPlayer.playerGems -= 150;
				closePanel();
				FindObjectOfType<GemShopUIArmor>().UpdateArmorUnlocked();
			}
			else StartCoroutine(changeInsufficientText());
		}
		else if (purchaseItemID == 5) {
			if (localPlayer._newPlayer.playerGems >= 200) {
				localPlayer._newPlayer.unlockStates.unlockArmor(6);
				localPlayer._newPlayer.playerGems -= 200;
				closePanel();
				FindObjectOfType<GemShopUIArmor>().UpdateArmorUnlocked();
			}
			else StartCoroutine(changeInsufficientText());
		}
		else if (purchaseItemID == 29) {
			if (localPlayer._newPlayer.playerGems >= 200) {
				localPlayer._newPlayer.unlockStates.unlockArmor(7);
				localPlayer._newPlayer.playerGems -= 200;
				closePanel();
				FindObjectOfType<GemShopUIArmor>().UpdateArmorUnlocked();
			}
			else StartCoroutine(changeInsufficientText());
		}
		else if (purchaseItemID == 30) {
			if (localPlayer._newPlayer.playerGems >= 250) {
				localPlayer._newPlayer.unlockStates.unlockArmor(8);
				localPlayer._newPlayer.playerGems -= 250;
				closePanel();
				FindObjectOfType<GemShopUIArmor>().UpdateArmorUnlocked();
			}
			else StartCoroutine(changeInsufficientText());
		}
		else if (purchaseItemID == 31) {
			if (localPlayer._newPlayer.playerGems >= 250) {
				localPlayer._newPlayer.unlockStates.unlockArmor(9);
				localPlayer._newPlayer.playerGems -= 250;
				closePanel();
				FindObjectOfType<GemShopUIArmor>().UpdateArmorUnlocked();
			}
			else StartCoroutine(changeInsufficientText());
		}
		else if (purchaseItemID == 32) {
			if (localPlayer._newPlayer.playerGems >= 300) {
				localPlayer._newPlayer.unlockStates.unlockArmor(10);
				localPlayer._newPlayer.playerGems -= 300;
				closePanel();
				FindObjectOfType<GemShopUIArmor>().UpdateArmorUnlocked();
			}
			else StartCoroutine(changeInsufficientText());
		}
		else if (purchaseItemID == 34) {
			if (localPlayer._newPlayer.playerGems >= 300) {
				localPlayer._newPlayer.unlockStates.unlockArmor(11);
				localPlayer._newPlayer.playerGems -= 300;
				closePanel();
				FindObjectOfType<GemShopUIArmor>().UpdateArmorUnlocked();
			}
			else StartCoroutine(changeInsufficientText());
		}
		else if (purchaseItemID == 6) {
			// IDs 6 to 16 pass consumables 1 to 11 to the Purchaser with no gem check here; the
			// panel closes whether or not the call succeeds, since its result is not read.
			purchase.BuyConsumable(1);
			closePanel();
			// Only IDs 6 to 9 refresh the gem tab afterwards.
			FindObjectOfType<GemShopUIGem>().UpdateGemUnlocked();
		}
		else if (purchaseItemID == 7) {
			purchase.BuyConsumable(2);
			closePanel();
			FindObjectOfType<GemShopUIGem>().UpdateGemUnlocked();
		}
		else if (purchaseItemID == 8) {
			purchase.BuyConsumable(3);
			closePanel();
			FindObjectOfType<GemShopUIGem>().UpdateGemUnlocked();
		}
		else if (purchaseItemID == 9) {
			purchase.BuyConsumable(4);
			closePanel();
			FindObjectOfType<GemShopUIGem>().UpdateGemUnlocked();
		}
		else if (purchaseItemID == 10) {
			purchase.BuyConsumable(5);
			closePanel();
		}
		else if (purchaseItemID == 11) {
			purchase.BuyConsumable(6);
			closePanel();
		}
		else if (purchaseItemID == 12) {
			purchase.BuyConsumable(7);
			closePanel();
		}
		else if (purchaseItemID == 13) {
			purchase.BuyConsumable(8);
			closePanel();
		}
		else if (purchaseItemID == 14) {
			purchase.BuyConsumable(9);
			closePanel();
		}
		else if (purchaseItemID == 15) {
			purchase.BuyConsumable(10);
			closePanel();
		}
		else if (purchaseItemID == 16) {
			purchase.BuyConsumable(11);
			closePanel();
		}
		else if (purchaseItemID == 17) {
			if (localPlayer._newPlayer.playerGems >= 100) {
				// Grants 50 times the current monster's gold value; a monster worth 40 gold gives
				// 2000 gold for 100 gems.
				localPlayer._newPlayer.addGold(localMonster._monsterGold*50);
				localPlayer._newPlayer.playerGems -= 100; 
				closePanel();
			}
			else StartCoroutine(changeInsufficientText());
		}
		else if (purchaseItemID == 18) {
			if (localPlayer._newPlayer.playerGems >= 50) { 
				// Fires CloseShop before the gems are deducted and the monster is one-hit.
				EventManager.TriggerEvent("CloseShop");
				localPlayer._newPlayer.playerGems -= 50;
				localMonster.OneHitMonster();
				closePanel();
			}
			else StartCoroutine(changeInsufficientText());
		}
		else if (purchaseItemID == 19) {
			if (localPlayer._newPlayer.playerGems >= 50) { 
				localPlayer._newPlayer.playerGems -= 50;
				localPlayer._newPlayer.isMultiplyEffect = true;
				closePanel();
				FindObjectOfType<GemShopUIMisc>().UpdateMiscUnlocked();
			}
			else StartCoroutine(changeInsufficientText());
		}
		else if (purchaseItemID == 20) {
			if (localPlayer._newPlayer.playerGems >= 500) { 
				localPlayer._newPlayer.playerGems -= 500;
				// Sets the count to 20 outright rather than adding to any count left over.
				localPlayer.oneHitCount = 20;
				closePanel();
				FindObjectOfType<GemShopUIMisc>().UpdateMiscUnlocked();
			}
			else StartCoroutine(changeInsufficientText());
		}
		else if (purchaseItemID == 21) {
			if (localPlayer._newPlayer.playerGems >= 100) { 
				localPlayer._newPlayer.playerGems -= 100;
				localPlayer._newPlayer.isCritEffect = true;
				closePanel();
				FindObjectOfType<GemShopUIMisc>().UpdateMiscUnlocked();
			}
			else StartCoroutine(changeInsufficientText());
		}
		else if (purchaseItemID == 22) {
			if (localPlayer._newPlayer.playerGems >= 100) { 
				localPlayer._newPlayer.playerGems -= 100;
				// Zeroes every skill's current cooldown; unlike the buff items, this refreshes no
				// shop tab.
				foreach(PlayerSkills skill in localPlayer._playerSkills) {
					skill.skillCurrentCoolDown = 0;
				}
				closePanel();
			}
			else StartCoroutine(changeInsufficientText());
		}
		else if (purchaseItemID == 23) {
			if (localPlayer._newPlayer.playerGems >= 300) { 
				localPlayer._newPlayer.playerGems -= 300;
				// IDs 23 and 24 set separate drop-rate flags for 300 and 600 gems.
				localPlayer._newPlayer.bossCoinDropRate1 = true;
				closePanel();
				FindObjectOfType<GemShopUIMisc>().UpdateMiscUnlocked();
			}
			else StartCoroutine(changeInsufficientText());
		}
		else if (purchaseItemID == 24) {
			if (localPlayer._newPlayer.playerGems >= 600) { 
				localPlayer._newPlayer.playerGems -= 600;
				localPlayer._newPlayer.bossCoinDropRate2 = true;
				closePanel();
				FindObjectOfType<GemShopUIMisc>().UpdateMiscUnlocked();
			}
			else StartCoroutine(changeInsufficientText());
		}

		// Reached after every branch, including failed buys and IDs that match no case, so each
		// press redraws the labels and triggers a save.
		UpdateCurrencyText();
		EventManager.TriggerEvent("SaveGame");
	}

	/// <summary>
	/// Assumes Purchase has already found localPlayer and that a GemShopUI sits above this window;
	/// label 0 shows gems and label 1 shows boss coins.
	/// </summary>
	public void UpdateCurrencyText() {
		GemShopUI gemui = GetComponentInParent<GemShopUI>();
		gemui.currencyText[0].text = NumberFormatting.formatNumber(localPlayer._newPlayer.playerGems);
		gemui.currencyText[1].text = NumberFormatting.formatNumber(localPlayer._newPlayer.PlayerCurrentBossCoin);
	}
}
