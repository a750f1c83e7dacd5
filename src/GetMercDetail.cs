/*
 * Fills a two-slot mercenary detail panel from the player's mercenary data and keeps its upgrade
 * buttons in line with the player's gold. GetMercDetails runs on each "UpdateMercDetail" event.
 * For each filled slot it shows the avatar and passive icons for its level tier, the name and the
 * damage text, then calls UpdateButtonInc for that slot; an empty slot shows its slot button
 * instead. UpdateButtonInc enables or disables three upgrade buttons per slot by comparing gold
 * with the cost of one, ten and a hundred levels. Once tutorial three has ended, OpenInventory
 * fires two events a tenth of a second apart.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class GetMercDetail : MonoBehaviour
{
    public Transform merc1;
    public Transform merc2;
    public GameObject merc1Button;
    public GameObject merc2Button;

    public Text[] merc1Text;
    public Text[] merc2Text;

    /// <summary>
    /// Index 0 is slot 1's avatar and index 1 is slot 2's.
    /// </summary>
    public Image[] mercImage;
    /// <summary>
    /// Indexes 3 to 5 are slot 1's passive icons and 0 to 2 are slot 2's. A tier turns on one, two
    /// or three of them.
    /// </summary>
    public Image[] passiveImage;

    /// <summary>
    /// Six upgrade buttons: 0 to 2 belong to slot 1 and 3 to 5 to slot 2. Each trio covers one
    /// level, ten levels and a hundred levels.
    /// </summary>
    public Image[] buttonImage;
    public Text[] buttonText;
    /// <summary>
    /// Sprite pairs per button kind: 0/1 for one level, 2/3 for ten and 4/5 for a hundred. The even
    /// sprite is used when gold is short and the odd one when it is enough.
    /// </summary>
    public Sprite[] buttonImageSprite;

    /// <summary>
    /// Can be set in the Inspector. If it is null, GetMercDetails and UpdateButtonInc find it in
    /// the scene on their first call.
    /// </summary>
    public Player localPlayer;

    /// <summary>
    /// Handles four cases: both slots filled, only slot 1, only slot 2, or neither, in which case
    /// only the two slot buttons are shown. When only slot 1 is filled, slot 2's avatar, passives
    /// and text keep whatever they showed before.
    /// </summary>
    public void GetMercDetails()
    {
        if (localPlayer == null)
        {
            localPlayer = FindObjectOfType<Player>();
        }

        if (localPlayer._newPlayer._merc1.Merc != null)
        {
            // The tier comes from unlockData.mercLevel, while the text below shows
            // currentMercLevel. Below 300 gives avatar 0 and one passive. A level of 450 falls in
            // 300 to 599 and gives avatar 1 and two passives. 600 and above gives avatar 2 and all
            // three passives.
            if (localPlayer._newPlayer._merc1.unlockData.mercLevel < 300)
            {
                mercImage[0].sprite = localPlayer._newPlayer._merc1.Merc.spriteAvatar[0];
                passiveImage[3].enabled = true;
                passiveImage[4].enabled = false;
                passiveImage[5].enabled = false;
            }
            else if (localPlayer._newPlayer._merc1.unlockData.mercLevel >= 300 && localPlayer._newPlayer._merc1.unlockData.mercLevel < 600)
            {
                mercImage[0].sprite = localPlayer._newPlayer._merc1.Merc.spriteAvatar[1];
                passiveImage[3].enabled = true;
                passiveImage[4].enabled = true;
                passiveImage[5].enabled = false;
            }
            else if (localPlayer._newPlayer._merc1.unlockData.mercLevel >= 600)
            {
                mercImage[0].sprite = localPlayer._newPlayer._merc1.Merc.spriteAvatar[2];
                passiveImage[3].enabled = true;
                passiveImage[4].enabled = true;
                passiveImage[5].enabled = true;
            }

            merc1Text[0].text = localPlayer._newPlayer._merc1.Merc.mercenaryName;
            // Shows the level and base damage, with the boosted value in brackets. A tapDamage of
            // 100 and a multiplier of 1.5 give 100 and 150 before NumberFormatting formats them.
            merc1Text[1].text = "Lv. " + localPlayer._newPlayer._merc1.currentMercLevel + "\nDps: " + NumberFormatting.formatNumber(localPlayer._newPlayer._merc1.tapDamage) + "(" +
                NumberFormatting.formatNumber(localPlayer._newPlayer._merc1.tapDamage * localPlayer._newPlayer._merc1.BonusDamageMultiplier()) + ")";

            merc1Button.SetActive(false);
            // Argument 1 selects slot 1's buttons (0 to 2), and argument 0 selects slot 2's
            // buttons (3 to 5).
            UpdateButtonInc(1);

            // Slot 2 is only checked here inside slot 1's branch. The else-if below handles slot 2
            // on its own.
            if (localPlayer._newPlayer._merc2.Merc != null)
            {
                merc2Button.SetActive(false);

                if (localPlayer._newPlayer._merc2.unlockData.mercLevel < 300)
                {
                    mercImage[1].sprite = localPlayer._newPlayer._merc2.Merc.spriteAvatar[0];
                    passiveImage[0].enabled = true;
                    passiveImage[1].enabled = false;
                    passiveImage[2].enabled = false;
                }
                else if (localPlayer._newPlayer._merc2.unlockData.mercLevel >= 300 && localPlayer._newPlayer._merc2.unlockData.mercLevel < 600)
                {
                    mercImage[1].sprite = localPlayer._newPlayer._merc2.Merc.spriteAvatar[1];
                    passiveImage[0].enabled = true;
                    passiveImage[1].enabled = true;
                    passiveImage[2].enabled = false;
                }
                else if (localPlayer._newPlayer._merc2.unlockData.mercLevel >= 600)
                {
                    mercImage[1].sprite = localPlayer._newPlayer._merc2.Merc.spriteAvatar[2];
                    passiveImage[0].enabled = true;
                    passiveImage[1].enabled = true;
                    passiveImage[2].enabled = true;
                }

                merc2Text[0].text = localPlayer._newPlayer._merc2.Merc.mercenaryName;
                merc2Text[1].text = "Lv. " + localPlayer._newPlayer._merc2.currentMercLevel + "\nDps: " + NumberFormatting.formatNumber(localPlayer._newPlayer._merc2.tapDamage) + "(" +
                    NumberFormatting.formatNumber(localPlayer._newPlayer._merc2.tapDamage * localPlayer._newPlayer._merc2.BonusDamageMultiplier()) + ")";

                UpdateButtonInc(0);
            }
            else
            {
                merc2Button.SetActive(true);
            }
        }
        else if (localPlayer._newPlayer._merc2.Merc != null)
        {
            // Only slot 2 is filled, so slot 1's button is shown and slot 2 is drawn with the same
            // tier rules as above.
            merc1Button.SetActive(true);
            merc2Button.SetActive(false);

            if (localPlayer._newPlayer._merc2.unlockData.mercLevel < 300)
            {
                mercImage[1].sprite = localPlayer._newPlayer._merc2.Merc.spriteAvatar[0];
                passiveImage[0].enabled = true;
                passiveImage[1].enabled = false;
                passiveImage[2].enabled = false;
            }
            else if (localPlayer._newPlayer._merc2.unlockData.mercLevel >= 300 && localPlayer._newPlayer._merc2.unlockData.mercLevel < 600)
            {
                mercImage[1].sprite = localPlayer._newPlayer._merc2.Merc.spriteAvatar[1];
                passiveImage[0].enabled = true;
                passiveImage[1].enabled = true;
                passiveImage[2].enabled = false;
            }
            else if (localPlayer._newPlayer._merc2.unlockData.mercLevel >= 600)
            {
                mercImage[1].sprite = localPlayer._newPlayer._merc2.Merc.spriteAvatar[2];
                passiveImage[0].enabled = true;
                passiveImage[1].enabled = true;
                passiveImage[2].enabled = true;
            }

            merc2Text[0].text = localPlayer._newPlayer._merc2.Merc.mercenaryName;
            merc2Text[1].text = "Lv. " + localPlayer._newPlayer._merc2.currentMercLevel + "\nDps: " + NumberFormatting.formatNumber(localPlayer._newPlayer._merc2.tapDamage) + "(" +
                NumberFormatting.formatNumber(localPlayer._newPlayer._merc2.tapDamage * localPlayer._newPlayer._merc2.BonusDamageMultiplier()) + ")";
            UpdateButtonInc(0);
        }
        else
        {
            // Neither slot has a mercenary, so only the two slot buttons are shown.
            merc1Button.SetActive(true);
            merc2Button.SetActive(true);
        }
    }

    /// <summary>
    /// Does nothing until tutorial three has ended. The work runs as a coroutine so the two events
    /// can be spaced in time.
    /// </summary>
    public void OpenInventory()
    {
        if (!TutorialManager.isTutorialThreeEnded) { return; }
        StartCoroutine(Inventory());
    }

    /// <summary>
    /// Any i other than 0 or 1 changes nothing. Each button is clickable only when gold is at least
    /// its cost, and its cost label is shown either way. With 500 gold, a one-level cost of 300 and
    /// a ten-level cost of 4000, the one-level button gets sprite 1 and is enabled, while the
    /// ten-level button gets sprite 2 and is disabled.
    /// </summary>
    public void UpdateButtonInc(int i)
    {
        if (localPlayer == null)
        {
            localPlayer = FindObjectOfType<Player>();
        }

        if (i == 0)
        {
            if (localPlayer._newPlayer.PlayerCurrentGold >= localPlayer._newPlayer._merc2.mercUpgradeCost)
            {
                buttonImage[3].sprite = buttonImageSprite[1];
                // Disabling the Button component stops clicks, while the Image stays visible with
                // the swapped sprite.
                buttonImage[3].GetComponent<Button>().enabled = true;
                buttonText[3].text = NumberFormatting.formatNumber(localPlayer._newPlayer._merc2.mercUpgradeCost);
            }
            else
            {
                buttonImage[3].sprite = buttonImageSprite[0];
                buttonImage[3].GetComponent<Button>().enabled = false;
                buttonText[3].text = NumberFormatting.formatNumber(localPlayer._newPlayer._merc2.mercUpgradeCost);
            }

            if (localPlayer._newPlayer.PlayerCurrentGold >= localPlayer._newPlayer._merc2.getNextMultipleLevelUpCost(10))
            {
                buttonImage[4].sprite = buttonImageSprite[3];
                buttonImage[4].GetComponent<Button>().enabled = true;
                buttonText[4].text = NumberFormatting.formatNumber(localPlayer._newPlayer._merc2.getNextMultipleLevelUpCost(10));
            }
            else
            {
                buttonImage[4].sprite = buttonImageSprite[2];
                buttonImage[4].GetComponent<Button>().enabled = false;
                buttonText[4].text = NumberFormatting.formatNumber(localPlayer._newPlayer._merc2.getNextMultipleLevelUpCost(10));
            }

            if (localPlayer._newPlayer.PlayerCurrentGold >= localPlayer._newPlayer._merc2.getNextMultipleLevelUpCost(100))
            {
                buttonImage[5].sprite = buttonImageSprite[5];
                buttonImage[5].GetComponent<Button>().enabled = true;
                buttonText[5].text = NumberFormatting.formatNumber(localPlayer._newPlayer._merc2.getNextMultipleLevelUpCost(100));
            }
            else
            {
                buttonImage[5].sprite = buttonImageSprite[4];
                buttonImage[5].GetComponent<Button>().enabled = false;
                buttonText[5].text = NumberFormatting.formatNumber(localPlayer._newPlayer._merc2.getNextMultipleLevelUpCost(100));
            }
        }
        else if (i == 1)
        {
            if (localPlayer._newPlayer.PlayerCurrentGold >= localPlayer._newPlayer._merc1.mercUpgradeCost)
            {
                buttonImage[0].sprite = buttonImageSprite[1];
                buttonImage[0].GetComponent<Button>().enabled = true;
                buttonText[0].text = NumberFormatting.formatNumber(localPlayer._newPlayer._merc1.mercUpgradeCost);
            }
            else
            {
                buttonImage[0].sprite = buttonImageSprite[0];
                buttonImage[0].GetComponent<Button>().enabled = false;
                buttonText[0].text = NumberFormatting.formatNumber(localPlayer._newPlayer._merc1.mercUpgradeCost);
            }

            if (localPlayer._newPlayer.PlayerCurrentGold >= localPlayer._newPlayer._merc1.getNextMultipleLevelUpCost(10))
            {
                buttonImage[1].sprite = buttonImageSprite[3];
                buttonImage[1].GetComponent<Button>().enabled = true;
                buttonText[1].text = NumberFormatting.formatNumber(localPlayer._newPlayer._merc1.getNextMultipleLevelUpCost(10));
            }
            else
            {
                buttonImage[1].sprite = buttonImageSprite[2];
                buttonImage[1].GetComponent<Button>().enabled = false;
                buttonText[1].text = NumberFormatting.formatNumber(localPlayer._newPlayer._merc1.getNextMultipleLevelUpCost(10));
            }

            if (localPlayer._newPlayer.PlayerCurrentGold >= localPlayer._newPlayer._merc1.getNextMultipleLevelUpCost(100))
            {
                buttonImage[2].sprite = buttonImageSprite[5];
                buttonImage[2].GetComponent<Button>().enabled = true;
                buttonText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._merc1.getNextMultipleLevelUpCost(100));
            }
            else
            {
                buttonImage[2].sprite = buttonImageSprite[4];
                buttonImage[2].GetComponent<Button>().enabled = false;
                buttonText[2].text = NumberFormatting.formatNumber(localPlayer._newPlayer._merc1.getNextMultipleLevelUpCost(100));
            }
        }
    }

    /// <summary>
    /// Fires OpenInventory, waits 0.1 s of scaled time, then fires OpenMercPanel. Because
    /// WaitForSeconds uses scaled time, the second event does not fire while Time.timeScale is 0.
    /// </summary>
    IEnumerator Inventory()
    {
        EventManager.TriggerEvent("OpenInventory");
        yield return new WaitForSeconds(.1f);
        EventManager.TriggerEvent("OpenMercPanel");
    }

    /// <summary>
    /// Listens only while enabled, so a disabled panel ignores refresh events. OnDisable removes
    /// the same handler.
    /// </summary>
    void OnEnable()
    {
        EventManager.StartListening("UpdateMercDetail", GetMercDetails);
    }

    void OnDisable()
    {
        EventManager.StopListening("UpdateMercDetail", GetMercDetails);
    }
}
