/*
 * Drives a boss button from the scene's Monster. Each frame the attached Button is enabled while a
 * rematch is pending or the monster is a boss. The click handler either starts the rematch or
 * gives up the running boss fight.
 */
using UnityEngine.UI;
using System.Collections;
using UnityEngine;

public class BossFightScript : MonoBehaviour
{
    Monster monsterObj;

    /// <summary>
    /// Finds the first Monster in the scene on first use and caches it. Start checks it, so the
    /// loops can use it unguarded.
    /// </summary>
    Monster _monsterObj {
        get {
            if (monsterObj == null) {
                monsterObj = FindObjectOfType<Monster>();
            }
            return monsterObj;
        }
    }

    void Start()
    {
        if (_monsterObj != null)
        {
            StartCoroutine(UpdateButton());
        }
    }

    IEnumerator FightBossWhenPossible()
    {
        while (true)
        {
            yield return null;
            if (_monsterObj.fightBossWhenPossible)
            {
                transform.GetChild(0).gameObject.SetActive(true);
            } else
            {
                transform.GetChild(0).gameObject.SetActive(false);
            }
        }
    }

    IEnumerator UpdateButton()
    {
        while (true)
        {
            yield return null;
            if (_monsterObj.fightBossWhenPossible)
            {
                GetComponent<Button>().interactable = true;
            } else
            {
                if (_monsterObj.isBoss)
                {
                    GetComponent<Button>().interactable = true;
                }
            }
        }
    }

    /// <summary>
    /// If a rematch is pending, the boss comes back; otherwise, during a boss fight, the boss is
    /// given up at once.
    /// </summary>
    public void RematchBoss()
    {
        if (_monsterObj.fightBossWhenPossible)
        {
            _monsterObj.RematchBoss();
        } else
        {
            if (_monsterObj.isBoss)
            {
                _monsterObj.FailedBoss();
            }
        }
    }
}
