/*
 * Runs the lobby's room menus. The create and join panels open only after a
 * ConnectedToMasterServer event has set connectedToMasterServer; before that, a button press shows
 * the matching error Text for two seconds instead. Further EventManager events drive the rest:
 * joining a room hides this canvas, the region canvas and the create panel, and BackToLobby shows
 * both canvases again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MultiplayerUIControl : MonoBehaviour
{
    public GameObject createRoomPanel;
    public GameObject joinRoomPanel;
    public GameObject exitPanel;
    public Canvas regionCanvas;
    /// <summary>
    /// Starts false, so the room panels stay closed until the connect event arrives; the disconnect
    /// event sets it back to false.
    /// </summary>
    private bool connectedToMasterServer;

    public Text CreateRoomErrorMessage;
    public Text JoinRoomErrorMessage;
    /// <summary>
    /// Set while an error coroutine is running. Further presses of either button during those two
    /// seconds do nothing.
    /// </summary>
    private bool isTriggeredErrorMessage;

    public void OpenCreateRoom()
    {
        if (!connectedToMasterServer)
        {
            if (isTriggeredErrorMessage)
            {
                return;
            }

            StartCoroutine(displayErrorMessage(CreateRoomErrorMessage));
            return;
        }

        createRoomPanel.SetActive(true);
    }

    public void OpenJoinPrivateRoom()
    {
        if (!connectedToMasterServer)
        {
            if (isTriggeredErrorMessage)
            {
                return;
            }

            StartCoroutine(displayErrorMessage(JoinRoomErrorMessage));
            return;
        }

        joinRoomPanel.SetActive(true);
    }

    public void OpenExitPanel()
    {
        exitPanel.SetActive(true);
    }

    public void CloseExitPanel()
    {
        exitPanel.SetActive(false);
    }

    /// <summary>
    /// Because the flag is shared, only one error Text can be visible at a time, even across the
    /// two buttons.
    /// </summary>
    IEnumerator displayErrorMessage(Text obj)
    {
        obj.enabled = true;
        isTriggeredErrorMessage = true;
        yield return new WaitForSeconds(2);
        isTriggeredErrorMessage = false;
        obj.enabled = false;
    }

    public void CloseRoom()
    {
        createRoomPanel.SetActive(false);
        joinRoomPanel.SetActive(false);
    }

    public void ClosePanel()
    {
        GetComponent<Canvas>().enabled = false;
        regionCanvas.enabled = false;
        createRoomPanel.SetActive(false);
    }

    /// <summary>
    /// Only re-enables the canvases; the panels stay in whatever state ClosePanel or CloseRoom left
    /// them.
    /// </summary>
    public void BackToLobby()
    {
        GetComponent<Canvas>().enabled = true;
        regionCanvas.enabled = true;
    }

    private void OnEnable()
    {
        EventManager.StartListening("JoinedRoom", ClosePanel);
        EventManager.StartListening("ConnectedToMasterServer", ConnectSuccessed);
        EventManager.StartListening("DisconnectedFromMasterServer", DisconnectedSuccessed);
        EventManager.StartListening("BackToLobby", BackToLobby);
    }

    private void OnDisable()
    {
        EventManager.StopListening("JoinedRoom", ClosePanel);
        EventManager.StopListening("ConnectedToMasterServer", ConnectSuccessed);
        EventManager.StopListening("DisconnectedFromMasterServer", DisconnectedSuccessed);
        EventManager.StopListening("BackToLobby", BackToLobby);
    }

    private void ConnectSuccessed()
    {
        connectedToMasterServer = true;
    }

    private void DisconnectedSuccessed()
    {
        connectedToMasterServer = false;
    }
}
