/*
 * Slides an inventory panel open and closed by playing Animator states when named EventManager
 * events fire, and shows or hides its Canvas on achievement UI events. A static flag, shared by
 * all instances, records whether the panel is out and blocks a repeated open or close. Tutorial
 * flags gate both directions.
 */
using UnityEngine;

public class InventoryUpgradeControlScript : MonoBehaviour
{
	public static bool isInventoryPanelOut = false;
	Animator anim;

	// Use this for initialization
	void Start ()
	{
		anim = GetComponent<Animator> ();
	}

    private void OnEnable()
    {
        // Each subscription here is removed in OnDisable with the same handler.
        EventManager.StartListening("OpenInventory", SlideInventoryOpen);
        EventManager.StartListening("CloseInventory", SlideInventoryClose);
        EventManager.StartListening("DisableUIAchievement", DisableUI);
        EventManager.StartListening("EnableUIAchievement", EnableUI);
    }

    private void OnDisable()
    {
        EventManager.StopListening("OpenInventory", SlideInventoryOpen);
        EventManager.StopListening("CloseInventory", SlideInventoryClose);
        EventManager.StopListening("DisableUIAchievement", DisableUI);
        EventManager.StopListening("EnableUIAchievement", EnableUI);
    }

    private void EnableUI()
    {
        GetComponent<Canvas>().enabled = true;
    }

    private void DisableUI()
    {
        GetComponent<Canvas>().enabled = false;
    }

    public void SlideInventoryOpen ()
    {
        if (isInventoryPanelOut)
            return;

        // Opening needs both tutorial one and tutorial three flags true; if either is false,
        // nothing happens.
        if (!TutorialManager.isTutorialOne || !TutorialManager.isTutorialThree)
            return;

        if (TutorialManager.isTutorialThree && !TutorialManager.isTutorialThreeEnded)
        {
            EventManager.TriggerEvent("TutorialThreeStep2");
        }

		isInventoryPanelOut = true;
		EventManager.TriggerEvent ("OpenInviButton");
        EventManager.TriggerEvent("CloseUpSettingButton");
        EventManager.TriggerEvent("UpdateSortingEquipment");
		anim.Play ("InventorySlideOpen");
	}

	public void SlideInventoryClose ()
	{
		if (!isInventoryPanelOut)
			return;

        // Closing waits until tutorial three has ended, so the panel stays out during it.
        if (!TutorialManager.isTutorialThreeEnded)
            return;

		isInventoryPanelOut = false;
		// The same event is fired on open and on close.
		EventManager.TriggerEvent ("OpenInviButton");
		anim.Play ("InventorySlideClose");
	}
}
