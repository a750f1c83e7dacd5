using System.Diagnostics;
using System.IO;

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

    public static string Play(string dataDir, string script)
    {
        string dll = typeof(Program).Assembly.Location;
        ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + dll + "\"")
        {
            WorkingDirectory = Path.GetDirectoryName(dll),
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true
        };
        info.Environment["GAME_DATA_DIR"] = dataDir;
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
