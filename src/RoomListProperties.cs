/*
 * One entry in a room list. It shows a room's name and a player count out of 4, and joins that
 * room by the name shown. It displays errorText for 2 seconds when a JoinRoomFailed event arrives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RoomListProperties : MonoBehaviour
{
    public Text roomName;
    public Text playerCount;
    public Text errorText;

    private bool isTriggeredErrorMessage;

    public void UpdateRoom (string _roomName, string _playerCount)
    {
        roomName.text = _roomName;
        playerCount.text = _playerCount + "/4";
    }

    public void JoinRoom ()
    {
        PhotonNetwork.JoinRoom(roomName.text);
    }

    void joinRoomFailed ()
    {
        // A message already on screen is not restarted. Every enabled entry gets the event, not
        // just the one that was clicked.
        if (isTriggeredErrorMessage)
        {
            return;
        }

        StartCoroutine(displayErrorMessage());
    }

    IEnumerator displayErrorMessage ()
    {
        errorText.enabled = true;
        isTriggeredErrorMessage = true;

        yield return new WaitForSeconds(2f);

        isTriggeredErrorMessage = false;
        errorText.enabled = false;
    }

    void OnEnable ()
    {
        EventManager.StartListening("JoinRoomFailed", joinRoomFailed);
    }

    void OnDisable ()
    {
        EventManager.StopListening("JoinRoomFailed", joinRoomFailed);
    }
}
