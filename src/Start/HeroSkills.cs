using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The hero panel's remaining pieces: the invisible close button over the HUD (InviButtonCloseUI,
/// whose Image shows while a panel is out and which plays the skill bar's triggers), and the name
/// field, whose click stands for the input field's end of edit.
/// </summary>
public static partial class MainScene
{
    static void BuildHeroSkills()
    {
        InviButtonCloseUI invi = Ui.Image(mainUI.transform, "InviButton", false).gameObject.AddComponent<InviButtonCloseUI>();
        invi.gameObject.AddComponent<Button>().onClick.AddListener(invi.CloseAllUI);
        invi.skillAnim = skillPanel.AddComponent<Animator>();
        heroRow.uiElement.playerNamePlaceHolder.gameObject.AddComponent<Button>().onClick.AddListener(heroRow.setName);
    }
}
