/*
 * Runs the loading screen. After a 3 s intro animation, it loads the scene by build index
 * asynchronously, then clears the loading objects, hides the main UI, blocks taps and shows a
 * start button. StartGame then restores the saved camera mask and UI, starts the game music and
 * destroys the loading canvas and this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneLoader : MonoBehaviour
{
    bool loadScene;
    public int scene;
    public Text loadingText;
    public GameObject button;
    public GameObject canvas;
    public GameObject[] loadingObject;
    public Animator[] loadedObject;

    private int preCM;
    void Start()
    {
        // The flag keeps this instance from starting the load twice.
        if (!loadScene)
        {
            loadScene = true;
            StartCoroutine(LoadNewScene());
        }
    }

    public void StartGame()
    {
        Camera.main.cullingMask = preCM;
        FindObjectOfType<SceneFadeInOut>().isStart = true;
        EventManager.TriggerEvent("EnableMainUI");
        EventManager.TriggerEvent("EnableTutorialUIFromLoading");
        AudioManager.instance.PlayBMG("game");
        Destroy(canvas.gameObject);
        Destroy(this.gameObject);
    }

    IEnumerator LoadNewScene()
    {
        canvas.GetComponent<Animator>().Play("LoadingSceneAnimation");
        yield return new WaitForSeconds(3f);
        AsyncOperation async = SceneManager.LoadSceneAsync(scene);
        while (!async.isDone)
        {
            yield return null;
        }

        if (async.isDone)
        {
            foreach (GameObject t in loadingObject)
            {
                Destroy(t);
            }

            EventManager.TriggerEvent("DisableMainUI");
            EventManager.TriggerEvent("DisableTutorialUIFromLoading");
            // The mask in use before the loader changes it is saved here, and StartGame restores
            // it.
            preCM = Camera.main.cullingMask;
            Camera.main.cullingMask = 4096;
            FindObjectOfType<Player>().canTap = false;
            button.SetActive(true);
            transform.GetChild(0).GetComponent<AudioSource>().Play();
            FindObjectOfType<NetworkManager>().isLoadedFromMultiplayer = false;

        }
        loadedObject[0].Play("LoadingSceneFinish");
        loadedObject[1].Play("LoadingSceneFinishSword");
    }
}
