/*
 * Moves a dropped coin or ad chest from spawn to pickup and back to the object pool. SpawnCoin
 * stores the player and amount and starts a spin plus a six-second auto-pickup. AddGold, reached
 * from a click or that timer, credits the gold, fires UI refresh events and stops the coroutines.
 * A coin then flies toward a screen point, while a chest opens, raises the ad reward and shows the
 * ads window a second later. Both paths restore gravity and the collider before pooling.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoinDrop : MonoBehaviour
{
    Rigidbody rigid;
    private Player _player;
    private double CoinValue;
    private Vector3 coinAnimatePos;
    private bool _isAd = false;

    private GameObject coinlist;

    // Use this for initialization

    public void SpawnCoin(Player player, double amount, GameObject list, bool isAd)
    {
        _isAd = isAd;

        // The fly-to target is the world point under a fixed screen position, with z forced to 0.
        Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(-80, 393));
        coinAnimatePos = new Vector3(pos.x, pos.y, 0);
        coinlist = list;

        rigid = GetComponent<Rigidbody>();
        // Random launch: x in [-2, 2], y 2 and z in [-0.7, 0.7], all scaled by 750, so the upward
        // part is always 1500.
        rigid.AddForce(new Vector3(Random.Range(-0.5f, 0.5f) * 4, 2, Random.Range(-0.7f, 0.7f)) * 750);
        _player = player;
        CoinValue = amount;
        StartCoroutine(CoinRotation());
        StartCoroutine(PickUpCoin());

    }

    /// <summary>
    /// Adds no launch force and leaves _isAd as it was, which is false unless an earlier spawn of
    /// this component set it.
    /// </summary>
    public void SpawnCoin(Player player, double amount)
    {
        Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(-80, 393));
        coinAnimatePos = new Vector3(pos.x, pos.y, 0);

        _player = player;
        rigid = GetComponent<Rigidbody>();

        CoinValue = amount;
        StartCoroutine(CoinRotation());
        StartCoroutine(PickUpCoin());
    }
    private void Awake()
    {
        DontDestroyOnLoad(this);
    }

    void Start()
    {

    }


    public void AddGold()
    {
        transform.parent = null;
        if (_player != null)
        {
            _player._newPlayer.addGold(CoinValue);
            EventManager.TriggerEvent("UpdateHeroUpgradeButton");
            EventManager.TriggerEvent("UpdateSkillText");
            EventManager.TriggerEvent("UpdateMercDetail");

        }
        // Stopping all coroutines cancels the pickup timer and the spin, so the timer cannot
        // credit this coin a second time after a click.
        StopAllCoroutines();
        rigid.velocity = Vector3.zero;

        if (!_isAd)
        {
            GetComponent<BoxCollider>().enabled = false;
            StartCoroutine(AnimateCoin());
        }

        if (_isAd)
        {
            GetComponent<BoxCollider>().enabled = false;
            rigid.useGravity = false;
            EventManager.TriggerEvent("GenerateAdsReward");
            GetComponent<Animator>().SetTrigger("Open");
            StartCoroutine(PopOutUI());
            _player._newPlayer._playerTotalChestCount += 1;
        }

        AudioManager.instance.PlayMiscSound("coinPick");
    }

    IEnumerator AnimateCoin()
    {
        float timer = 0f;
        while (timer < .4f)
        {
            timer += Time.deltaTime;
            yield return null;
            rigid.useGravity = false;
            // Lerp with t equal to the elapsed time moves a growing share of the remaining gap
            // each frame, about 4% at 0.04 s. Since t stays below 0.4, each step covers less than
            // 40% of the gap.
            transform.position = Vector3.Lerp(transform.position, coinAnimatePos, timer);
        }
        rigid.useGravity = true;
        GetComponent<BoxCollider>().enabled = true;
        ObjectPooling.instance.PoolObject(gameObject);
    }

    IEnumerator PickUpCoin()
    {
        yield return new WaitForSeconds(6);
        AddGold();
    }
    IEnumerator CoinRotation()
    {
        int rotation = Random.Range(0, 2);
        float rotationSpeed = Random.Range(10f, 15f);
        while (true)
        {
            if (rotation == 0)
            {
                transform.GetChild(0).eulerAngles += new Vector3(0, rotationSpeed, 0);
            }
            else
            {
                transform.GetChild(0).eulerAngles -= new Vector3(0, rotationSpeed, 0);
            }
            // Speed falls by 2 per second and is clamped at 0, so a start speed of 10 to 15 stops
            // the spin after 5 to 7.5 s. The loop itself keeps running until the coroutines are
            // stopped.
            rotationSpeed -= 2 * Time.deltaTime;
            if (rotationSpeed <= 0)
            {
                rotationSpeed = 0;
            }
            yield return null;

        }
    }

    void OnMouseDown()
    {
        AddGold();
    }

    IEnumerator PopOutUI()
    {
        yield return new WaitForSeconds(1f);
        GameObject.Find("MainUICanvas").GetComponent<MainUIControlScript>().AdsWindow.SetActive(true);
        // Gravity and collider are restored before pooling, as AnimateCoin does for a coin.
        rigid.useGravity = true;
        GetComponent<BoxCollider>().enabled = true;
        ObjectPooling.instance.PoolObject(gameObject);
    }
}
