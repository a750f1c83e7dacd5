using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// Ads, offline gold and reborn played from the start, and the rules of their rewards.
/// Each run starts from a saved game that the game's own save code wrote.
/// </summary>
public class AdsOfflineRebornTests
{
    /// <summary>
    /// Waits out the chest timer, kills a monster (30 HP at level 1, a hit every third frame) and
    /// lets its chest open the ad offer; then the offer is on screen.
    /// </summary>
    const string Chest = "wait 60\ntap 120\nwait 8\nscreen\n";

    /// <summary>
    /// A saved game (GameRun.SavedGame) with GenerationData.dat stamped as PassiveGoldGeneration
    /// stamps the time the game was left.
    /// </summary>
    static string SavedGame(int level = 1, int heroLevel = 1, double gold = 0, int merc = -1, double awaySeconds = 0, bool hired = true)
    {
        string dir = GameRun.SavedGame(level, heroLevel, gold, merc: merc, hired: hired);
        File.WriteAllBytes(Path.Combine(dir, "GenerationData.dat"), BitConverter.GetBytes(DateTime.Now.AddSeconds(-awaySeconds).ToBinary()));
        return dir;
    }

    /// <summary>The HUD's gold, boss coins and gems.</summary>
    static double[] Purse(string screen)
    {
        return new[] { "Gold", "BossCoins", "Gems" }.Select(n => double.Parse(
            Regex.Match(screen, "MainUICanvas/" + n + "/Value: ([0-9.]+)\n").Groups[1].Value, CultureInfo.InvariantCulture)).ToArray();
    }

    /// <summary>
    /// The reward that the offer named was paid, normal or doubled: boss coins 3-5, the gold the
    /// window shows (five times the monster's), gems 1-3 (a doubled roll is twice one of these);
    /// the other rewards pay no currency.
    /// </summary>
    static void AssertPaid(string offer, string after, bool doubled)
    {
        double[] before = Purse(offer), now = Purse(after);
        int k = doubled ? 2 : 1;
        if (offer.Contains(">boss coin <"))
        {
            Assert.Contains(now[1] - before[1], new double[] { 3 * k, 4 * k, 5 * k });
        }
        else if (offer.Contains(">gold<"))
        {
            string shown = Regex.Match(offer, (doubled ? "Boosted" : "Normal") + "/Reward: ([0-9.]+)gold").Groups[1].Value;
            Assert.Equal(double.Parse(shown, CultureInfo.InvariantCulture), now[0] - before[0]);
        }
        else if (offer.Contains(">gems<"))
        {
            Assert.Contains(now[2] - before[2], new double[] { k, 2 * k, 3 * k });
        }
        else
        {
            Assert.Equal(before, now);
        }
    }

