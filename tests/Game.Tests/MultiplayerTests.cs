extern alias PhotonServer;

using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Multiplayer, played as two players do: the stand-in Photon server on a free loopback port
/// and two games, each with its own save, fed their commands in turns.
/// </summary>
public class MultiplayerTests
{
    static string NewSave(string name)
    {
        string dir = GameRun.NewDataDir();
        // A saved game past tutorial three, as the multiplayer button asks, with the player's name.
        File.WriteAllBytes(Path.Combine(dir, "Tutorial.dat"), new byte[] { 1, 1, 1, 1, 1, 1 });
        File.WriteAllText(Path.Combine(dir, "PlayerPrefs.json"), "{\"playerName\":\"s:" + name + "\"}");
        return dir;
    }

    [Fact]
    public void TwoGamesMeetInTheLobbyFightTheBossTogetherAndAreRewarded()
    {
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        string server = "127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        string game = typeof(Program).Assembly.Location;
        string toLobby = GameRun.Start + "click SettingButton; wait 1; click MultiplayerButton; click MultiplayerConfirm; wait 1";
        using (Live photon = new Live(typeof(PhotonServer::Program).Assembly.Location, server, null))
        using (Live a = new Live(game, server, NewSave("Alice")))
        using (Live b = new Live(game, server, NewSave("Bob")))
        {
            photon.WaitFor("listening");
            a.Play(toLobby, "RegionText: Europe");
            b.Play(toLobby, "button LobbyCanvas/CreateRoomButton (on)");
            Assert.Contains("RegionText: ASIA", b.Play("click RegionButton; click Asia; wait 0.5"));

            // A private room: refused without a name, not listed, joined by its name only.
            Assert.Contains("Message: Please enter a room name.", a.Play("click CreateRoomButton; click CreatePublic"));
            a.Play("type RoomNameInput Secret; click CreatePrivate; wait 0.5", "PlayerName0: Alice");
            Assert.DoesNotContain("RoomName: Secret", b.Play("wait 0.5"));
            b.Play("click JoinPrivateButton; type JoinNameInput Nope; click JoinByName; wait 0.3", "Message: Room not found. Please check room name.");
            string joined = b.Play("type JoinNameInput Secret; click JoinByName; wait 0.5", "PlayerName1: Alice");
            Assert.Contains("PlayerName0: Bob", joined);
            Assert.DoesNotContain("StartGameButton", joined);
            Assert.Contains("button MainUICanvas/StartGameButton (on)", a.Play("wait 0.3", "PlayerName0: Bob"));
            b.Play("click ExitButton; click Leave; wait 0.5", "LobbyCanvas/CreateRoomButton");
            a.Play("click ExitButton; click Leave; wait 0.5", "LobbyCanvas/CreateRoomButton");

            // A public room: listed and joined from the list; the master starts the shared boss.
            // Alone in the new room, Alice waits: the last room's start button is gone.
            string alone = a.Play("wait 0.5; click CreateRoomButton; type RoomNameInput Arena; click CreatePublic; wait 0.5", "PlayerName0: Alice");
            Assert.Contains("WaitingPanel/Text: Waiting for other players...", alone);
            Assert.DoesNotContain("StartGameButton", alone);
            Assert.Contains("RoomRow(Clone)/PlayerCount: 1/4", b.Play("wait 0.3", "RoomRow(Clone)/RoomName: Arena"));
            b.Play("click Join; wait 0.5", "PlayerName1: Alice");
            a.Play("wait 0.3", "PlayerName0: Bob");
            Assert.Contains("MonsterUI/Health: 60.0", a.Play("click StartGameButton; wait 0.5"));
            b.Play("wait 0.5", "MonsterUI/Health: 60.0");

            // Each tap hits the one boss on both screens; the first boss falls to one tap.
            a.Play("tap 1");
            b.Play("wait 1", "MonsterUI/Health: 184.0");
            Assert.Contains("MainUICanvas/Level/Value: 2\n", a.Play("wait 1", "MonsterUI/Health: 184.0"));
            // Bob's hit reaches Alice's screen, and both screens come to the same health. (Bob's own
            // screen may show the boss's old health for a moment: Alice's streamed health sent
            // before the hit can still be on its way.)
            b.Play("tap 1; wait 0.1");
            string health = Regex.Match(a.Play("wait 0.1", s => !s.Contains("MonsterUI/Health: 184.0")), @"MonsterUI/Health: [\d.]+").Value;
            Assert.Matches(@"MonsterUI/Health: [\d.]+", health);
            Assert.NotEqual("MonsterUI/Health: 184.0", health);
            b.Play("wait 0.1", health);

            // The boss's time runs out: each player's damage, and the reward with the party bonus.
            string result = a.Play("wait 31", "ResultCanvas/PlayerName1: Bob");
            Assert.Contains("ResultCanvas/PlayerName0: Alice", result);
            Assert.Matches(@"PlayerName0/Damage: [12]00\.0\n", result);
            Assert.Matches(@"PlayerName1/Damage: [12]00\.0\n", result);
            Assert.Contains("ResultCanvas/PartyBonus: +20%", result);
            string killed = Regex.Match(result, @"BossesKilled: (\d)").Groups[1].Value;
            Assert.Contains("ResultCanvas/Earnings: " + killed + "\n", result);
            Assert.Contains("ResultCanvas/TotalEarnings: " + killed + "\n", result);
            // Bob, left alone when Alice's game leaves the room, is paid for the party of two too.
            result = b.Play("wait 0.5", "ResultCanvas/Earnings: " + killed);
            Assert.Contains("ResultCanvas/TotalEarnings: " + killed + "\n", result);
            Assert.Contains("ResultCanvas/PartyBonus: +20%", result);

            // Back to the lobby, and back to the main scene with the boss coins paid.
            a.Play("click LobbyButton; wait 1", "LobbyCanvas/CreateRoomButton");
            Assert.Contains("BossCoins/Value: " + killed + ".0", b.Play("click MainButton; wait 3", "MainUICanvas/BossCoins"));
            Assert.Contains("BossCoins/Value: " + killed + ".0", a.Play("click MainMenuButton; click MainMenuYes; wait 3", "MainUICanvas/BossCoins"));
        }
    }
}
