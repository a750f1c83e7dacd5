using UnityEngine;

/// <summary>
/// Stands in for a panel's slide clips, whose Animator events call Open and Close. A panel slid
/// out of view is off screen, so its canvas stays hidden while it is closed, even when the game
/// enables every panel's canvas again (as "EnableUIAchievement" does).
/// </summary>
public class PanelSlide : MonoBehaviour
{
    bool open;

    void Open()
    {
        open = true;
        GetComponent<Canvas>().enabled = true;
    }

    void Close()
    {
        open = false;
        GetComponent<Canvas>().enabled = false;
    }

    void LateUpdate()
    {
        if (!open)
        {
            GetComponent<Canvas>().enabled = false;
        }
    }
}
