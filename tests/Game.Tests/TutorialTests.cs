/*
 * Plays the three tutorials as a new player, from a fresh data folder, with scripts fed to
 * GameRun.Play. The TutorialOne, FirstBoss and TutorialTwo strings are chained so each later test
 * first replays what leads up to its tutorial. Each step's hint is checked on the screens from
 * GameRun.Screens. Afterwards Flags reads the six bytes of Tutorial.dat, and later runs on the
 * same folder check what is kept. Line pulls a single HUD line out of a screen, so values can be
 * compared across screens or across runs.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The three tutorials played by a new player from the start, each step's hint on the tutorial
/// canvas, and the flags that Tutorial.dat keeps for the next start.
/// </summary>
public class TutorialTests
{
    /// <summary>
    /// The first kill pays 10 gold and starts tutorial one: the hero panel, its first level-up, OK twice.
    /// </summary>
    const string TutorialOne = "tap 90\nwait 7\nclick HeroButton\nclick Hero/LevelUp\nclick EndTutorial\nclick EndTutorial\n";

    /// <summary>
    /// Seven more kills, five hero levels, then the rest of level 1 and its boss: the fade into
    /// level 2 starts tutorial two.
    /// </summary>
    const string FirstBoss = "tap 300\nclick HeroButton\nclick Hero/LevelUp\nclick Hero/LevelUp\nclick Hero/LevelUp\nclick Hero/LevelUp\n"
        + "click Hero/LevelUp\nclick InviButton\ntap 400\n";

    /// <summary>Tutorial two: OK, the shop, the gacha tab, the free chest, and the shop closed.</summary>
    const string TutorialTwo = "click EndTutorial\nclick ShopButton\nclick GachaTab\nclick FreeChest/Play\nwait 10\n"
        + "click DropDownPanel/CloseButton\nclick GemShopCanvas/CloseButton\n";

    /// <summary>The screen's line of a HUD value, e.g. "Gold/Value: 20.0".</summary>
    static string Line(string screen, string name)
    {
        // The match stops at the end of the line because "." does not match a newline. The result
        // is empty if the name is absent, and the name is used as a pattern.
        return Regex.Match(screen, name + ": .*").Value;
    }

    static byte[] Flags(string dir)
    {
        // One byte per flag, in the order the tests assert: tutorial one sets two, tutorial two
        // two more, and tutorial three the last two.
        return File.ReadAllBytes(Path.Combine(dir, "Tutorial.dat"));
    }

    [Fact]
    public void TutorialOneLeadsThroughTheHeroPanelAndDoesNotComeBack()
    {
        string dir = GameRun.NewDataDir();
        // The taps made after the hint and the settings button pressed before any tutorial test
        // that the tutorial blocks other input. The final settings click checks that the menu is
        // open once tutorial one ends.
        string[] screens = GameRun.Screens(GameRun.Play(dir, GameRun.Start + "click SettingButton\nscreen\ntap 90\nwait 7\nscreen\n"
            + "tap 30\nclick HeroButton\nscreen\nclick Hero/LevelUp\nscreen\nclick EndTutorial\nscreen\nclick EndTutorial\ntap 90\nwait 7\nclick SettingButton\nscreen\n"));
        Assert.DoesNotContain("SettingMenu", screens[0]);
        Assert.Contains("Gold/Value: 10.0", screens[1]);
        Assert.Contains("TutorialCanvas/TutorialOne/Hint: You found gold! Open the Hero panel", screens[1]);
        // The 30 taps made while the hint is shown do no damage, so the monster's health is the
        // same on both screens.
        Assert.Equal(Line(screens[1], "MonsterUI/Health"), Line(screens[2], "MonsterUI/Health"));
        Assert.Contains("TutorialOneStepTwo/Hint: Press LevelUp", screens[2]);
        Assert.Contains("TutorialOneStepTwoPart2/Hint", screens[3]);
        Assert.Contains("TutorialCanvas/EndTutorial (on)", screens[3]);
        Assert.Contains("TutorialOneStepThree/Hint: Skills unlock", screens[4]);
        Assert.DoesNotContain("TutorialCanvas", screens[5]);
        Assert.DoesNotContain("[Canvas] HeroUpgradeCanvas", screens[5]);
        Assert.Contains("SettingMenu/StatisticButton (on)", screens[5]);
        Assert.Matches("Gold/Value: [1-9][0-9]+\\.", screens[5]);
        // Only tutorial one's two flags are set, and the next tutorials stay pending.
        Assert.Equal(new byte[] { 1, 1, 0, 0, 0, 0 }, Flags(dir));

        // The gold line from the end of the run must appear on the next run's first screen, which
        // shows the gold was saved and the tutorial did not return.
        string gold = Line(screens[5], "Gold/Value");
        screens = GameRun.Screens(GameRun.Play(dir, GameRun.Start + "screen\n"));
        Assert.Contains(gold, screens[0]);
        Assert.DoesNotContain("TutorialCanvas", screens[0]);
    }

    [Fact]
    public void TutorialTwoLeadsFromTheFirstBossToTheFreeChest()
    {
        string dir = GameRun.NewDataDir();
        // The hidden shop's free chest takes no press before tutorial two.
        string[] screens = GameRun.Screens(GameRun.Play(dir, GameRun.Start + TutorialOne + "click GachaTab\nclick FreeChest/Play\n" + FirstBoss + "tap 30\nscreen\n"
            + "click EndTutorial\nscreen\nclick ShopButton\nscreen\nclick GachaTab\nclick DiamondChest/Play\nclick BossChest/Play\nscreen\n"
            + "click FreeChest/Play\nwait 10\nscreen\n"));
        // The fade into level 2 after the first boss brings up tutorial two's hint.
        Assert.Contains("Level/Value: 2\n", screens[0]);
        Assert.Contains("TutorialTwo/Hint: Boss defeated!", screens[0]);
        Assert.Contains("MonsterUI/Health: 46.0", screens[0]);
        Assert.Contains("TutorialTwoPart2/Hint: Open the Shop.", screens[1]);
        Assert.Contains("TutorialTwoStepTwo/Hint: Open the Gacha tab.", screens[2]);
        Assert.Contains("TutorialTwoStepThree/Hint: Open the free chest", screens[3]);
        // The diamond and boss chest presses during the step are refused, so no reel opens until
        // the free chest is played.
        Assert.DoesNotContain("SlotMachineCanvas", screens[3]);
        Assert.DoesNotContain("TutorialCanvas", screens[4]);
        Assert.Contains("DropDownPanel/MercName: ", screens[4]);
        // Four flags are set now; tutorial three's two are still 0.
        Assert.Equal(new byte[] { 1, 1, 1, 1, 0, 0 }, Flags(dir));
    }

    [Fact]
    public void TutorialThreeLeadsFromTheInventoryToAMercLevelUpAndResumesAtTheNextStart()
    {
        string dir = GameRun.NewDataDir();
        // The Multiplayer button pressed during tutorial three is checked to leave the menu button
        // on but not open its panel.
        string[] screens = GameRun.Screens(GameRun.Play(dir, GameRun.Start + TutorialOne + FirstBoss + TutorialTwo
            + "click SettingButton\nclick MultiplayerButton\nscreen\nclick InventoryButton\nscreen\nclick MercTab\nwait 1\nscreen\n"));
        Assert.Contains("TutorialThree/Hint: Open the Inventory", screens[0]);
        Assert.Contains("SettingMenu/MultiplayerButton (on)", screens[0]);
        Assert.DoesNotContain("MultiplayerPanel", screens[0]);
        Assert.Contains("TutorialThreeStepTwo/Hint: Open the Mercenaries tab.", screens[1]);
        Assert.Contains("TutorialThreeStepThree/Hint: Choose your mercenary's card.", screens[2]);
        // The card number is captured so that the second run can click the same card.
        string card = Regex.Match(screens[2], @"MercList/(Card\d+)/Text").Groups[1].Value;

        // The second run on this folder starts again at tutorial three's first hint, because its
        // flags were not yet set.
        screens = GameRun.Screens(GameRun.Play(dir, GameRun.Start + "screen\nclick InventoryButton\nclick MercTab\nwait 1\nclick " + card
            + "\nclick MercWindow/View3D\nscreen\nclick MercWindow/Equip\nscreen\nclick HeroButton\nscreen\nclick MercsTab\nscreen\nclick Slot2/LevelUp\nscreen\n"
            + "click InviButton\nclick SettingButton\nclick MultiplayerButton\nscreen\n"));
        Assert.Contains("TutorialThree/Hint: Open the Inventory", screens[0]);
        Assert.Contains("TutorialThreeStepFour/Hint: Press Equip", screens[1]);
        Assert.DoesNotContain("Merc3DCanvas", screens[1]);
        Assert.Contains("TutorialThreeStepFive/Hint: Open the Hero panel.", screens[2]);
        Assert.DoesNotContain("MercWindow", screens[2]);
        Assert.Contains("TutorialThreeStepSix/Hint", screens[3]);
        // The level-up at this step takes Slot2's mercenary from level 1 to level 2.
        Assert.Contains("Slot2/Stats: Lv. 1\\n", screens[3]);
        Assert.Contains("TutorialThreeStepSix2/Hint: Press LevelUp", screens[4]);
        Assert.Contains("Slot2/Stats: Lv. 2\\n", screens[5]);
        Assert.DoesNotContain("TutorialCanvas", screens[5]);
        // Once tutorial three is done, the Multiplayer button opens its panel, and all six flags
        // are saved.
        Assert.DoesNotContain("[Canvas] InventoryCanvas", screens[6]);
        Assert.Contains("MultiplayerPanel/Question", screens[6]);
        Assert.Equal(new byte[] { 1, 1, 1, 1, 1, 1 }, Flags(dir));
    }
}