    [Fact]
    public void TheChestOffersAnAdThatDoublesItsRewardAndTheSettingsAdGivesGemsOnceAnHour()
    {
        string output = GameRun.Play(SavedGame(), GameRun.Start + Chest
            + "click WatchButton\nwait 1\nscreen\nclick SettingButton\nwait 1\nclick WatchAdButton\nwait 1\nscreen\n");
        string[] screens = GameRun.Screens(output);
        Assert.Contains("AdsWindow/Question: Watch a short video to boost your", screens[0]);
        Assert.Matches(@"AdsWindow/Normal/Reward: .+\n.*AdsWindow/Boosted/Reward: .+\n", screens[0]);
        Assert.Contains("button MainUICanvas/AdsWindow/SkipButton (on)", screens[0]);
        Assert.DoesNotContain("AdsWindow", screens[1]);
        AssertPaid(screens[0], screens[1], true);
        Assert.Equal(Purse(screens[1])[2] + 5, Purse(screens[2])[2]);
        Assert.Contains("SettingMenu/WatchAdButton (off)", screens[2]);
        Assert.Equal(2, Regex.Matches(output, "Ad shown").Count);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AdRules_SkipOrNoAdToShowGivesTheNormalReward(bool noAd)
    {
        Environment.SetEnvironmentVariable("GAME_NO_ADS", noAd ? "1" : null);
        string output;
        try
        {
            output = GameRun.Play(SavedGame(), GameRun.Start + Chest + (noAd ? "click WatchButton\n" : "click SkipButton\n") + "screen\n");
        }
        finally
        {
            Environment.SetEnvironmentVariable("GAME_NO_ADS", null);
        }
        string[] screens = GameRun.Screens(output);
        AssertPaid(screens[0], screens[1], false);
        Assert.DoesNotContain("AdsWindow", screens[1]);
        Assert.DoesNotContain("Ad shown", output);
        Assert.Equal(noAd, screens[1].Contains("MainUICanvas/NoAdsText: No Ads Avaiable / No Internet Connection."));
    }

    const string HireFirstMerc = "click InventoryButton\nclick MercTab\nwait 1\nclick Card0\nclick MercWindow/Equip\nclick MercWindow/Close\nclick InviButton\n";

    /// <summary>
    /// A first start (no GenerationData.dat) with a merc hired in this session: a quick trip away
    /// more than 5 s after the start pays nothing, as only the time from the minimize counts; over
    /// 5 s away (real time) shows the button that pays the merc's gold.
    /// </summary>
    [Fact]
    public void AwayWithAMercShowsTheButtonThatPaysItsGold()
    {
        using (Live game = new Live(typeof(Program).Assembly.Location, null, GameRun.SavedGame(merc: 0, hired: false)))
        {
            game.Play(GameRun.Start + "wait 3\n" + HireFirstMerc);
            Thread.Sleep(5500);
            Assert.DoesNotContain("ReceiveGoldButton (on)", game.Play("focus off; focus on"));
            game.Play("focus off");
            Thread.Sleep(5500);
            string screen = game.Play("focus on", "button MainUICanvas/ReceiveGoldButton (on)");
            Assert.Contains("Gold/Value: 0.0", screen);
            screen = game.Play("click ReceiveGoldButton");
            string paid = Regex.Match(screen, @"ReceiveGoldButton/AfkGold: \+ ([1-9][0-9.]*)\n").Groups[1].Value;
            Assert.NotEmpty(paid);
            Assert.Contains("Gold/Value: " + paid + "\n", screen);
            Assert.DoesNotContain("button MainUICanvas/ReceiveGoldButton", screen);
        }
    }

    /// <summary>
    /// The check 5 s after the start finds an hour away with no merc hired: it pays nothing, and
    /// that hour is not paid either once a merc is hired and the game comes back to the front.
    /// </summary>
    [Fact]
    public void AnHourAwayWithNoMercHiredIsNotPaidOnceOneIsHired()
    {
        string[] screens = GameRun.Screens(GameRun.Play(SavedGame(merc: 0, awaySeconds: 3600, hired: false), GameRun.Start
            + "wait 3\nscreen\n" + HireFirstMerc + "focus off\nfocus on\nscreen\nclick HeroButton\nclick MercsTab\nscreen\n"));
        Assert.Contains("Slot2/Name: Rookie Knight", screens[2]);
        Assert.All(screens, screen => Assert.DoesNotContain("ReceiveGoldButton (on)", screen));
    }

    /// <summary>
    /// Ten hours away pay four hours, the most that is paid; under 5 s away, or with no merc, there is
    /// no button.
    /// </summary>
    [Theory]
    [InlineData(0, 36000, "+ 8.0K")]
    [InlineData(0, 0, null)]
    [InlineData(-1, 3600, null)]
    public void OfflineGoldRules(int merc, double awaySeconds, string paid)
    {
        string[] screens = GameRun.Screens(GameRun.Play(SavedGame(merc: merc, awaySeconds: awaySeconds),
            GameRun.Start + "wait 3\nscreen\nclick ReceiveGoldButton\nscreen\n"));
        Assert.Equal(paid != null, screens[0].Contains("button MainUICanvas/ReceiveGoldButton (on)"));
        Assert.Contains("ReceiveGoldButton/AfkGold: " + paid + "\n", screens[1]);
    }

    [Fact]
    public void FromLevel300RebornPaysThePanelsBossCoinsAndStartsOver()
    {
        string[] screens = GameRun.Screens(GameRun.Play(SavedGame(300, 20, 5000),
            GameRun.Start + "screen\nclick RebornButton\nscreen\nclick RebornConfirm\nwait 2\nclick HeroButton\nwait 1\nscreen\n"));
        Assert.Contains("button MainUICanvas/RebornButton (on)", screens[0]);
        Assert.Contains("Gold/Value: 5.0K", screens[0]);
        Assert.Contains("RebornPanel/Text0: 300\n", screens[1]);
        Assert.Contains("RebornPanel/Text2: + 30%\n", screens[1]);
        Assert.Contains("RebornPanel/Text3: 390\n", screens[1]);
        // After the confirm _Main reloads; the highest level reported is still 300.
        Assert.Contains("Score 300 reported", screens[1]);
        Assert.Contains("Level/Value: 1\n", screens[2]);
        Assert.Contains("Gold/Value: 0.0", screens[2]);
        Assert.Contains("BossCoins/Value: 390.0", screens[2]);
        Assert.Contains("Hero/Level: Lv. <color=#A1EA32>1</color>", screens[2]);
        Assert.Contains("Reborn: <color=#A1EA32>1</color>", screens[2]);
        Assert.DoesNotContain("RebornButton", screens[2]);
    }
}
