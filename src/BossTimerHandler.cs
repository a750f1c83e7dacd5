/*
 * Shows a boss countdown bar and label. On enable it waits until a Monster exists and caches it.
 * Each frame it shows the first two children while that monster is a boss and hides them
 * otherwise. The label shows countDown to one decimal place, and the bar fill is countDown divided
 * by 30 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BossTimerHandler : MonoBehaviour {

    private float fillAmount;

    private Monster currentMonster;

    private Image _childImage;

    /// <summary>
    /// Looked up once and then cached, so the Image must already be child 0 when first read.
    /// </summary>
    private Image childImage {
        get {
            if (_childImage == null) {
                _childImage = transform.GetChild(0).GetComponent<Image>();
            }

            return _childImage;
        }
    }

    private Text _bossTimer;

    private Text bossTimer {
        get {
            if (_bossTimer == null) {
                _bossTimer = transform.GetChild(1).GetChild(0).GetComponent<Text>();
            }

            return _bossTimer;
        }
    }

    private float maxTime = 30f;

    /// <summary>
    /// Once a monster is cached, re-enabling the object does not start a second waiting coroutine.
    /// </summary>
    private void OnEnable() {
        if (currentMonster != null) {
            return;
        }

        StartCoroutine(currentMonsterCheck());
    }

    private IEnumerator currentMonsterCheck() {
        // WaitUntil re-runs the scene search every frame until a Monster appears.
        yield return new WaitUntil(() => FindObjectOfType<Monster>() != null);
        currentMonster = FindObjectOfType<Monster>();
    }

    /// <summary>
    /// Until the coroutine finds a monster, currentMonster is null and DisplayBossTimer returns
    /// without changing anything.
    /// </summary>
    void Update() {
        DisplayBossTimer(currentMonster);
    }

    public void DisplayBossTimer(Monster mob) {
        if (mob == null) {
            return;
        }

        if (mob.isBoss) {
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(true);

            bossTimer.text = mob.countDown.ToString("F1");

            // For example, countDown 15 gives 15 / 30 = 0.5, a half-full bar. Image.fillAmount
            // clamps to 0..1, so a countdown above 30 still shows a full bar.
            fillAmount = mob.countDown / maxTime;
            childImage.fillAmount = fillAmount;
        } else {
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(false);
        }
    }
}
