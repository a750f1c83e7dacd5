using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Scene 16, multiplayer: the managers (GameManager set to MULTIPLAYER, as its inspector did), the
/// region and lobby canvases, the room and match HUD, and the result canvas. Nothing here is kept
/// across loads, since ResultMultiplayer.SwitchScene loads "_Main" straight from this scene. Part of
/// MainScene to share its audio manager, fight HUD and skill rows.
/// </summary>
public static partial class MainScene
{
    static bool multiplayerPrefabs;

    public static void BuildMultiplayer()
    {
        RegisterMultiplayerPrefabs();
        managers = Ui.Go("_Manager").transform;
        Ui.Add<GameManager>("GameManager", managers)._gameState = GameState.MULTIPLAYER;
        Ui.Add<LanguageManager>("LanguageManager", managers);
        LevelManager levels = Ui.Add<LevelManager>("LevelManager", managers);
        levels.gameObject.AddComponent<PhotonView>();
        levels.levelOrder = LevelOrder();
        BuildSharedManagers();
        Ui.Add<PlayerSkillsManager>("SkillManager", managers);

        Camera camera = Ui.Add<Camera>("Camera");
        camera.tag = "MainCamera";
        camera.gameObject.AddComponent<cameraShake>();
        camera.gameObject.AddComponent<Skybox>();

        NetworkManager network = Ui.Add<NetworkManager>("NetworkManager", managers);
        network.gameObject.AddComponent<PhotonView>();
        network.spawnPoints = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            network.spawnPoints[i] = Ui.Go("PlayerSpawn" + i, network.transform).transform;
            network.spawnPoints[i].position = new Vector3(2 * i - 3, 0, 0);
        }
        network.enemySpawnPoint = Ui.Go("EnemySpawn", network.transform).transform;
        network.enemySpawnPoint.position = new Vector3(0, 0, 5);
        network.roomPrefab = Resources.Load<GameObject>("Multiplayer/RoomRow");
        network.skyBoxMaterial = new Material[2];
        network.skyBoxCamera = camera.gameObject;
        network.biomePrefab = new string[Program.Biomes.Length];
        for (int i = 0; i < Program.Biomes.Length; i++)
        {
            network.biomePrefab[i] = "Multiplayer/" + Program.Biomes[i];
        }

