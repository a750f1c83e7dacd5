using UnityEngine;

/// <summary>
/// Stands in for a panel's slide clips, whose Animator events call Open and Close. A panel slid
/// out of view is off screen, so its canvas stays hidden while it is closed, even when the game
/// enables every panel's canvas again (as "EnableUIAchievement" does).
/// </summary>
public class PanelSlide : MonoBehaviour
{
    bool open;

    /// <summary>
    /// Gives a panel's canvas its slide clips: the Animator states that open and close it.
    /// </summary>
    public static void Add(GameObject panel, string openState, string closeState)
    {
        Animator slide = panel.AddComponent<Animator>();
        slide.AddEvent(openState, "Open");
        slide.AddEvent(closeState, "Close");
        panel.AddComponent<PanelSlide>();
    }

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
