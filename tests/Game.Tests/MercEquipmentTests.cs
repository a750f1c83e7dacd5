using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Mercenaries and equipment played from the start, and the rules they rest on: merc costs
/// and DPS, the team buffs, unlocks by level. The player is a returning one whose tutorials are
/// done (Tutorial.dat holds six true flags), in a development build: the cheat's gold buys hero
/// level 301, whose taps kill each monster at once.
/// </summary>
public class MercEquipmentTests
{
    const string Rich = "click HeroButton\nclick CheatButton\nclick InviButton\nclick HeroButton\n"
        + "click Hero/LevelUp100\nclick Hero/LevelUp100\nclick Hero/LevelUp100\nclick InviButton\n";

    const string EquipFirstMerc = "click CloseUnlock\nclick InventoryButton\nclick MercTab\nwait 1\nclick Card0\nclick MercWindow/Equip\n"
        + "click MercWindow/Close\nclick InviButton\n";

    const string Statistics = "click SettingButton\nclick StatisticButton\nscreen\nclick CloseStatistic\nclick SettingButton\n";

    /// <summary>
    /// Starts the game, gets rich, and taps once every half second: about 14 taps a level.
    /// </summary>
    static string Climb(int taps)
    {
        return GameRun.Start + Rich + string.Concat(Enumerable.Repeat("tap\nwait 0.5\n", taps));
    }

    static string Play(string dir, string script)
    {
        File.WriteAllBytes(Path.Combine(dir, "Tutorial.dat"), new byte[] { 1, 1, 1, 1, 1, 1 });
        return GameRun.Play(dir, script, developmentBuild: true);
    }

    static int Level(string screen)
    {
        return int.Parse(Regex.Match(screen, @"Level/Value: (\d+)").Groups[1].Value);
    }

    [Fact]
    public void MercsFromTheInventoryFightLevelEvolveAndComeBackInTheirSlots()
    {
        string dir = GameRun.NewDataDir();
        string output = Play(dir, Climb(750) + "click CloseUnlock\nclick InventoryButton\nclick MercTab\nwait 1\nscreen\nclick Card2\n"
            + "click Card0\nclick MercWindow/Equip\nclick Card1\nclick MercWindow/Equip\nclick MercWindow/Close\nclick InviButton\nwait 4\nscreen\nwait 0.5\nscreen\nwait 0.5\nscreen\n"
            + "click HeroButton\nclick MercsTab\nclick Slot1/LevelUp\nclick Slot1/LevelUp10\nclick Slot1/LevelUp100\nclick Slot1/LevelUp100\nclick Slot1/LevelUp100\nscreen\n"
            + "wait 6\nclick InviButton\nclick InventoryButton\nclick MercTab\nwait 1\nclick Card1\nclick MercWindow/View3D\nscreen\n"
            + "click Passive1\nscreen\nclick Merc3DCanvas/Close\nkey Escape\n");
        string[] screens = GameRun.Screens(output);
        Assert.Matches(@"MercList/Card1 \(on\)\n.*Card1/Text: Forest Archer\n.*Count: 1\n.*MercList/Card0 \(on\)\n.*Card0/Text: Rookie Knight\n", screens[0]);
        Assert.Contains("MercList/Card2 (off)", screens[0]);
        Assert.Contains("! not interactable: InventoryCanvas/MercPanel/MercList/Card2", output);
        // A merc hit shows for a second; the mercs attack every 1.2 and 1.5 s.
        Assert.Contains(screens[1..4], screen => Regex.IsMatch(screen, @"DamageTextPos/Text/Anim/Damage: 1\.[13]\n"));
        Assert.Contains("Slot1/Name: Forest Archer\n", screens[4]);
        Assert.Contains("Slot1/Stats: Lv. 312\\n", screens[4]);
        Assert.Contains("Slot2/Name: Rookie Knight\n", screens[4]);
        Assert.Contains("Slot2/Stats: Lv. 1\\nDps: 1.1(", screens[4]);
        Assert.Contains("Merc3DCanvas/Level: 312", screens[5]);
        Assert.Contains("Passive1/Text: Gold Drop II", screens[5]);
        Assert.Contains("Passive2/Locked: Locked until Lv. 600", screens[5]);
        Assert.Contains("PassiveDesc/Gold: Gold Drop +2%", screens[6]);

        screens = GameRun.Screens(Play(dir, GameRun.Start + "click HeroButton\nclick MercsTab\ntap\nwait 8\nscreen\n"));
        Assert.Contains("Slot1/Name: Forest Archer\n", screens[0]);
        Assert.Contains("Slot1/Stats: Lv. 312\\n", screens[0]);
        Assert.Contains("Slot2/Name: Rookie Knight\n", screens[0]);
        Assert.Contains("Slot2/Stats: Lv. 1\\n", screens[0]);
    }

