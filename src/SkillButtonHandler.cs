/*
 * Connects skill UI children to the player's skills. One initializer wraps child buttons (and
 * optional overlays) into SkillButton records. The other collects SkillUIElement components. Both
 * store the player that the activate and level-up handlers later call into, so one of them must
 * run before any button handler fires.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SkillButtonHandler : MonoBehaviour
{
	//---public---
	//-----skillbuttonhandler-----
	public SkillButton[] _skillButtonArray;
	public SkillUIElement[] _skillUIElementArray;
    public bool isOpenAnimated;
    public bool isCloseAnimated;

    Player _localPlayer;
    public Sprite sprite;

	/// <summary>
	/// Expects at least one child per skill. Child i holds the Button and Image, and its first
	/// child holds the label. Every button image is replaced with the shared sprite.
	/// </summary>
	public void InitializeSkillActiveButtons(Player player) {
		int skillCount = player._playerSkills.Length;
		_skillButtonArray = new SkillButton[skillCount];
		_localPlayer = player;
		for(int i = 0; i < skillCount; i++) {
			Button btn = transform.GetChild(i).GetComponent<Button>();
			Image image = transform.GetChild(i).GetComponent<Image>();
			Text name = transform.GetChild(i).GetChild(0).GetComponent<Text>();
			// A second child is read as an overlay, with its own Image and a Text under it; any
			// other child count builds a button without an overlay.
			if(transform.GetChild(i).childCount == 2) {
				Image imgOvr = transform.GetChild(i).GetChild(1).GetComponent<Image>();
				Text nameOvr = transform.GetChild(i).GetChild(1).GetChild(0).GetComponent<Text>();
				_skillButtonArray[i] = new SkillButton(btn, name, image, nameOvr, imgOvr, sprite);
			}
			else _skillButtonArray[i] = new SkillButton(btn, name, image, sprite);
		}
	}

	/// <summary>
	/// Skips child 0: with 3 skills, children 1, 2 and 3 fill slots 0, 1 and 2, so the object needs
	/// at least skill count plus one children.
	/// </summary>
	public void InitalizeSkillUIElements(Player player) {
		_skillUIElementArray = new SkillUIElement[player._playerSkills.Length];
		_localPlayer = player;
		for (int i = 1; i < player._playerSkills.Length+1; i++) {
			_skillUIElementArray[i-1] = transform.GetChild(i).GetComponent<SkillUIElement>();
		}
	}

	/// <summary>
	/// The id is passed straight to the player and is used as an index into its skill array by the
	/// level-up handlers below.
	/// </summary>
	public void SkillButtonActivate(int id) {
		_localPlayer.CastSkill(id);
	}
	public void SkillButtonLevelUp(int id) {
		_localPlayer._playerSkills[id].LevelSkill();
	}
	public void SkillButtonLevelUp10(int id) {
		_localPlayer._playerSkills[id].LevelSkill10();
	}
	public void SkillButtonLevelUp100(int id) {
		_localPlayer._playerSkills[id].LevelSkill100();
	}
}

[System.Serializable]
public class SkillButton
{
	//---public---
	public Button _button;
	public Text _text;
	public Image _image;
	public SkillOverlay _skilloverlay;

	/// <summary>
	/// Assigning the sprite here overwrites whatever the image showed in the scene.
	/// </summary>
	public SkillButton(Button btn, Text txt, Image img, Text txtOverlay, Image imgOverlay, Sprite sprite) {
		this._button = btn;
		this._text = txt;
		this._image = img;
		this._image.sprite = sprite;
		this._skilloverlay = new SkillOverlay(txtOverlay, imgOverlay);
	}

	public SkillButton(Button btn, Text txt, Image img, Sprite sprite) {
		this._button = btn;
		this._text = txt;
		this._image = img;
		this._image.sprite = sprite;
	}
}

[System.Serializable]
public class SkillOverlay
{
	//---public---
	public Text _text;
	public Image _image;

	public SkillOverlay(Text txt, Image img) {
		this._text = txt;
		this._image = img;
	}
}