        BuildLobby(network);
        BuildMatchHud(network);
        BuildResult(network);
    }

    /// <summary>
    /// The room row of the lobby list, and the biome prefabs that the master instantiates over the
    /// network; registered once.
    /// </summary>
    static void RegisterMultiplayerPrefabs()
    {
        if (multiplayerPrefabs)
        {
            return;
        }
        multiplayerPrefabs = true;
        RoomListProperties row = Resources.NewPrefab("Multiplayer/RoomRow").AddComponent<RoomListProperties>();
        row.roomName = Ui.Text(row.transform, "RoomName");
        row.playerCount = Ui.Text(row.transform, "PlayerCount");
        row.errorText = Ui.Text(row.transform, "Error", "Failed to join the room.");
        row.errorText.enabled = false;
        Ui.Button(row.transform, "Join", "Join", row.JoinRoom);
        foreach (string biome in Program.Biomes)
        {
            Resources.NewPrefab("Multiplayer/" + biome).AddComponent<PhotonView>();
        }
    }

    /// <summary>
    /// The region canvas with its drop-down of regions, and the lobby: room list, create and join
    /// panels, and the exit panel that goes back to the main scene.
    /// </summary>
    static void BuildLobby(NetworkManager network)
    {
        Canvas region = Ui.Add<Canvas>("RegionCanvas");
        network.regionText = Ui.Text(region.transform, "RegionText");
        RegionDropDownList dropDown = region.gameObject.AddComponent<RegionDropDownList>();
        Ui.Button(region.transform, "RegionButton", "Region", dropDown.OpenDropDownList);
        dropDown.DropdownPanel = Ui.Go("RegionList", region.transform, false);
        string[] regions = { "Europe", "US", "Asia", "Japan", "Australia" };
        for (int i = 0; i < regions.Length; i++)
        {
            int code = i;
            Button button = Ui.Button(dropDown.DropdownPanel.transform, regions[i], regions[i], () => network.ConnectRegion(code));
            button.onClick.AddListener(dropDown.CloseDropDownList);
        }

        MultiplayerUIControl lobby = Ui.Add<MultiplayerUIControl>("LobbyCanvas");
        lobby.gameObject.AddComponent<Canvas>();
        lobby.regionCanvas = region;
        Transform t = lobby.transform;
        Ui.Button(t, "CreateRoomButton", "Create Room", lobby.OpenCreateRoom);
        lobby.CreateRoomErrorMessage = Ui.Text(t, "CreateRoomError", "Not connected to the server.");
        Ui.Button(t, "JoinPrivateButton", "Join Private Room", lobby.OpenJoinPrivateRoom);
        lobby.JoinRoomErrorMessage = Ui.Text(t, "JoinRoomError", "Not connected to the server.");
        lobby.CreateRoomErrorMessage.enabled = lobby.JoinRoomErrorMessage.enabled = false;
        network.roomListTransform = Ui.Go("RoomList", t).transform;

        lobby.createRoomPanel = RoomPanel(t, "CreateRoomPanel", lobby);
        network.CreateRoomInputFieldName = Ui.Text(lobby.createRoomPanel.transform, "RoomNameInput");
        Ui.Button(lobby.createRoomPanel.transform, "CreatePublic", "Create", network.UpdateRoomName).onClick.AddListener(network.CreateRoom);
        Ui.Button(lobby.createRoomPanel.transform, "CreatePrivate", "Create Private", network.UpdateRoomName).onClick.AddListener(network.CreateRoomPrivate);
        lobby.joinRoomPanel = RoomPanel(t, "JoinRoomPanel", lobby);
        network.JoinRoomInputFieldName = Ui.Text(lobby.joinRoomPanel.transform, "JoinNameInput");
        Ui.Button(lobby.joinRoomPanel.transform, "JoinByName", "Join", network.JoinRoom);

        Ui.Button(t, "MainMenuButton", "Main Menu", lobby.OpenExitPanel);
        lobby.exitPanel = Ui.Go("MainMenuPanel", t, false);
        Ui.Button(lobby.exitPanel.transform, "MainMenuYes", "Yes", network.DiconnectToMainScene);
        Ui.Button(lobby.exitPanel.transform, "MainMenuNo", "No", lobby.CloseExitPanel);
    }

    /// <summary>
    /// A create or join panel: CreateRoomPanelUI shows its messages in child "Message".
    /// </summary>
    static GameObject RoomPanel(Transform parent, string name, MultiplayerUIControl lobby)
    {
        GameObject panel = Ui.Go(name, parent, false);
        panel.AddComponent<CreateRoomPanelUI>().errorText = Ui.Text(panel.transform, "Message").gameObject;
        Ui.Button(panel.transform, "Close", "Close", lobby.CloseRoom);
        return panel;
    }

    /// <summary>
    /// The room and match HUD: player names with host icons, the waiting panel and the master's
    /// start button, then the level, and the fight's HUD that _Main has too (BuildFightHud).
    /// </summary>
    static void BuildMatchHud(NetworkManager network)
    {
        MultiplayerMainUiContorl hud = Ui.Add<MultiplayerMainUiContorl>("MainUICanvas");
        hud.gameObject.AddComponent<Canvas>();
        Transform t = hud.transform;
        network.PlayerNameUI = new Text[4];
        network.hostIcon = new Image[4];
        for (int i = 0; i < 4; i++)
        {
            network.PlayerNameUI[i] = Ui.Text(t, "PlayerName" + i);
            network.hostIcon[i] = Ui.Image(network.PlayerNameUI[i].transform, "HostIcon", false);
        }
        network.WaitingPanel = Ui.Go("WaitingPanel", t);
        Ui.Text(network.WaitingPanel.transform, "Text", "Waiting for other players...");
        network.StartGameButton = Ui.Button(t, "StartGameButton", "Start", network.StartGame).gameObject;
        network.StartGameButton.SetActive(false);

        hud.LevelTextHandler = Ui.Counter(t, "Level", GUITextType.LEVEL).gameObject;
        Ui.Counter(t, "Gold", GUITextType.GOLDCOUNT).gameObject.AddComponent<DisableOnMultiplayer>();
        hud.healthBar = BuildFightHud(t, out hud.bossTimeHandler).gameObject;
        hud.skillPanel = skillPanel;
        // The skill rows that Player binds to, on a panel that is not shown in multiplayer.
        Transform list = Ui.Add<SkillButtonHandler>("List", Ui.Add<Canvas>("HeroUpgradeCanvas").transform).transform;
        list.parent.GetComponent<Canvas>().enabled = false;
        for (int i = 0; i < 7; i++)
        {
            SkillRow(list, i == 0 ? "Hero" : "Skill" + (i - 1));
        }

        Ui.Button(t, "ExitButton", "Exit", hud.OpenExitPanel);
        hud.ExitPanel = Ui.Go("ExitPanel", t, false);
        Ui.Button(hud.ExitPanel.transform, "Leave", "Leave", network.Disconnect).onClick.AddListener(hud.CloseExitPanel);
        Ui.Button(hud.ExitPanel.transform, "Stay", "Stay", hud.CloseExitPanel);
    }

    /// <summary>
    /// The result canvas, shown by the "ResultScreen" event: each player's damage, the bosses
    /// killed, the earnings with the party bonus, and the ways back.
    /// </summary>
    static void BuildResult(NetworkManager network)
    {
        ResultMultiplayer result = Ui.Add<ResultMultiplayer>("ResultCanvas");
        result.gameObject.AddComponent<Canvas>().enabled = false;
        result.gameObject.AddComponent<PhotonView>();
        Transform t = result.transform;
        result.playerName = new Text[4];
        result.playerDamage = new Text[4];
        for (int i = 0; i < 4; i++)
        {
            result.playerName[i] = Ui.Text(t, "PlayerName" + i);
            result.playerDamage[i] = Ui.Text(result.playerName[i].transform, "Damage");
        }
        result.totalBossKilled = Ui.Text(t, "BossesKilled");
        result.Earnings = Ui.Text(t, "Earnings");
        result.partyBonus = new Text[] { Ui.Text(t, "PartyBonus"), Ui.Text(t, "FullPartyBonus") };
        result.TotalEarnings = Ui.Text(t, "TotalEarnings");
        result.LoadingBackground = Ui.Image(t, "LoadingBackground", false);
        Ui.Button(t, "LobbyButton", "Lobby", result.BackToLobby);
        Ui.Button(t, "MainButton", "Main Menu", result.SwitchScene);
    }
}
