/*
 * Slides the hero upgrade panel in and out in response to named events, using tutorial flags from
 * TutorialManager to decide whether each move is allowed. A static flag shared by every instance
 * records whether the panel is out. Opening fires several refresh events before the open animation
 * plays. The merc level-up buttons forward to the Player in the scene and then request a detail
 * refresh.
 */
using UnityEngine;

public class HeroUpgradeControlScript : MonoBehaviour {
	/// <summary>
	/// Static, so all instances share one panel state; the guards at the top of each slide method
	/// make repeated open or close events do nothing.
	/// </summary>
	public static bool isHeroPanelOut;
	
	private Animator anim;
	private GetMercDetail getMercDetail;

	private Player localPlayer {
		// Searches the scene for the Player on every access instead of caching it.
		get { return FindObjectOfType<Player>(); }
	}

	void Start () {
		anim = GetComponent<Animator> ();
	}

	void OnEnable () {
		EventManager.StartListening ("TutorialOneEnded", SlideHeroPanelClose);
		EventManager.StartListening ("OpenUpgradeShop", SlideHeroPanelOpen);
		EventManager.StartListening ("CloseUpgradeShop", SlideHeroPanelClose);
		EventManager.StartListening ("DisableUIAchievement", DisableUI);
		EventManager.StartListening ("EnableUIAchievement", EnableUI);
	}

	/// <summary>
	/// Removes the same handler pairs added in OnEnable, so a disabled panel ignores these events.
	/// </summary>
	void OnDisable () {
		EventManager.StopListening ("TutorialOneEnded", SlideHeroPanelClose);
		EventManager.StopListening ("OpenUpgradeShop", SlideHeroPanelOpen);
		EventManager.StopListening ("CloseUpgradeShop", SlideHeroPanelClose);
		EventManager.StopListening ("DisableUIAchievement", DisableUI);
		EventManager.StopListening ("EnableUIAchievement", EnableUI);
	}

	void EnableUI () {
		gameObject.GetComponent<Canvas> ().enabled = true;
	}

	void DisableUI () {
		gameObject.GetComponent<Canvas> ().enabled = false;
	}

	public void SlideHeroPanelOpen () {
		if (isHeroPanelOut) {
			return;
		}

		if (!TutorialManager.isTutorialOne)
			return;

		if (!TutorialManager.isTutorialOneEnded) {

			EventManager.TriggerEvent ("TutorialOneStep2");
			
		}

		if (TutorialManager.isTutorialThree && !TutorialManager.isTutorialThreeEnded) {
			EventManager.TriggerEvent("TutorialThreeStep6");
		}


		isHeroPanelOut = true;
		EventManager.TriggerEvent ("OpenInviButton");
		EventManager.TriggerEvent ("UpdateHeroUpgradeButton");
		EventManager.TriggerEvent ("CloseUpSettingButton");
		EventManager.TriggerEvent ("UpdateSkillText");
		anim.Play ("HeroStatSlideOpen");
	}

	public void SlideHeroPanelClose () {
		if (!isHeroPanelOut) {
			return;
		}

		// While tutorial one is unfinished, a panel that has been opened cannot be closed.
		if (!TutorialManager.isTutorialOneEnded)
			return;

		if (TutorialManager.isTutorialThree && !TutorialManager.isTutorialThreeEnded) {
			return;
		}

		isHeroPanelOut = false;
		EventManager.TriggerEvent ("OpenInviButton");
		anim.Play ("HeroStatSlideClose");
		
	}

	public void AddMercLevel (int socketNumber) {
		localPlayer.LevelUpMerc (socketNumber);
		EventManager.TriggerEvent ("UpdateMercDetail");

		// Only the single-level upgrade advances tutorial three; the 10 and 100 variants do not.
		if (TutorialManager.isTutorialThree && !TutorialManager.isTutorialThreeEnded) {
			EventManager.TriggerEvent("TutorialThreeStep7");
		}
	}

	public void AddMercLevel10 (int socketNumber) {
		localPlayer.LevelUpMerc10 (socketNumber);
		EventManager.TriggerEvent ("UpdateMercDetail");
	}

	public void AddMercLevel100 (int socketNumber) {
		localPlayer.LevelUpMerc100 (socketNumber);
		EventManager.TriggerEvent ("UpdateMercDetail");
	}
}
