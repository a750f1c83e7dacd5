/*
 * A temporary mercenary that, while enabled, tries to attack the monster every second in single
 * player. It deactivates itself after duration triggered attacks, and each hit deals the player's
 * total damage times multiplier, never critical.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MercenaryReward : MonoBehaviour
{
    public int mercID = 0;
    Monster _monster;
    Animator animator;

    public float duration = 10f;
    private float timer = 10f;
    public float multiplier = 5;
    /// <summary>
    /// Cached lookup that searches again once the cached Monster is destroyed or missing.
    /// </summary>
    Monster monster
    {
        get
        {
            if (_monster == null)
            {
                _monster = FindObjectOfType<Monster>();
            }

            return _monster;
        }
    }

    IEnumerator AttackTimer()
    {
        while (timer > 0)
        {
            if (GameManager.instance._gameState == GameState.SINGLEPLAYER)
                Attack();
            yield return new WaitForSeconds(1f);

        }

        this.gameObject.SetActive(false);
    }

    void Attack()
    {
        if (FindObjectOfType<Monster>() == null)
        {
            return;
        }

        if (monster.isDead())
        {
            return;
        }

        if (!GetComponentInParent<Player>().canTap)
            return;

        if (animator != null)
        {
            animator.SetTrigger("Attack");
            // timer counts triggered attacks, not seconds: it drops only when Attack is triggered,
            // so skipped turns extend the lifetime.
            timer--;
        }
    }

    public void DoDamage()
    {
        monster.DetectHit(getDamage());
        AudioManager.instance.MonsterGetHit(false);
    }

    Damage getDamage()
    {
        Damage dmg = GetComponentInParent<Player>()._newPlayer.playerTotalDamage();
        // Example: a total of 200 with multiplier 5 yields 1000.
        dmg.damage = dmg.damage * multiplier;
        dmg.isCrit = false;
        return dmg;

    }

    // Use this for initialization
    void OnEnable()
    {
        timer = duration;
        animator = GetComponent<Animator>();
        StartCoroutine(AttackTimer());
    }
}
