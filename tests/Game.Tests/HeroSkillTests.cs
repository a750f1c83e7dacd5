using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Hero upgrade and skills played from the start, and the rules they rest on: the costs, the
/// cooldown and the two-second lock.
/// </summary>
public class HeroSkillTests
{
    /// <summary>
    /// A new player's first kill pays 10 gold and starts tutorial one, which is played through the
    /// hero panel's first level-up; its end closes the panel.
    /// </summary>
    const string TutorialOne = "tap 90\nwait 7\nclick HeroButton\nclick Hero/LevelUp\nclick EndTutorial\nclick EndTutorial\n";

    /// <summary>
    /// In a development build, the hero panel open: the cheat's gold (shown when the panel opens
    /// again) buys hero level 502.
    /// </summary>
    const string Rich = "click CheatButton\nclick InviButton\nclick HeroButton\n"
        + "click Hero/LevelUp100\nclick Hero/LevelUp100\nclick Hero/LevelUp100\nclick Hero/LevelUp100\nclick Hero/LevelUp100\n";

    const string UnlockAll = "click Skill0/LevelUp\nclick Skill1/LevelUp\nclick Skill2/LevelUp\nclick Skill3/LevelUp\nclick Skill4/LevelUp\nclick Skill5/LevelUp\n";

    [Fact]
    public void TheHeroLevelsUpForGoldAndTakesAName()
    {
        string output = GameRun.Play(GameRun.NewDataDir(), GameRun.Start + "tap 90\nwait 7\nclick HeroButton\nscreen\nclick Hero/LevelUp10\n"
            + "click Hero/LevelUp\nscreen\nclick EndTutorial\nclick EndTutorial\nscreen\nclick HeroButton\ntype PlayerName Arthur\n"
            + "click PlayerName\nclick InviButton\nclick HeroButton\ntap\nscreen\n");
        string[] screens = GameRun.Screens(output);
        Assert.Contains("Hero/Level: Lv. <color=#A1EA32>1</color>", screens[0]);
        Assert.Contains("Current Damage: <color=#33C1EE>1.1</color>", screens[0]);
        Assert.Contains("Hero/LevelUp/Text: 10.0\n", screens[0]);
        Assert.Contains("Hero/LevelUp10/Value: 2.5K", screens[0]);
        Assert.Contains("Hero/LevelUp (on)", screens[0]);
        Assert.Contains("Hero/LevelUp10 (off)", screens[0]);
        Assert.DoesNotContain("CheatButton", screens[0]);
        Assert.Contains("! not interactable: HeroUpgradeCanvas/List/Hero/LevelUp10", output);
        Assert.Contains("Hero/Level: Lv. <color=#A1EA32>2</color>", screens[1]);
        Assert.Contains("Current Damage: <color=#33C1EE>2.4</color>", screens[1]);
        Assert.Contains("Gold/Value: 0.0", screens[1]);
        Assert.Contains("Hero/LevelUp (off)", screens[1]);
        Assert.DoesNotContain("HeroUpgradeCanvas", screens[2]);
        Assert.Contains("Hero/Name: Arthur", screens[3]);
        // The tap's 2.4, or 4.8 when it is a crit (one tap in ten).
        Assert.Matches(@"DamageTextPos/Text/Anim/Damage: (2\.4|4\.8)\n", screens[3]);

        screens = GameRun.Screens(GameRun.Play(GameRun.NewDataDir(), GameRun.Start + TutorialOne + "click HeroButton\n" + Rich + "screen\n"
            + string.Concat(Enumerable.Repeat("click Hero/LevelUp100\n", 14)) + "screen\n", developmentBuild: true));
        Assert.Contains("Hero/CheatButton (on)", screens[0]);
        Assert.Contains("Hero/Level: Lv. <color=#A1EA32>502</color>", screens[0]);
        // The x100 price past double's range shows the formatter's OVER.
        Assert.Matches(@"Hero/LevelUp100/Value: \S+OVER\n", screens[1]);
    }

