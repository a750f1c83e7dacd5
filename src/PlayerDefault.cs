/*
 * Holds one player's progress and the combat numbers derived from it: currency, profile records,
 * equipment, two mercenary slots, timed buffs and the binary save format. Hit damage starts from a
 * cached total, which is base tap damage plus equipment, merc and reborn bonuses, refreshed by
 * updateTotalDamage. Each hit then applies a crit roll, the dragon buff and the tap effects. Timed
 * effects are coroutines that set a flag for 20 seconds and must be run by a MonoBehaviour.
 * WriteObjectState and ReadObjectState handle the same fields in the same order, starting with
 * unlockStates, and reading ends by recomputing damage.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;

[System.Serializable]
public class PlayerDefault
{

    //Dynamic stats

    #region Boolean stuff

    public bool product1Bought;
    public bool product2Bought;
    public bool product3Bought;
    public bool product4Bought;

    public DateTime _playerFirstTimeLogin;
    /// <summary>
    /// Not written by WriteObjectState, unlike the login date above it.
    /// </summary>
    public bool firstTimeLogin;

    public DateTime _playerRebornDate;


    /// <summary>
    /// Raise boss coin gains in addBossCoin: the first alone doubles them, the second alone triples
    /// them, and both together quadruple them.
    /// </summary>
    public bool bossCoinDropRate1;
    public bool bossCoinDropRate2;


    private int _playerGems;
    public DateTime lastWatchAds;
    public DateTime lastTimeGacha;

    /// <summary>
    /// Crit chance bonuses added by playerCritChance; each is switched on for 20 seconds by its own
    /// coroutine.
    /// </summary>
    public bool isRewardCrit;
    public bool isRewardAdsCrit;

    /// <summary>
    /// Overwritten by every read of playerCritChance, so the loaded value lasts only until that
    /// getter runs.
    /// </summary>
    private float _playerCritChance;

    /// <summary>
    /// Equipment components that the full constructor adds to the weapon and armor sockets; damage,
    /// gold and equip calls all read them.
    /// </summary>
    public Equipment _playerWeapon;
    public Equipment _playerArmor;
    /// <summary>
    /// Mercenary components that already sit on the merc sockets; merc1 and merc2 hold their ids
    /// for saving.
    /// </summary>
    public Mercenary _merc1;
    public Mercenary _merc2;

    /// <summary>
    /// Tap damage multipliers applied in playerTotalDamage: 5x, 2x and 4x, stacking to 40x when all
    /// three are on.
    /// </summary>
    public bool isMultiplyEffect;
    public bool isExplosiveTap;
    public bool isExplosiveTapAds;

    public bool isCritEffect;

    public double tempTotalDamageDealt;
    /// <summary>
    /// Base damage plus bonus damage, before dragon buff, crit and tap effects; only
    /// updateTotalDamage refreshes it.
    /// </summary>
    private double totalDamage;

    /// <summary>
    /// While false, dragonBuffMultipler reads 1; ReadObjectState does not restore this flag.
    /// </summary>
    public bool isDragonBuff;
    private float _dragonBuffMultiplier;
    public bool isMoneyBuff;
    private float _moneyBuffMultiplier;

    /// <summary>
    /// Must be assigned before equipment, damage or save calls; the save data starts with its
    /// state.
    /// </summary>
    public EquipmentUnlock unlockStates;

    public int tempBossCoin;
    #endregion

    //! Stats to save

    #region Different Variables

    // #region appVersion
    private float appVersion = 1.6f;
    // #endregion

    // #region SkinSetting
    public int qualityLevel;
    // #endregion

    // #region merc
    public int merc1 = -1;
    /// <summary>
    /// Slot ids as saved; -1 until SpawnMerc places a merc in that slot.
    /// </summary>
    public int merc2 = -1;
    // #endregion

    // #region Stats For Profile
    private int playerHighestTapLevel;
    /// <summary>
    /// Profile records and totals, written and read in this order inside the save data.
    /// </summary>
    private double playerHighestTapDamage;
    private int playerTotalLevelMercTimes;
    private int playerTotalChestCount;
    private int playerRebornCount;
    private int playerHighestLevel;
    private int playerTotalMonsterKilled;
    private int playerBossMonsterKilled;
    private double playerTotalGold;
    private double playerTotalTaps;
    private int playerTotalCrits;
    private int playerTotalArmor;
    private int playerTotalWeapon;
    public int _playerTotalMerc;
    private double playerTotalPlayTime;
    /// <summary>
    /// The part of this session (Time.time) already added to the saved play time; one value for
    /// the whole run, as Time.time is.
    /// </summary>
    private static float savedSessionTime;
    /// <summary>
    /// Last results of the multiplier and crit getters, kept only so they can be saved.
    /// </summary>
    private float playerDPSMultiplier;
    private float playerTotalCritChance;
    private float playerGoldMultiplier;
    private double playerTotalBossCoin;
    //  #endregion


    // #region SinglePlayer
    private int _playerCurrentTapLevel = 1;
    /// <summary>
    /// Passed to the unlock check in UpdateUnlocks; bonus damage uses playerRebornCount instead.
    /// </summary>
    private int _playerCurrentReborn;
    private double _playerCurrentGold;
    private double _playerBossCoin;
    // #endregion


    // #region Player Stats
    public float _playerCritMultiplier = 2f;
    /// <summary>
    /// Cost of the next tap level, starting at 10; getNextlevelUpCost derives the following one
    /// from it.
    /// </summary>
    private double _playerUpgradeCost = 10;
    // #endregion

    // #region Weapons and armors
    public int currentWeaponID = -1;
    public int currentArmorID = -1;
    // #endregion

    // #region Freebies

    public int tempMinReward = 1;
    public int tempMaxReward = 2;
    
    public int fixLevel = 20;
    public int minReward = 2;
    public int maxReward = 5;
    // #endregion



    public PlayerDefault(MercenaryData mercenary1Data, Transform mercenary1Socket, MercenaryData mercenary2Data, Transform mercenary2Socket, EquipmentData weapon, Transform weaponSocket, EquipmentData armor, Transform armorSocket)
    {

        // GetComponent returns the first Equipment on the socket, so on a socket that already had
        // one, that existing component is the one used.
        weaponSocket.gameObject.AddComponent<Equipment>();
        armorSocket.gameObject.AddComponent<Equipment>();

        _playerWeapon = weaponSocket.gameObject.GetComponent<Equipment>();
        _playerArmor = armorSocket.gameObject.GetComponent<Equipment>();

        // Equipping comes before updateTotalDamage, because base damage reads the weapon's
        // currentEquipment.
        _playerWeapon.EquipItem(weapon, weaponSocket);
        _playerArmor.EquipItem(armor, armorSocket);

        // The merc sockets must already carry a Mercenary component; none is added here.
        _merc1 = mercenary1Socket.gameObject.GetComponent<Mercenary>();
        _merc2 = mercenary2Socket.gameObject.GetComponent<Mercenary>();

        updateTotalDamage();
    }
    #endregion


    /// <summary>
    /// Leaves equipment, mercs and unlockStates unset, so damage, gold and equip members need them
    /// assigned first.
    /// </summary>
    public PlayerDefault()
    {

    }

    // #region Merc Functions

    public void SpawnMerc(MercenaryData merc, Transform mercenary1Socket, Transform mercenary2Socket, int mercID)
    {

        // A merc already held by either slot is ignored here; the other overloads log DupeMerc for
        // it.
        if (merc != _merc1.Merc && merc != _merc2.Merc)
        {

            // If slot 2 holds a merc, slot 1's merc and id move into slot 2 and the new merc takes
            // slot 1. Otherwise the new merc goes straight into slot 2.
            if (_merc2.Merc != null)
            {
                _merc2.SpawnMerc(_merc1.Merc, mercenary2Socket, _merc1.mercID);
                _merc1.SpawnMerc(merc, mercenary1Socket, mercID);

                // The saved ids are copied back from the components after they spawn.
                merc2 = _merc2.mercID;
                merc1 = _merc1.mercID;


            }
            else
            {

                _merc2.SpawnMerc(merc, mercenary2Socket, mercID);
                merc2 = _merc2.mercID;

            }

        }

    }

    /// <summary>
    /// Same placement as the overload above, but the level is passed to both spawned mercs,
    /// including the one moved into slot 2.
    /// </summary>
    public void SpawnMerc(MercenaryData merc, Transform mercenary1Socket, Transform mercenary2Socket, int mercID, int level)
    {

        if (merc != _merc1.Merc && merc != _merc2.Merc)
        {

            if (_merc2.Merc != null)
            {

                _merc2.SpawnMerc(_merc1.Merc, mercenary2Socket, _merc1.mercID, level);
                _merc1.SpawnMerc(merc, mercenary1Socket, mercID, level);

                merc2 = _merc2.mercID;
                merc1 = _merc1.mercID;


            }
            else
            {
                _merc2.SpawnMerc(merc, mercenary2Socket, mercID, level);
                merc2 = _merc2.mercID;
            }
        }
        else
        {
            Debug.LogError("DupeMerc");
        }
    }

    /// <summary>
    /// Same placement as SpawnMerc, but merc1 and merc2 are left unchanged.
    /// </summary>
    public void SpawnMercOnLoad(MercenaryData merc, Transform mercenary1Socket, Transform mercenary2Socket, int mercID)
    {

        if (merc != _merc1.Merc && merc != _merc2.Merc)
        {

            if (_merc2.Merc != null)
            {

                _merc2.SpawnMerc(_merc1.Merc, mercenary2Socket, _merc1.mercID);
                _merc1.SpawnMerc(merc, mercenary1Socket, mercID);

            }
            else
            {
                _merc2.SpawnMerc(merc, mercenary2Socket, mercID);
            }
        }
        else
        {
            Debug.LogError("DupeMerc");
        }
    }

    /// <summary>
    /// Each of the three level methods forwards to its Mercenary call only when the socket's
    /// Mercenary has a Merc set; an empty slot is skipped.
    /// </summary>
    public void LevelMerc(Transform mercenarySocket)
    {

        if (mercenarySocket.GetComponent<Mercenary>().Merc)
        {
            mercenarySocket.GetComponent<Mercenary>().LevelUpMerc();


        }

    }

    public void LevelMerc10(Transform mercenarySocket)
    {

        if (mercenarySocket.GetComponent<Mercenary>().Merc)
        {
            mercenarySocket.GetComponent<Mercenary>().LevelUpMerc10();

        }

    }

    public void LevelMerc100(Transform mercenarySocket)
    {

        if (mercenarySocket.GetComponent<Mercenary>().Merc)
        {
            mercenarySocket.GetComponent<Mercenary>().LevelUpMerc100();


        }
    }



    // #endregion

    // #region Game Stats
    // variable for name.
    public string _playerName
    {
        get
        {
            // A missing or empty name is stored as "Adventurer" on first read, so this getter
            // never returns an empty name.
            if (PlayerPrefs.GetString("playerName").Length == 0)
            {
                PlayerPrefs.SetString("playerName", "Adventurer");
            }
            return PlayerPrefs.GetString("playerName");
        }

        set
        {
            // Writes PlayerPrefs at once; ReadObjectState also sets the name through this setter.
            PlayerPrefs.SetString("playerName", value);
        }
    }

    // for profile
    public int _playerHighestTapLevel
    {
        get
        {
            return playerHighestTapLevel;
        }
        set
        {

            // Record setters keep the maximum: setting 5 while 8 is stored leaves 8.
            if (value > playerHighestTapLevel)
            {
                playerHighestTapLevel = value;
            }

        }
    }

    public double _playerHighestTapDamage
    {
        get
        {

            // Reading raises the record to the current crit-less damage, dragon buff included, so
            // the record only updates when this getter runs.
            if (playerTotalCritLessDamage().damage > playerHighestTapDamage)
            {
                playerHighestTapDamage = playerTotalCritLessDamage().damage;

            }

            return playerHighestTapDamage;
        }

    }

    /// <summary>
    /// Like the other record setters, a lower value is ignored.
    /// </summary>
    public int _playerTotalLevelMercTimes
    {
        get
        {
            return playerTotalLevelMercTimes;
        }
        set
        {
            if (value > playerTotalLevelMercTimes)
            {
                playerTotalLevelMercTimes = value;
            }
        }
    }

    public int _playerTotalChestCount
    {
        get
        {
            return playerTotalChestCount;
        }
        set
        {
            if (value > playerTotalChestCount)
            {
                playerTotalChestCount = value;
            }
        }
    }

    public int _playerRebornCount
    {
        get
        {
            return playerRebornCount;
        }
        set
        {
            // A plain set that can also lower the count; BonusDamage adds base damage times this
            // count / 100.
            playerRebornCount = value;


        }
    }

    public int _playerHighestLevel
    {
        get
        {
            return playerHighestLevel;
        }
        set
        {
            if (value > playerHighestLevel)
            {
                playerHighestLevel = value;
            }
        }
    }

    public int _playerTotalMonsterKilled
    {
        get
        {
            return playerTotalMonsterKilled;
        }
        set
        {
            playerTotalMonsterKilled = value;
        }

    }

    public int _playerBossMonsterKilled
    {
        get
        {
            return playerBossMonsterKilled;
        }
        set
        {
            playerBossMonsterKilled = value;
        }

    }

    public double _playerTotalGold
    {
        get
        {
            return playerTotalGold;
        }
        set
        {
            playerTotalGold = value;
        }
    }

    public double _playerTotalTaps
    {
        get
        {
            return playerTotalTaps;
        }
        set
        {
            playerTotalTaps = value;
        }
    }

    public int _playerTotalCrits
    {
        get
        {
            return playerTotalCrits;
        }
        set
        {
            playerTotalCrits = value;
        }
    }

    public int _playerTotalArmor
    {
        get
        {

            // Recounted from unlockStates on each read; the field that gets saved holds whatever
            // the last read stored.
            playerTotalArmor = unlockStates.ReturnTotalArmorCount();

            return playerTotalArmor;
        }

    }

    public int _playerTotalWeapon
    {
        get
        {

            playerTotalWeapon = unlockStates.ReturnTotalWeaponCount();

            return playerTotalWeapon;

        }

    }

    public double _playerTotalPlayTime
    {
        get
        {
            // Time.time counts seconds since the app started. This adds the part of the session not
            // yet saved to the stored total without changing the stored value.
            float sessionTime = Time.time - savedSessionTime;
            return playerTotalPlayTime + sessionTime;
        }


    }

    public void UpdatePlayerTotalPlayTime()
    {

        // Adds only the session time since the last save, so each part of a session counts once.
        playerTotalPlayTime += Time.time - savedSessionTime;
        savedSessionTime = Time.time;

    }

    public float _playerDPSMultiplier
    {

        get
        {

            // Returns 1 plus the summed fractions, leaving out the reborn bonus that BonusDamage
            // adds. Example: weapon 0.2, armor 0.1, merc ally 0.3 and hero 0 give 1.6. The result
            // is also stored for saving.
            float weaponPercent = _playerWeapon.DamageMultiplier(unlockStates);
            float armorPercent = _playerArmor.DamageMultiplier(unlockStates);

            float mercAllyPercent = 0f;
            float mercHeroPercent = 0f;

            mercAllyPercent += _merc1.getBuffs(Mercenary.BuffTypes.AllyDamageMultiplier);
            mercAllyPercent += _merc2.getBuffs(Mercenary.BuffTypes.AllyDamageMultiplier);

            mercHeroPercent += _merc1.getBuffs(Mercenary.BuffTypes.HeroDamageMutliplier);
            mercHeroPercent += _merc2.getBuffs(Mercenary.BuffTypes.HeroDamageMutliplier);

            float totalPercent = weaponPercent + armorPercent + mercAllyPercent + mercHeroPercent;

            playerDPSMultiplier = 1 + totalPercent;

            return playerDPSMultiplier;

        }

    }

    public float _playerTotalCritChance
    {
        get
        {
            // Merc crit buffs plus the current playerCritChance; stored for saving.
            float totalChance = 0;
            totalChance += _merc1.getBuffs(Mercenary.BuffTypes.CritMultiplier);
            totalChance += _merc2.getBuffs(Mercenary.BuffTypes.CritMultiplier);

            totalChance += playerCritChance;

            playerTotalCritChance = totalChance;
            return playerTotalCritChance;
        }

    }

    public float _playerGoldMultiplier
    {

        get
        {
            float weaponPercent = _playerWeapon.GoldMultiplier(unlockStates);
            float armorPercent = _playerArmor.GoldMultiplier(unlockStates);
            // The merc sum starts at 1, so the result is 1 + weapon + armor + mercs. addGold
            // instead sums the fractions from 0 and adds the base gold separately.
            float mercGoldPercent = 1f;
            mercGoldPercent += _merc1.getBuffs(Mercenary.BuffTypes.GoldMultipler);
            mercGoldPercent += _merc2.getBuffs(Mercenary.BuffTypes.GoldMultipler);

            float totalPercent = weaponPercent + armorPercent + mercGoldPercent;

            playerGoldMultiplier = totalPercent;

            return playerGoldMultiplier;
        }

    }

    public double _playerTotalBossCoin
    {
        get
        {
            return playerTotalBossCoin;
        }
        set
        {
            playerTotalBossCoin = value;
        }
    }
    // #endregion

    // #region Gold and Coin

    public double PlayerCurrentGold
    {
        get
        {
            return _playerCurrentGold;
        }

        set
        {
            _playerCurrentGold = value;
        }
    }

    /// <summary>
    /// Adds the base gold plus a bonus of gold times the summed fractions (weapon, armour, mercs, and
    /// Midas Blessing's while it runs). Example: 100 gold with 0.2 + 0.1 + 0.3 gives 160. Lifetime
    /// gold grows by the same amount.
    /// </summary>
    public void addGold(double gold)
    {

        float mercGoldPercent = 0f;
        mercGoldPercent += _merc1.getBuffs(Mercenary.BuffTypes.GoldMultipler);
        mercGoldPercent += _merc2.getBuffs(Mercenary.BuffTypes.GoldMultipler);

        double bonusGold = gold * _playerWeapon.GoldMultiplier(unlockStates) + gold * _playerArmor.GoldMultiplier(unlockStates) + gold * mercGoldPercent;
        // Only while the money buff runs: with a multiplier of 2, 100 gold adds another 200.
        bonusGold += isMoneyBuff ? gold * moneyBuffMultiplier : 0;

        _playerCurrentGold = _playerCurrentGold + gold + bonusGold;
        _playerTotalGold = _playerTotalGold + gold + bonusGold;

    }

    public double PlayerCurrentBossCoin
    {
        get
        {
            return _playerBossCoin;

        }

        set
        {

            _playerBossCoin = value;

        }

    }

    public void addBossCoin(double coins)
    {

        // Example: 5 coins with both flags set become 20; with only the second flag they become
        // 15.
        if (bossCoinDropRate2 && bossCoinDropRate1)
        {

            coins *= 4;

        }
        else if (bossCoinDropRate1)
        {

            coins *= 2;

        }
        else if (bossCoinDropRate2)
        {
            coins *= 3;

        }

        // Lifetime and current boss coin grow by the same boosted amount.
        _playerTotalBossCoin = _playerTotalBossCoin + coins;
        _playerBossCoin = _playerBossCoin + coins;

    }

    public int playerGems
    {

        get
        {

            return _playerGems;
        }

        set
        {

            _playerGems = value;

        }

    }
    // #endregion

    // #region Dps and Upgrades

    private double _playerBaseDMG
    {

        get
        {
            // Base damage depends on the game state and stays 0 in any other state.
            double baseHitDamage = 0f;

            //handle player dps
            if (GameManager.instance._gameState == GameState.SINGLEPLAYER)
            {
                // Scales with tap level: level 2 gives 2 * Utils.PowerOf(1.1f, 2) * the weapon's
                // increment.
                baseHitDamage = (_playerCurrentTapLevel * Utils.PowerOf(1.1f, _playerCurrentTapLevel) * _playerWeapon.currentEquipment.BaseDamageIncrement);

            }
            else if (GameManager.instance._gameState == GameState.MULTIPLAYER)
            {
                // Multiplayer ignores the tap level: the weapon's increment times 100.
                baseHitDamage = (_playerWeapon.currentEquipment.BaseDamageIncrement * 100);
            }

            return baseHitDamage;
        }


    }



    public double playerBaseDMG
    {

        get
        {

            return _playerBaseDMG;

        }
    }

    public double playerUpgradeCost
    {

        get
        {
            return _playerUpgradeCost;
        }

        set
        {

            _playerUpgradeCost = value;
        }

    }

    public double getNextlevelUpCost()
    {
        // Works out to 1.43c + 10, so a cost of 10 gives about 24.3. It does not store the result,
        // and 1.3f widens to a double slightly below 1.3.
        return ((_playerUpgradeCost + (((_playerUpgradeCost) / 100) * 10)) * 1.3f) + 10;
    }

    /// <summary>
    /// Sums the next `amount` costs, starting with the stored one, as LevelUpTap charges them,
    /// without changing the stored cost. Example from 10 with amount 2: 10 + 24.3 gives 34.3. An
    /// amount of 0 or less returns 0.
    /// </summary>
    public double getNextMultipleLevelUpCost(int amount)
    {
        double upgradeCost = _playerUpgradeCost;
        double totalCost = 0;

        for (int i = 0; i < amount; i++)
        {
            totalCost = totalCost + upgradeCost;

            upgradeCost = ((upgradeCost + (((upgradeCost) / 100) * 10)) * 1.3f) + 10;

        }

        return totalCost;

    }

    #region Handle Player Stats

    public float playerCritChance
    {
        get
        {   

            // Base chance is 0.1, or 0.6 while the crit effect runs; the rewards add 0.2 and 0.5.
            // With all three the chance is 1.3, so every roll crits.
            _playerCritChance = isCritEffect ? 0.6f : 0.1f;

            _playerCritChance += isRewardCrit ? 0.2f : 0f;
            _playerCritChance += isRewardAdsCrit ? 0.5f : 0f;

            return _playerCritChance;
        }
    }

    #region Handle Weapons and Armors

    public void EquipWeapon(EquipmentData data, Transform socket)
    {

        // The weapon and armor feed both base damage and bonus damage, so the cache is refreshed
        // after each equip.
        _playerWeapon.EquipItem(data, socket);

        updateTotalDamage();

    }

    public void EquipArmor(EquipmentData data, Transform socket)
    {

        _playerArmor.EquipItem(data, socket);

        updateTotalDamage();

    }

    public void EquipWeapon(int dataID, Transform socket)
    {

        // dataID indexes the sorted unlock arrays, so it must lie within their bounds.
        _playerWeapon.EquipItem(unlockStates.sortedIDWeaponArray[dataID], socket);

        updateTotalDamage();

    }

    public void EquipArmor(int dataID, Transform socket)
    {

        _playerArmor.EquipItem(unlockStates.sortedIDArmorArray[dataID], socket);

        updateTotalDamage();

    }

    #endregion

    #region Player Upgrade Function


    public void UpgradeEquipment(EquipmentData data)
    {

        // Delegates to unlockStates; totalDamage is not refreshed here.
        unlockStates.upgradeEquipment(data);

    }
    #endregion

    #region Level Handler

    //Return the level based on clicking tap level
    public int playerLevel
    {

        get
        {
            // Setting the level leaves totalDamage as it was until updateTotalDamage runs.
            return _playerCurrentTapLevel;
        }

        set
        {
            _playerCurrentTapLevel = value;
        }




    }

    #endregion 
    #region Handle Damage
    public Damage playerTotalDamage()
    {
        Damage hitDamage;

        float critMultiplier;

        // Each read of playerCritMultiplier rolls a new crit, so it is read once here and the crit
        // flag and the damage agree.
        critMultiplier = playerCritMultiplier;

        //Check if hit is crit,
        //if true, return crit hit
        //else, return normal hit
        if (critMultiplier == 1)
        {

            hitDamage = new Damage(false, (this.totalDamage) * dragonBuffMultipler * critMultiplier);

        }
        else
        {

            hitDamage = new Damage(true, (this.totalDamage) * dragonBuffMultipler * critMultiplier);
            // Each crit hit counts toward the profile's total crits.
            playerTotalCrits++;
        }


        //Apply tap effects
        if (isMultiplyEffect)
        {
            hitDamage.damage = hitDamage.damage * 5;
        }

        if (isExplosiveTap)
        {
            hitDamage.damage = hitDamage.damage * 2;
        }


        if (isExplosiveTapAds)
        {
            hitDamage.damage = hitDamage.damage * 4;
        }

        return hitDamage;
    }

    /// <summary>
    /// PlayerDefault is not a MonoBehaviour, so each of these coroutines must be started through a
    /// MonoBehaviour's StartCoroutine. Each keeps its flag on for 20 seconds of scaled time.
    /// </summary>
    public System.Collections.IEnumerator playerTotalDamageMultiply()
    {
        isMultiplyEffect = true;

        yield return new WaitForSeconds(20);
        isMultiplyEffect = false;

    }
    public System.Collections.IEnumerator playerTotalDamageMultiplyReward()
    {
        isExplosiveTap = true;

        yield return new WaitForSeconds(20);
        isExplosiveTap = false;

    }

    public System.Collections.IEnumerator playerTotalDamageMultiplyAds()
    {
        isExplosiveTapAds = true;

        yield return new WaitForSeconds(20);
        isExplosiveTapAds = false;

    }

    public System.Collections.IEnumerator playerCritMultiply()
    {
        isCritEffect = true;

        yield return new WaitForSeconds(20);
        isCritEffect = false;

    }

    public System.Collections.IEnumerator playerCritRewardMultiply()
    {
        isRewardCrit = true;

        yield return new WaitForSeconds(20);
        isRewardCrit = false;

    }

    public System.Collections.IEnumerator playerCritRewardAdsMultiply()
    {
        isRewardAdsCrit = true;

        yield return new WaitForSeconds(20);
        isRewardAdsCrit = false;

    }

    public Damage playerTotalCritLessDamage()
    {

        // Skips the crit roll and tap effects; the highest tap damage record uses it.
        return new Damage(false, (this.totalDamage) * dragonBuffMultipler);
    }

    public void updateTotalDamage()
    {

        // Must run after any change to tap level, equipment, mercs or reborn count for hits to
        // reflect it.
        totalDamage = _playerBaseDMG + BonusDamage();

    }

    public float dragonBuffMultipler
    {

        get
        {
            // An inactive buff reads 1 whatever value is stored; the setter stores the value even
            // while the buff is off.
            if (isDragonBuff == false)
                return 1;

            return _dragonBuffMultiplier;
        }

        set
        {

            _dragonBuffMultiplier = value;

        }

    }

    float playerCritMultiplier
    {

        get
        {
            // Every read rolls a new crit through isCrit.
            if (isCrit)
            {
                return _playerCritMultiplier;

            }

            else
            {

                return 1f;

            }


        }

        set
        {

            _playerCritMultiplier = value;
        }

    }

    bool isCrit
    {

        get
        {
            
            // Random.Range with floats includes both ends; with a chance of 0.1, rolls below 0.1
            // crit, roughly one hit in ten.
            float roll = UnityEngine.Random.Range(0f, 1f);

            if (roll < playerCritChance)
            {

                return true;

            }
            else
            {

                return false;

            }


        }

    }

    double BonusDamage()
    {

        float weaponPercent = _playerWeapon.DamageMultiplier(unlockStates);
        float armorPercent = _playerArmor.DamageMultiplier(unlockStates);

        float mercAllyPercent = 0f;
        float mercHeroPercent = 0f;

        mercAllyPercent += _merc1.getBuffs(Mercenary.BuffTypes.AllyDamageMultiplier);
        mercAllyPercent += _merc2.getBuffs(Mercenary.BuffTypes.AllyDamageMultiplier);

        mercHeroPercent += _merc1.getBuffs(Mercenary.BuffTypes.HeroDamageMutliplier);
        mercHeroPercent += _merc2.getBuffs(Mercenary.BuffTypes.HeroDamageMutliplier);

        // Base damage times the summed fractions plus reborn count / 100. Example: base 100 with
        // weapon 0.2, armor 0.1, no merc buffs and 5 reborns gives 35, so totalDamage becomes 135.
        return (_playerBaseDMG * weaponPercent)
               + (_playerBaseDMG * armorPercent)
               + (_playerBaseDMG * mercAllyPercent)
               + (_playerBaseDMG * mercHeroPercent)
               + (_playerBaseDMG * (playerRebornCount / 100d));
    }

    public double _BonusDamage
    {
        get
        {
            return BonusDamage();
        }
    }

    public float moneyBuffMultiplier
    {

        get
        {
            // Like dragonBuffMultipler, this reads 1 while the buff is off.
            if (isMoneyBuff == false)
                return 1;

            return _moneyBuffMultiplier;
        }

        set
        {

            _moneyBuffMultiplier = value;

        }

    }
    #endregion

    #endregion



    #region DataHandler

    public void UpdateUnlocks()
    {
        // Unlocks are checked against the current level and _playerCurrentReborn.
        unlockStates.CheckUnlockArmorAndWeapon(LevelManager.instance.currentLevel, _playerCurrentReborn);
    }

    public void WriteObjectState(BinaryWriter binaryWriter)
    {
        // Adds the unsaved part of the session first, so the play time written is current.
        UpdatePlayerTotalPlayTime();

        //Save Profile
        unlockStates.WriteObjectState(binaryWriter);

        // Every field here must keep the order and type that ReadObjectState reads; dates are
        // stored as Int64 through ToBinary.
        binaryWriter.Write(_playerFirstTimeLogin.ToBinary());
        binaryWriter.Write(_playerRebornDate.ToBinary());

        binaryWriter.Write(qualityLevel);

        binaryWriter.Write(playerHighestTapLevel);
        binaryWriter.Write(playerHighestTapDamage);
        binaryWriter.Write(playerTotalLevelMercTimes);
        binaryWriter.Write(playerTotalChestCount);
        binaryWriter.Write(playerRebornCount);

        binaryWriter.Write(playerHighestLevel);
        binaryWriter.Write(playerTotalMonsterKilled);
        binaryWriter.Write(playerBossMonsterKilled);
        binaryWriter.Write(playerTotalGold);
        binaryWriter.Write(playerTotalTaps);
        binaryWriter.Write(playerTotalCrits);
        // Saved as the getters last stored them, not recounted here.
        binaryWriter.Write(playerTotalArmor);
        binaryWriter.Write(playerTotalWeapon);
        binaryWriter.Write(_playerTotalMerc);

        binaryWriter.Write(playerTotalPlayTime);

        // These hold the last getter results, or the loaded values if those getters have not run
        // since.
        binaryWriter.Write(playerDPSMultiplier);
        binaryWriter.Write(playerTotalCritChance);
        binaryWriter.Write(playerGoldMultiplier);

        binaryWriter.Write(playerTotalBossCoin);

        //End of Profile

        //Variables

        binaryWriter.Write(_playerCurrentTapLevel);
        binaryWriter.Write(_playerCurrentReborn);
        binaryWriter.Write(_playerCurrentGold);
        binaryWriter.Write(_playerBossCoin);
        binaryWriter.Write(_playerGems);
        // Saved and loaded, though the next read of playerCritChance recomputes it.
        binaryWriter.Write(_playerCritChance);

        binaryWriter.Write(_dragonBuffMultiplier);
        // Written to keep the layout; ReadObjectState reads these flags and discards them.
        binaryWriter.Write(isDragonBuff);

        binaryWriter.Write(isMoneyBuff);
        binaryWriter.Write(_moneyBuffMultiplier);

        binaryWriter.Write(merc1);
        binaryWriter.Write(merc2);

        binaryWriter.Write(currentWeaponID);
        binaryWriter.Write(currentArmorID);


        binaryWriter.Write(product1Bought);
        binaryWriter.Write(product2Bought);
        binaryWriter.Write(product3Bought);
        binaryWriter.Write(product4Bought);


        binaryWriter.Write(fixLevel);
        binaryWriter.Write(minReward);
        binaryWriter.Write(maxReward);

        binaryWriter.Write(bossCoinDropRate1);
        binaryWriter.Write(bossCoinDropRate2);

        binaryWriter.Write(lastWatchAds.ToBinary());


        binaryWriter.Write(_playerUpgradeCost);

        binaryWriter.Write(lastTimeGacha.ToBinary());

        // Written in both modes, as ReadObjectState always reads it.
        binaryWriter.Write(_playerName);

    }

    /// <summary>
    /// Reads in the same order WriteObjectState writes. unlockStates and the equipment and merc
    /// components must already be set, because updateTotalDamage reads them at the end.
    /// </summary>
    public void ReadObjectState(BinaryReader binaryReader)
    {


        //Read Profile
        unlockStates.ReadObjectState(binaryReader);

        // FromBinary reverses the ToBinary values written by WriteObjectState.
        _playerFirstTimeLogin = DateTime.FromBinary(binaryReader.ReadInt64());
        _playerRebornDate = DateTime.FromBinary(binaryReader.ReadInt64());

        qualityLevel = binaryReader.ReadInt32();

        playerHighestTapLevel = binaryReader.ReadInt32();
        playerHighestTapDamage = binaryReader.ReadDouble();
        playerTotalLevelMercTimes = binaryReader.ReadInt32();
        playerTotalChestCount = binaryReader.ReadInt32();
        playerRebornCount = binaryReader.ReadInt32();

        playerHighestLevel = binaryReader.ReadInt32();
        playerTotalMonsterKilled = binaryReader.ReadInt32();
        playerBossMonsterKilled = binaryReader.ReadInt32();
        playerTotalGold = binaryReader.ReadDouble();
        playerTotalTaps = binaryReader.ReadDouble();
        playerTotalCrits = binaryReader.ReadInt32();
        playerTotalArmor = binaryReader.ReadInt32();
        playerTotalWeapon = binaryReader.ReadInt32();
        _playerTotalMerc = binaryReader.ReadInt32();

        // Replaces the stored play time; savedSessionTime is left as it was.
        playerTotalPlayTime = binaryReader.ReadDouble();

        playerDPSMultiplier = binaryReader.ReadSingle();
        playerTotalCritChance = binaryReader.ReadSingle();
        playerGoldMultiplier = binaryReader.ReadSingle();

        playerTotalBossCoin = binaryReader.ReadDouble();
        //End Read Profile

        //Read Variables

        _playerCurrentTapLevel = binaryReader.ReadInt32();
        _playerCurrentReborn = binaryReader.ReadInt32();
        _playerCurrentGold = binaryReader.ReadDouble();
        _playerBossCoin = binaryReader.ReadDouble();
        _playerGems = binaryReader.ReadInt32();
        _playerCritChance = binaryReader.ReadSingle();

        // isDragonBuff and isMoneyBuff are skipped: the skill coroutine that ends a buff is not
        // saved, so a loaded buff would never end.
        _dragonBuffMultiplier = binaryReader.ReadSingle();
        binaryReader.ReadBoolean();

        binaryReader.ReadBoolean();
        _moneyBuffMultiplier = binaryReader.ReadSingle();

        merc1 = binaryReader.ReadInt32();
        merc2 = binaryReader.ReadInt32();

        currentWeaponID = binaryReader.ReadInt32();
        currentArmorID = binaryReader.ReadInt32();


        product1Bought = binaryReader.ReadBoolean();
        product2Bought = binaryReader.ReadBoolean();
        product3Bought = binaryReader.ReadBoolean();
        product4Bought = binaryReader.ReadBoolean();

        fixLevel = binaryReader.ReadInt32();
        minReward = binaryReader.ReadInt32();
        maxReward = binaryReader.ReadInt32();

        bossCoinDropRate1 = binaryReader.ReadBoolean();
        bossCoinDropRate2 = binaryReader.ReadBoolean();

        lastWatchAds = DateTime.FromBinary(binaryReader.ReadInt64());

        _playerUpgradeCost = binaryReader.ReadDouble();

        lastTimeGacha = DateTime.FromBinary(binaryReader.ReadInt64());

        // Goes through the name setter, so the loaded name is also written to PlayerPrefs.
        _playerName = binaryReader.ReadString();

        // Recomputes the cache now that tap level, reborn count and equipment are loaded.
        updateTotalDamage();

        // Runs last, after qualityLevel has been read.
        QualityLevel.instance.ChangeQualitySetting();

    }

    #endregion

}
