/*
 * Shows short status and error messages on the room panel in answer to EventManager events, each
 * for two seconds, through one shared errorText object. Listeners are added in OnEnable and
 * removed in OnDisable, so only an active panel reacts. The isTriggered flag lets a visible
 * message block the input and progress notices, while the two failure events cancel it and show
 * their own text at once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class CreateRoomPanelUI : MonoBehaviour
{
    public GameObject errorText;
    /// <summary>
    /// True while displayErrorMessage is between showing and hiding the text, and reset on enable
    /// so a panel disabled mid-message is not left blocked.
    /// </summary>
    bool isTriggered;
    
    private void OnEnable()
    {
        isTriggered = false;
        errorText.SetActive(false);
        EventManager.StartListening("InputRoomName", ErrorMessage);
        EventManager.StartListening("CreateRoomFailed", CreateRoomFailed);
        EventManager.StartListening("CreatingRoom", CreatingRoom);
        EventManager.StartListening("JoinRoomFailed", JoinRoomFailed);
        EventManager.StartListening("JoiningRoom", JoiningRoom);
    }

    private void OnDisable()
    {
        EventManager.StopListening("InputRoomName", ErrorMessage);
        EventManager.StopListening("CreateRoomFailed", CreateRoomFailed);
        EventManager.StopListening("CreatingRoom", CreatingRoom);
        EventManager.StopListening("JoinRoomFailed", JoinRoomFailed);
        EventManager.StopListening("JoiningRoom", JoiningRoom);
    }

    IEnumerator displayErrorMessage()
    {
        errorText.SetActive(true);
        isTriggered = true;
        yield return new WaitForSeconds(2f);
        errorText.SetActive(false);
        isTriggered = false;
    }

    void ErrorMessage()
    {
        if (isTriggered == true)
            return;

        errorText.GetComponent<Text>().text = "Please enter a room name.";
        StartCoroutine(displayErrorMessage());
    }

    void CreateRoomFailed()
    {
        // Stopping the running timer first keeps an earlier coroutine from hiding this message
        // before its full two seconds have passed.
        StopAllCoroutines();
        isTriggered = false;
       
        errorText.GetComponent<Text>().text = "Room Name Already Exists.";
        StartCoroutine(displayErrorMessage());
    }
    void JoinRoomFailed()
    {
        StopAllCoroutines();
        isTriggered = false;

        errorText.GetComponent<Text>().text = "Room not found. Please check room name.";
        StartCoroutine(displayErrorMessage());
    }

    void CreatingRoom()
    {
        if (isTriggered == true)
            return;

        errorText.GetComponent<Text>().text = "Creating Room...";
        StartCoroutine(displayErrorMessage());
    }

    void JoiningRoom()
    {
        if (isTriggered == true)
            return;

        errorText.GetComponent<Text>().text = "Joining Room...";
        StartCoroutine(displayErrorMessage());
    }
}
