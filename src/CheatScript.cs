/*
 * Adds a huge fixed amount of gold to the player; SetUp must run before AddGold.
 */
using UnityEngine;

public class CheatScript : MonoBehaviour
{
    Player _localPlayer;

    public void SetUp(Player Player)
    {
        _localPlayer = Player;
    }

    public void AddGold()
    {
        _localPlayer._newPlayer.addGold(5e+302);
    }
}
