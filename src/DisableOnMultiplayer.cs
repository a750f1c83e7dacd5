/*
 * Hides this object in multiplayer and shows it otherwise; Start applies this once, and DisableGUI
 * can reapply it later.
 */
using UnityEngine;

public class DisableOnMultiplayer : MonoBehaviour
{

    public void DisableGUI()
    {
        if(GameManager.instance._gameState == GameState.MULTIPLAYER)
        {
            transform.gameObject.SetActive(false);
        }
        else
        {
            transform.gameObject.SetActive(true);
        }
    }
    // Use this for initialization
    void Start()
    {
        DisableGUI();
    }

}
