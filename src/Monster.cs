/*
 * Runs the single combat target. It builds each monster from level data, takes damage locally or
 * by Photon RPC, pays rewards on death, then shrinks the old model and spawns the next. Health and
 * gold grow with the level. Bosses multiply both and run a timer that fails the stage when it runs
 * out. Kills, failed bosses and rematches all go through SpawnNewMonster, which stops this
 * component's coroutines before calling SerializeMonster.
 */
using System;
using System.Collections;
using UnityEngine;

[RequireComponent(typeof (MonsterChestReward))]
public class Monster: Photon.MonoBehaviour
{

    public delegate void MonsterAction();
    public static event MonsterAction OnSpawnMonster;
    MonsterUI monsterUI;
    Transform _canvasTransform;
    Transform _textSpawnTransform;
    public bool isBoss;
    double health;
    double maxHealth;
    string monsterName;
    double monsterGold;
    public bool spawnChest;
    MonsterData _monsterData;
    GameObject _visualPrefab;
    /// <summary>
    /// Indexed by (level - 1) % 5, so the pattern repeats every five levels; level 7 gives index 1
    /// and a multiplier of 4.
    /// </summary>
    int[] bossMultiplier =
    {
        2,
        4,
        6,
        7,
        10
    };
    /// <summary>
    /// Seconds a boss lasts when BossTimer starts fresh.
    /// </summary>
    float maxTime = 30;
    /// <summary>
    /// Set when a boss is failed in single player. SpawnNewMonster then asks LevelManager for a
    /// monster with failedBoss true, and BossFightScript offers a rematch.
    /// </summary>
    public bool fightBossWhenPossible;
    int receivedLevelNumber;
    GameObject CoinHandler;

    public Transform canvasTransform {
        get {
            if (_canvasTransform == null) {
                _canvasTransform = GameObject.Find("MainUICanvas").transform;
            }
            return _canvasTransform;
        }
    }

    public Transform textSpawnTransform {
        get {
            if (_textSpawnTransform == null) {
                _textSpawnTransform = GameObject.Find("DamageTextPos").transform;
            }
            return _textSpawnTransform;
        }
    }

    public double _health {
        get {
            return health;
        }
    }

    public double _maxHealth {
        get {
            return maxHealth;
        }
    }

    public double _monsterGold {
        get {
            return monsterGold;
        }
    }

    /// <summary>
    /// With no model yet but monster data set, a model is taken from the pool by the data's prefab
    /// name. Before the first SerializeMonster it stays null, which lets the first ScaleMonsterDown
    /// skip its loop.
    /// </summary>
    GameObject visualPrefab {
        get {
            if (_visualPrefab == null && _monsterData != null) {
                _visualPrefab = ObjectPooling.instance.GetObject(_monsterData.visualPrefab.name, transform.position, new Vector3(0, 180f, 0));
            }
            return _visualPrefab;
        }

        set {
            _visualPrefab = value;
        }
    }

    Animator monsterAnimator {
        get {
            return visualPrefab.GetComponent<Animator>();
        }
    }

    /// <summary>
    /// If a model is already present, the first spawn is skipped; otherwise the first monster comes
    /// in with no delay and no failed-boss flag.
    /// </summary>
    void Start()
    {
        CoinHandler = new GameObject("CoinManager");
        CoinHandler.AddComponent<TransitionToNextScene>();
        if (_visualPrefab != null) return;

        StartCoroutine(SpawnNewMonster(false, 0));
    }

