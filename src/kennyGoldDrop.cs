/*
 * Each click spawns one pooled coin at the object named Cube, worth half the found Monster's gold;
 * the twentieth click also spawns five larger coins there and destroys this object's parent.
 */
using UnityEngine;

public class kennyGoldDrop : MonoBehaviour
{
    double CoinValue;
    int hitCount = 20;

    private void OnMouseDown()
    {
        if (hitCount > 0)
        {
            hitCount--;
            SpawnOneCoin();
        }
        CheckCount();
    }

    GameObject coinDropPos { get { return GameObject.Find("Cube"); } }

    void CheckCount()
    {
        if (hitCount <= 0)
        {
            SpawnCoins();
            Destroy(transform.parent.gameObject);
        }
    }

    void SpawnCoins()
    {
        for (int i = 0; i < 5; i++)
        {
            GameObject coin = ObjectPooling.instance.GetObject("Coin");
            coin.transform.position = coinDropPos.transform.position;
            // Each of the five coins gets gold × 10 / 5 = gold × 2: with 100 gold, clicks give 50
            // apiece and the burst 5 × 200 = 1000.
            coin.GetComponent<CoinDrop>().SpawnCoin(FindObjectOfType<Player>(), FindObjectOfType<Monster>()._monsterGold * 10d / 5d);
        }
    }

    void SpawnOneCoin()
    {
        GameObject coin = ObjectPooling.instance.GetObject("Coin");
        coin.transform.position = coinDropPos.transform.position;
        coin.GetComponent<CoinDrop>().SpawnCoin(FindObjectOfType<Player>(), (FindObjectOfType<Monster>()._monsterGold / 2d));
    }
}
