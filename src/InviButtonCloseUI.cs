/*
 * Closes the upgrade shop and inventory through events when CloseAllUI runs, and on each
 * "OpenInviButton" event shows or hides this object's Image and slides the skill panel open or
 * closed to match whether either panel is out.
 */
using UnityEngine;
using UnityEngine.UI;

public class InviButtonCloseUI : MonoBehaviour {

    public Animator skillAnim;

    public void CloseAllUI() {
        EventManager.TriggerEvent("CloseUpgradeShop");
        EventManager.TriggerEvent("CloseInventory");
    }

    void OnEnable() {
        EventManager.StartListening("OpenInviButton", InviButtonToCloseAllPanel);
    }

    void OnDisable() {
        EventManager.StopListening("OpenInviButton", InviButtonToCloseAllPanel);
    }

    void InviButtonToCloseAllPanel() {
        // The Image is enabled while either panel is out and disabled only when both are in.
        if (HeroUpgradeControlScript.isHeroPanelOut || InventoryUpgradeControlScript.isInventoryPanelOut) {
            GetComponent<Image>().enabled = true;
            skillOpenPanelAnimation();
        } else if (!HeroUpgradeControlScript.isHeroPanelOut && !InventoryUpgradeControlScript.isInventoryPanelOut) {
            GetComponent<Image>().enabled = false;
            skillClosePanelAnimation();
        }
    }

    void skillOpenPanelAnimation () {
		// The SkillButtonHandler flags stop the same trigger firing twice in a row, and setting
		// one clears the other so the opposite animation can play next.
		if (!skillAnim.GetComponentInChildren<SkillButtonHandler>().isOpenAnimated) {
			skillAnim.GetComponentInChildren<SkillButtonHandler>().isOpenAnimated = true;
			skillAnim.GetComponentInChildren<SkillButtonHandler>().isCloseAnimated = false;
			skillAnim.SetTrigger("UIOpen");
		}

	}
	
	void skillClosePanelAnimation () {
		if (!skillAnim.GetComponentInChildren<SkillButtonHandler>().isCloseAnimated) {
			skillAnim.GetComponentInChildren<SkillButtonHandler>().isCloseAnimated = true;
			skillAnim.GetComponentInChildren<SkillButtonHandler>().isOpenAnimated = false;
			skillAnim.SetTrigger("UIClose");
		}
	}

}
