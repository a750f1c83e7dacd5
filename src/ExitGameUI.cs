/*
 * Exit confirmation panel. The "OpenExitPanel" event shows this Image and its child panel and
 * pauses time. CancelQuit hides both and resumes time. QuitGame only raises the "QuitGame" event
 * for other listeners to handle.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExitGameUI : MonoBehaviour
{

    public void QuitGame()
    {
        EventManager.TriggerEvent("QuitGame");
    }
    public void CancelQuit()
    {
        Time.timeScale = 1;
        GetComponent<Image>().enabled = false;
        transform.GetChild(0).gameObject.SetActive(false);
    }

    private void OnEnable()
    {
        EventManager.StartListening("OpenExitPanel", OpenPanel);
    }

    private void OnDisable()
    {
        EventManager.StopListening("OpenExitPanel", OpenPanel);
    }

    void OpenPanel()
    {
        GetComponent<Image>().enabled = true;
        Time.timeScale = 0;
        transform.GetChild(0).gameObject.SetActive(true);
    }

}
