/*
 * Sets up a spawned player: enables its PlayerControl, in single player loads the game, level and
 * biome, and for the owning client turns on its camera and turns the monster toward it.
 */
using UnityEngine;
using System.Collections;
using Photon;
using UnityEngine.SceneManagement;

public class NetworkPlayer : Photon.MonoBehaviour {
	public GameObject localCamera;

	void Start()
	{
        GetComponent<PlayerControl>().enabled = true; 

        if (GameManager.instance._gameState == GameState.SINGLEPLAYER)
        {
            EventManager.TriggerEvent("LoadGame");
            LevelManager.instance.InitializeCurrentLevel();

            // Starting from the _Main scene advances to the next scene before the biome is set.
            if (SceneManager.GetActiveScene().name == "_Main")
            {
                LevelManager.instance.nextScene();
            }

            LevelManager.instance.setNewBiome();
        }

        if (localCamera != null && GetComponent<PhotonView>().isMine)
        {
            localCamera.SetActive(true);
            StartCoroutine(monsterRotate());
        }

	}

    IEnumerator monsterRotate()
    {
        yield return new WaitUntil(()=>FindObjectOfType<Monster>()!=null);
        Monster monster = FindObjectOfType<Monster>();
    


        if(GetComponent<PhotonView>().isMine)
        {
         monster.transform.LookAt(transform);
        }
                
    }
}
