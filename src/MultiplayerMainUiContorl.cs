/*
 * Shows and hides the in-game HUD objects (health bar, level text, boss timer) in response to
 * EventManager broadcasts, and opens or closes an exit panel when called. Listeners are added in
 * OnEnable and removed in OnDisable using the same handlers, so the HUD only reacts while this
 * object is active.
 */
using UnityEngine;

public class MultiplayerMainUiContorl : MonoBehaviour
{
    public GameObject healthBar;
    public GameObject LevelTextHandler;
    public GameObject bossTimeHandler;
    public GameObject skillPanel;
    public GameObject ExitPanel;

    private void OnEnable()
    {
        // Joining a room hides the in-game HUD; starting the game, or going back to the lobby,
        // shows it again.
        EventManager.StartListening("JoinedRoom", disableUI);
        EventManager.StartListening("StartGame", enableUI);
        EventManager.StartListening("BackToLobby", enableUI);
    }

    /// <summary>
    /// Removes exactly the handlers that OnEnable added, so enable and disable cycles never
    /// register duplicates.
    /// </summary>
    private void OnDisable()
    {
        EventManager.StopListening("JoinedRoom", disableUI);
        EventManager.StopListening("StartGame", enableUI);
        EventManager.StopListening("BackToLobby", enableUI);
    }

    /// <summary>
    /// ExitPanel is changed only by the two panel methods below, never by these HUD toggles.
    /// </summary>
    private void disableUI()
    {
        healthBar.SetActive(false);
        LevelTextHandler.SetActive(false);
        bossTimeHandler.SetActive(false);
    }

    private void enableUI()
    {
        healthBar.SetActive(true);
        LevelTextHandler.SetActive(true);
        bossTimeHandler.SetActive(true);
    }

    public void OpenExitPanel()
    {
        ExitPanel.SetActive(true);
    }

    public void CloseExitPanel()
    {
        ExitPanel.SetActive(false);
    }
}
