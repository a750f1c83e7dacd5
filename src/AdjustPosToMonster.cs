/*
 * Moves this UI object to the screen point three world units above the first Monster found, on
 * Start and on every later call to FindMonsterPos.
 */
using UnityEngine;

public class AdjustPosToMonster : MonoBehaviour
{
    private Vector3 monsterPos;

    private void Start()
    {
        FindMonsterPos();
    }

    public void FindMonsterPos()
    {
        monsterPos = FindObjectOfType<Monster>().gameObject.transform.position;

        transform.position = Camera.main.WorldToScreenPoint(new Vector2(monsterPos.x, monsterPos.y + 3));
    }
}
