/*
 * Each time it is enabled, it makes the attached Button clickable only if the device reports
 * internet reachability; otherwise it logs a message and disables the Button.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiplayerButtonCheckNetwork : MonoBehaviour
{
    private void OnEnable()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("No internet connection found");
            GetComponent<Button>().interactable = false;
        }
        else
        {
            GetComponent<Button>().interactable = true;
        }
    }
}
