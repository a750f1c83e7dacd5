/*
 * Switches the shop between the hero and mercenary panels. The open tab shows sprite 1 and the
 * other tab shows sprite 0. Events are raised so the opened panel refreshes. OnEnable opens the
 * hero panel after 0.1 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopActivateButton : MonoBehaviour {
	
	public GameObject HeroPanel, MercPanel;
	public Image HeroTab;
	public Sprite[] HeroTabSprite;
	public Image MercTab;
	public Sprite[] MercTabSprite;

	void OnEnable () {
		Invoke("OpenHeroPanel", .1f);
	}
	
	public void OpenHeroPanel ()
	{
		// In multiplayer, or while tutorial three is running, the hero panel is not opened and the
		// current panel stays.
		if(GameManager.instance._gameState == GameState.MULTIPLAYER)
			return;

		if(TutorialManager.isTutorialThree && !TutorialManager.isTutorialThreeEnded)
			return;

		MercPanel.SetActive(false);
		HeroPanel.SetActive(true);

		MercTab.sprite = MercTabSprite[0];
		HeroTab.sprite = HeroTabSprite[1];

		EventManager.TriggerEvent("UpdateHeroUpgradeButton");
		EventManager.TriggerEvent("UpdateSkillText");
	}

	public void OpenMercPanel ()
	{
		MercPanel.SetActive(true);
		HeroPanel.SetActive(false);

		MercTab.sprite = MercTabSprite[1];
		HeroTab.sprite = HeroTabSprite[0];

		if(TutorialManager.isTutorialThree && !TutorialManager.isTutorialThreeEnded)
		{
			EventManager.TriggerEvent("TutorialThreeStep6.2");
		}

		EventManager.TriggerEvent("UpdateMercDetail");
	}
}
