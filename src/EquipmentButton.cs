/*
 * Card button for one equipment item. Initalize stores the item and the player and shows the
 * item's sprite on a sibling image. PopOutWindow opens the detail popup and passes the item and
 * its sprite to Equipment3DUIScript for the 3D preview. CloseWindow hides the popup and lets the
 * player tap again.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipmentButton : MonoBehaviour
{
    private EquipmentData _equipment;

    private Player _localPlayer;

    public GameObject popOutWindow;

    public Image popOutImage;

    private Equipment3DUIScript eqp3DScript;

    public EquipmentData equipment
    {
        get
        {
            return _equipment;
        }
    }

    /// <summary>
    /// The card art lives on the parent's child 1 Image, not on this button's object, so the
    /// sibling order must keep that image at index 1.
    /// </summary>
    private Sprite _UISprite
    {
        get
        {
            return transform.parent.GetChild(1).GetComponent<Image>().sprite;
        }
        set
        {
            transform.parent.GetChild(1).GetComponent<Image>().sprite = value;
        }
    }

    public void Initalize(EquipmentData newEquipment, Player player)
    {
        _equipment = newEquipment;
        _localPlayer = player;
        _UISprite = newEquipment.UI;
    }

    public void PopOutWindow()
    {
        // Ignored while tutorial three is running and has not yet ended.
        if (TutorialManager.isTutorialThree && !TutorialManager.isTutorialThreeEnded)
        {
            return;
        }

        popOutWindow.SetActive(true);
        popOutImage.sprite = _UISprite;

        if (eqp3DScript == null)
        {
            eqp3DScript = FindObjectOfType<Equipment3DUIScript>();
        }

        // The preview object is found once and cached, and it receives this button's item each
        // time the popup opens.
        eqp3DScript.eqpData = _equipment;
        eqp3DScript.cardImage.sprite = _UISprite;

        popOutImage.GetComponentInChildren<Text>().text = _equipment.Name;
    }

    public void CloseWindow()
    {
        popOutWindow.SetActive(false);
        FindObjectOfType<Player>().canTap = true;
    }
}
