/*
 * Builds the end-of-match result screen for a Photon room and credits the local player's boss
 * coins. On the ResultScreen event it enables the canvas and fills in per-player names and damage.
 * It then shows the party bonus and earnings, adds the reward and raises SaveGame. totalBossCoin
 * is set in UpdateUI and read by GetReward, so UpdateUI must run first. BackToLobby and
 * SwitchScene undo the match state in two different ways.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ResultMultiplayer : MonoBehaviour {
    private Player _localPlayer;
    private double totalBossCoin;
    
    public Text[] playerName;
    public Text[] playerDamage;

    public Text totalBossKilled;
    public Text Earnings;
    public Text TotalEarnings;
    public Text[] partyBonus;

    public Image LoadingBackground;

    public void SetActiveCanvas()
    {
        this.GetComponent<Canvas>().enabled = true;

        // When the match has ended, the refresh goes by RPC to every client in the room. Otherwise
        // only this client updates.
        if (NetworkManager.isGameEnded)
        {
            this.GetComponent<PhotonView>().RPC("UpdateUI", PhotonTargets.All);
        }
        else
        {
            UpdateUI();
        }
    }
    public void SetDisableCanvas()
    {
        this.GetComponent<Canvas>().enabled = false;
        // These static flags are shared across the game. Clearing both lets the next match start
        // fresh.
        NetworkManager.isGameStarted = false;
        NetworkManager.isGameEnded = false;
    }

    public void SwitchScene()
    {
        PhotonNetwork.Disconnect();
        // Time scale is set back to 1 so the loaded scene runs at normal speed.
        Time.timeScale = 1;
        SceneManager.LoadScene("_Main");
    }

    [PunRPC]
    void UpdateUI()
    {
        // Slot i shows the player whose playerID is i+1. Players whose ID falls outside the listed
        // slots are not shown, nor is one who has just left the room (its copy has no owner until
        // it is destroyed); that slot keeps what it showed.
        for (int i = 0; i < PhotonNetwork.playerList.Length; i++)
        {
            Player[] _players = GameObject.FindObjectsOfType<Player>();

            foreach (Player _player in _players)
            {
                if (i == _player.playerID - 1 && _player.GetComponent<PhotonView>().owner != null)
                {
                    playerDamage[i].text = NumberFormatting.formatNumber(_player._newPlayer.tempTotalDamageDealt);
                    playerName[i].text = _player.GetComponent<PhotonView>().owner.name;
                }
            }
        }

        // Boss kills are one less than the current level, so level 5 shows 4.
        totalBossKilled.text = (LevelManager.instance.getCurrentLevel - 1).ToString();
        double totalMultiplier = 0;
        // Each player of the match's party adds 10%, and a full party of 4 adds a further 20%. For
        // example 4 players give 0.4+0.2=0.6, so 100 coins become 160.
        partyBonus[0].text = "+" + (10 * NetworkManager.partySize) + "%";
        totalMultiplier += (0.10 * NetworkManager.partySize);
        if (NetworkManager.partySize == 4)
        {
            partyBonus[1].text = "+20%";
            totalMultiplier += 0.20f;
        }
        else
        {
            partyBonus[1].text = "+0%";
        }

        foreach (Player _player in GameObject.FindObjectsOfType<Player>())
        {
            if (_player.GetComponent<PhotonView>().isMine)
            {
                Earnings.text = _player._newPlayer.tempBossCoin.ToString();
                totalBossCoin = (_player._newPlayer.tempBossCoin + (_player._newPlayer.tempBossCoin * totalMultiplier));
                // Rounds through float to the nearest integer, with halves going to even, so 160.5
                // shows 160.
                TotalEarnings.text = Mathf.RoundToInt((float)totalBossCoin).ToString();
            }
        }

        
    }

    public void GetReward()
    {
        foreach (Player _player in GameObject.FindObjectsOfType<Player>())
        {
            
            // Each client credits only the player it owns, adding the same rounded total shown on
            // screen.
            if (_player.GetComponent<PhotonView>().isMine)
            {
                _player._newPlayer.addBossCoin(Mathf.RoundToInt((float)totalBossCoin));
                Debug.Log("Added: " + Mathf.RoundToInt((float)totalBossCoin));
            }

             
            
        }

        EventManager.TriggerEvent("SaveGame");
    }

    void ResultScreen()
    {
        SetActiveCanvas();
        GetReward();
    }

    public void BackToLobby()
    {
        SetDisableCanvas();
        // Resets both level counters to the first level before the lobby event fires.
        LevelManager.instance.getCurrentLevel = 1;
        LevelManager.instance._currentLevelNumber = 0;
        FindObjectOfType<ControlManager>().enabled = false;
        EventManager.TriggerEvent("BackToLobby");
    }

    void OnEnable()
    {
        EventManager.StartListening("ResultScreen", ResultScreen);
    }

    void OnDisable()
    {
        EventManager.StopListening("ResultScreen", ResultScreen);
    }
}
