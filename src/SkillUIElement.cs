/*
 * Holds references to one skill panel's widgets and gathers its texts into a fixed eight-slot
 * array in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillUIElement : MonoBehaviour
{
	//---public---
	//----skill ui----
	public Image skillImage;
	public Text skillName;
	public Text skillLevel;
    public Text playerNamePlaceHolder;
    public Text skillDescription;
    public Button[] skillLevelUpButtons;
    public Image goldCoinImage;
    public Image[] LevelUpImage;
 
	public Text[] skillText;

	/// <summary>
	/// Slots 3 and 4 come from the first level-up button's children 0 and 1, and slots 5 and 6 from
	/// child 1 of buttons two and three, so at least three buttons are required.
	/// </summary>
	void Awake () {
		skillText = new Text[8];
		skillText[0] = skillName;
		skillText[1] = skillLevel;
		skillText[2] = skillDescription;
		skillText[3] = skillLevelUpButtons[0].transform.GetChild(0).GetComponent<Text>();
		skillText[4] = skillLevelUpButtons[0].transform.GetChild(1).GetComponent<Text>();
		skillText[5] = skillLevelUpButtons[1].transform.GetChild(1).GetComponent<Text>();
		skillText[6] = skillLevelUpButtons[2].transform.GetChild(1).GetComponent<Text>();
        skillText[7] = playerNamePlaceHolder;
	}
}
