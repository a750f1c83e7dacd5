/*
 * Plays achievements, the leaderboard, settings and language switching in two ways. The first four
 * tests run the game on a data folder through GameRun.Play and split the output with
 * GameRun.Screens, so each screen command in a script becomes one entry of the array that is
 * asserted on. PastTutorials prepares those folders so no tutorial gets in the way. The last three
 * tests build objects in-process: List and Row assemble an achievement list and its rows by hand,
 * and a broadcast OnEnable comes before any EventManager.TriggerEvent("UpdateAchievementList")
 * that refreshes them. The language test puts English back in a finally block, because the tables
 * are shared through their Instance properties.
 */
using System;
using System.IO;
using Google2u;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Achievements, leaderboard, settings and language, played from the start by a
/// player past the tutorials; then the achievement tiers and the language switch in-process.
/// </summary>
public class SettingsAchievementTests
{
    /// <summary>
    /// A data folder holding Tutorial.dat with its six flags true, as TutorialManager writes it.
    /// </summary>
    static string PastTutorials()
    {
        // Each test gets a fresh folder, so the files written here belong to that test alone.
        string dir = GameRun.NewDataDir();
        // Six bytes of 1 match the six flags TutorialTests reads back from this file, so every
        // tutorial counts as done.
        File.WriteAllBytes(Path.Combine(dir, "Tutorial.dat"), new byte[] { 1, 1, 1, 1, 1, 1 });
        return dir;
    }