    /// <summary>
    /// Makes a monster current: computes health and gold, swaps in a fresh model that grows from
    /// zero scale, and fires OnSpawnMonster. For bosses it also starts the timer and multiplies
    /// health and gold.
    /// </summary>
    void SerializeMonster(MonsterData monster)
    {
        if (monster == null) { Debug.LogError("NO MONSTER DATA FOUND"); }
        _monsterData = monster;

        // The level exponent is split at 40. Level 45 feeds 40 to the 1.57 term and 5 to the 1.18
        // term, while any level up to 40 gives the 1.18 term an exponent of 0.
        health = Math.Ceiling(18.5f * Utils.PowerOf(1.57f, Math.Min(LevelManager.instance.getCurrentLevel, 40)) * Utils.PowerOf(1.18f, Math.Max(LevelManager.instance.getCurrentLevel - 40, 0)));
        monsterName = monster.monsterName;
        // Gold scales with health, and its rate stops growing at level 150. At level 200 the
        // factor is 0.02 + 0.00045 * 150 = 0.0875, plus a flat 9.
        monsterGold = Math.Ceiling(health * (0.02f + 0.00045f * Math.Min(LevelManager.instance.getCurrentLevel, 150)) + 9);
        if (visualPrefab != null) Destroy(visualPrefab);
        visualPrefab = Instantiate(monster.visualPrefab);
        visualPrefab.transform.localScale = Vector3.zero;
        scaleUp = StartCoroutine(ScaleMonsterUp(time / 5f));
        visualPrefab.transform.position = transform.position;
        if (GameManager.instance._gameState == GameState.MULTIPLAYER)
        {
            visualPrefab.transform.eulerAngles = transform.localEulerAngles;
        }
        else
        {
            visualPrefab.transform.eulerAngles = new Vector3(0, 180, 0) + transform.localEulerAngles;
        }
        visualPrefab.transform.parent = transform;
        maxHealth = health;
        monsterUI = FindObjectOfType<MonsterUI>();

        OnSpawnMonster.Invoke();

        GetComponent<Animator>().SetTrigger("SpawnLight");

        isBoss = monster.isBoss;

        if (!isBoss)
        {
            return;
        }
        StartCoroutine(BossTimer(false));

        health = health * bossMultiplier[(LevelManager.instance.getCurrentLevel - 1) % 5];
        monsterGold = monsterGold * bossMultiplier[(LevelManager.instance.getCurrentLevel - 1) % 5];
        maxHealth = health;
    }
                    
