/*
 * Cycles a stored quality level through 0, 1 and 2 and shows it as Low, Medium or High in a child
 * Text. The Player is looked up on the first enable, and its _newPlayer.qualityLevel is read and
 * written directly. A value outside 0 to 2 leaves the text as it was.
 */
using UnityEngine;
using UnityEngine.UI;

public class QualityChanger : MonoBehaviour
{
    private Player localPlayer;
    private void OnEnable()
    {
        if(localPlayer == null)
        {
            localPlayer = FindObjectOfType<Player>();
        }

        updateText();
    }

    public void IncreaseGraphic()
    {
        localPlayer._newPlayer.qualityLevel++;
        // Wraps around past High, so a press at 2 goes to 3 and is reset to 0, which is Low.
        if(localPlayer._newPlayer.qualityLevel > 2)
        {
            localPlayer._newPlayer.qualityLevel = 0;
        }
        updateText();
    }

    void updateText()
    {
        if(localPlayer._newPlayer.qualityLevel == 0)
        {
            transform.GetComponentInChildren<Text>().text = "Quality :\nLow";
        }
        else if(localPlayer._newPlayer.qualityLevel == 1)
        {
            transform.GetComponentInChildren<Text>().text = "Quality :\nMedium";
        }
        else if (localPlayer._newPlayer.qualityLevel == 2)
        {
            transform.GetComponentInChildren<Text>().text = "Quality :\nHigh";
        }
    }
}