    [Fact]
    public void SkillsUnlockLevelCastAndComeBack()
    {
        string dir = GameRun.NewDataDir();
        string output = GameRun.Play(dir, GameRun.Start + TutorialOne + "click HeroButton\nclick Skill0/LevelUp\n" + Rich + "screen\n"
            + UnlockAll + "click Skill0/LevelUp10\nclick SkillActivateHandler/Skill3\nclick InviButton\nclick HeroButton\nscreen\n"
            + "click InviButton\nwait 2\nclick SkillActivateHandler/Skill0\nwait 0.5\nscreen\nwait 2\nclick SkillActivateHandler/Skill1\n"
            + "wait 2.1\nscreen\nclick SkillActivateHandler/Skill4\nwait 2.5\nscreen\nwait 0.7\nscreen\nkey Escape\n", developmentBuild: true);
        string[] screens = GameRun.Screens(output);
        Assert.Contains("! not interactable: HeroUpgradeCanvas/List/Skill0/LevelUp", output);
        Assert.Contains("Skill0/Level: Lv. Locked", screens[0]);
        Assert.Contains("Skill0/LevelUp/Text: 500.0\n", screens[0]);
        Assert.Contains("Skill0/Name: Cataclysm", screens[1]);
        Assert.Contains("Skill0/Level: Lv. <color=#A1EA32>11</color>", screens[1]);
        Assert.Contains("Skill0/Description: Summon Holy Excalibur from heaven that deals <color=#33C1EE>3100%</color> Base Damage", screens[1]);
        Assert.Contains("Skill1/Description: Slash 7 times, each slash dealing <color=#33C1EE>2000%</color> Base Damage", screens[1]);
        Assert.Contains("Skill5/Description: A halo of Midas raises the gold you earn by <color=#33C1EE>20%</color> for a while", screens[1]);
        // Dragon's Blood at level 1 triples the damage: 301.9cc without it.
        Assert.Contains("Current Damage: <color=#33C1EE>905.6cc</color>", screens[1]);
        // Cataclysm: one hit of 31 times the damage, 28.07dd (a crit doubles it: 56.14dd); Seven
        // Slash: seven hits of 20 times; Final Judgement: 120 times, three seconds after the cast.
        Assert.Single(Regex.Matches(screens[2], @"Anim/Damage: (28\.1|56\.1)dd"));
        Assert.Equal(7, Regex.Matches(screens[3], @"Anim/Damage: (18\.1|36\.2)dd").Count);
        Assert.DoesNotMatch(@"Anim/Damage: (108\.7|217\.4)dd", screens[4]);
        Assert.Matches(@"Anim/Damage: (108\.7|217\.4)dd", screens[5]);

        // A new hero (no PlayerData.dat) keeps the saved skills; its gold starts at 0, so Midas
        // Blessing's bonus shows.
        File.Delete(Path.Combine(dir, "PlayerData.dat"));
        screens = GameRun.Screens(GameRun.Play(dir, GameRun.Start + "click HeroButton\nscreen\nclick InviButton\n"
            + "click SkillActivateHandler/Skill5\ntap 90\nwait 7\nscreen\n"));
        Assert.Contains("Skill0/Level: Lv. <color=#A1EA32>11</color>", screens[0]);
        Assert.Matches(@"Skill0/Cooldown/Seconds: 1[01]\d\.\d", screens[0]);
        Assert.Contains("SkillActivateHandler/Skill5 (on)", screens[0]);
        // Midas Blessing at level 1 adds 20% to the first kill's 10 gold.
        Assert.Contains("Gold/Value: 12.0", screens[1]);
    }

    [Fact]
    public void Rules_CostsAreWhatTheLevelUpsCharge()
    {
        // LevelUpTap charges the stored cost, then stores the next one; x10 checks the sum first.
        PlayerDefault hero = new PlayerDefault();
        double ten = hero.getNextMultipleLevelUpCost(10), charged = 0;
        for (int i = 0; i < 10; i++)
        {
            charged += hero.playerUpgradeCost;
            hero.playerUpgradeCost = hero.getNextlevelUpCost();
        }
        Assert.Equal(charged, ten, 6);

        // A skill level costs the unlock price times 2^(level+1); x10 is ten such levels.
        Cataclysm skill = new Cataclysm { skillUnlockGoldCost = 500, skillCurrentLevel = 3 };
        Assert.Equal(8000.0, skill.skillLevelUpCost);
        Assert.Equal(8000.0 * 1023, skill.skillLevelUpCostMultiple(10));
    }

    [Fact]
    public void Rules_CooldownAndTheTwoSecondLock()
    {
        // Midas Blessing stays locked.
        string output = GameRun.Play(GameRun.NewDataDir(), GameRun.Start + TutorialOne + "click HeroButton\n" + Rich
            + UnlockAll.Replace("click Skill5/LevelUp\n", "") + "click InviButton\nclick SkillActivateHandler/Skill0\n"
            + "screen\nclick SkillActivateHandler/Skill1\nwait 2\nscreen\nwait 60\nscreen\nwait 58.5\nscreen\n", developmentBuild: true);
        string[] screens = GameRun.Screens(output);
        Assert.Equal(6, Regex.Matches(screens[0], @"SkillActivateHandler/Skill\d \(off\)").Count);
        Assert.Contains("Skill0/Cooldown/Seconds: 120.0", screens[0]);
        Assert.Contains("! not interactable: MainUICanvas/SkillPanel/SkillActivateHandler/Skill1", output);
        Assert.Equal(4, Regex.Matches(screens[1], @"SkillActivateHandler/Skill\d \(on\)").Count);
        Assert.Contains("Skill0 (off)", screens[1]);
        Assert.Contains("Skill5 (off)", screens[1]);
        Assert.Contains("Skill0/Cooldown/Seconds: 57.", screens[2]);
        Assert.Contains("Skill0 (on)", screens[3]);
        Assert.DoesNotContain("Cooldown", screens[3]);
    }
}
