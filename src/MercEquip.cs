/*
 * Controls one mercenary card: its art, stack count and clickability, chosen by unlock state and
 * level, plus its detail popup. PopOutWindow opens the popup and copies this card's data and index
 * to the parent list and to the Mer3DUIScript, and EquipMerc later uses them. localPlayer is only
 * found in updateImage, which OnEnable schedules, so CloseWindow needs that to have run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class MercEquip : MonoBehaviour
{
    Player localPlayer;
    public GameObject popOutWindow;
    public Image popOutImage;
    public MercenaryData mercData;
    Mer3DUIScript merc3DScript;

    public int mercID;

    public Image itemStack;
    public Sprite[] itemStackSprite;
    public Text itemStackText;


    #region popOutWindow
    public void PopOutWindow()
    {
        if (!TutorialManager.isTutorialThreeEnded)
            EventManager.TriggerEvent("TutorialThreeStep4");
        popOutWindow.SetActive(true);
        popOutImage.sprite = GetComponent<Image>().sprite;
        GetComponentInParent<InitializeMercDataToButton>().mercData = mercData;
        GetComponentInParent<InitializeMercDataToButton>().mercID = mercID;
        if (merc3DScript == null)
            merc3DScript = FindObjectOfType<Mer3DUIScript>();
        merc3DScript.mercData = mercData;
        merc3DScript.cardImage.sprite = GetComponent<Image>().sprite;
        popOutImage.GetComponentInChildren<Text>().text = mercData.mercenaryName;
    }

    public void CloseWindow()
    {
        // Before tutorial three has ended, the popup cannot be closed here; the method returns
        // with the window still open.
        if (TutorialManager.isTutorialThreeEnded)
            localPlayer.canTap = true;
        else
            return;
        DisablePopOutWindow();
    }

    void DisablePopOutWindow()
    {
        popOutWindow.SetActive(false);
    }
    #endregion

    void OnEnable()
    {
        // The short delay lets the parent's Start assign mercID and mercData before the card reads
        // them.
        Invoke("updateImage", 0.01f);
        EventManager.StartListening("TutorialThreeStep5", DisablePopOutWindow);
    }

    bool isUnlocked(int id)
    {
        return localPlayer._newPlayer.unlockStates.isMercUnlocked(id);
    }

    void updateImage()
    {
        // The player is found first, as CloseWindow needs it; in multiplayer the card is then left
        // unchanged.
        if (localPlayer == null)
            localPlayer = FindObjectOfType<Player>();
        if (GameManager.instance._gameState == GameState.MULTIPLAYER)
            return;
        if (isUnlocked(mercID))
        {
            // Level picks the art: under 300 uses sprite[0], 300 to 599 uses sprite[1], and 600
            // and up uses sprite[2], so level 450 shows sprite[1]. Locked cards use sprite[3].
            if (localPlayer._newPlayer.unlockStates.mercUnlock[mercID].mercLevel < 300)
            {
                GetComponent<Image>().sprite = mercData.sprite[0];
            }

            else if (localPlayer._newPlayer.unlockStates.mercUnlock[mercID].mercLevel >= 300 && localPlayer._newPlayer.unlockStates.mercUnlock[mercID].mercLevel < 600)
            {
                GetComponent<Image>().sprite = mercData.sprite[1];
            }
            else if (localPlayer._newPlayer.unlockStates.mercUnlock[mercID].mercLevel >= 600)
            {
                GetComponent<Image>().sprite = mercData.sprite[2];
            }
            GetComponent<Button>().interactable = true;
            GetComponentInChildren<Text>().enabled = true;
            itemStack.enabled = true;

            // QualityRating is one-based here: rating 1 selects itemStackSprite[0], and rating 0
            // would fall outside the array.
            itemStack.sprite = itemStackSprite[mercData.QualityRating - 1];
            itemStackText.enabled = true;
            itemStackText.text = localPlayer._newPlayer.unlockStates.mercUnlock[mercID].mercStackCount.ToString();
        }
        else
        {
            GetComponent<Image>().sprite = mercData.sprite[3];
            GetComponentInChildren<Text>().enabled = false;
            GetComponent<Button>().interactable = false;
            itemStack.enabled = false;
            itemStackText.enabled = false;
        }
    }
}
