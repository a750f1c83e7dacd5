/*
 * Drives the main game canvas: it shows and hides the ads window, plays an unlock animation at
 * fixed level milestones, toggles the whole canvas and its animator through EventManager events,
 * and fills the reborn panel. The player is looked up 0.1 s after Start, so UnlockAnimation and
 * CloseUnlockAnimation rely on that lookup having run. Listeners are added in OnEnable and removed
 * in OnDisable under matching event names.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI; 

[System.Serializable]
public class MainUIControlScript : MonoBehaviour
{
	/// <summary>
	/// Set by FindPlayer and null until that delayed call finds a Player.
	/// </summary>
	private Player localPlayer;

	private Animator anim;

	public GameObject AdsWindow;
	public GameObject UnlockAnimationUI;
    public GameObject RebornPanel;
    public Text[] RebornPanelText;
	public Sprite[] UnlockEqSprite;
	public Sprite[] UnlockMercSprite;

	public Text NoAdsText;


	void Start()
	{ 
		Invoke ("FindPlayer", 0.1f);
		anim = GetComponent<Animator> ();
	}

	void FindPlayer()
	{
		if (localPlayer == null) {
			localPlayer = FindObjectOfType<Player> ();
		}
	}

	public void WatchAd()
	{
		EventManager.TriggerEvent ("ChestAdsReward");
		AdsWindow.SetActive (false);
	}

	/// <summary>
	/// Shows the fixed message for one second, then hides it and closes the ads window. ErrorText
	/// starts it when the ErrorAdsWindow event fires.
	/// </summary>
	IEnumerator displayNoAds()
	{ 
		NoAdsText.text = "No Ads Avaiable / No Internet Connection.";
		NoAdsText.enabled = true;
		yield return new WaitForSeconds(1f);
		NoAdsText.enabled = false;
		AdsWindow.SetActive (false);
	}

	void closeAdsWindow()
	{
		AdsWindow.SetActive (false);
	}

	void ErrorText()
	{
		StartCoroutine (displayNoAds ());
	}

	public void SkipWatchAd()
	{
		EventManager.TriggerEvent ("SkipAdsReward");
		AdsWindow.SetActive (false);
	}
	/// <summary>
	/// Waits 0.1 s, then checks the current level against milestones. Levels 15 and 50 show a
	/// mercenary image (child 2, sprites 0 and 2) and unlock mercenary 0 or 1. Levels 100, 300 and
	/// 600 show two equipment images (children 0 and 1, sprite pairs 0–1, 2–3, 4–5) while weapon 1,
	/// 2 or 3 is still locked.
	/// </summary>
	public IEnumerator UnlockAnimation()
	{
		yield return new WaitForSeconds (0.1f);

		if (LevelManager.instance.currentLevel == 15) {

		
			// Only a player with no reborns gets this. A reborn count above zero skips both the
			// animation and the unlock.
			if (localPlayer._newPlayer._playerRebornCount <= 0) {
				UnlockAnimationUI.transform.GetChild(0).GetComponent<Image>().enabled = false;
				UnlockAnimationUI.transform.GetChild(1).GetComponent<Image>().enabled = false;
				UnlockAnimationUI.transform.GetChild(2).GetComponent<Image>().enabled = true;
				UnlockAnimationUI.transform.GetChild(2).GetComponent<Image>().sprite = UnlockMercSprite [0];
				anim.Play ("UnlockAnimation");

				if (!localPlayer._newPlayer.unlockStates.isMercUnlocked (0)) {
					localPlayer.UnlockMerc (0);
				}
			}
		}


		if (LevelManager.instance.currentLevel == 50) {


			if (localPlayer._newPlayer._playerRebornCount <= 0) {
				UnlockAnimationUI.transform.GetChild(0).GetComponent<Image>().enabled = false;
				UnlockAnimationUI.transform.GetChild(1).GetComponent<Image>().enabled = false;
				UnlockAnimationUI.transform.GetChild(2).GetComponent<Image>().enabled = true;
				UnlockAnimationUI.transform.GetChild(2).GetComponent<Image>().sprite = UnlockMercSprite [2];
				anim.Play ("UnlockAnimation");

				if (!localPlayer._newPlayer.unlockStates.isMercUnlocked (1)) {
					localPlayer.UnlockMerc (1);
				}
			}
		} 

		if (LevelManager.instance.currentLevel == 100) {

			// Unlike the mercenary milestones, only the animation plays here, and this method
			// makes no unlock call.
			if (!localPlayer._newPlayer.unlockStates.isWeaponUnlocked (1)) {
				UnlockAnimationUI.transform.GetChild(0).GetComponent<Image>().enabled = true;
				UnlockAnimationUI.transform.GetChild(1).GetComponent<Image>().enabled = true;
				UnlockAnimationUI.transform.GetChild(2).GetComponent<Image>().enabled = false;
				UnlockAnimationUI.transform.GetChild(0).GetComponent<Image>().sprite = UnlockEqSprite [0];
				UnlockAnimationUI.transform.GetChild(1).GetComponent<Image>().sprite = UnlockEqSprite [1];
				anim.Play ("UnlockAnimation");			
			}
		}

		if (LevelManager.instance.currentLevel == 300) {

			if (!localPlayer._newPlayer.unlockStates.isWeaponUnlocked (2)) {
				UnlockAnimationUI.transform.GetChild(0).GetComponent<Image>().enabled = true;
				UnlockAnimationUI.transform.GetChild(1).GetComponent<Image>().enabled = true;
				UnlockAnimationUI.transform.GetChild(2).GetComponent<Image>().enabled = false;
				UnlockAnimationUI.transform.GetChild(0).GetComponent<Image>().sprite = UnlockEqSprite [2];
				UnlockAnimationUI.transform.GetChild(1).GetComponent<Image>().sprite = UnlockEqSprite [3];
				anim.Play ("UnlockAnimation");			
			}
		}

		if (LevelManager.instance.currentLevel == 600) {
			if (!localPlayer._newPlayer.unlockStates.isWeaponUnlocked (3)) {
				UnlockAnimationUI.transform.GetChild(0).GetComponent<Image>().enabled = true;
				UnlockAnimationUI.transform.GetChild(1).GetComponent<Image>().enabled = true;
				UnlockAnimationUI.transform.GetChild(2).GetComponent<Image>().enabled = false;
				UnlockAnimationUI.transform.GetChild(0).GetComponent<Image>().sprite = UnlockEqSprite [4];
				UnlockAnimationUI.transform.GetChild(1).GetComponent<Image>().sprite = UnlockEqSprite [5];
				anim.Play ("UnlockAnimation");			
			}
		}


		// The event is raised on every call, even when no milestone matched.
		yield return new WaitForSeconds (0.1f);
		EventManager.TriggerEvent ("UpdateUnlock");

		yield break;
	}

	/// <summary>
	/// Restores tapping on the player and plays the UnlockAnimationToInventory state on this
	/// object's Animator. This needs localPlayer to have been found already.
	/// </summary>
	public void CloseUnlockAnimation()
	{
		localPlayer.canTap = true;
		anim.Play ("UnlockAnimationToInventory");
	}

	void OnEnable()
	{
		EventManager.StartListening("DisableMainUI", DisableMainUI);
		// The achievement events reuse the same handlers, so they hide and show the main UI
		// exactly as DisableMainUI and EnableMainUI do.
		EventManager.StartListening("DisableUIAchievement", DisableMainUI);
		EventManager.StartListening("EnableUIAchievement", EnableMainUI);
		EventManager.StartListening("EnableMainUI", EnableMainUI);
		EventManager.StartListening("CloseAdsWindow", closeAdsWindow);
		EventManager.StartListening("ErrorAdsWindow", ErrorText);
	}

	void OnDisable()
	{
		EventManager.StopListening("DisableMainUI", DisableMainUI);
		EventManager.StopListening("DisableUIAchievement", DisableMainUI);
		EventManager.StopListening("EnableUIAchievement", EnableMainUI);
		EventManager.StopListening("EnableMainUI", EnableMainUI);
		EventManager.StopListening("CloseAdsWindow", closeAdsWindow);
		EventManager.StopListening("ErrorAdsWindow", ErrorText);
	}

	void DisableMainUI()
	{
		// Hide and show set the Canvas and the Animator together, so the two always end up in the
		// same enabled state.
		GetComponent<Canvas>().enabled = false;
		GetComponent<Animator>().enabled = false;
	}

	void EnableMainUI()
	{
		GetComponent<Canvas>().enabled = true;
		GetComponent<Animator>().enabled = true;
	}

    public void OpenRebornPanel()
    {
        // Texts hold, in order: the level, the base reward, the bonus percent and the total. For
        // example, level 200 with a 0.25 bonus shows 200, "+ 25%" and 250. The percent is a float
        // shown to 7 digits, as Unity's runtime prints it ("30", not "30.000002").
        RebornPanelText[0].text = LevelManager.instance.getCurrentLevel.ToString();
        RebornPanelText[1].text = LevelManager.instance.getCurrentLevel.ToString();
        RebornPanelText[2].text = "+ " + (LevelManager.instance.tempRebornBonus * 100f).ToString("G7") + "%";
        // The float product becomes text by plain concatenation with no format, so a fractional
        // total keeps its decimals. For example, level 202 with a 0.25 bonus shows 252.5.
        RebornPanelText[3].text = string.Empty + LevelManager.instance.getCurrentLevel * (1f + LevelManager.instance.tempRebornBonus);

        RebornPanel.SetActive(true);
    }

    public void CloseRebornPanel()
    {
        RebornPanel.SetActive(false);
    }

}
