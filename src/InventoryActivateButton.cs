/*
 * Switches the inventory view between an equipment page and a mercenary page, and inside the
 * equipment page between weapon and armor lists. Each switch swaps the tab and button sprites so
 * that index 1 marks the selected one and index 0 the other. Opening the equipment page and both
 * list switches do nothing until TutorialManager.isTutorialThreeEnded is set. The mercenary page
 * opens at any time and, while that tutorial is unfinished, raises its next step.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryActivateButton : MonoBehaviour
{
	public GameObject EquipPanel;
	public GameObject MecPanel;

	public GameObject weaponPanel;
	public Image weaponBtn;
	public Sprite[] weaponButtonImg;

	public GameObject armorPanel;
	public Image armorBtn;
	public Sprite[] armorButtonImg;

	public Image EquipTab;
	public Sprite[] EquipTabSprite;
	public Image MercTab;
	public Sprite[] MercTabSprite;

	void OnEnable()
	{
		// Runs 0.1 s after each enable, so every time this object is enabled the equipment page is
		// selected again, once the tutorial gate passes.
		Invoke ("OpenEquipPanel", 0.1f);
		EventManager.StartListening ("OpenMercPanel", OpenMercPanel);
	}

	void OnDisable()
	{
		EventManager.StopListening ("OpenMercPanel", OpenMercPanel);
	}

	public void OpenEquipPanel()
	{
		if (!TutorialManager.isTutorialThreeEnded)
			return;

		weaponBtn.gameObject.SetActive (true);
		armorBtn.gameObject.SetActive (true);

		MecPanel.SetActive (false);
		EquipPanel.SetActive (true);

		EventManager.TriggerEvent ("UpdateSortingEquipment");

		MercTab.sprite = MercTabSprite [0];
		EquipTab.sprite = EquipTabSprite [1];
	}

	public void OpenMercPanel()
	{
		MecPanel.SetActive (true);
		EquipPanel.SetActive (false);

		MercTab.sprite = MercTabSprite [1];
		EquipTab.sprite = EquipTabSprite [0];

		weaponBtn.gameObject.SetActive (false);
		armorBtn.gameObject.SetActive (false);

		if (!TutorialManager.isTutorialThreeEnded)
			EventManager.TriggerEvent ("TutorialThreeStep3");
	}

	public void WeaponPanel()
	{
		if (!TutorialManager.isTutorialThreeEnded)
			return;

		weaponPanel.SetActive (true);
		weaponBtn.sprite = weaponButtonImg [1];

		armorPanel.SetActive (false);
		armorBtn.sprite = armorButtonImg [0];


		EventManager.TriggerEvent ("UpdateSortingEquipment");
	}

	public void ArmorPanel()
	{
		if (!TutorialManager.isTutorialThreeEnded)
			return;

		weaponPanel.SetActive (false);
		weaponBtn.sprite = weaponButtonImg [0];

		armorPanel.SetActive (true);
		armorBtn.sprite = armorButtonImg [1];


		EventManager.TriggerEvent ("UpdateSortingEquipment");
	}


}
