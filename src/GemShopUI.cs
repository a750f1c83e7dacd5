/*
 * Drives a shop screen that has a normal tab with four sub-panels and a gacha tab, and switches
 * panels, tab sprites, 3D preview objects and stat rows together. OpenShopPanel shows the canvas,
 * stores the active main camera's culling mask and replaces it with newCM, blocks player taps,
 * then opens the normal tab on sub-panel 1. CloseShopPanel reverses those steps, so prevCM only
 * holds a real mask once an open has run. Most entry points return early until TutorialManager
 * reports tutorial two ended, and some fire tutorial events instead. The "BuyGold" and "BuyGem"
 * events open the shop directly on sub-panels 4 and 3.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class GemShopUI : MonoBehaviour, ISaveable
{
    /// <summary>
    /// Four sub-panels. After each OpenPanel method exactly one is active, and CloseShopPanel hides
    /// all four.
    /// </summary>
    public GameObject[] normalPanel;
    /// <summary>
    /// Holds two sprites per tab button: button k uses index 2k while its panel is closed and 2k+1
    /// while it is open, so five buttons need ten entries. Button 4 takes index 9 for sub-panels 3
    /// and 4 and index 8 for sub-panels 1 and 2.
    /// </summary>
    public Sprite[] normalPanelButtonSprite;
    public Image[] normalButtonImage;

    /// <summary>
    /// Sprite pairs for the two top tabs: 0/1 for the normal tab and 2/3 for the gacha tab. The odd
    /// index marks the open tab.
    /// </summary>
    public Sprite[] gemShopUIButtonSprite;
    public Image[] gemShopUIButtonImage;
    public GameObject[] gemShopUIPanel;

    /// <summary>
    /// Sub-panel 1 shows preview 0, sub-panel 2 shows preview 1 and the gacha tab shows preview 4.
    /// Sub-panels 3 and 4 hide every preview they touch.
    /// </summary>
    public GameObject[] previewPosition;

    /// <summary>
    /// Three stat labels. Each label's parent object is shown or hidden as a whole row, and row 0
    /// is hidden for sub-panel 2 and for armor stats.
    /// </summary>
    public Text[] EquipStat;

    public GameObject Camera3D;
    /// <summary>
    /// Candidate main cameras. cameraSelected picks the one whose culling mask is swapped while the
    /// shop is open.
    /// </summary>
    public Camera[] mainCamera;

    public Text bossGachaText;
    /// <summary>
    /// Gacha price indexed by slotMachineCount in openGachaPanel. With seven entries, the count
    /// must stay between 0 and 6 for the lookup to succeed.
    /// </summary>
    public int[] bossCoin = { 50, 100, 200, 400, 600, 800, 1000 };

    int cameraSelected;
    /// <summary>
    /// Every access searches the scene again with FindObjectOfType. Nothing is cached, so each use
    /// within a method performs its own search.
    /// </summary>
    Player localPlayer { get { return FindObjectOfType<Player>(); } }

    public Text[] currencyText;

    /// <summary>
    /// prevCM keeps the selected camera's mask while the shop is open. newCM is 0, a culling mask
    /// that renders no layers, so the main camera draws nothing until the shop closes.
    /// </summary>
    int prevCM, newCM = 0;

    /// <summary>
    /// Saved and loaded by the ISaveable methods, and used as the index into bossCoin.
    /// </summary>
    public int slotMachineCount = 0;

    /// <summary>
    /// Writes the three stat labels for entry 0 to 7. For example, 4 gives "5", "15%" and "30%".
    /// Any other number leaves the labels as they were, and row visibility is not touched here.
    /// </summary>
    public void UpdateStats(int number)
    {
        switch (number)
        {
            case 0:
                EquipStat[0].text = "3";
                EquipStat[1].text = "5%";
                EquipStat[2].text = "10%";
                break;

            case 1:
                EquipStat[0].text = "4";
                EquipStat[1].text = "10%";
                EquipStat[2].text = "15%";
                break;

            case 2:
                EquipStat[0].text = "4";
                EquipStat[1].text = "15%";
                EquipStat[2].text = "20%";
                break;

            case 3:
                EquipStat[0].text = "4";
                EquipStat[1].text = "20%";
                EquipStat[2].text = "15%";
                break;

            case 4:
                EquipStat[0].text = "5";
                EquipStat[1].text = "15%";
                EquipStat[2].text = "30%";
                break;

            case 5:
                EquipStat[0].text = "5";
                EquipStat[1].text = "30%";
                EquipStat[2].text = "15%";
                break;

            case 6:
                EquipStat[0].text = "6";
                EquipStat[1].text = "25%";
                EquipStat[2].text = "35%";
                break;

            case 7:
                EquipStat[0].text = "6";
                EquipStat[1].text = "30%";
                EquipStat[2].text = "30%";
                break;
        }
    }

    /// <summary>
    /// Uses the same percentages as UpdateStats but drops the first label. Its row is hidden first,
    /// then labels 1 and 2 are set; for example, 6 gives "25%" and "35%". An out-of-range number
    /// only hides the row.
    /// </summary>
    public void UpdateStatsArmor(int number)
    {
        EquipStat[0].transform.parent.gameObject.SetActive(false);

        switch (number)
        {
            case 0:
                EquipStat[1].text = "5%";
                EquipStat[2].text = "10%";
                break;

            case 1:
                EquipStat[1].text = "10%";
                EquipStat[2].text = "15%";
                break;

            case 2:
                EquipStat[1].text = "15%";
                EquipStat[2].text = "20%";
                break;

            case 3:
                EquipStat[1].text = "20%";
                EquipStat[2].text = "15%";
                break;

            case 4:
                EquipStat[1].text = "15%";
                EquipStat[2].text = "30%";
                break;

            case 5:
                EquipStat[1].text = "30%";
                EquipStat[2].text = "15%";
                break;

            case 6:
                EquipStat[1].text = "25%";
                EquipStat[2].text = "35%";
                break;

            case 7:
                EquipStat[1].text = "30%";
                EquipStat[2].text = "30%";
                break;
        }
    }

    /// <summary>
    /// Opens sub-panel 1: activates panel 0, gives tab button 0 its open sprite, shows preview 0,
    /// makes all three stat rows visible and fills them with the same values UpdateStats(0) sets.
    /// </summary>
    public void OpenPanel1()
    {
        if (!TutorialManager.isTutorialTwoEnded) { return; }

        normalPanel[0].SetActive(true);
        normalPanel[1].SetActive(false);
        normalPanel[2].SetActive(false);
        normalPanel[3].SetActive(false);

        normalButtonImage[0].sprite = normalPanelButtonSprite[1];
        normalButtonImage[1].sprite = normalPanelButtonSprite[2];
        normalButtonImage[2].sprite = normalPanelButtonSprite[4];
        normalButtonImage[3].sprite = normalPanelButtonSprite[6];
        normalButtonImage[4].sprite = normalPanelButtonSprite[8];

        previewPosition[0].SetActive(true);
        previewPosition[1].SetActive(false);
        previewPosition[2].SetActive(false);
        previewPosition[3].SetActive(false);
        previewPosition[4].SetActive(false);

        foreach (Text t in EquipStat)
        {
            t.transform.parent.gameObject.SetActive(true);
        }

        EquipStat[0].text = "3";
        EquipStat[1].text = "5%";
        EquipStat[2].text = "10%";
    }

    public void OpenPanel2()
    {
        if (!TutorialManager.isTutorialTwoEnded) { return; }

        normalPanel[0].SetActive(false);
        normalPanel[1].SetActive(true);
        normalPanel[2].SetActive(false);
        normalPanel[3].SetActive(false);

        normalButtonImage[0].sprite = normalPanelButtonSprite[0];
        normalButtonImage[1].sprite = normalPanelButtonSprite[3];
        normalButtonImage[2].sprite = normalPanelButtonSprite[4];
        normalButtonImage[3].sprite = normalPanelButtonSprite[6];
        normalButtonImage[4].sprite = normalPanelButtonSprite[8];

        previewPosition[0].SetActive(false);
        previewPosition[1].SetActive(true);
        previewPosition[2].SetActive(false);
        previewPosition[3].SetActive(false);
        previewPosition[4].SetActive(false);

        // All rows are shown before row 0 is hidden, so rows hidden earlier by sub-panels 3 or 4
        // come back. The labels get the values UpdateStatsArmor(0) sets.
        foreach (Text t in EquipStat)
        {
            t.transform.parent.gameObject.SetActive(true);
        }

        EquipStat[0].transform.parent.gameObject.SetActive(false);
        EquipStat[1].text = "5%";
        EquipStat[2].text = "10%";
    }

    /// <summary>
    /// Sub-panel 3 has no preview or stats, so previews 0 to 4 and every stat row are hidden. Tab
    /// buttons 2 and 4 get their open sprites.
    /// </summary>
    public void OpenPanel3()
    {
        if (!TutorialManager.isTutorialTwoEnded) { return; }

        normalPanel[0].SetActive(false);
        normalPanel[1].SetActive(false);
        normalPanel[2].SetActive(true);
        normalPanel[3].SetActive(false);

        normalButtonImage[0].sprite = normalPanelButtonSprite[0];
        normalButtonImage[1].sprite = normalPanelButtonSprite[2];
        normalButtonImage[2].sprite = normalPanelButtonSprite[5];
        normalButtonImage[3].sprite = normalPanelButtonSprite[6];
        normalButtonImage[4].sprite = normalPanelButtonSprite[9];

        previewPosition[0].SetActive(false);
        previewPosition[1].SetActive(false);
        previewPosition[2].SetActive(false);
        previewPosition[3].SetActive(false);
        previewPosition[4].SetActive(false);

        foreach (Text t in EquipStat)
        {
            t.transform.parent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Works like sub-panel 3 but highlights tab buttons 3 and 4 instead.
    /// </summary>
    public void OpenPanel4()
    {
        if (!TutorialManager.isTutorialTwoEnded) { return; }

        normalPanel[0].SetActive(false);
        normalPanel[1].SetActive(false);
        normalPanel[2].SetActive(false);
        normalPanel[3].SetActive(true);

        normalButtonImage[0].sprite = normalPanelButtonSprite[0];
        normalButtonImage[1].sprite = normalPanelButtonSprite[2];
        normalButtonImage[2].sprite = normalPanelButtonSprite[4];
        normalButtonImage[3].sprite = normalPanelButtonSprite[7];
        normalButtonImage[4].sprite = normalPanelButtonSprite[9];

        previewPosition[0].SetActive(false);
        previewPosition[1].SetActive(false);
        previewPosition[2].SetActive(false);
        previewPosition[3].SetActive(false);
        previewPosition[4].SetActive(false);

        foreach (Text t in EquipStat)
        {
            t.transform.parent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Switches to the normal tab and always lands on sub-panel 1, whichever sub-panel was open
    /// before.
    /// </summary>
    public void openNormalPanel()
    {
        if (!TutorialManager.isTutorialTwoEnded) { return; }

        gemShopUIPanel[0].SetActive(true);
        gemShopUIPanel[1].SetActive(false);

        OpenPanel1();

        gemShopUIButtonImage[0].sprite = gemShopUIButtonSprite[1];
        gemShopUIButtonImage[1].sprite = gemShopUIButtonSprite[2];
    }

    /// <summary>
    /// Unlike the other entry points, this is not blocked during tutorial two. It advances the
    /// tutorial with an event and still opens the gacha tab.
    /// </summary>
    public void openGachaPanel()
    {
        if (!TutorialManager.isTutorialTwoEnded)
        {
            EventManager.TriggerEvent("TutorialTwoStep3");
        }

        gemShopUIPanel[0].SetActive(false);
        gemShopUIPanel[1].SetActive(true);

        gemShopUIButtonImage[0].sprite = gemShopUIButtonSprite[0];
        gemShopUIButtonImage[1].sprite = gemShopUIButtonSprite[3];

        previewPosition[4].SetActive(true);
        previewPosition[3].SetActive(false);
        previewPosition[2].SetActive(false);
        previewPosition[1].SetActive(false);
        previewPosition[0].SetActive(false);

        // Shows the price for the current count; a slotMachineCount of 2 shows 200.
        bossGachaText.text = "" + bossCoin[slotMachineCount];
    }

    /// <summary>
    /// Undoes OpenShopPanel by restoring the saved culling mask on the same camera index and
    /// re-enabling taps. While tutorial three has not ended, closing also fires the tutorial three
    /// event.
    /// </summary>
    public void CloseShopPanel()
    {
        if (!TutorialManager.isTutorialTwoEnded) { return; }

        if (!TutorialManager.isTutorialThreeEnded)
        {
            EventManager.TriggerEvent("TutorialThree");
        }

        GetComponent<Canvas>().enabled = false;
        Camera3D.SetActive(false);

        // Depends on OpenShopPanel having stored prevCM for this same cameraSelected. Before any
        // open, prevCM is 0.
        mainCamera[cameraSelected].cullingMask = prevCM;
        localPlayer.canTap = true;

        normalPanel[0].SetActive(false);
        normalPanel[1].SetActive(false);
        normalPanel[2].SetActive(false);
        normalPanel[3].SetActive(false);


        EventManager.TriggerEvent("EnableUIAchievement");
    }

    /// <summary>
    /// Requires isTutorialTwo rather than isTutorialTwoEnded, so it also runs while tutorial two is
    /// in progress and fires that tutorial's step event.
    /// </summary>
    public void OpenShopPanel()
    {
        if (!TutorialManager.isTutorialTwo) { return; }

        // The last enabled camera in the array wins. If none is enabled, cameraSelected keeps its
        // previous value, which is 0 at first.
        for (int i = 0; i < mainCamera.Length; i++)
        {
            if (mainCamera[i].enabled)
            {
                cameraSelected = i;
            }
        }

        if (!TutorialManager.isTutorialTwoEnded)
        {
            EventManager.TriggerEvent("TutorialTwoStep2");
        }

        currencyText[0].text = NumberFormatting.formatNumber(localPlayer._newPlayer.playerGems);
        currencyText[1].text = NumberFormatting.formatNumber(localPlayer._newPlayer.PlayerCurrentBossCoin);

        GetComponent<Canvas>().enabled = true;
        Camera3D.SetActive(true);

        // The current mask is saved before it is overwritten, so CloseShopPanel can put it back.
        prevCM = mainCamera[cameraSelected].cullingMask;
        mainCamera[cameraSelected].cullingMask = newCM;
        localPlayer.canTap = false;

        EventManager.TriggerEvent("DisableUIAchievement");

        // During tutorial two, openNormalPanel returns at once. The checks below then set the
        // preview from whichever sub-panel is already active, and activeInHierarchy also requires
        // its parents to be active.
        openNormalPanel();

        if (normalPanel[0].activeInHierarchy)
        {
            previewPosition[0].SetActive(true);
            previewPosition[1].SetActive(false);
            previewPosition[2].SetActive(false);
            previewPosition[3].SetActive(false);
            previewPosition[4].SetActive(false);
        }
        else if (normalPanel[1].activeInHierarchy)
        {
            previewPosition[0].SetActive(false);
            previewPosition[1].SetActive(true);
            previewPosition[2].SetActive(false);
            previewPosition[3].SetActive(false);
            previewPosition[4].SetActive(false);
        }
    }

    /// <summary>
    /// Paired with OnDisable, so these handlers only run while this object is enabled.
    /// </summary>
    void OnEnable()
    {
        EventManager.StartListening("BuyGold", directToGoldShop);
        EventManager.StartListening("BuyGem", directToGemShop);
        EventManager.StartListening("CloseShop", CloseShopPanel);
    }

    void OnDisable()
    {
        EventManager.StopListening("BuyGold", directToGoldShop);
        EventManager.StopListening("BuyGem", directToGemShop);
        EventManager.StopListening("CloseShop", CloseShopPanel);
    }

    /// <summary>
    /// Order matters. OpenShopPanel ends on sub-panel 1, so OpenPanel4 has to run afterwards to
    /// switch to sub-panel 4. directToGemShop follows the same pattern with sub-panel 3.
    /// </summary>
    void directToGoldShop()
    {
        OpenShopPanel();
        OpenPanel4();
    }

    void directToGemShop()
    {
        OpenShopPanel();
        OpenPanel3();
    }

    /// <summary>
    /// Writes slotMachineCount through a BinaryWriter at the start of the file at Utils.filePath,
    /// for ReadObjectState to load.
    /// </summary>
    public void WriteObjectState()
    {
        using (FileStream fileStream = File.OpenWrite(Utils.filePath("SlotMachineData.dat")))
        {
            BinaryWriter writer = new BinaryWriter(fileStream);
            writer.Write(slotMachineCount);
        }
    }

    /// <summary>
    /// When the file does not exist, slotMachineCount keeps its current value, which is 0 on a
    /// first run.
    /// </summary>
    public void ReadObjectState()
    {
        string filePath = Utils.filePath("SlotMachineData.dat");

        if (File.Exists(filePath))
        {
            // Read the data from the file
            using (FileStream fileStream = File.OpenRead(Utils.filePath("SlotMachineData.dat")))
            {
                BinaryReader reader = new BinaryReader(fileStream);
                slotMachineCount = reader.ReadInt16();
            }
        }
    }
}
