/*
 * Opens a 3D preview of one mercenary over the game: it hides the listed 2D canvases and animators
 * and swaps the selected camera's culling mask, and it restores them on close. OpenMerc3DCanvas
 * records which camera was active and saves its mask, and OffMerc3DCanvas puts that mask back, so
 * the two work as a pair. Three spawn methods place a model from mercData at preview slot 2; the
 * later two do so only once the mercenary at mercList.mercID has reached level 300 or 600. Passive
 * skill rows unlock at the same levels, and a detail panel lists a chosen skill's bonuses.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mer3DUIScript : MonoBehaviour
{
	public Canvas[] canvas2D;
	public Animator[] animator2D;

	public GameObject Camera3D;
	public Camera[] mainCamera;

	/// <summary>
	/// Holds the index of the last enabled entry in mainCamera found on open. If no camera is
	/// enabled, it keeps its previous value.
	/// </summary>
	private int cameraSelected;

	private Player localPlayer;

	public GameObject[] previewPosition;
	public MercenaryData mercData;

	public Image cardImage;
	public Text[] unlockText;
	public Text[] mercDetails;

	/// <summary>
	/// prevCM holds the mask saved on open. newCM is not set anywhere in this class, so it holds 0,
	/// and a culling mask of 0 makes the selected camera draw no layers while the preview is open.
	/// </summary>
	private int prevCM;
	private int newCM;

    public InitializeMercDataToButton mercList;

    public GameObject[] passiveLocked;
    public Image[]      imageDisable;
    public Text[]       textDisable;

    public Button[]     descButton;
    public Text[] descText;
    public Sprite[]    passiveSprite;
    public Image descImage;

    public GameObject descPanel;

    public void OpenMerc3DCanvas()
	{
		if (!TutorialManager.isTutorialThreeEnded)
			return;

		GetComponent<Canvas> ().enabled = true;

		// If several cameras are enabled, the highest index wins.
		for (int i = 0; i < mainCamera.Length; i++) {
			if (mainCamera [i].enabled == true) {
				cameraSelected = i;
			}
		}
		if (localPlayer == null) {
			localPlayer = FindObjectOfType<Player> ();
		}
		 
		Camera3D.SetActive (true);
		prevCM = mainCamera[cameraSelected].cullingMask;
		mainCamera[cameraSelected].cullingMask = newCM;
		localPlayer.canTap = false;


		foreach (Canvas canvas in canvas2D) {
			canvas.enabled = false;
		}

		foreach (Animator animator in animator2D) {
			animator.enabled = false;
		}

		UpdateText ();
        UpdatePassive();

        // Only slot 2 is shown, and all three spawn methods also place their models there.
        previewPosition [2].SetActive(true);
        previewPosition[0].SetActive(false);
        previewPosition[1].SetActive(false);
        previewPosition[3].SetActive(false);
        previewPosition[4].SetActive(false);
    }

	public void OffMerc3DCanvas()
	{
		GetComponent<Canvas> ().enabled = false;

		if (localPlayer == null) {
			localPlayer = FindObjectOfType<Player> ();
		}

		Camera3D.SetActive (false);
		// Puts back the mask saved by OpenMerc3DCanvas, on the camera that method picked.
		mainCamera[cameraSelected].cullingMask = prevCM;

		foreach (Canvas canvas in canvas2D) {
			canvas.enabled = true;
		}

		foreach (Animator animator in animator2D) {
			animator.enabled = true;
		}
	}

	public void SpawnMercVisual()
	{
		if (localPlayer == null) {
			localPlayer = FindObjectOfType<Player> ();
		}

		// Only the first child is removed. Destroy takes effect at the end of the frame, so the
		// old model still counts as a child until then.
		if (previewPosition [2].transform.childCount > 0) {
			Destroy (previewPosition [2].transform.GetChild (0).gameObject);
		} 

		GameObject visual = null;

		visual = Instantiate (mercData.visual1);
		unlockText[0].enabled = false;
		unlockText[1].enabled = false;
		visual.transform.SetParent (previewPosition [2].transform);
		visual.transform.localPosition = Vector3.zero;
		visual.transform.localScale = Vector3.one;
	}

	public void SpawnMercVisual300()
	{
		if (localPlayer == null) {
			localPlayer = FindObjectOfType<Player> ();
		}

		if (previewPosition [2].transform.childCount > 0) {
			Destroy (previewPosition [2].transform.GetChild (0).gameObject);
		} 

		GameObject visual = null;

		// Below level 300 no model is spawned and unlockText[0] is shown instead. The 600 variant
		// shows unlockText[1] in the same way.
		if (localPlayer._newPlayer.unlockStates.mercUnlock [mercList.mercID].mercLevel >= 300) {
				visual = Instantiate (mercData.visual2);
				unlockText[0].enabled = false;
				unlockText[1].enabled = false;
				visual.transform.SetParent (previewPosition [2].transform);
				visual.transform.localPosition = Vector3.zero;
				visual.transform.localScale = Vector3.one;
		}else 
		{
			unlockText[0].enabled = true;
			unlockText[1].enabled = false;
		}
	}

	public void SpawnMercVisual600()
	{
		if (localPlayer == null) {
			localPlayer = FindObjectOfType<Player> ();
		}

		if (previewPosition [2].transform.childCount > 0) {
			Destroy (previewPosition [2].transform.GetChild (0).gameObject);
		} 

		GameObject visual = null;

		if (localPlayer._newPlayer.unlockStates.mercUnlock [mercList.mercID].mercLevel >= 600) {
			visual = Instantiate (mercData.visual3);
			unlockText[0].enabled = false;
			unlockText[1].enabled = false;
			visual.transform.SetParent (previewPosition [2].transform);
			visual.transform.localPosition = Vector3.zero;
			visual.transform.localScale = Vector3.one;
		}else 
		{
			unlockText[0].enabled = false;
			unlockText[1].enabled = true;
		}
	}

	/// <summary>
	/// Sums the AllyDamageMultiplier buff of every Mercenary found in the scene, and returns 0 when
	/// there are none.
	/// </summary>
	public float BonusDamageMultiplier()
	{
		float buff = 0;

		Mercenary[] mercs = FindObjectsOfType (typeof(Mercenary)) as Mercenary[];

		foreach (Mercenary merc in mercs) {
			buff += merc.getBuffs (Mercenary.BuffTypes.AllyDamageMultiplier);
		}

		return buff;
	}

	void UpdateText()
	{
		EquipmentUnlock unlockList = localPlayer._newPlayer.unlockStates;

		// The mercenary level multiplies the whole product, so a level of 0 shows 0 damage
		// whatever the other factors are.
		double baseDamageMulti = (unlockList.mercUnlock [mercList.mercID].mercLevel * Utils.PowerOf (1.1f, (unlockList.mercUnlock [mercList.mercID].mercLevel)) * mercData.BaseDamage);

		mercDetails [0].text = string.Empty + unlockList.mercUnlock [mercList.mercID].mercLevel;
		mercDetails [1].text = NumberFormatting.formatNumber (baseDamageMulti);
		mercDetails [2].text = string.Empty + mercData.TapPerSec;
	}

    /// <summary>
    /// Starts with every skill row hidden and both locks shown, then always shows skill 0's name.
    /// Skill 1 is revealed at level 300 and skill 2 at 600. For example, level 450 shows names 0
    /// and 1, with only the second lock still on.
    /// </summary>
    void UpdatePassive()
    {
       //disable module lock at runtime;
        foreach (Text text in textDisable)
            text.enabled = false;

        foreach (Image image in imageDisable)
            image.enabled = false;

        descPanel.SetActive(false);
        descButton[0].enabled = false;
        descButton[1].enabled = false;

        passiveLocked[0].SetActive(true);
        passiveLocked[1].SetActive(true);

        textDisable[0].enabled = true;
        textDisable[0].text = mercData.Skills[0].skillName;

        EquipmentUnlock unlockList = localPlayer._newPlayer.unlockStates;
        if (unlockList.mercUnlock[mercList.mercID].mercLevel >= 300)
        {
            passiveLocked[0].SetActive(false);
            imageDisable[0].enabled = true;
            textDisable[1].enabled = true;
            descButton[0].enabled = true;
            textDisable[1].text = mercData.Skills[1].skillName;
            //update passive view if unlocked
        }

        if (unlockList.mercUnlock[mercList.mercID].mercLevel >= 600)
        {
            passiveLocked[1].SetActive(false);
            imageDisable[1].enabled = true;
            descButton[1].enabled = true;
            textDisable[2].enabled = true;
            textDisable[2].text = mercData.Skills[2].skillName;
        }
    }

    /// <summary>
    /// Each bonus above 0 is shown as a percent and moved to the front of its siblings, while zero
    /// bonuses are hidden and moved to the back. Rows are handled in the order 4, 3, 2, 1, so the
    /// visible ones end up ordered Hero, Ally, Crit, Gold. For example, CritChance 0.25 shows "Crit
    /// Chance +25%".
    /// </summary>
    public void PopOutDescWindow(int skillNumber)
    {
        descPanel.SetActive(true);
        descText[0].text = mercData.Skills[skillNumber].skillName;

        if (mercData.Skills[skillNumber].GoldDrop > 0)
        {
            descText[4].enabled = true;
            descText[4].text = "Gold Drop +" + mercData.Skills[skillNumber].GoldDrop * 100 + "%";
            descText[4].transform.SetAsFirstSibling();
        }
        else
        {
            descText[4].enabled = false;
            descText[4].transform.SetAsLastSibling();
        } 

        if (mercData.Skills[skillNumber].CritChance > 0)
        {
            descText[3].enabled = true;
            descText[3].text = "Crit Chance +" + mercData.Skills[skillNumber].CritChance * 100 + "%";
            descText[3].transform.SetAsFirstSibling();

        }
        else
        {
            descText[3].enabled = false;
            descText[3].transform.SetAsLastSibling();
        }

        if (mercData.Skills[skillNumber].AllyDamage > 0)
        {
            descText[2].enabled = true;
            descText[2].text = "Ally Dmg +" + mercData.Skills[skillNumber].AllyDamage * 100 + "%";
            descText[2].transform.SetAsFirstSibling();
        }
        else
        {
            descText[2].enabled = false;
            descText[2].transform.SetAsLastSibling();
        } 

        if (mercData.Skills[skillNumber].HeroDamage > 0)
        {
            descText[1].enabled = true;
            descText[1].text = "Hero Dmg +" + mercData.Skills[skillNumber].HeroDamage * 100 + "%";
            descText[1].transform.SetAsFirstSibling();
        }
        else { 
            descText[1].enabled = false; descText[1].transform.SetAsLastSibling();
        }
        

        // Any skillNumber other than 0, 1 or 2 leaves the previous sprite in place.
        if (skillNumber == 0)
            descImage.sprite = passiveSprite[0];
        else if (skillNumber == 1)
            descImage.sprite = passiveSprite[1];
        else if (skillNumber == 2)
            descImage.sprite = passiveSprite[2]; 
    }

    public void CloseDescWindow()
    {
        descPanel.SetActive(false);
    }
}