    [Fact]
    public void ItemsUnlockedAtLevel100AreEquippedForTheirBonusAndKept()
    {
        string dir = GameRun.NewDataDir();
        string output = Play(dir, Climb(1500) + "click CloseUnlock\nclick HeroButton\nscreen\nclick InviButton\nclick InventoryButton\nclick WeaponTab\nwait 1\nscreen\n"
            + "click WeaponPanelList/Slot2/Button\nclick WeaponPanelList/Slot1/Button\nclick WeaponWindow/View3D\nscreen\nclick Equipment3DCanvas/Close\n"
            + "click WeaponWindow/Equip\nclick WeaponWindow/Close\nclick ArmorTab\nwait 1\nclick ArmorPanelList/Slot1/Button\nclick ArmorWindow/Equip\n"
            + "click ArmorWindow/Close\nclick InviButton\nclick HeroButton\nscreen\nclick InviButton\n" + Statistics + "key Escape\n");
        string[] screens = GameRun.Screens(output);
        Assert.Contains("Current Damage: <color=#33C1EE>866.5T</color>", screens[0]);
        Assert.Matches(@"WeaponPanelList/Slot1/Button \(on\)\n(.*\n)?.*WeaponPanelList/Slot0/Button \(on\)", screens[1]);
        Assert.DoesNotContain("Slot2/Button (", screens[1]);
        Assert.Contains("! no active object: WeaponPanelList/Slot2/Button", output);
        Assert.Contains("WeaponWindow/Card/Name: Iron Sword", screens[2]);
        Assert.Contains("Equipment3DCanvas/Description: +5% Damage\\n+0% Gold Multiplier\\n+2 Base Damage", screens[2]);
        Assert.Contains("Current Damage: <color=#33C1EE>1.8aa</color>", screens[3]);
        Assert.Contains("Column2/Values: <color=#33C1EE>301</color>\\n<color=#33C1EE>1.055</color>", screens[4]);
        Assert.Contains("<color=#33C1EE>1.055</color>\\n\\n<color=#33C1EE>0days", screens[4]);

        screens = GameRun.Screens(Play(dir, GameRun.Start + "click HeroButton\nscreen\nclick InviButton\n" + Statistics));
        Assert.Contains("Current Damage: <color=#33C1EE>1.8aa</color>", screens[0]);
        Assert.Contains("Column2/Values: <color=#33C1EE>301</color>\\n<color=#33C1EE>1.055</color>", screens[1]);
        Assert.Contains("<color=#33C1EE>1.055</color>\\n\\n<color=#33C1EE>0days", screens[1]);
    }

    /// <summary>
    /// Level n costs c(n), with c(1) = 10 and c(n + 1) = c(n) * 1.1 * 1.3 + 10; x10 and x100 cost the
    /// next 10 and 100 of them. A hit of a merc at level n deals n * 1.1^n * its base damage.
    /// </summary>
    [Fact]
    public void MercCostsAndDamageFollowTheLevel()
    {
        double[] cost = new double[111];
        cost[0] = 10;
        for (int i = 1; i < cost.Length; i++)
        {
            cost[i] = (cost[i - 1] + cost[i - 1] / 100 * 10) * 1.3f + 10;
        }
        string[] screens = GameRun.Screens(Play(GameRun.NewDataDir(), Climb(250) + EquipFirstMerc + "click HeroButton\nclick MercsTab\nscreen\n"
            + "click Slot2/LevelUp10\nscreen\n"));
        Assert.Contains("Slot2/Stats: Lv. 1\\nDps: 1.1(", screens[0]);
        Assert.Contains("Slot2/LevelUp/Text: 10.0\n", screens[0]);
        Assert.Contains("Slot2/LevelUp10/Text: " + NumberFormatting.formatNumber(cost.Take(10).Sum()) + "\n", screens[0]);
        Assert.Contains("Slot2/LevelUp100/Text: " + NumberFormatting.formatNumber(cost.Take(100).Sum()) + "\n", screens[0]);
        Assert.Contains("Slot2/Stats: Lv. 11\\nDps: " + NumberFormatting.formatNumber(11 * Math.Pow(1.1f, 11)) + "(", screens[1]);
        Assert.Contains("Slot2/LevelUp/Text: " + NumberFormatting.formatNumber(cost[10]) + "\n", screens[1]);
        Assert.Contains("Slot2/LevelUp10/Text: " + NumberFormatting.formatNumber(cost.Skip(10).Take(10).Sum()) + "\n", screens[1]);
    }