    /// <summary>
    /// The write and read order must match: health, countDown, then the level number. A receiver
    /// adopts the sender's level.
    /// </summary>
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        //Either sends the serialized data or reads the data being sent
        if (stream.isWriting)
        {
            //Send the serialized object
            stream.SendNext(health);
            stream.SendNext(countDown);
            // Send Current Level Number
            stream.SendNext(LevelManager.instance._currentLevelNumber);

        }
        else
        {
            //Get the serialized data of the client
            health = (double)stream.ReceiveNext();
            countDown = (float)stream.ReceiveNext();
            receivedLevelNumber = (int)stream.ReceiveNext();

            if (receivedLevelNumber != LevelManager.instance._currentLevelNumber)
            {
                LevelManager.instance._currentLevelNumber = receivedLevelNumber;
            }
            
        }
    }

    /// <summary>
    /// Applies one hit on this client: animation, sound, a random left-right flip, damage text and
    /// the health bar. At zero or below it clears the name, pays out and starts the next spawn
    /// after the transition delay.
    /// </summary>
    [PunRPC]
    void damageMonster(double dmg, bool crit)
    {
        monsterAnimator.SetTrigger("GetHit");
        AudioManager.instance.MonsterGetHit(crit);
        // Integer Range excludes 100, so rolls of 51 to 99 flip the model: 49 of 99 outcomes.
        if (UnityEngine.Random.Range(1,100) > 50)
        {
            transform.localScale = new Vector3(-1, 1, 1);
        } else
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
        this.health -= dmg;
        SpawnDmgText(dmg, crit);
        monsterUI.AdjustHealthBar(health, maxHealth);

        if (isDead())
        {
            monsterUI.UpdateMonsterName(string.Empty);
            RewardPlayer();
            // StopCoroutine is given new enumerator instances, so it does not stop the scale
            // coroutines that are already running; the scale-down that SpawnNewMonster starts
            // stops the scale-up, and SpawnNewMonster ends the rest with StopAllCoroutines.
            StopCoroutine(ScaleMonsterUp(time));
            StopCoroutine(ScaleMonsterDown(time));
            // fightBossWhenPossible is passed as failedBoss, so while a rematch is pending, kills
            // keep requesting failed-boss monsters.
            StartCoroutine(SpawnNewMonster(fightBossWhenPossible, time));
        }
    }

    public void DetectHit(Damage dmg)
    {
        if (GameManager.instance._gameState == GameState.SINGLEPLAYER)
        {
            damageMonster(dmg.damage, dmg.isCrit);
        } else
        {
            // Sends the hit to all clients, this one included, so each applies the same damage
            // locally.
            GetComponent<PhotonView>().RPC("damageMonster", PhotonTargets.All, dmg.damage, dmg.isCrit);
        }
    }

    public void DetectHit(double dmg)
    {
        if (GameManager.instance._gameState == GameState.SINGLEPLAYER)
        {
            damageMonster(dmg, false);
        }
    }

    public void DetectHit(Damage damage, Player player)
    {
        DetectHit(damage);
    }

    /// <summary>
    /// Hits 20 times, one second apart, each for 9e302 non-crit damage. Each hit goes through
    /// DetectHit, so in multiplayer it is sent as an RPC.
    /// </summary>
    public IEnumerator damageMonsterPerSec()
    {
        int count = 20; //20 seconds
        Damage dummyDmg = new Damage(false, 9e302);
        while(count > 0)
        {
            DetectHit(dummyDmg);
            count -= 1;
            yield return new WaitForSeconds(1f);
        }
    }

    public void OneHitMonster()
    {
        StartCoroutine(DelayMonsterKill());
    }

    //coroutine to delay health setter to mimic attacking function, so that attack function won't run opposite(at zero hp when at full hp).
    IEnumerator DelayMonsterKill()
    {
        yield return new WaitForSeconds(0.5f);
        DetectHit(_maxHealth);
    }

    /// <summary>
    /// Hits during the death transition reach the dead branch again, and this flag keeps the payout
    /// to one per monster. SpawnNewMonster clears it before the next monster.
    /// </summary>
    bool playerRewarded = false;
    void RewardPlayer() {       
        if (GameManager.instance._gameState == GameState.MULTIPLAYER)
        {
            if (playerRewarded)
            {
                return;
            }
            foreach (Player player in FindObjectsOfType<Player>())
            {
                if (player.GetComponent<PhotonView>().isMine)
                {
                    playerRewarded = true;
                    // Only the client that owns the player's PhotonView is paid. Every 30th level
                    // also raises that player's maximum reward by 1.
                    player._newPlayer.tempBossCoin += UnityEngine.Random.Range(player._newPlayer.tempMinReward, player._newPlayer.tempMaxReward);
                    if (LevelManager.instance.currentLevel % 30 == 0)
                    {
                        player._newPlayer.tempMaxReward += 1;
                    }
                }
            }
        } else if (GameManager.instance._gameState == GameState.SINGLEPLAYER)
        {
            if (playerRewarded)
            {
                return;
            }
            playerRewarded = true;
            AudioManager.instance.PlayMiscSound("coinDrop");

            foreach (Player player in FindObjectsOfType<Player>())
            {
                if (player.isLocal)
                {
                    player._newPlayer._playerTotalMonsterKilled += 1;
                    if (isBoss)
                    {
                        player._newPlayer._playerBossMonsterKilled += 1;
                    }
                    int randomCoinCount = UnityEngine.Random.Range(1, 6); // spawn 1-5 coins in a level
                    
                    for (int i = 0; i < randomCoinCount; i++)
                    {
                        GameObject coin = ObjectPooling.instance.GetObject("Coin");
                        // Gold is split evenly: 90 gold over 3 coins puts 30 in each.
                        coin.GetComponent<CoinDrop>().SpawnCoin(player, monsterGold / randomCoinCount, CoinHandler, false);
                        coin.transform.parent = CoinHandler.transform;
                        // Once CoinHandler holds more than 6 coins, each new coin triggers AddGold
                        // on the oldest child. For a boss, every new coin does so.
                        if (CoinHandler.transform.childCount > 6)
                        {
                            CoinHandler.transform.GetChild(0).GetComponent<CoinDrop>().AddGold();
                        }
                        if (isBoss)
                        {
                            CoinHandler.transform.GetChild(0).GetComponent<CoinDrop>().AddGold();
                        }
                    }
                    if (isBoss)//reward gem when player kills boss
                    {
                        // Integer division adds one per full hundred levels: level 250 gives 1 + 2
                        // = 3.
                        int additionalReward = 1 + LevelManager.instance.getCurrentLevel / 100;
                        if (!TutorialManager.isTutorialTwo)
                        {
                            TutorialManager.isTutorialTwo = true;
                        }

                        player.GetComponent<Player>()._newPlayer.addBossCoin(additionalReward);
                    }
                    if (spawnChest)
                    {
                        GameObject chest = ObjectPooling.instance.GetObject("TreasureChestGold");
                        chest.GetComponent<CoinDrop>().SpawnCoin(player, monsterGold, CoinHandler, true);
                        // The chest flag is cleared and the chest timer started; RequireComponent
                        // keeps MonsterChestReward present.
                        spawnChest = false;
                        GetComponent<MonsterChestReward>().StartChestTimer();
                    }
                    break;
                }                
            }
        }
    }

    static float time = 0.5f;
    /// <summary>
    /// Shrinks the current model and shows child 1, plus child 2 for a boss, during the wait. It
    /// then stops all coroutines, advances the level if the outgoing monster was a boss, and builds
    /// the next one. isBoss is read before SerializeMonster replaces it. A beaten boss therefore
    /// advances the level, while FailedBoss clears the flag first so the level stays put.
    /// </summary>
    public IEnumerator SpawnNewMonster(bool failedBoss, float time)
    {
        StartCoroutine(ScaleMonsterDown(time - 0.1f));
        transform.GetChild(1).gameObject.SetActive(true);
        if (isBoss)
        {
            transform.GetChild(2).gameObject.SetActive(true);
        }
        yield return new WaitForSeconds(time);
        // Ends the boss timer and any scale coroutines still running, so a replaced boss cannot
        // fail later.
        StopAllCoroutines();
        if (isBoss)
        {
            LevelManager.instance.NextLevel();
            LevelManager.instance.nextScene();
        }        
        playerRewarded = false;
        SerializeMonster(LevelManager.instance.getNewMonster(failedBoss));
        monsterUI.AdjustHealthBar(health, maxHealth);
        monsterUI.UpdateMonsterName(monsterName);
        transform.GetChild(1).gameObject.SetActive(false);
        transform.GetChild(2).gameObject.SetActive(false);
    }

    /// <summary>
    /// Scale starts at timer and falls by 1 per second until it reaches 0 or below. From 0.4 it
    /// reaches 0 in about 0.4 seconds; with a delay of 0 it starts below 0 and ends after one
    /// frame.
    /// </summary>
    IEnumerator ScaleMonsterDown(float timer)
    {
        if (scaleUp != null) StopCoroutine(scaleUp);
        if (visualPrefab != null)
        {
            while(visualPrefab.transform.localScale.x > 0)
            {
                timer -= Time.deltaTime;
                float scale = (timer / 1f);
                visualPrefab.transform.localScale = new Vector3(scale, scale, scale);
                yield return null;
            }
        }
    }

    /// <summary>The running scale-up, which ScaleMonsterDown stops.</summary>
    Coroutine scaleUp;
    /// <summary>
    /// Scale is the negated timer, which falls by 2 per second. From 0.1 it stays negative for
    /// about 0.05 seconds, then grows and is clamped to 1, which ends the loop.
    /// </summary>
    IEnumerator ScaleMonsterUp(float timer)
    {
        GameObject prefab = visualPrefab;
        while (prefab.transform.localScale.x < 1)
        {
            timer -= Time.deltaTime * 2;
            float scale = (timer / -1f);
            visualPrefab.transform.localScale = new Vector3(scale, scale, scale);
            prefab = visualPrefab;
            if(prefab.transform.localScale.x > 1)
            {
                visualPrefab.transform.localScale = Vector3.one;
            }
            yield return null;
        }
    }

    public bool isDead()
    {
        if (health <= 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Public and streamed over Photon, so other clients show the sender's boss timer.
    /// </summary>
    public float countDown;
    /// <summary>
    /// With resume false the countdown restarts at maxTime; with true it continues from its current
    /// value. If it runs out while the boss still has health, the stage fails.
    /// </summary>
    IEnumerator BossTimer(bool resume)
    {
        if (resume == false)
        {
            countDown = maxTime;
        }
        
        while (countDown > 0)
        {
            yield return null;
            countDown -= Time.deltaTime;
        }

        // Player has failed the boss stage if he is not dead
        if (!isDead()) {
            FailedBoss();
        }
    }

    /// <summary>
    /// In single player, countDown is zeroed and isBoss cleared before SpawnNewMonster. This keeps
    /// the level from advancing and requests a failed-boss monster with a rematch pending. In
    /// multiplayer a failed boss ends the game and leaves the room.
    /// </summary>
    [PunRPC]
    public void FailedBoss()
    {
        if (GameManager.instance._gameState == GameState.SINGLEPLAYER)
        {
            countDown = 0;
            fightBossWhenPossible = true;
            isBoss = false;
            StartCoroutine(SpawnNewMonster(fightBossWhenPossible, time));
        } else if(GameManager.instance._gameState == GameState.MULTIPLAYER)
        {
            NetworkManager.isGameEnded = true;
            EventManager.TriggerEvent("ResultScreen");
            PhotonNetwork.LeaveRoom();
            PhotonNetwork.Disconnect();
        }
    }

    public void RematchBoss()
    {
        // Requests the next monster with failedBoss false and no transition delay.
        fightBossWhenPossible = false;
        StartCoroutine(SpawnNewMonster(fightBossWhenPossible, 0f));
    }

    void SpawnDmgText(double dmg, bool crit)
    {
        // Taken from the pool under the canvas, then moved to the origin of the damage text
        // anchor.
        GameObject damageText = ObjectPooling.instance.GetObject("Text", canvasTransform);
        damageText.transform.SetParent(textSpawnTransform);
        damageText.transform.localPosition = Vector3.zero;
        if (crit)
        {
            damageText.transform.localScale = Vector3.one * 2f;
            damageText.GetComponent<AnimatedFont>().CritImage.enabled = true;
            Camera.main.GetComponent<cameraShake>().Shake(0.0025f, 0.05f);
        } else
        {
            damageText.GetComponent<AnimatedFont>().CritImage.enabled = false;
        }
        damageText.GetComponent<AnimatedFont>()._text.text = NumberFormatting.formatNumber(dmg);
        damageText.GetComponent<AnimatedFont>()._outlineText.text = NumberFormatting.formatNumber(dmg);
    }

    void ResumeCoolDown()
    {
        if (countDown >= 0)
        {
            StartCoroutine(BossTimer(true));
        }
    }

    public void Reborn()
    {
        // The health SerializeMonster gives: 1.18x per level from level 41 on, and a boss's
        // multiplier.
        health = Math.Ceiling(18.5 * Utils.PowerOf(1.57f, Math.Min(LevelManager.instance.getCurrentLevel, 40)) * Utils.PowerOf(1.18f, Math.Max(LevelManager.instance.getCurrentLevel - 40, 0)));
        if (isBoss)
        {
            health = health * bossMultiplier[(LevelManager.instance.getCurrentLevel - 1) % 5];
        }
        maxHealth = health;
        monsterUI.AdjustHealthBar(health, maxHealth);
    }

}
