/*
 * Builds the _Main settings menu in code. Build adds the frame-rate managers, the settings button
 * with its sliding menu canvas, the statistics, options and multiplayer panels and the camera-view
 * buttons, then calls BuildAchievements and BuildExitDialog. The achievement texts come from three
 * tables, Names, Goals and Tiers, that share one index, the achievement id, with Tiers giving one
 * goal per tier. Build needs a QualityLevel to exist already under managers, because the quality
 * button takes two of its listeners from it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The settings menu with its panels, the achievement panel, the exit dialog and the frame-rate
/// pieces of _Main. The menu's slide clips are stood in for by PanelSlide, whose animation events
/// show or hide the menu's canvas.
/// </summary>
public static class SettingsMenu
{
    /// <summary>
    /// Entry i names achievement id i, matching Goals[i] and row i of Tiers; each name keeps its
    /// trailing space as it stands.
    /// </summary>
    static readonly string[] Names =
    {
        "Slayer ", "Boss Hunter ", "Gold Hoarder ", "Adventurer ", "Tapper ",
        "Heavy Hitter ", "Commander ", "Reborn ", "Treasure Hunter ", "Critical Master "
    };

    /// <summary>
    /// BuildAchievements fills {0} with one tier's goal from Tiers, so each id gets five
    /// descriptions.
    /// </summary>
    static readonly string[] Goals =
    {
        "Kill {0} monsters", "Kill {0} bosses", "Earn {0} gold", "Reach level {0}", "Tap {0} times",
        "Deal {0} damage in one tap", "Level up mercenaries {0} times", "Reborn {0} times", "Open {0} chests", "Land {0} critical hits"
    };

    /// <summary>
    /// The goal of each row (by id) in each tier, as AchievementData.UpdateCondition checks them.
    /// </summary>
    static readonly double[,] Tiers =
    {
        { 100, 1000, 10000, 100000, 10000000 }, { 10, 100, 1000, 10000, 100000 },
        { 100000, 1e11, 1e17, 1e95, 1e173 }, { 10, 100, 200, 350, 500 },
        { 1000, 100000, 1000000, 10000000, 100000000 }, { 1000, 1e6, 1e9, 1e12, 1e15 },
        { 100, 1000, 10000, 20000, 50000 }, { 1, 10, 50, 250, 500 },
        { 10, 100, 1000, 10000, 100000 }, { 100, 10000, 1e7, 1e10, 1e13 }
    };

    /// <summary>
    /// Expects settingPanel to parent the menu, view to be the camera-view panel, and managers to
    /// already hold a QualityLevel in its children.
    /// </summary>
    public static void Build(Transform managers, Transform settingPanel, ChangeCameraView view)
    {
        Ui.Add<FrameRateSettings>("FrameRate", managers);
        Ui.Add<FPSDisplay>("FPSDisplay", managers);

        // The button is made with no action because SettingButtonUI does not exist yet; its
        // listener is added once the menu component is on the canvas.
        Button expand = Ui.Button(settingPanel, "SettingButton", "Settings", null);
        Canvas menuCanvas = Ui.Add<Canvas>("SettingMenu", settingPanel);
        // The menu starts hidden, and PanelSlide keeps it hidden until the "SettingButtonOpen"
        // state's event calls Open.
        menuCanvas.enabled = false;
        PanelSlide.Add(menuCanvas.gameObject, "SettingButtonOpen", "SettingButtonClose");
        SettingButtonUI menu = menuCanvas.gameObject.AddComponent<SettingButtonUI>();
        expand.onClick.AddListener(menu.ExpandSettingButton);
        Transform list = menu.transform;
        Ui.Button(list, "StatisticButton", "Statistics", menu.CheckPlayerStat);
        Ui.Button(list, "AchievementButton", "Achievements", menu.OpenAchievementPanel);
        Ui.Button(list, "LeaderBoardButton", "Leaderboard", menu.GooglePlayLeaderBoard);
        Ui.Button(list, "OptionButton", "Options", menu.OpenSetting);
        Ui.Button(list, "MultiplayerButton", "Multiplayer", menu.OpenMultiplayerPanel).gameObject.AddComponent<MultiplayerButtonCheckNetwork>();
        menu.WatchAdButton = Ui.Button(list, "WatchAdButton", "Watch Ad", menu.SettingWatchAd);

        // Child 0 closes; children 1 and 2 are the columns, each with its labels and values.
        menu.StatisticPanel = Ui.Go("StatisticPanel", list, false);
        Ui.Button(menu.StatisticPanel.transform, "CloseStatistic", "Close", menu.ClosePlayerStat);
        for (int i = 1; i <= 2; i++)
        {
            Transform column = Ui.Go("Column" + i, menu.StatisticPanel.transform).transform;
            Ui.Text(column, "Labels");
            Ui.Text(column, "Values");
        }

        menu.SettingPanel = Ui.Go("OptionPanel", list, false);
        Transform options = menu.SettingPanel.transform;
        Button mute = Ui.Button(options, "MuteButton", "BGM & Sound :\nOn", menu.MuteSound);
        Ui.Image(mute.transform, "OffIcon", false);
        ChangeButtonState muteState = mute.gameObject.AddComponent<ChangeButtonState>();
        // The "on" sprite is also the button's starting sprite, so the button first shows the
        // sound as on, matching its label.
        muteState.spriteOn = mute.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/SoundOn");
        muteState.spriteOff = Resources.Load<Sprite>("Sprites/SoundOff");
        mute.onClick.AddListener(muteState.ChangeSprite);
        // The quality button's listeners run in the order they are added:
        // QualityChanger.IncreaseGraphic, then the QualityLevel's ChangeQualitySetting, then its
        // DelayCheck.
        Button quality = Ui.Button(options, "QualityButton", "", null);
        quality.onClick.AddListener(quality.gameObject.AddComponent<QualityChanger>().IncreaseGraphic);
        // If no QualityLevel is found, level is null and the listener lines below fail.
        QualityLevel level = managers.GetComponentInChildren<QualityLevel>();
        quality.onClick.AddListener(level.ChangeQualitySetting);
        quality.onClick.AddListener(level.DelayCheck);
        Ui.Button(options, "CameraViewButton", "Camera View", view.OpenCameraViewPanel);
        Button rate = Ui.Button(options, "RateButton", "Rate", null);
        rate.onClick.AddListener(rate.gameObject.AddComponent<RateGame>().rate);
        Ui.Button(options, "CloseOption", "Close", menu.CloseSetting);

        menu.MultiplayerPanel = Ui.Go("MultiplayerPanel", list, false);
        Ui.Text(menu.MultiplayerPanel.transform, "Question", "Go to multiplayer? The game is saved first.");
        Ui.Button(menu.MultiplayerPanel.transform, "MultiplayerConfirm", "Confirm", menu.MultiplayerConfirm);
        Ui.Button(menu.MultiplayerPanel.transform, "MultiplayerCancel", "Cancel", menu.CloseMultiplayerPanel);

        // These controls go on the passed-in ChangeCameraView object itself, not in the options
        // panel; the options panel's Camera View button only opens it.
        Ui.Button(view.transform, "ViewLeft", "<", view.ChangeCameraLeft);
        Ui.Button(view.transform, "ViewRight", ">", view.ChangeCamera);
        Ui.Button(view.transform, "ViewConfirm", "Confirm", view.Confirm);
        Ui.Button(view.transform, "ViewCancel", "Cancel", view.Cancel);

        menu.AchievementPanel = BuildAchievements(menu);
        BuildExitDialog();
    }

    /// <summary>
    /// The achievement canvas: the list two levels under it (AchievementScript hides the canvas
    /// at Start), and a row for each of the ten achievements with its icon, fill bar and claim button.
    /// </summary>
    static Canvas BuildAchievements(SettingButtonUI menu)
    {
        Canvas canvas = Ui.Canvas("AchievementCanvas", false);
        Transform panel = Ui.Go("Panel", canvas.transform).transform;
        Ui.Button(panel, "CloseAchievement", "Close", menu.CloseAchievementPanel);
        AchievementScript script = Ui.Add<AchievementScript>("AchievementList", panel);
        script.currencyText = new Text[] { Ui.Text(panel, "BossCoins"), Ui.Text(panel, "Gems") };
        script.AchievementSprite = new Sprite[10];
        script.buttonSprite = new Sprite[2];
        script.acName = Names;
        // Both tables are built tier first, [tier][id], so that each tier can be handed whole to
        // its own acDesc and acProgression field below.
        string[][] desc = new string[5][], progress = new string[5][];
        for (int tier = 0; tier < 5; tier++)
        {
            desc[tier] = new string[10];
            progress[tier] = new string[10];
            for (int id = 0; id < 10; id++)
            {
                double goal = Tiers[id, tier];
                // Goals under one million print in full: tier 0 of id 0 is 100, giving "Kill 100
                // monsters" and " / 100". A goal of 1e6 or more, such as tier 2 of id 4 (exactly
                // 1000000), goes through NumberFormatting.formatNumber instead.
                string text = goal < 1e6 ? goal.ToString() : NumberFormatting.formatNumber(goal);
                desc[tier][id] = string.Format(Goals[id], text);
                progress[tier][id] = " / " + text;
            }
        }
        script.acDesc = desc[0]; script.acDesc2 = desc[1]; script.acDesc3 = desc[2]; script.acDesc4 = desc[3]; script.acDesc5 = desc[4];
        script.acProgression = progress[0]; script.acProgression2 = progress[1]; script.acProgression3 = progress[2];
        script.acProgression4 = progress[3]; script.acProgression5 = progress[4];

        // Rows are added in id order, so child i of the list is achievement i and lines up with
        // Names, Goals and Tiers.
        for (int id = 0; id < 10; id++)
        {
            AchievementData row = Ui.Add<AchievementData>("Achievement" + id, script.transform);
            row.acImage = Ui.Image(row.transform, "Icon");
            Ui.Image(row.acImage.transform, "Fill");
            row.acText = new Text[] { Ui.Text(row.transform, "Name"), Ui.Text(row.transform, "Description"), Ui.Text(row.transform, "Progress") };
            row.acButton = Ui.Button(row.transform, "Claim", "", row.GetReward);
            row.acButtonImage = row.acButton.GetComponent<Image>();
            // This is looked up before the Currency image is added and takes the first Text on or
            // under the claim button.
            row.buttonText = row.acButton.GetComponentInChildren<Text>();
            row.buttonTextImage = Ui.Image(row.acButton.transform, "Currency");
            row.currencySprite = new Sprite[2];
            row.acCompletionChecked = Ui.Image(row.transform, "Check", false);
        }
        return canvas;
    }

    /// <summary>
    /// ExitGameUI's backdrop Image and its child 0 dialog, shown on Escape.
    /// </summary>
    static void BuildExitDialog()
    {
        ExitGameUI exit = Ui.Image(Ui.Canvas("ExitCanvas").transform, "ExitPanel", false).gameObject.AddComponent<ExitGameUI>();
        // The dialog is the backdrop's first child, which ExitGameUI reaches as child 0.
        Transform dialog = Ui.Go("Dialog", exit.transform, false).transform;
        Ui.Text(dialog, "Question", "Quit the game?");
        Ui.Button(dialog, "QuitButton", "Quit", exit.QuitGame);
        Ui.Button(dialog, "CancelQuit", "Cancel", exit.CancelQuit);
    }
}