    /// <summary>
    /// Rookie Knight's ally buff is 1% of the table, 3% with its second tier from level 300, and 10%
    /// more for its stack of one; its passives tell the same.
    /// </summary>
    [Fact]
    public void MercBuffsEnterTheHerosDamageMultiplier()
    {
        string[] screens = GameRun.Screens(Play(GameRun.NewDataDir(), Climb(250) + Statistics + EquipFirstMerc + Statistics
            + "click HeroButton\nclick MercsTab\nclick Slot2/LevelUp100\nclick Slot2/LevelUp100\nclick Slot2/LevelUp100\nclick InviButton\n" + Statistics
            + "wait 6\nclick InventoryButton\nclick MercTab\nwait 1\nclick Card0\nclick MercWindow/View3D\nclick Passive0\nscreen\nclick Passive1\nscreen\n"));
        Assert.Contains("Column2/Values: <color=#33C1EE>301</color>\\n<color=#33C1EE>1</color>", screens[0]);
        Assert.Contains("Column2/Values: <color=#33C1EE>301</color>\\n<color=#33C1EE>1.011</color>", screens[1]);
        Assert.Contains("Column2/Values: <color=#33C1EE>301</color>\\n<color=#33C1EE>1.033</color>", screens[2]);
        Assert.Contains("PassiveDesc/Ally: Ally Dmg +1%", screens[3]);
        Assert.Contains("PassiveDesc/Ally: Ally Dmg +2%", screens[4]);
    }

    /// <summary>
    /// Rookie Knight joins at level 15, Forest Archer at 50, each counted in the statistics' mercs;
    /// the weapon list keeps only the Wooden Sword below level 100.
    /// </summary>
    [Fact]
    public void MercsAndItemsUnlockByLevel()
    {
        string look = "click InventoryButton\nclick WeaponTab\nclick MercTab\nwait 1\nscreen\nclick EquipTab\nwait 1\nscreen\nclick InviButton\n";
        string climb = string.Concat(Enumerable.Repeat("tap\nwait 0.5\n", 300));
        string[] screens = GameRun.Screens(Play(GameRun.NewDataDir(), Climb(100) + look + climb + "click CloseUnlock\n" + look + climb + climb + "click CloseUnlock\n" + look + Statistics));
        Assert.InRange(Level(screens[0]), 2, 14);
        Assert.InRange(Level(screens[2]), 15, 49);
        Assert.InRange(Level(screens[4]), 50, 99);
        Assert.Contains("MercList/Card0 (off)", screens[0]);
        Assert.Contains("MercList/Card0 (on)", screens[2]);
        Assert.Contains("MercList/Card1 (off)", screens[2]);
        Assert.Contains("MercList/Card1 (on)", screens[4]);
        Assert.Contains("MercList/Card2 (off)", screens[4]);
        // Total Mercenaries, then the first play's date and the play time.
        Assert.Matches(@"<color=#33C1EE>2</color>\\n<color=#33C1EE>[^<]+</color>\\n<color=#33C1EE>\d+</color>\n", screens[6]);
        for (int i = 1; i < 6; i += 2)
        {
            Assert.Contains("WeaponPanelList/Slot0/Button (on)", screens[i]);
            Assert.DoesNotContain("WeaponPanelList/Slot1", screens[i]);
        }
    }
}
