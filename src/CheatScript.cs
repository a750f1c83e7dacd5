using UnityEngine;

public class CheatScript : MonoBehaviour
{
    Player playerGold;

    public void SetUp(Player Player)
    {
        playerGold = Player;
    }

    public void AddGold()
    {
        // Adds 5e302 gold, close to double's maximum of about 1.8e308.
        playerGold._newPlayer.addGold(5e+302);
    }
}
