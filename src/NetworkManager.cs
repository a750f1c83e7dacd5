/*
 * Drives match setup in both modes. In single player, Start spawns the player and monster locally
 * and later starts music and the scene fade. In multiplayer it connects to a Photon cloud region,
 * rebuilds the lobby room list every frame, and creates or joins rooms of up to four. On joining
 * it spawns the local player, the master's biome and the skybox, then waits for a second player
 * before showing the master a start button. StartGame closes the room, spawns the enemy and sends
 * an RPC so every client marks the game started, and isGameStarted then decides whether Disconnect
 * returns to the lobby or shows the results.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Photon;
using UnityEngine.UI;
using System;

public class NetworkManager : Photon.MonoBehaviour
{
    //Stay in 1 Room

    string VERSION => Application.version;

    public GameObject player1;
    public GameObject enemy1;

    public Transform[] spawnPoints;
    public Transform enemySpawnPoint;

    public GameObject roomPrefab;

    public Text CreateRoomInputFieldName;
    public Text JoinRoomInputFieldName;

    public Transform roomListTransform;
    
    public GameObject WaitingPanel;
    public GameObject StartGameButton;

    public Text regionText;

    public Text[] PlayerNameUI;
    public Image[] hostIcon;


    public Material[] skyBoxMaterial;
    public GameObject skyBoxCamera;

    /// <summary>
    /// Cleared when multiplayer Start connects; while it is false, a master client switch sends
    /// this client through Disconnect.
    /// </summary>
    public static bool isGameEnded;
    /// <summary>
    /// Set on every client by the UpdatePlayers RPC; Disconnect reads it to choose between going
    /// back to the lobby and the result screen.
    /// </summary>
    public static bool isGameStarted;
    /// <summary>The players in the room when the match started; the result's party bonus counts them.</summary>
    public static int partySize;
    RoomInfo[] Rooms;

    /// <summary>
    /// One row component per listed room, created on first use; RefreshRoomList adds or removes at
    /// most one row per frame.
    /// </summary>
    List<RoomListProperties> roomProperties;

    public string[] biomePrefab;

    /// <summary>
    /// Name used by CreateRoom and CreateRoomPrivate; it changes only through UpdateRoomName or
    /// JoinRoom, so a create uses whatever was stored last, not the field text read at that moment.
    /// </summary>
    public string roomName = "FantasyTale";

    public string playerPrefabName = "Player";
    public string enemyPrefabName = "Enemy";

    public bool isLoadedFromMultiplayer = true;

    int randomBiome = -1;



    void Start ()
    {

        if (GameManager.instance._gameState == GameState.SINGLEPLAYER)
        {
            SpawnPlayerAndMonster();
            Invoke("delayIsStart", 0.3f);
        }
        else if (GameManager.instance._gameState == GameState.MULTIPLAYER)
        {
            AudioManager.instance.PlayBMG("game");

            PhotonNetwork.ConnectToBestCloudServer(VERSION);
            // The label reflects the region saved in preferences when this line runs; a code
            // outside the switch leaves the label unchanged.
            CloudRegionCode region = PhotonHandler.BestRegionCodeInPreferences;

            switch (region)
            {
                case CloudRegionCode.asia:
                    regionText.text = "Asia";
                    break;
                case CloudRegionCode.au:
                    regionText.text = "Australia";
                    break;
                case CloudRegionCode.eu:
                    regionText.text = "Europe";
                    break;
                case CloudRegionCode.jp:
                    regionText.text = "japan";
                    break;
                case CloudRegionCode.us:
                    regionText.text = "US";
                    break;
                case CloudRegionCode.none:
                    regionText.text = "NONE";
                    break;
            }

            isGameEnded = false;
        }

    }

    /// <summary>
    /// Handler for the BackToLobby event, which Disconnect raises before a match starts: it
    /// reconnects and relabels the region as Start does, with the start button hidden until a new
    /// room shows it again. Single player ignores the event.
    /// </summary>
    private void BackToLobby()
    {
        if(GameManager.instance._gameState == GameState.SINGLEPLAYER)
        {
            return;
        }

        // The next room starts waiting for a second player, as the first one did.
        WaitingPanel.SetActive(true);
        StartGameButton.SetActive(false);
        PhotonNetwork.ConnectToBestCloudServer(VERSION);
        CloudRegionCode region = PhotonHandler.BestRegionCodeInPreferences;

        switch (region)
        {
            case CloudRegionCode.asia:
                regionText.text = "Asia";
                break;
            case CloudRegionCode.au:
                regionText.text = "Australia";
                break;
            case CloudRegionCode.eu:
                regionText.text = "Europe";
                break;
            case CloudRegionCode.jp:
                regionText.text = "japan";
                break;
            case CloudRegionCode.us:
                regionText.text = "US";
                break;
            case CloudRegionCode.none:
                regionText.text = "NONE";
                break;
        }
        Debug.Log("Connected : "+region);
    }

    private void OnEnable()
    {
        EventManager.StartListening("BackToLobby",BackToLobby);
    }

    private void OnDisable()
    {
        EventManager.StopListening("BackToLobby",BackToLobby);
    }

    private void delayIsStart()
    {
        if(isLoadedFromMultiplayer == true)
        {
            AudioManager.instance.PlayBMG("game");
            FindObjectOfType<SceneFadeInOut>().isStart = true;
        }
    }

    public void SpawnPlayerAndMonster()
    {
        Instantiate (enemy1, enemySpawnPoint.position, enemySpawnPoint.rotation);              
        Instantiate (player1, spawnPoints[0].position, spawnPoints[0].rotation);
    }

    #region EnumConnectionRegion

    /// <summary>
    /// Drops the current connection, raising DisconnectedFromMasterServer, then casts the int
    /// straight to CloudRegionCode. The label uses its own mapping of 0 to 4; any other number
    /// still connects but keeps the old label.
    /// </summary>
    public void ConnectRegion(int region)
    {
        PhotonNetwork.Disconnect();
        EventManager.TriggerEvent("DisconnectedFromMasterServer");
        PhotonNetwork.ConnectToRegion((CloudRegionCode)region,VERSION);
        if(region == 0)
        {
            regionText.text = "EUROPE";
        }
        else if(region == 1)
        {
            regionText.text = "US";
        }
        else if(region == 2)
        {
            regionText.text = "ASIA";
        }
        else if(region == 3)
        {
            regionText.text = "JAPAN";
        }
        else if(region == 4)
        {
            regionText.text = "AUSTRALIA";
        }

        
    
    #endregion EnumConnectionRegion

    }

    void Update()
    {
        // Checked every frame, so losing the network leaves the room or shows the result screen,
        // once: after Disconnect the game is in neither a room nor the lobby.
        if(Application.internetReachability==NetworkReachability.NotReachable && (PhotonNetwork.inRoom || PhotonNetwork.insideLobby))
        {
            Disconnect();
        }

        RefreshRoomList();
        
    }
    
    void OnFailedToConnectToPhoton()
    {
        Debug.Log("Connection could not be established");
    }

    /// <summary>
    /// Moves the row count one step toward the room count per frame, then fills rows by index.
    /// Example: three rooms and no rows take three frames to show all three; dropping from three
    /// rooms to one removes two rows over two frames, the first row each time.
    /// </summary>
    void RefreshRoomList()
    {
        if (!PhotonNetwork.insideLobby)
        {
            return;
        }

        if (roomProperties == null)
        {
            roomProperties = new List<RoomListProperties>();
        }

        Rooms = PhotonNetwork.GetRoomList();
        
        int count = Rooms.Length - roomProperties.Count;

        if ( count > 0)
        {
            GameObject go = Instantiate(roomPrefab);
            go.transform.SetParent(roomListTransform);
            go.transform.localScale = Vector3.one;
            roomProperties.Add(go.GetComponent<RoomListProperties>());
        }
        else if(count < 0)
        {
            // The first row can go because every row is refilled by index below, so which object
            // is destroyed does not matter.
            Destroy(roomProperties[0].gameObject);
            roomProperties.RemoveAt(0);
        }

        // Entries are filled by position, so a row can show a different room from one frame to the
        // next; rooms beyond the rows made so far wait for their row.
        for (int i = 0; i < Mathf.Min(Rooms.Length, roomProperties.Count); i++)
        {
            roomProperties[i].GetComponent<RoomListProperties>().UpdateRoom(Rooms[i].name, Rooms[i].playerCount.ToString());
        }
    }

    #region OnJoinedLobby

    //Basically Server 1 lobby

    public void OnJoinedLobby()
    {
        // PlayerPrefs returns an empty string if no name was ever saved, so the player name is
        // then empty.
        PhotonNetwork.playerName = PlayerPrefs.GetString("playerName");

        EventManager.TriggerEvent("ConnectedToMasterServer");
    }
    
    #endregion OnJoinedLobby

    #region JoinCreateRoom
    public void UpdateRoomName()
    {
        roomName = CreateRoomInputFieldName.text;
    }

    /// <summary>
    /// Creates a listed room for four players under roomName, clears the field and raises
    /// CreatingRoom; the outcome arrives later through OnJoinedRoom or OnPhotonCreateRoomFailed.
    /// </summary>
    public void CreateRoom()
    {
        if (CreateRoomInputFieldName.text == string.Empty)
        {
            EventManager.TriggerEvent("InputRoomName");
            return;
        }

        RoomOptions roomOptions = new RoomOptions()
        {
            isVisible = true,
            maxPlayers = 4,
               
        };
        PhotonNetwork.CreateRoom(roomName, roomOptions, TypedLobby.Default);
        CreateRoomInputFieldName.text = string.Empty;
        EventManager.TriggerEvent("CreatingRoom");
    }

    public void JoinRoom()
    {
        if (JoinRoomInputFieldName.text == string.Empty)
        {
            EventManager.TriggerEvent("InputRoomName");
            return;
        }

        roomName = JoinRoomInputFieldName.text;

            RoomOptions roomOptions = new RoomOptions()
        {
            isVisible = true,
            maxPlayers = 4,
        };

        // Joining goes by the typed name exactly, so it also reaches rooms hidden from the list.
        PhotonNetwork.JoinRoom(roomName);
        JoinRoomInputFieldName.text = string.Empty;
        EventManager.TriggerEvent("JoiningRoom");
    }

    /// <summary>
    /// Same as CreateRoom but with isVisible false, so the room never appears in RefreshRoomList
    /// and can only be joined by name.
    /// </summary>
    public void CreateRoomPrivate()
    {
        if (CreateRoomInputFieldName.text == string.Empty)
        {
            EventManager.TriggerEvent("InputRoomName");
            return;
        }

        RoomOptions roomOptions = new RoomOptions()
        {
            isVisible = false,
            maxPlayers = 4,

               
        };
        PhotonNetwork.CreateRoom(roomName, roomOptions, TypedLobby.Default);
        CreateRoomInputFieldName.text = string.Empty;
        EventManager.TriggerEvent("CreatingRoom");
    }

    void OnPhotonCreateRoomFailed()
    {
        EventManager.TriggerEvent("CreateRoomFailed");
    }

    #endregion

    

    int playerCount => PhotonNetwork.playerList.Length;
    /// <summary>
    /// Checks the local clock: night covers hours 0 to 7 and 19 to 23. Example: at 7:59 Hour is 7,
    /// not above 7, so night; 8:00 is day; 19:00 is night again.
    /// </summary>
    bool SpawnNightTime
    {
        get
        {
            if (DateTime.Now.Hour > 7)
            {
                if (DateTime.Now.Hour < 19)
                {
                    return false;
                }
            }

            return true;
        }
    }

    #region Join Create Room Success and Spawn Character
    void OnJoinedRoom()
    {
        // The spawn point is chosen by room size, so the third player in the room takes
        // spawnPoints[2]; spawnPoints needs one entry for each of the four possible players.
        GameObject playerInstance = PhotonNetwork.Instantiate(playerPrefabName, spawnPoints[playerCount-1].position, spawnPoints[playerCount-1].rotation, 0);
        
        if (PhotonNetwork.isMasterClient)
        {
            playerInstance.GetComponent<Player>().isMaster = true;

            // Random.Range with ints excludes the upper bound, so biomes 0 to 6 are picked;
            // biomePrefab needs at least seven names.
            playerInstance.GetComponent<Player>().randomBiome = UnityEngine.Random.Range(0, 7);
        }

        SpawnBiome();

        UpdateUI();
      

        if (SpawnNightTime == true)
        {
            // 0 night
            skyBoxCamera.GetComponent<Skybox>().material = skyBoxMaterial[0];

        }
        else
        {
            skyBoxCamera.GetComponent<Skybox>().material = skyBoxMaterial[1];
        }

        // True when the local player is last in playerList: it then passes its player ID,
        // otherwise its list index.
        if(indexOfPlayer == playerCount - 1)
        {
            playerInstance.GetComponent<Player>().InitalizePlayer(true, PhotonNetwork.playerList[indexOfPlayer].ID);
        }
        else
        {
            playerInstance.GetComponent<Player>().InitalizePlayer(false, indexOfPlayer);
        }
       
        // Polls until the enemy exists, showing the start controls once a second player is in.
        StartCoroutine(UpdateRoom());
        EventManager.TriggerEvent("JoinedRoom");
    }
    
    void OnPhotonJoinRoomFailed()
    {
        EventManager.TriggerEvent("JoinRoomFailed");
    }
    #endregion

    #region UpdateUi
    /// <summary>
    /// Fills the four slots in reverse list order: with players A and B listed, slot 0 shows B,
    /// slot 1 shows A, and slots 2 and 3 read EMPTY. Host icons on empty slots are left as they
    /// were.
    /// </summary>
    void UpdateUI()
    {
        for (int i = 0; i < 4; i++)
        {
            if (PhotonNetwork.playerList.Length > i )
            {
                PlayerNameUI[i].text = PhotonNetwork.playerList[PhotonNetwork.playerList.Length - 1 - i].name;

                if (PhotonNetwork.playerList[PhotonNetwork.playerList.Length - 1 - i].isMasterClient)
                {
                    hostIcon[i].enabled = true;
                }
                else
                {
                    hostIcon[i].enabled = false;
                }
            }
            else
            { 
                PlayerNameUI[i].text = "EMPTY";
            }
        }
    }
    void OnPhotonPlayerConnected(PhotonPlayer newPlayer)
    {       //when some1 joined update ui
        UpdateUI();
        Debug.Log ("playerJoined");
    }
    #endregion

    #region Spawn Biome
    void SpawnBiome()
    {
       
        // The master client spawns the biome from its own Player once; the network instantiation
        // brings it to every client in the room, later joiners too.
        for (int i = 0; i < FindObjectsOfType<Player>().Length; i++)
        if (PhotonNetwork.isMasterClient && FindObjectsOfType<Player>()[i].isMaster)
            {
            randomBiome = FindObjectsOfType<Player>()[i].randomBiome;
            PhotonNetwork.Instantiate(biomePrefab[randomBiome], Vector3.zero, Quaternion.identity, 0);
             }
    }
    #endregion

    /// <summary>
    /// Position of the local player in playerList, compared by reference; 0 if it is not found, the
    /// same value as the first entry.
    /// </summary>
    public static int indexOfPlayer
    {
        get
        {
            for (int i = 0; i < PhotonNetwork.playerList.Length; i++)
            {
                if(PhotonNetwork.playerList[i] == PhotonNetwork.player)
                {
                    return i;
                }

            }
            return 0;
        }
    }  

    /// <summary>
    /// Runs each frame until any Monster exists, which SpawnEnemy brings about once the game
    /// starts; until then a room of two or more hides the waiting panel and shows the master the
    /// start button.
    /// </summary>
    IEnumerator UpdateRoom()
    {
        while (FindObjectOfType<Monster>() == null)
        {
            if (playerCount > 1)
            {
                WaitingPanel.SetActive(false);
                if (PhotonNetwork.isMasterClient)
                {
                    StartGameButton.SetActive(true);
                }
            }
            yield return null;
        }
    }

    #region StartGame 

    /// <summary>
    /// Closing and hiding the room first keeps others from joining or listing it once play begins.
    /// The RPC goes to All, so the caller runs UpdatePlayers too.
    /// </summary>
    public void StartGame()
    {
                
        PhotonNetwork.room.open = false;              //After game start not open again
        PhotonNetwork.room.visible = false;

        FindObjectOfType<ControlManager>().enabled = true;
        StartCoroutine(SpawnEnemy());
        GetComponent<PhotonView>().RPC("UpdatePlayers",PhotonTargets.All);                   
    }

    [PunRPC]
    void UpdatePlayers()
    {
        isGameStarted = true;                                          //Cannot back to lobby while game have proccessing
        // Each client records the room size at the moment the RPC arrives.
        partySize = playerCount;

        foreach(Player player in FindObjectsOfType<Player>())
        { 
           player.SyncPlayerData();
        }
        EventManager.TriggerEvent("StartGame");
    }

    #endregion StartGame

    /// <summary>
    /// Waits for any Player to exist before hiding the start button and network-spawning the enemy;
    /// that spawn ends each client's UpdateRoom loop.
    /// </summary>
    IEnumerator SpawnEnemy()
    {
        yield return new WaitUntil(()=>FindObjectOfType<Player>()!=null);

        StartGameButton.SetActive(false);
        PhotonNetwork.Instantiate(enemyPrefabName, enemySpawnPoint.position, enemySpawnPoint.rotation, 0);
    }

    void StartServer()
    {
        
    }

    #region MasterClientSwitched

    /// <summary>
    /// Photon callback when the master leaves and another client takes over; unless the match has
    /// ended, this client leaves too.
    /// </summary>
    private void OnMasterClientSwitched()
    {
        if (isGameEnded == false)
        {
            Disconnect();
        }
    }

    #endregion MasterClientSwitched

    #region Very Important


    public void DiconnectToMainScene()
    {
        FindObjectOfType<ResultMultiplayer>().SwitchScene();
    }



    /// <summary>
    /// Before a match, leaves and disconnects, then raises BackToLobby so the lobby handler
    /// reconnects. During a match, raises ResultScreen first, then leaves and disconnects.
    /// </summary>
    public void Disconnect()
    {
        if (isGameStarted == false)
        {
            PhotonNetwork.LeaveRoom();
            PhotonNetwork.Disconnect();
            EventManager.TriggerEvent("DisconnectedFromMasterServer");
            EventManager.TriggerEvent("BackToLobby");
        }
        else
        {
            EventManager.TriggerEvent("ResultScreen");
            PhotonNetwork.LeaveRoom();
            PhotonNetwork.Disconnect();
            EventManager.TriggerEvent("DisconnectedFromMasterServer");
        }
    }

    #endregion Very Important


}
