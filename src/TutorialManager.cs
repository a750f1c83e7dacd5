/*
 * Runs three scripted tutorials as chains of overlay panels, each step a handler that EventManager
 * calls for a named event registered in OnEnable. Most steps hide the earlier panels of their
 * tutorial, show their own and keep Player.canTap false. Starting a tutorial stores the sorting
 * orders of this canvas and three others, then lifts one of those others above this overlay so its
 * controls stay reachable; the last step puts the stored orders back. Static started and ended
 * flags tie the steps, EndTutorial and the save file together, and ISaveable writes and reads them
 * as six booleans.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class TutorialManager : MonoBehaviour, ISaveable
{
    public Canvas HeroUpgradeCanvas;
    public Canvas InventoryCanvas;
    public Canvas SettingCanvas;
    /// <summary>
    /// Read at indices 0 and 1 by the UI toggles below, so it needs at least two entries;
    /// TutorialOne enables only index 0 and TutorialThree only index 1.
    /// </summary>
    public Image[] uiButton;
    public GameObject skillPanel, settingPanel;
    /// <summary>
    /// Sorting orders captured when a tutorial starts and written back by its last step or by
    /// EndTutorial; each new tutorial start overwrites them.
    /// </summary>
    int ownPrevSortOrder, heroPrevSortOrder, inventoryPrevSortOrder, settingPrevSortOrder;

    public GameObject tutorialOne;
    public GameObject tutorialOneStepTwo;
    public GameObject tutorialOneStepTwoPart2;
    public GameObject tutorialOneStepThree;
    /// <summary>
    /// Static, so every instance and EndTutorial share them; they are also the six values the save
    /// file holds, in the order WriteObjectState writes them.
    /// </summary>
    public static bool isTutorialOneEnded = false, isTutorialOne = false;

    public GameObject tutorialTwo;
    public GameObject tutorialTwoPart2;
    public GameObject tutorialTwoStepTwo;
    public GameObject tutorialTwoStepThree;
    public static bool isTutorialTwo = false, isTutorialTwoEnded = false;

    public GameObject tutorialThree;
    public GameObject tutorialThreeStepTwo;
    public GameObject tutorialThreeStepThree;
    public GameObject tutorialThreeStepFour;
    public GameObject tutorialThreeStepFive;
    public GameObject tutorialThreeStepSix;
    public GameObject tutorialThreeStepSix2;
    public static bool isTutorialThree = false, isTutorialThreeEnded = false;

    /// <summary>
    /// Shown only between TutorialTwoStepTwo and TutorialTwoStepThree.
    /// </summary>
    public GameObject gachaPanelOverlay;
    /// <summary>
    /// Shown or hidden per step; only TutorialOneStepTwoPart2, TutorialOneStepThree and TutorialTwo
    /// show it.
    /// </summary>
    public Button endTutorial;

    /// <summary>
    /// Opens tutorial one: the tutorial canvas goes to order 1 and the hero upgrade canvas to 2, so
    /// that canvas draws above the overlay while the inventory and setting canvases drop to 0
    /// beneath it.
    /// </summary>
    public void TutorialOne()
    {
        isTutorialOne = true;

        uiButton[0].enabled = true;
        skillPanel.SetActive(true);

        GetComponent<Canvas>().enabled = true;
        // The snapshot must be taken before the assignments below overwrite the orders, or the
        // last step would restore the tutorial values.
        ownPrevSortOrder = GetComponent<Canvas>().sortingOrder;
        heroPrevSortOrder = HeroUpgradeCanvas.sortingOrder;
        inventoryPrevSortOrder = InventoryCanvas.sortingOrder;
        settingPrevSortOrder = SettingCanvas.sortingOrder;
        GetComponent<Canvas>().sortingOrder = 1;
        HeroUpgradeCanvas.sortingOrder = 2;
        InventoryCanvas.sortingOrder = 0;
        SettingCanvas.sortingOrder = 0;
        FindObjectOfType<Player>().canTap = false;

        tutorialOne.SetActive(true);
        endTutorial.gameObject.SetActive(false);
    }

    public void TutorialOneStepTwo()
    {
        FindObjectOfType<Player>().canTap = false;

        tutorialOne.SetActive(false);
        tutorialOneStepTwo.SetActive(true);

        endTutorial.gameObject.SetActive(false);
    }

    /// <summary>
    /// First step of tutorial one to show the end-tutorial button; while isTutorialOneEnded is
    /// false, EndTutorial answers by raising TutorialOneStep3.
    /// </summary>
    public void TutorialOneStepTwoPart2()
    {
        FindObjectOfType<Player>().canTap = false;
        tutorialOne.SetActive(false);
        tutorialOneStepTwo.SetActive(false);
        tutorialOneStepTwoPart2.SetActive(true);

        endTutorial.gameObject.SetActive(true);
    }

    /// <summary>
    /// Final panel of tutorial one: restores the four saved orders and marks the tutorial ended,
    /// but leaves this canvas enabled and tapping blocked until EndTutorial closes it.
    /// </summary>
    public void TutorialOneStepThree()
    {
        FindObjectOfType<Player>().canTap = false;
        tutorialOne.SetActive(false);
        tutorialOneStepTwo.SetActive(false);
        tutorialOneStepTwoPart2.SetActive(false);
        tutorialOneStepThree.SetActive(true);
        GetComponent<Canvas>().sortingOrder = ownPrevSortOrder;
        HeroUpgradeCanvas.sortingOrder = heroPrevSortOrder;
        InventoryCanvas.sortingOrder = inventoryPrevSortOrder;
        SettingCanvas.sortingOrder = settingPrevSortOrder;

        endTutorial.gameObject.SetActive(true);

        isTutorialOneEnded = true;
    }

    /// <summary>
    /// Opens tutorial two with the setting canvas lifted to 2 above the overlay and the
    /// end-tutorial button showing, unlike the first step of tutorials one and three.
    /// </summary>
    public void TutorialTwo()
    {
        isTutorialTwo = true;

        GetComponent<Canvas>().enabled = true;
        ownPrevSortOrder = GetComponent<Canvas>().sortingOrder;
        heroPrevSortOrder = HeroUpgradeCanvas.sortingOrder;
        inventoryPrevSortOrder = InventoryCanvas.sortingOrder;
        settingPrevSortOrder = SettingCanvas.sortingOrder;
        GetComponent<Canvas>().sortingOrder = 1;
        HeroUpgradeCanvas.sortingOrder = 0;
        InventoryCanvas.sortingOrder = 0;
        SettingCanvas.sortingOrder = 2;
        FindObjectOfType<Player>().canTap = false;

        tutorialTwo.SetActive(true);
        endTutorial.gameObject.SetActive(true);
    }

    public void TutorialTwoPart2()
    {
        FindObjectOfType<Player>().canTap = false;
        tutorialTwo.SetActive(false);
        tutorialTwoPart2.SetActive(true);

        endTutorial.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the overlay's first child and lifts this canvas to 5, above every order the tutorials
    /// set, so it draws over the lifted setting canvas while the gacha overlay is shown.
    /// </summary>
    public void TutorialTwoStepTwo()
    {
        FindObjectOfType<Player>().canTap = false;
        transform.GetChild(0).gameObject.SetActive(false);
        GetComponent<Canvas>().sortingOrder = 5;
        gachaPanelOverlay.SetActive(true);
        tutorialTwo.SetActive(false);
        tutorialTwoPart2.SetActive(false);
        tutorialTwoStepTwo.SetActive(true);

        endTutorial.gameObject.SetActive(false);
    }

    public void TutorialTwoStepThree()
    {
        FindObjectOfType<Player>().canTap = false;
        tutorialTwo.SetActive(false);
        tutorialTwoPart2.SetActive(false);
        tutorialTwoStepTwo.SetActive(false);
        tutorialTwoStepThree.SetActive(true);
        gachaPanelOverlay.SetActive(false);

        endTutorial.gameObject.SetActive(false);
    }

    /// <summary>
    /// Closes tutorial two: brings back the first child hidden in TutorialTwoStepTwo, restores the
    /// saved orders, which also undoes the 5 set there, then hides this canvas.
    /// </summary>
    public void TutorialTwoStepFour()
    {
        transform.GetChild(0).gameObject.SetActive(true);
        tutorialTwo.SetActive(false);
        tutorialTwoPart2.SetActive(false);
        tutorialTwoStepTwo.SetActive(false);
        tutorialTwoStepThree.SetActive(false);
        GetComponent<Canvas>().sortingOrder = ownPrevSortOrder;
        HeroUpgradeCanvas.sortingOrder = heroPrevSortOrder;
        InventoryCanvas.sortingOrder = inventoryPrevSortOrder;
        SettingCanvas.sortingOrder = settingPrevSortOrder;

        isTutorialTwoEnded = true;

        GetComponent<Canvas>().enabled = false;
    }

    /// <summary>
    /// Opens tutorial three, enabling the second entry of uiButton and lifting the inventory canvas
    /// to 2 over the overlay.
    /// </summary>
    public void TutorialThree()
    {
        uiButton[1].enabled = true;

        isTutorialThree = true;
        GetComponent<Canvas>().enabled = true;
        ownPrevSortOrder = GetComponent<Canvas>().sortingOrder;
        heroPrevSortOrder = HeroUpgradeCanvas.sortingOrder;
        inventoryPrevSortOrder = InventoryCanvas.sortingOrder;
        settingPrevSortOrder = SettingCanvas.sortingOrder;
        GetComponent<Canvas>().sortingOrder = 1;
        HeroUpgradeCanvas.sortingOrder = 0;
        InventoryCanvas.sortingOrder = 2;
        SettingCanvas.sortingOrder = 0;
        FindObjectOfType<Player>().canTap = false;

        tutorialThree.SetActive(true);
        endTutorial.gameObject.SetActive(false);
    }

    public void TutorialThreeStepTwo()
    {
        FindObjectOfType<Player>().canTap = false;
        tutorialThree.SetActive(false);
        tutorialThreeStepTwo.SetActive(true);

        endTutorial.gameObject.SetActive(false);
    }

    public void TutorialThreeStepThree()
    {
        FindObjectOfType<Player>().canTap = false;
        tutorialThree.SetActive(false);
        tutorialThreeStepTwo.SetActive(false);
        tutorialThreeStepThree.SetActive(true);

        endTutorial.gameObject.SetActive(false);
    }

    public void TutorialThreeStepFour()
    {
        FindObjectOfType<Player>().canTap = false;
        tutorialThree.SetActive(false);
        tutorialThreeStepTwo.SetActive(false);
        tutorialThreeStepThree.SetActive(false);
        tutorialThreeStepFour.SetActive(true);

        endTutorial.gameObject.SetActive(false);
    }

    /// <summary>
    /// Moves the lifted canvas from inventory to hero upgrade mid-tutorial; the stored snapshot is
    /// left alone, so TutorialThreeStepSeven still restores the orders from before TutorialThree.
    /// </summary>
    public void TutorialThreeStepFive()
    {
        FindObjectOfType<Player>().canTap = false;
        HeroUpgradeCanvas.sortingOrder = 2;
        InventoryCanvas.sortingOrder = 0;
        tutorialThree.SetActive(false);
        tutorialThreeStepTwo.SetActive(false);
        tutorialThreeStepThree.SetActive(false);
        tutorialThreeStepFour.SetActive(false);
        tutorialThreeStepFive.SetActive(true);

        endTutorial.gameObject.SetActive(false);
    }

    public void TutorialThreeStepSix()
    {
        FindObjectOfType<Player>().canTap = false;
        tutorialThree.SetActive(false);
        tutorialThreeStepTwo.SetActive(false);
        tutorialThreeStepThree.SetActive(false);
        tutorialThreeStepFour.SetActive(false);
        tutorialThreeStepFive.SetActive(false);
        tutorialThreeStepSix.SetActive(true);

        endTutorial.gameObject.SetActive(false);
    }

    /// <summary>
    /// Only swaps the two step-six panels; tapping stays as the earlier steps left it.
    /// </summary>
    public void TutorialThreeStepSix2()
    {
        tutorialThreeStepSix.SetActive(false);
        tutorialThreeStepSix2.SetActive(true);
    }

    /// <summary>
    /// Closes tutorial three: hides every step panel, restores the orders, marks it ended, then
    /// gives tapping back and hides this canvas.
    /// </summary>
    public void TutorialThreeStepSeven()
    {
        tutorialThree.SetActive(false);
        tutorialThreeStepTwo.SetActive(false);
        tutorialThreeStepThree.SetActive(false);
        tutorialThreeStepFour.SetActive(false);
        tutorialThreeStepFive.SetActive(false);
        tutorialThreeStepSix.SetActive(false);
        tutorialThreeStepSix2.SetActive(false);
        GetComponent<Canvas>().sortingOrder = ownPrevSortOrder;
        HeroUpgradeCanvas.sortingOrder = heroPrevSortOrder;
        InventoryCanvas.sortingOrder = inventoryPrevSortOrder;
        SettingCanvas.sortingOrder = settingPrevSortOrder;

        isTutorialThreeEnded = true;

        FindObjectOfType<Player>().canTap = true;
        GetComponent<Canvas>().enabled = false;
    }

    /// <summary>
    /// The whole body requires isTutorialOne. With tutorial one unfinished it raises
    /// TutorialOneStep3; once finished and tutorial two not yet started it closes tutorial one
    /// itself. Separately, a started but unfinished tutorial two gets TutorialTwo1.2. Example: one
    /// started and ended, two started and not ended: the inner close is skipped and only
    /// TutorialTwo1.2 fires.
    /// </summary>
    public void EndTutorial()
    {
        if (isTutorialOne)
        {
            if (!isTutorialOneEnded)
            {
                EventManager.TriggerEvent("TutorialOneStep3");
            }
            else
            {
                if (!isTutorialTwo)
                {
                    tutorialOneStepThree.SetActive(false);
                    EventManager.TriggerEvent("TutorialOneEnded");

                    // Puts back the last snapshot taken when a tutorial started, then hands
                    // tapping back and hides the overlay.
                    GetComponent<Canvas>().sortingOrder = ownPrevSortOrder;
                    HeroUpgradeCanvas.sortingOrder = heroPrevSortOrder;
                    InventoryCanvas.sortingOrder = inventoryPrevSortOrder;
                    SettingCanvas.sortingOrder = settingPrevSortOrder;
                    FindObjectOfType<Player>().canTap = true;
                    GetComponent<Canvas>().enabled = false;
                }
            }

            // Checked after the tutorial-one branch whatever it did, so both events can come from
            // one call.
            if (isTutorialTwo && !isTutorialTwoEnded)
            {
                EventManager.TriggerEvent("TutorialTwo1.2");
            }
        }
    }

    /// <summary>
    /// Subscribes twenty named events; the strings must match the names that triggering code uses
    /// exactly, such as TutorialOneStep3 and TutorialTwo1.2 raised by EndTutorial.
    /// </summary>
    private void OnEnable()
    {
        EventManager.StartListening("TutorialOne", TutorialOne);
        EventManager.StartListening("TutorialOneStep2", TutorialOneStepTwo);
        EventManager.StartListening("TutorialOneStep2.2", TutorialOneStepTwoPart2);
        EventManager.StartListening("TutorialOneStep3", TutorialOneStepThree);

        EventManager.StartListening("TutorialTwo", TutorialTwo);
        EventManager.StartListening("TutorialTwo1.2", TutorialTwoPart2);
        EventManager.StartListening("TutorialTwoStep2", TutorialTwoStepTwo);
        EventManager.StartListening("TutorialTwoStep3", TutorialTwoStepThree);
        EventManager.StartListening("TutorialTwoStep4", TutorialTwoStepFour);

        EventManager.StartListening("TutorialThree", TutorialThree);
        EventManager.StartListening("TutorialThreeStep2", TutorialThreeStepTwo);
        EventManager.StartListening("TutorialThreeStep3", TutorialThreeStepThree);
        EventManager.StartListening("TutorialThreeStep4", TutorialThreeStepFour);
        EventManager.StartListening("TutorialThreeStep5", TutorialThreeStepFive);
        EventManager.StartListening("TutorialThreeStep6", TutorialThreeStepSix);
        EventManager.StartListening("TutorialThreeStep6.2", TutorialThreeStepSix2);
        EventManager.StartListening("TutorialThreeStep7", TutorialThreeStepSeven);

        EventManager.StartListening("DisableTutorialUIFromLoading", DisableUIWithSettingPanel);
        EventManager.StartListening("DisableTutorialUI", DisableUI);
        EventManager.StartListening("EnableTutorialUIFromLoading", EnableUI);
    }

    /// <summary>
    /// Removes the same twenty event and handler pairs that OnEnable adds, so a disabled manager
    /// gets no step calls.
    /// </summary>
    private void OnDisable()
    {
        EventManager.StopListening("TutorialOne", TutorialOne);
        EventManager.StopListening("TutorialOneStep2", TutorialOneStepTwo);
        EventManager.StopListening("TutorialOneStep3", TutorialOneStepThree);
        EventManager.StopListening("TutorialTwo", TutorialTwo);
        EventManager.StopListening("TutorialTwo1.2", TutorialTwoPart2);
        EventManager.StopListening("TutorialTwoStep2", TutorialTwoStepTwo);
        EventManager.StopListening("TutorialTwoStep3", TutorialTwoStepThree);
        EventManager.StopListening("TutorialTwoStep4", TutorialTwoStepFour);
        EventManager.StopListening("TutorialThree", TutorialThree);
        EventManager.StopListening("TutorialThreeStep2", TutorialThreeStepTwo);
        EventManager.StopListening("TutorialOneStep2.2", TutorialOneStepTwoPart2);
        EventManager.StopListening("TutorialThreeStep3", TutorialThreeStepThree);
        EventManager.StopListening("TutorialThreeStep4", TutorialThreeStepFour);
        EventManager.StopListening("TutorialThreeStep5", TutorialThreeStepFive);
        EventManager.StopListening("TutorialThreeStep6", TutorialThreeStepSix);
        EventManager.StopListening("TutorialThreeStep6.2", TutorialThreeStepSix2);
        EventManager.StopListening("TutorialThreeStep7", TutorialThreeStepSeven);
        EventManager.StopListening("DisableTutorialUIFromLoading", DisableUIWithSettingPanel);
        EventManager.StopListening("DisableTutorialUI", DisableUI);
        EventManager.StopListening("EnableTutorialUIFromLoading", EnableUI);
    }

    /// <summary>
    /// Writes the six static flags in a fixed order, one byte each; ReadObjectState reads them back
    /// in that same order, so both lists must change together.
    /// </summary>
    public void WriteObjectState()
    {
        using (Stream s = File.OpenWrite(Utils.filePath("Tutorial.dat")))
        {
            BinaryWriter w = new BinaryWriter(s);
            w.Write(isTutorialOne);
            w.Write(isTutorialOneEnded);
            w.Write(isTutorialTwo);
            w.Write(isTutorialTwoEnded);
            w.Write(isTutorialThree);
            w.Write(isTutorialThreeEnded);
        }
    }

    /// <summary>
    /// Without a save file the static flags keep their current values; a file with fewer than six
    /// bytes makes ReadBoolean throw EndOfStreamException.
    /// </summary>
    public void ReadObjectState()
    {
        if (File.Exists(Utils.filePath("Tutorial.dat")))
        {
            using (Stream s = File.OpenRead(Utils.filePath("Tutorial.dat")))
            {
                BinaryReader r = new BinaryReader(s);
                isTutorialOne = r.ReadBoolean();
                isTutorialOneEnded = r.ReadBoolean();
                isTutorialTwo = r.ReadBoolean();
                isTutorialTwoEnded = r.ReadBoolean();
                isTutorialThree = r.ReadBoolean();
                isTutorialThreeEnded = r.ReadBoolean();
            }
            // Tutorials two and three resume on the first fade, but nothing brings back an unfinished
            // tutorial one, whose hidden steps would then block taps for good: it counts as done.
            isTutorialOneEnded |= isTutorialOne;
        }
    }

    /// <summary>
    /// Turns off both UI buttons and the skill panel but leaves the setting panel as it is.
    /// </summary>
    public void DisableUI()
    {
        uiButton[0].enabled = false;
        uiButton[1].enabled = false;
        skillPanel.SetActive(false);
    }

    /// <summary>
    /// Same as DisableUI plus hiding the setting panel; EnableUI undoes exactly these four changes.
    /// </summary>
    public void DisableUIWithSettingPanel()
    {
        uiButton[0].enabled = false;
        uiButton[1].enabled = false;
        skillPanel.SetActive(false);
        settingPanel.SetActive(false);
    }

    public void EnableUI()
    {
        uiButton[0].enabled = true;
        uiButton[1].enabled = true;
        skillPanel.SetActive(true);
        settingPanel.SetActive(true);
    }
}