    [Fact]
    public void AReachedGoalIsClaimedAndItsTierKept()
    {
        string dir = PastTutorials();
        // A saved game at level 1 whose highest level is 10 (LevelData.dat as LevelManager writes it).
        using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(dir, "LevelData.dat"))))
        {
            // The values must follow the order the game reads: seven ints, then a bool, then three
            // ints. Only the first two, current level 1 and highest level 10, are checked, through
            // Achievement3's progress of 10 / 10.
            Array.ForEach(new[] { 1, 10, 0, 0, 0, 0, 7 }, w.Write);
            w.Write(false);
            Array.ForEach(new[] { 0, -1, 1 }, w.Write);
        }
        // The two screen commands give screens[0] before the claims and screens[1] after them; the
        // claim on Achievement0 is expected to be refused, so only Achievement3 pays.
        string output = GameRun.Play(dir, GameRun.Start + "click SettingButton\nclick AchievementButton\nscreen\n"
            + "click Achievement0/Claim\nclick Achievement3/Claim\nscreen\nclick CloseAchievement\nkey Escape\n");
        string[] screens = GameRun.Screens(output);
        Assert.Contains("Achievement3/Name: Adventurer I\n", screens[0]);
        Assert.Contains("Achievement3/Progress: 10 / 10\n", screens[0]);
        Assert.Contains("Achievement3/Claim (on)", screens[0]);
        Assert.Contains("Achievement0/Description: Kill 100 monsters", screens[0]);
        Assert.Contains("Achievement0/Claim (off)", screens[0]);
        // A click on a disabled button does not stop the script; it is logged with this prefix,
        // and that log line is how the refused claim is checked.
        Assert.Contains("! not interactable: AchievementCanvas/Panel/AchievementList/Achievement0/Claim", output);
        Assert.Contains("Achievement ACHIEVEMENT_I_3_ID reported", output);
        // After its claim the row moves to its next tier: the goal rises to 100, progress stays at
        // 10, the button is off and shows the next reward.
        Assert.Contains("Achievement3/Description: Reach level 100", screens[1]);
        Assert.Contains("Achievement3/Progress: 10 / 100\n", screens[1]);
        Assert.Contains("Achievement3/Claim (off)", screens[1]);
        Assert.Contains("Achievement3/Claim/Text: 15", screens[1]);
        // The claim's reward shows in the panel: 0 boss coins before and 5 after.
        Assert.Contains("Panel/BossCoins: 0\n", screens[0]);
        Assert.Contains("Panel/BossCoins: 5\n", screens[1]);

        // A second run on the same folder shows the new tier was saved, because the row opens as
        // Adventurer II.
        screens = GameRun.Screens(GameRun.Play(dir, GameRun.Start + "click SettingButton\nclick AchievementButton\nscreen\n"));
        Assert.Contains("Achievement3/Name: Adventurer II\n", screens[0]);
    }

    [Fact]
    public void TheHighestLevelIsReportedAndShown()
    {
        // With 2000 taps the highest level reaches 2, which is both reported and listed when the
        // leaderboard opens.
        string output = GameRun.Play(PastTutorials(), GameRun.Start + "tap 2000\nclick SettingButton\nclick LeaderBoardButton\n");
        Assert.Contains("Score 2 reported to LEADERBOARD_HIGHEST_LEVEL_ID", output);
        Assert.Contains("Leaderboard:\n  LEADERBOARD_HIGHEST_LEVEL_ID: Player 2", output);
    }

    [Fact]
    public void TheSettingsMenuAndItsPanels()
    {
        // A fresh folder has no Tutorial.dat, and there the settings button shows no menu.
        string[] screens = GameRun.Screens(GameRun.Play(GameRun.NewDataDir(), GameRun.Start + "click SettingButton\nscreen\n"));
        Assert.DoesNotContain("SettingMenu", screens[0]);

        string dir = PastTutorials();
        // There are six screen commands, but QuitButton ends the run, so the last one never
        // prints; this is why five screens are expected. The development build is expected to show
        // the frame-time label that screens[0] checks.
        string output = GameRun.Play(dir, GameRun.Start + "key Escape\nclick CancelQuit\nwait 2\nclick SettingButton\nclick StatisticButton\nscreen\nclick CloseStatistic\n"
            + "click OptionButton\nclick MuteButton\nclick QualityButton\nclick RateButton\nscreen\nclick CameraViewButton\n"
            + "click ViewRight\nclick ViewRight\nscreen\nclick ViewConfirm\nclick CameraViewButton\nclick ViewRight\nclick ViewCancel\n"
            + "click SettingButton\nkey Escape\nscreen\nclick CancelQuit\nscreen\nkey Escape\nclick QuitButton\nscreen\n", developmentBuild: true);
        screens = GameRun.Screens(output);
        Assert.Contains("Column1/Labels: Total Gold:", screens[0]);
        Assert.Contains("Column2/Values: <color=#33C1EE>1</color>", screens[0]);
        // The play time counts the 9 s of this session once, though Escape saved it.
        Assert.Matches(@"Column1/Values: .*<color=#33C1EE>9</color>\n", screens[0]);
        // 33.3 ms is one frame at 30 fps (1000 / 30).
        Assert.Contains("label 33.3 ms (30 fps)", screens[0]);
        // The button texts contain a literal backslash-n, so the expected strings escape it.
        Assert.Contains("MuteButton/Text: BGM & Sound :\\nOff", screens[1]);
        Assert.Contains("QualityButton/Text: Quality :\\nMedium", screens[1]);
        // The rate button shows up in the output as an Opening URL line.
        Assert.Contains("Opening URL: http://play.google.com/store/apps/details?id=com.taprpg.game", output);
        // While a view is being chosen, the camera view canvas is shown and the main HUD is not.
        Assert.Contains("button CameraViewCanvas/ViewConfirm (on)", screens[2]);
        Assert.DoesNotContain("MainUICanvas", screens[2]);
        // Escape with the settings menu open closes the menu and shows the quit question.
        Assert.DoesNotContain("SettingMenu", screens[3]);
        Assert.Contains("ExitPanel/Dialog/Question: Quit the game?", screens[3]);
        Assert.DoesNotContain("ExitCanvas", screens[4]);
        Assert.Equal(5, screens.Length);
        // Two ViewRight clicks and then ViewConfirm saved view 2 as a four-byte int. The later
        // ViewRight followed by ViewCancel did not change it.
        Assert.Equal(2, BitConverter.ToInt32(File.ReadAllBytes(Path.Combine(dir, "CameraView.dat"))));

        // A new run on the same folder keeps the Medium quality chosen above, and confirming
        // multiplayer closes the settings canvas after the wait.
        screens = GameRun.Screens(GameRun.Play(dir, GameRun.Start + "click SettingButton\nclick OptionButton\nscreen\n"
            + "click MultiplayerButton\nclick MultiplayerConfirm\nwait 1\nscreen\n"));
        Assert.Contains("QualityButton/Text: Quality :\\nMedium", screens[0]);
        Assert.DoesNotContain("SettingCanvas", screens[1]);
    }

    [Fact]
    public void NamesAndTextsComeFromTheLanguageTables()
    {
        string[] screens = GameRun.Screens(GameRun.Play(PastTutorials(), GameRun.Start + "click HeroButton\nwait 1\nscreen\n"));
        // The level's monster is picked at random from five kinds, so the name is matched against
        // all five English names.
        Assert.Matches(@"MonsterUI/Name: (Grassland Bee|Grassland Beetle|Giant Moth|Nurago|Dire Wolf)\n", screens[0]);
        Assert.Contains("Skill0/Name: Cataclysm", screens[0]);
        Assert.Contains("Skill0/Level: Lv. Locked", screens[0]);
        Assert.Contains("Skill0/Description: Summon Holy Excalibur from heaven that deals", screens[0]);
    }

    /// <summary>
    /// SetLanguage moves every table to the same language, and the names read through
    /// LanguageManager follow it. (Outside a scene the engine sends no messages: Awake by hand.)
    /// </summary>
    [Fact]
    public void SetLanguageSwitchesAllTablesTogether()
    {
        // Awake is sent before any SetLanguage call, so the manager is in its set-up state first.
        LanguageManager language = new GameObject("LanguageManager").AddComponent<LanguageManager>();
        language.SendMessage("Awake");
        // monsterName and mercenaryName are read through LanguageManager each time, so the same
        // objects show Spanish and then English without being rebuilt.
        MonsterData monster = ScriptableObject.CreateInstance<MonsterData>();
        monster.ID = 1;
        MercenaryData merc = ScriptableObject.CreateInstance<MercenaryData>();
        try
        {
            // Spanish is row id 1 in every table. All seven fields read 1 afterwards, and the
            // current language id can be cast into each table's row enum.
            language.SetLanguage(Misc.rowIds.ID_Spanish);
            int id = language.ReturnCurrentLanguage();
            Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 1 }, new[] { (int)language.mercenaryNames, (int)language.settings, (int)language.mercenarySkill1,
                (int)language.mercenarySkill2, (int)language.mercenarySkill3, (int)language.biomeNames, (int)language.skillNames });
            Assert.Equal("Abeja de Pradera", monster.monsterName);
            Assert.Equal("Caballero Novato", merc.mercenaryName);
            // Column 0 of the Spanish SkillNames row is Cataclysm's name.
            Assert.Equal("Cataclismo", SkillNames.Instance.GetRow((SkillNames.rowIds)id).GetStringDataByIndex(0));
            Assert.Equal("del daño base", SkillDescription.Instance.GetRow((SkillDescription.rowIds)id)._Cataclysm2);
            Assert.Equal("Bloqueado", Misc.Instance.GetRow((Misc.rowIds)id)._Locked);
            language.SetLanguage(Misc.rowIds.ID_English);
            Assert.Equal("Grassland Bee", monster.monsterName);
            Assert.Equal("Rookie Knight", merc.mercenaryName);
        }
        finally
        {
            // The tables are shared through their Instance properties, so English is set again
            // even if an assert fails, for the tests that read English texts.
            language.SetLanguage(Misc.rowIds.ID_English);
        }
    }

    /// <summary>
    /// An achievement list under the player's, as the settings build it, with empty texts.
    /// </summary>
    static AchievementScript List()
    {
        AchievementScript list = new GameObject("AchievementList").AddComponent<AchievementScript>();
        // Reflection gives each public string[] field a ten-slot array, so rows with ids 0 to 9
        // can be indexed without meeting a null array.
        foreach (var field in typeof(AchievementScript).GetFields())
        {
            if (field.FieldType == typeof(string[]))
            {
                field.SetValue(list, new string[10]);
            }
        }
        list.buttonSprite = new Sprite[2];
        // currencyText gets two Text components, which the list writes its currency totals into.
        list.currencyText = new[] { new GameObject("Coins").AddComponent<Text>(), new GameObject("Gems").AddComponent<Text>() };
        return list;
    }

    /// <summary>The row of that id in the list, with its texts, bar, button and tick.</summary>
    static AchievementData Row(AchievementScript list, int id)
    {
        AchievementData row = new GameObject("Row" + id).AddComponent<AchievementData>();
        // Parenting the row under the list lets a BroadcastMessage on the list reach the row as
        // well.
        row.transform.SetParent(list.transform);
        row.id = id;
        // acText[0] holds the tier numeral that the tier test reads.
        row.acText = new[] { new GameObject().AddComponent<Text>(), new GameObject().AddComponent<Text>(), new GameObject().AddComponent<Text>() };
        row.acImage = new GameObject().AddComponent<Image>();
        // The bar's fill must be acImage's first child, because the tier-four test reads
        // fillAmount from GetChild(0).
        new GameObject().AddComponent<Image>().transform.SetParent(row.acImage.transform);
        row.acButton = new GameObject().AddComponent<Button>();
        row.acButtonImage = row.acButton.gameObject.AddComponent<Image>();
        row.buttonText = new GameObject().AddComponent<Text>();
        row.buttonTextImage = new GameObject().AddComponent<Image>();
        row.currencySprite = new Sprite[2];
        row.acCompletionChecked = new GameObject().AddComponent<Image>();
        return row;
    }

    /// <summary>
    /// The taps row through its five tiers: below the goal it cannot be claimed; at the goal a
    /// claim pays 5 and 15 boss coins, then 10, 20 and 30 gems, and moves to the next tier; after
    /// tier V the row is done.
    /// </summary>
    [Fact]
    public void AchievementTiersPayAtTheirGoals()
    {
        Player player = new GameObject("Player").AddComponent<Player>();
        player._newPlayer = new PlayerDefault();
        AchievementScript list = List();
        AchievementData row = Row(list, 4);
        // The row answers UpdateAchievementList only between this OnEnable and the OnDisable at
        // the end, which the engine would otherwise send.
        list.BroadcastMessage("OnEnable");

        double[] goals = { 1000, 100000, 1000000, 10000000, 100000000 };
        double[] coins = { 5, 15, 0, 0, 0 };
        int[] gems = { 0, 0, 10, 20, 30 };
        for (int tier = 0; tier < 5; tier++)
        {
            // The claim switches on at exactly the goal, not one past it. For tier I, 999 taps
            // keep it off and 1000 turn it on.
            player._newPlayer._playerTotalTaps = goals[tier] - 1;
            EventManager.TriggerEvent("UpdateAchievementList");
            Assert.False(row.acButton.enabled);
            player._newPlayer._playerTotalTaps = goals[tier];
            EventManager.TriggerEvent("UpdateAchievementList");
            Assert.True(row.acButton.enabled);
            double coinsBefore = player._newPlayer.PlayerCurrentBossCoin;
            int gemsBefore = player._newPlayer.playerGems;
            // GetReward pays the current tier and raises acCount, so the next loop pass tests the
            // next goal.
            row.GetReward();
            Assert.Equal(coins[tier], player._newPlayer.PlayerCurrentBossCoin - coinsBefore);
            Assert.Equal(gems[tier], player._newPlayer.playerGems - gemsBefore);
            Assert.Equal(tier + 1, row.acCount);
        }
        // After tier V even 1e12 taps enable nothing; the completion tick is shown and the numeral
        // stays at V.
        player._newPlayer._playerTotalTaps = 1e12;
        EventManager.TriggerEvent("UpdateAchievementList");
        Assert.False(row.acButton.enabled);
        Assert.True(row.acCompletionChecked.enabled);
        Assert.Equal("V", row.acText[0].text);
        list.BroadcastMessage("OnDisable");
        player.gameObject.SetActive(false);
    }

    /// <summary>
    /// Tier IV of two rows: the gold goal of 1e95, past float's range, fills its bar by the share
    /// left (half at 5e94); the merc level-ups' goal, 20000, lies between tier III's and V's.
    /// </summary>
    [Fact]
    public void TierFourGoalsFillTheBarAndRiseInOrder()
    {
        Player player = new GameObject("Player").AddComponent<Player>();
        player._newPlayer = new PlayerDefault { _playerTotalGold = 5e94, _playerTotalLevelMercTimes = 20000 };
        AchievementScript list = List();
        AchievementData gold = Row(list, 2), mercs = Row(list, 6);
        // With acCount set to 3, both rows start at tier IV.
        gold.acCount = mercs.acCount = 3;
        list.BroadcastMessage("OnEnable");
        EventManager.TriggerEvent("UpdateAchievementList");
        // 5e94 of 1e95 gives a fill of 0.5. That value can only come out if the share is found
        // before narrowing to float, since both numbers exceed float's maximum of about 3.4e38.
        Assert.Equal(0.5f, gold.acImage.transform.GetChild(0).GetComponent<Image>().fillAmount);
        Assert.False(gold.acButton.enabled);
        // 20000 merc level-ups meet the merc row's tier IV goal exactly, so its claim is on while
        // the gold row's is not.
        Assert.True(mercs.acButton.enabled);
        list.BroadcastMessage("OnDisable");
        player.gameObject.SetActive(false);
    }
}
