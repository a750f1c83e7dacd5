/*
 * Plays scripts on fresh data directories and reads the screens cut from the output: the loading
 * screen, the first taps and kill, and a save that a second run on the same directory loads.
 */
using System.IO;
using Xunit;

/// <summary>
/// The start, the tap attack and save and load, played from the start as a player plays them.
/// </summary>
public class JobTests
{
    [Fact]
    public void StartShowsTheLoadingScreenThenTheHud()
    {
        string[] screens = GameRun.Screens(GameRun.Play(GameRun.NewDataDir(), "screen\nwait 4\nscreen\nclick StartButton\nwait 3\nscreen\n"));
        Assert.Contains("text LoadingCanvas/LoadingText: Loading...", screens[0]);
        Assert.Contains("button LoadingCanvas/StartButton (on)", screens[1]);
        Assert.DoesNotContain("LoadingCanvas", screens[2]);
        Assert.Contains("MainUICanvas/Level/Value: 1\n", screens[2]);
        Assert.Contains("MainUICanvas/Wave/Value: 1/10", screens[2]);
        Assert.Contains("MainUICanvas/Gold/Value: 0.0", screens[2]);
        Assert.Matches(@"MonsterUI/Name: \w+", screens[2]);
        Assert.Contains("MainUICanvas/MonsterUI/Health: 30.0", screens[2]);
    }

    [Fact]
    public void TapsKillTheMonsterWhoseCoinsPayGold()
    {
        string[] screens = GameRun.Screens(GameRun.Play(GameRun.NewDataDir(), GameRun.Start + "tap\nscreen\ntap 85\nwait 1\nscreen\nwait 7\nscreen\n"));
        // The monster's 30.0 health less one tap: 30 - 1.1 = 28.9, or 30 - 2.2 = 27.8 when the tap
        // is a crit, which the matching damage text shows.
        Assert.Matches(@"MonsterUI/Health: (28\.9|27\.8)\n", screens[0]);
        Assert.Matches(@"DamageTextPos/Text/Anim/Damage: (1\.1|2\.2)\n", screens[0]);
        Assert.Contains("Wave/Value: 2/10", screens[1]);
        // A second after the kill the wave has moved on but the gold is still 0; the coins' 10
        // gold shows only on the screen seven seconds later.
        Assert.Contains("Gold/Value: 0.0", screens[1]);
        Assert.Contains("Gold/Value: 10.0", screens[2]);
    }

    [Fact]
    public void EscapeSavesAndTheNextStartLoads()
    {
        string dir = GameRun.NewDataDir();
        GameRun.Play(dir, GameRun.Start + "tap 90\nwait 7\nkey Escape\n");
        foreach (string file in new[] { "PlayerData.dat", "LevelData.dat", "Tutorial.dat", "CameraView.dat", "CataclysmSkillData.dat" })
        {
            Assert.True(File.Exists(Path.Combine(dir, file)), file);
        }
        // A second run on the same directory loads those files, so the first kill's wave and gold
        // come back.
        string[] screens = GameRun.Screens(GameRun.Play(dir, GameRun.Start + "screen\n"));
        Assert.Contains("Level/Value: 1\n", screens[0]);
        Assert.Contains("Wave/Value: 2/10", screens[0]);
        Assert.Contains("Gold/Value: 10.0", screens[0]);
    }
}
