/*
 * Drives the settings menu: it plays the expand and close animation, opens and closes the
 * multiplayer, settings, statistics and achievement panels, toggles audio and enables the ad
 * button only when ads are allowed. Panels that cover the game set the Player's canTap to false
 * and restore it on close. It works with other systems through EventManager string events,
 * subscribing in OnEnable and unsubscribing in OnDisable, and raising events for saving, closing
 * other menus and hiding the UI. The open state lives in a static field, so every instance shares
 * it and it outlives scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using System;

public class SettingButtonUI : MonoBehaviour {
	public GameObject MultiplayerPanel, SettingPanel, StatisticPanel;
	public Button WatchAdButton;
	public Canvas AchievementPanel;

	/// <summary>
	/// Static, so all instances share one open flag; ExpandSettingButton flips it, and
	/// settingButtonState only ever clears it.
	/// </summary>
	static bool settingOpened = false;

	/// <summary>
	/// Looked up with FindObjectOfType on each access, so every use searches the scene, and it is
	/// null if no Player exists.
	/// </summary>
	Player localPlayer {
		get { 
			return FindObjectOfType<Player> ();
		}
	}

	public void ExpandSettingButton() {
		// Taps are ignored until TutorialManager.isTutorialOne is true.
		if (!TutorialManager.isTutorialOne) {
			return;
		}
		settingOpened = !settingOpened;
		if (settingOpened) {
			GetComponent<Animator> ().Play ("SettingButtonOpen");
		}
		else {
			GetComponent<Animator> ().Play ("SettingButtonClose");
		}
		// Whether opening or closing, the inventory and upgrade shop are both asked to close.
		EventManager.TriggerEvent ("CloseInventory");
		EventManager.TriggerEvent ("CloseUpgradeShop");
	}

	/// <summary>
	/// Handler for CloseUpSettingButton: it acts only when the menu is open, so repeated events
	/// don't replay the close animation.
	/// </summary>
	void settingButtonState() {
		if (settingOpened == true) {
			settingOpened = false;
			GetComponent<Animator> ().Play ("SettingButtonClose");
		}
	}

	void OnEnable() {

		// Each subscription has a matching removal in OnDisable, so a disabled or destroyed
		// instance receives no events.
		EventManager.StartListening ("CloseUpSettingButton", settingButtonState);
		EventManager.StartListening ("UpdateAdsSetting", watchAdUpdate);
		EventManager.StartListening ("DisableUIAchievement", DisableUI);
		EventManager.StartListening ("EnableUIAchievement", EnableUI);
	}

	void OnDisable(){
		EventManager.StopListening ("CloseUpSettingButton", settingButtonState);
		EventManager.StopListening ("UpdateAdsSetting", watchAdUpdate);
		EventManager.StopListening ("DisableUIAchievement", DisableUI);
		EventManager.StopListening ("EnableUIAchievement", EnableUI);
	}

	void EnableUI() {
		// Toggling the parent Canvas hides the menu without deactivating this object, so OnDisable
		// doesn't run and the EnableUIAchievement listener stays registered to bring it back.
		GetComponentInParent<Canvas> ().enabled = true;
	}

	void DisableUI() {
		GetComponentInParent<Canvas> ().enabled = false;
	}

	public void OpenMultiplayerPanel() {
		// Blocked until the third tutorial has ended.
		if (!TutorialManager.isTutorialThreeEnded) {
			return;
		}
		localPlayer.canTap = false;
		MultiplayerPanel.SetActive (true);
	}
	public void MultiplayerConfirm() {

		// While a save is in progress, the call retries every second through Invoke until saving
		// clears.
		if (SaveLoadScript.saving == true) {
			Invoke ("MultiplayerConfirm", 1f);
			return;
		}

		// No connection is only logged; the scene still loads.
		if (Application.internetReachability == NetworkReachability.NotReachable) {
			Debug.Log ("No internet connection found");
		} 

		EventManager.TriggerEvent ("SaveGame");
		foreach (TransitionToNextScene obj in FindObjectsOfType<TransitionToNextScene>()) {
			Destroy (obj.gameObject);
		}

		// These static panel flags would otherwise carry over into the scene at build index 16, so
		// they are reset and the setting button closed before the load.
		HeroUpgradeControlScript.isHeroPanelOut = false;
		InventoryUpgradeControlScript.isInventoryPanelOut = false;

		EventManager.TriggerEvent ("CloseUpSettingButton");
		SceneManager.LoadScene (16);
	}
	public void CloseMultiplayerPanel() {
		MultiplayerPanel.SetActive (false);
		localPlayer.canTap = true;
	}

	public void OpenSetting() {
		localPlayer.canTap = false;
		SettingPanel.SetActive (true);
	}

	public void CloseSetting() {
		localPlayer.canTap = true;
		SettingPanel.SetActive (false);
	}

	public void MuteSound() {

		AudioManager.instance.ToggleAudio ();
		if (!AudioManager.instance.FXOn) {
			// Text and the off icon (child 1) follow FXOn after the toggle, and both are found
			// through the currently selected object, which must be the clicked button.
			EventSystem.current.currentSelectedGameObject.GetComponentInChildren<Text> ().text = "BGM & Sound :\nOff";
			EventSystem.current.currentSelectedGameObject.transform.GetChild (1).GetComponent<Image> ().enabled = true;
		} else {
			EventSystem.current.currentSelectedGameObject.GetComponentInChildren<Text> ().text = "BGM & Sound :\nOn";
			EventSystem.current.currentSelectedGameObject.transform.GetChild (1).GetComponent<Image> ().enabled = false;
		}
	}

	public void CheckPlayerStat() {
		StatisticPanel.SetActive (true);
		// Labels and values are built as parallel newline-separated strings for separate Text
		// columns, with each value wrapped in a rich-text color tag.
		PlayerDefault player = localPlayer._newPlayer;
		string content, contentIndex, contentData1, contentData2;
		contentIndex = "Total Gold:\nTotal Boss Coin:\nTotal Taps:\nTotal Monster Killed:\nTotal Boss Killed:\nTotal Critical Hits:\nHighest Level:\nTotal Number of Reborn:\nTotal Armors:\nTotal Weapons:\nTotal Mercenaries:\nDays since first play:\nTotal Play Time:\n";
		// Gold and boss coin go through NumberFormatting; play time is printed with no decimals by
		// the F0 format.
		contentData1 = "<color=#33C1EE>" + NumberFormatting.formatNumber (player._playerTotalGold) + "</color>\n" + "<color=#33C1EE>" + NumberFormatting.formatNumber (player._playerTotalBossCoin) + "\n" + player._playerTotalTaps + "</color>\n" + "<color=#33C1EE>" + player._playerTotalMonsterKilled + "</color>\n" + "<color=#33C1EE>" + player._playerBossMonsterKilled + "</color>\n" + "<color=#33C1EE>" + player._playerTotalCrits + "</color>\n" + "<color=#33C1EE>" + player._playerHighestLevel + "</color>\n" + "\n" + "<color=#33C1EE>" + player._playerRebornCount + "</color>\n" + "<color=#33C1EE>" + player._playerTotalArmor + "</color>\n" + "<color=#33C1EE>" + player._playerTotalWeapon + "</color>\n" + "<color=#33C1EE>" + player._playerTotalMerc + "</color>\n" + "<color=#33C1EE>" + player._playerFirstTimeLogin.ToString () + "</color>\n" + "<color=#33C1EE>" + player._playerTotalPlayTime.ToString ("F0") + "</color>";
		double lastestReborn;
		// With no reborn yet the time shows 0; otherwise it is days since _playerRebornDate, so 36
		// hours gives 1.5.
		if (player._playerRebornCount == 0) {
			lastestReborn = 0;
		} else {
			lastestReborn = (DateTime.Now - player._playerRebornDate).TotalDays;
		}
		content = "Hero Level:\nDPS Multiplier:\nCritical Hit Multiplier:\nCritical Hit Chance:\nTotal Gold Multiplier:\nTotal Time since last Reborn:";
		contentData2 = "<color=#33C1EE>" + player.playerLevel + "</color>\n" + "<color=#33C1EE>" + player._playerDPSMultiplier + "</color>\n" +  "\n" + "<color=#33C1EE>" + player._playerCritMultiplier + "</color>\n" + "<color=#33C1EE>" + player._playerTotalCritChance + "</color>\n" + "\n" + "<color=#33C1EE>" + player._playerGoldMultiplier + "</color>\n" + "\n" + "<color=#33C1EE>" + lastestReborn + "days</color>";

		// Panel children 1 and 2 each hold a label Text at index 0 and a value Text at index 1.
		StatisticPanel.transform.GetChild (1).GetChild (0).GetComponent<Text> ().text = contentIndex;
		StatisticPanel.transform.GetChild (1).GetChild (1).GetComponent<Text> ().text = contentData1;
		StatisticPanel.transform.GetChild (2).GetChild (0).GetComponent<Text> ().text = content;
		StatisticPanel.transform.GetChild (2).GetChild (1).GetComponent<Text> ().text = contentData2;
	}

	public void ClosePlayerStat() {
		StatisticPanel.SetActive (false);
	}

	public void SettingWatchAd() {
		EventManager.TriggerEvent("SettingAdsReward");
	}

	/// <summary>
	/// Polling every frame keeps the button in step with UnityAds.countDownTimer even when no
	/// UpdateAdsSetting event is raised.
	/// </summary>
	void Update() {
		watchAdUpdate ();
	}

	public void watchAdUpdate() {
		// The button is disabled while the ad countdown flag is set, and enabled otherwise.
		if (UnityAds.countDownTimer == true) {
			WatchAdButton.enabled = false;
		} else {
			WatchAdButton.enabled = true;
		}
	}
	public void OpenAchievementPanel() {
		// The achievement Canvas is shown, this menu's Canvas is hidden through
		// DisableUIAchievement, and then currency and the list are refreshed.
		AchievementPanel.GetComponent<Canvas>().enabled = true;
		EventManager.TriggerEvent ("DisableUIAchievement");
		EventManager.TriggerEvent ("UpdateCurrencyText");
		EventManager.TriggerEvent ("UpdateAchievementList");
	}

	public void CloseAchievementPanel() {
		AchievementPanel.GetComponent<Canvas> ().enabled = false;
		// Closing raises EnableUIAchievement, which turns this menu's Canvas back on.
		EventManager.TriggerEvent ("EnableUIAchievement");
	}

	public void GooglePlayLeaderBoard() {
		EventManager.TriggerEvent ("ShowLeaderBoard");
	}
}
