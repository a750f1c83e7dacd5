using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// Runs the built game as a player does: a command script on standard input, its own
/// GAME_DATA_DIR, and the screen it prints.
/// </summary>
public static class GameRun
{
    /// <summary>
    /// Waits out the loading screen and presses Start.
    /// </summary>
    public const string Start = "wait 4\nclick StartButton\nwait 3\n";

    /// <summary>
    /// Outside a scene the engine sends no Awake; GameManager's (single player) is sent here by
    /// hand. This process keeps its own data folder.
    /// </summary>
    public static void WakeGameManager()
    {
        if (Environment.GetEnvironmentVariable("GAME_DATA_DIR") == null)
        {
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", NewDataDir());
        }
        GameManager game = new GameObject("GameManager").AddComponent<GameManager>();
        typeof(GameManager).GetMethod("Awake", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(game, null);
    }

    /// <summary>
    /// A new data folder holding a game past the tutorials, saved as LevelManager, TutorialManager
    /// and PlayerDefault write it: the level reached, the hero's level and purse, and a merc hired
    /// as the game hires a first one (second slot), or only unlocked in the inventory.
    /// </summary>
    public static string SavedGame(int level = 1, int heroLevel = 1, double gold = 0, int gems = 0, double bossCoins = 0, int merc = -1, bool hired = true)
    {
        WakeGameManager();
        GameObject holder = new GameObject("SavedGame");
        holder.SetActive(false);
        LevelManager levels = holder.AddComponent<LevelManager>();
        levels.getCurrentLevel = levels.HighestLevel = level;
        levels.WriteObjectState();
        TutorialManager.isTutorialOne = TutorialManager.isTutorialOneEnded = TutorialManager.isTutorialTwo = true;
        TutorialManager.isTutorialTwoEnded = TutorialManager.isTutorialThree = TutorialManager.isTutorialThreeEnded = true;
        holder.AddComponent<TutorialManager>().WriteObjectState();
        PlayerDefault player = new PlayerDefault { playerLevel = heroLevel, PlayerCurrentGold = gold, playerGems = gems, PlayerCurrentBossCoin = bossCoins };
        player.unlockStates = new EquipmentUnlock(Resources.LoadAll<EquipmentData>("AssetData/ArmorData/"),
            Resources.LoadAll<EquipmentData>("AssetData/WeaponData/"), Resources.LoadAll<MercenaryData>("AssetData/MercenaryData/"));
        player.unlockStates.CheckUnlockArmorAndWeapon(level, 0);
        if (merc >= 0)
        {
            player.unlockStates.unlockMerc(merc);
            player.merc2 = hired ? merc : -1;
        }
        using (BinaryWriter w = new BinaryWriter(File.Create(Utils.filePath("PlayerData.dat"))))
        {
            player.WriteObjectState(w);
        }
        string dir = NewDataDir();
        foreach (string file in new[] { "LevelData.dat", "Tutorial.dat", "PlayerData.dat" })
        {
            File.Copy(Utils.filePath(file), Path.Combine(dir, file), true);
        }
        return dir;
    }

    public static string NewDataDir()
    {
        return Directory.CreateTempSubdirectory("game-test-").FullName;
    }

    /// <summary>
    /// The screens that the script's "screen" commands printed, in order.
    /// </summary>
    public static string[] Screens(string output)
    {
        return output.Split("=== screen ===")[1..];
    }

    /// <summary>
    /// The program of that dll run by dotnet from its folder, with its standard streams redirected.
    /// </summary>
    public static ProcessStartInfo StartInfo(string dll)
    {
        return new ProcessStartInfo("dotnet", "\"" + dll + "\"")
        {
            WorkingDirectory = Path.GetDirectoryName(dll),
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true
        };
    }

    /// <summary>
    /// The screen the script printed; a development build (GAME_DEBUG_BUILD=1) when asked.
    /// </summary>
    public static string Play(string dataDir, string script, bool developmentBuild = false)
    {
        ProcessStartInfo info = StartInfo(typeof(Program).Assembly.Location);
        info.Environment["GAME_DATA_DIR"] = dataDir;
        if (developmentBuild)
        {
            info.Environment["GAME_DEBUG_BUILD"] = "1";
        }
        using (Process game = Process.Start(info))
        {
            game.BeginErrorReadLine();
            game.StandardInput.Write(script);
            game.StandardInput.Close();
            var screen = game.StandardOutput.ReadToEndAsync();
            if (!game.WaitForExit(60000))
            {
                game.Kill(true);
            }
            return screen.Result;
        }
    }
}

/// <summary>
/// A running process whose standard input is fed step by step; each step ends with "screen",
/// and returns that screen once printed.
/// </summary>
public sealed class Live : IDisposable
{
    readonly Process process;
    readonly StringBuilder output = new StringBuilder();
    int screens;

    public Live(string dll, string server, string dataDir)
    {
        ProcessStartInfo info = GameRun.StartInfo(dll);
        info.Environment["PHOTON_SERVER"] = server;
        info.Environment["GAME_DATA_DIR"] = dataDir ?? "";
        process = Process.Start(info);
        process.ErrorDataReceived += (s, e) => { };
        process.OutputDataReceived += (s, e) =>
        {
            lock (output)
            {
                output.AppendLine(e.Data);
                Monitor.PulseAll(output);
            }
        };
        process.BeginErrorReadLine();
        process.BeginOutputReadLine();
    }

    /// <summary>Waits (at most 60 s) until the output holds the text.</summary>
    public void WaitFor(string text)
    {
        lock (output)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!output.ToString().Contains(text) && DateTime.Now < end)
            {
                Monitor.Wait(output, 1000);
            }
            Assert.Contains(text, output.ToString());
        }
    }

    /// <summary>
    /// Lets a tenth of a second run (the messages from the other game are handled on a frame),
    /// runs the commands and shows the screen; while it lacks the expected text, lets another
    /// tenth of a second run, at most 30 times.
    /// </summary>
    public string Play(string commands, string expected = "")
    {
        string screen = Play(commands, s => s.Contains(expected));
        Assert.Contains(expected, screen);
        return screen;
    }

    /// <summary>The same, while the screen does not yet pass the check.</summary>
    public string Play(string commands, Func<string, bool> until)
    {
        Thread.Sleep(100);
        string screen = Screen("wait 0.1; " + commands);
        for (int i = 0; i < 30 && !until(screen); i++)
        {
            Thread.Sleep(100);
            screen = Screen("wait 0.1");
        }
        return screen;
    }

    /// <summary>What the commands printed, up to the end of their screen.</summary>
    string Screen(string commands)
    {
        process.StandardInput.Write(commands.Replace("; ", "\n") + "\nscreen\n");
        process.StandardInput.Flush();
        screens++;
        lock (output)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (output.ToString().Split("=== end ===").Length <= screens && DateTime.Now < end)
            {
                Monitor.Wait(output, 1000);
            }
            string[] all = output.ToString().Split("=== end ===");
            Assert.True(all.Length > screens, "no screen after: " + commands);
            Assert.DoesNotContain("\n! ", all[screens - 1]);
            return all[screens - 1];
        }
    }

    public void Dispose()
    {
        if (!process.HasExited)
        {
            process.Kill(true);
        }
        process.Dispose();
    }
}
