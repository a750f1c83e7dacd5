/*
 * Plays scripts through GameRun, mostly from saved games, over levels: ten waves and a boss, the
 * biome change, the boss timer, the level-100 pop-up, and chest and pinata gold.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Levels and biomes, the boss timer, unlock pop-ups and bonus gold, played from the
/// start; the longer ones start from a saved game that the game's own save code wrote.
/// </summary>
public class LevelTests
{
    /// <summary>n monsters killed, one tap each.</summary>
    static string Kills(int n)
    {
        return string.Concat(Enumerable.Repeat("tap\nwait 1\n", n));
    }

    [Fact]
    public void TheBossKillOpensTheNextLevelAndItsBiome()
    {
        string output = GameRun.Play(GameRun.SavedGame(1, 20), GameRun.Start + "click GrasslandBlock\n" + Kills(10)
            + "screen\ntap\nwait 1\nscreen\nwait 3\nclick DesertBlock\nclick GrasslandBlock\nscreen\n");
        string[] screens = GameRun.Screens(output);
        // Only one clicked object is missing: the GrasslandBlock clicked after DesertBlock, since
        // the next output line is the last screen. The first click found it.
        Assert.Single(output.Split('\n'), line => line.StartsWith("! no active object"));
        Assert.Contains("! no active object: GrasslandBlock\n=== screen", output);
        Assert.Contains("Wave/Value: Leave Boss", screens[0]);
        Assert.Contains("Level/Value: 2\n", screens[1]);
        Assert.Contains("FadeCanvas/BiomeName: Desert", screens[1]);
        Assert.Contains("Wave/Value: 1/10", screens[2]);
        Assert.DoesNotContain("FadeCanvas", screens[2]);
    }

    [Fact]
    public void TheBossLeavesWhenItsTimeRunsOutAndComesBackOnRematch()
    {
        string[] screens = GameRun.Screens(GameRun.Play(GameRun.SavedGame(1, 20), GameRun.Start + Kills(10)
            + "screen\nwait 31\nscreen\nclick Wave\nwait 0.5\nscreen\nclick Wave\nwait 1\ntap\nwait 1\nscreen\n"));
        // The boss timer reads 29.x just after the tenth kill and again half a second after a
        // rematch. Thirty-one seconds later it has run out and the label offers a rematch.
        Assert.Contains("BossTimer/Timer/Seconds: 29.", screens[0]);
        Assert.Contains("Wave/Value: Rematch Boss", screens[1]);
        Assert.DoesNotContain("BossTimer", screens[1]);
        Assert.Contains("Wave/Value: Leave Boss", screens[2]);
        Assert.Contains("BossTimer/Timer/Seconds: 29.", screens[2]);
        // Clicking Wave during the boss leaves it, so the next tap kills a plain monster and the
        // level stays 1.
        Assert.Contains("Wave/Value: Rematch Boss", screens[3]);
        Assert.Contains("Level/Value: 1\n", screens[3]);
    }

    [Fact]
    public void LevelHundredPopsUpTheNewEquipmentAndUnlocksIt()
    {
        string[] screens = GameRun.Screens(GameRun.Play(GameRun.SavedGame(99, 300), GameRun.Start + Kills(11)
            + "screen\nclick CloseUnlock\nwait 1\nscreen\nclick InventoryButton\nwait 1\nscreen\n"));
        // Ten waves and the boss from level 99 make eleven kills, reaching level 100 with its
        // unlock pop-up.
        Assert.Contains("Level/Value: 100\n", screens[0]);
        Assert.Contains("button MainUICanvas/UnlockAnimation/CloseUnlock (on)", screens[0]);
        Assert.DoesNotContain("CloseUnlock", screens[1]);
        Assert.Contains("ArmorPanelList/Slot1/Button (on)", screens[2]);
    }

    [Fact]
    public void TheChestAfterItsTimerPaysAndOpensTheAdOfferAndThePinataDropsGold()
    {
        string output = GameRun.Play(GameRun.NewDataDir(), GameRun.Start + "click TreasureChestGold\nwait 60\ntap 120\nwait 1\n"
            + "click TreasureChestGold\nscreen\nwait 1.5\nclick AdsWindow\nwait 0.5\n"
            + string.Concat(Enumerable.Repeat("click KennyBody\n", 10)) + "wait 6\nscreen\n"
            + string.Concat(Enumerable.Repeat("click KennyBody\n", 20)) + "wait 7\nscreen\n");
        string[] screens = GameRun.Screens(output);
        // The first and only missing-object line is the chest's second click, right before the
        // first screen, so the first click found the chest active.
        Assert.StartsWith("! no active object: TreasureChestGold\n=== screen", output.Substring(output.IndexOf("! no active")));
        Assert.Single(output.Split('\n'), line => line.StartsWith("! no active object"));
        // Gold after the first kill is 10. The ad and ten pinata clicks bring it to 70, and twenty
        // more clicks bring it to 270.
        Assert.Contains("Gold/Value: 10.0", screens[0]);
        Assert.Contains("Gold/Value: 70.0", screens[1]);
        Assert.Contains("Gold/Value: 270.0", screens[2]);
    }
}
