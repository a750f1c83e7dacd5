/*
 * Runs one hired fighter on a player. It spawns the fighter's visual from MercenaryData, reads its
 * base damage, attack interval and buff columns from Google2u table rows, and keeps its level and
 * next upgrade cost mirrored into the player's unlock state for mercID. SpawnMerc sets mercID
 * first, because unlockData and everything after it index the unlock list with it;
 * SerializeMercenary then starts the AttackTimer loop. The loop only fires the Attack animation
 * trigger, and damage is applied later when DoDamage is called, as MercenaryAnimation.DoDamage
 * does. Levels 300 and 600 both trigger an evolution visual and unlock the second and third buff
 * tiers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Google2u;

[Serializable]
public class Mercenary : Photon.MonoBehaviour 
{
    public int mercID;
    public GameObject visualMerc;
    /// <summary>
    /// Row key into the Google2u MercenaryData and MercenaryNames tables; set from the data's id in
    /// SerializeMercenary and used by every table lookup here.
    /// </summary>
    public Google2u.MercenaryData.rowIds _mercID;
    public GameObject EvolveEffect;
    public Material material;
    /// <summary>
    /// Remembered by SpawnMerc so ChangeMaterial can respawn the evolved visual at the same place.
    /// </summary>
    Transform socket;
    float BaseDamage= 1;
    /// <summary>
    /// Used as the number of seconds AttackTimer waits between attacks.
    /// </summary>
    float TapPerSec = 1;
    int _currentMercLevel = 1;
    /// <summary>
    /// Cost of the next single level; loaded from unlockData in SerializeMercenary and written back
    /// after each purchase.
    /// </summary>
    double _mercUpgradeCost = 10;
    /// <summary>
    /// Material the visual had before an evolution; null outside one, so ChangeMaterial knows
    /// whether to capture it.
    /// </summary>
    Material originalMaterial;

    MercenarySkillData[] skills = new MercenarySkillData[3];
    Animator animator;
    public MercenaryData Merc;

    Monster _monster;

    public Mercenary(MercenaryData merc, Transform mercSocket, int mercID) {
        SpawnMerc(merc, mercSocket, mercID);
    }

    public MercUnlockData unlockData {
        get {
            // Looked up on every access, so it needs a Player in the parents and a valid mercID;
            // it must not be read after DestoryMerc sets mercID to -1.
            return GetComponentInParent<Player>()._newPlayer.unlockStates.mercUnlock[mercID];
        }
    }

    public string _mercenaryName {
        get {
            // The column index is the mercenary's row id cast to int, read from the English row.
            return MercenaryNames.Instance.GetRow(MercenaryNames.rowIds.ID_English).GetStringDataByIndex((int) _mercID);
        }
    }

    public float _BaseDamage {
        get {
            return BaseDamage;
        }
    }

    public int currentMercLevel {
        get {
            return _currentMercLevel;
        }
    }

    public double mercUpgradeCost {
        get {
            return _mercUpgradeCost;
        }
        set {
            _mercUpgradeCost = value;
        }
    }

    public double getNextlevelUpCost() {
        double _cost = _mercUpgradeCost;


        // Adds 10%, scales by 1.3 and adds 10: a cost of 10 becomes (10 + 1) * 1.3 + 10, about
        // 24.3. The 1.3f is a float widened to double, so results are close to, not exactly, these
        // decimals.
        return (_cost + (_cost/100) * 10) * 1.3f + 10;
    }

    /// <summary>
    /// Sums the next amount costs, starting with the stored one, as LevelUpMerc charges them: from
    /// 100, two levels cost 100 + 153 = 253.
    /// </summary>
    public double getNextMultipleLevelUpCost(int amount) {
        double _cost = _mercUpgradeCost;
        double _newcost = 0;

        for(int i = 0; i < amount; i++) {
            _newcost += _cost;
            _cost = (_cost + (_cost/100) * 10) * 1.3f + 10;
        }

        return _newcost;
    }

    /// <summary>
    /// Stopping coroutines ends both AttackTimer and any running evolution, and with Merc null
    /// getBuffs returns 0, so the cleared slot adds nothing to other mercenaries' bonus.
    /// </summary>
    public void DestoryMerc() {
        StopAllCoroutines();
        if(visualMerc != null)
            Destroy(visualMerc);
        mercID = -1;
        _currentMercLevel = -1;
        Merc = null;
        BaseDamage = 0;
        TapPerSec = 0;
        skills = null;
        animator = null;
        _mercUpgradeCost = 0f;
    }

    public enum BuffTypes {
        GoldMultipler, // Gold output
        AllyDamageMultiplier, // Ally Damaga (STACKABLE)
        HeroDamageMutliplier, // Use for Hero/Player
        CritMultiplier
    }

    Player localPlayer {
        get {
            return GetComponentInParent<Player>();
        }
    }

    /// <summary>
    /// Buys one level if gold covers the stored cost; the new level and next cost are copied into
    /// unlockData because SpawnMerc reloads both from there.
    /// </summary>
    public void LevelUpMerc() {
        if(localPlayer._newPlayer.PlayerCurrentGold >= _mercUpgradeCost) {
            unlockData.mercLevel = ++_currentMercLevel;
            localPlayer._newPlayer.PlayerCurrentGold -= _mercUpgradeCost;
            localPlayer._newPlayer._playerTotalLevelMercTimes++;
            _mercUpgradeCost = getNextlevelUpCost();
            unlockData.mercUpgradeCost = _mercUpgradeCost;
            
            //Change Pref of level after upgrade 300 / 600
            UpdateVisuals();
        }
    }

    void UpdateVisuals() {
       
        // Only the exact levels 300 and 600 evolve, so a multi-level purchase that passes one
        // triggers it once, on the step that lands there.
        if(currentMercLevel == 300 || currentMercLevel == 600) {
            // StopCoroutine with a fresh enumerator does not stop the running one; the restored
            // originalMaterial covers a restart during a change.
            StopCoroutine(ChangeMaterial());
            if(originalMaterial != null)
                visualMerc.GetComponentInChildren<SkinnedMeshRenderer>().material = originalMaterial;
            StartCoroutine(ChangeMaterial());
        }
    }

    /// <summary>
    /// Captures the current material once, shows the effect and evolve material, then after 3
    /// seconds replaces the visual with one spawned for the new level; the animator is refetched
    /// because the old visual was destroyed. After 2 more seconds the effect hides and
    /// originalMaterial clears so the next evolution captures afresh.
    /// </summary>
    IEnumerator ChangeMaterial() {

        if(originalMaterial == null)
            originalMaterial = visualMerc.GetComponentInChildren<SkinnedMeshRenderer>().material;

        EvolveEffect.SetActive(true);
        visualMerc.GetComponentInChildren<SkinnedMeshRenderer>().material = material;

        AudioManager.instance.PlayMiscSound("evolution");

        yield return new WaitForSeconds (3f);

        Destroy(visualMerc);
        visualMerc = Merc.SpawnVisual(socket, unlockData.mercLevel);
        animator = visualMerc.GetComponent<Animator>();

        visualMerc.GetComponentInChildren<SkinnedMeshRenderer>().material = originalMaterial;
        yield return new WaitForSeconds(2f);
        
        EvolveEffect.SetActive(false);
        originalMaterial = null;
    }    

    /// <summary>
    /// The upfront check uses the summed price of all ten levels, so the loop runs only when all
    /// ten are affordable together; each LevelUpMerc still rechecks gold and advances the cost in
    /// turn.
    /// </summary>
    public void LevelUpMerc10() {
        if(getNextMultipleLevelUpCost(10) <= localPlayer._newPlayer.PlayerCurrentGold) {
            for(int i = 0; i < 10; i++) 
                LevelUpMerc();
        }
    }

    /// <summary>
    /// Same as LevelUpMerc10 with a hundred levels.
    /// </summary>
    public void LevelUpMerc100() {
        if(getNextMultipleLevelUpCost(100) <= localPlayer._newPlayer.PlayerCurrentGold) {
            for(int i = 0; i < 100; i++) 
                LevelUpMerc();
        }
    }

    Monster monster {
        get {
            // Unity's overloaded == treats a destroyed Monster as null, so the cache is refilled
            // after the monster is replaced.
            if(_monster == null) {
                _monster = FindObjectOfType<Monster>();
            }
            return _monster;
        }
    }
    
    /// <summary>
    /// Coroutines stop and the old visual goes before the new one spawns, and mercID is set before
    /// unlockData is read. A null newMerc leaves the slot unchanged.
    /// </summary>
    public void SpawnMerc(MercenaryData newMerc, Transform mercSocket, int id)
    {
        if(newMerc == null)
            return;
        StopAllCoroutines();
        if(visualMerc != null)
            Destroy(visualMerc);
        mercID = id;
        // The level comes from the saved unlock state, not from the data.
        _currentMercLevel = unlockData.mercLevel;
        Merc = newMerc;
        visualMerc = Merc.SpawnVisual(mercSocket, unlockData.mercLevel);
   
        SerializeMercenary(newMerc);

        socket = mercSocket;
        
        localPlayer._newPlayer.updateTotalDamage();
    }

    /// <summary>
    /// Same as the other overload, except the visual is spawned for the passed level while the
    /// stored level still comes from unlockData.
    /// </summary>
    public void SpawnMerc(MercenaryData newMerc, Transform mercSocket, int id, int level) {
        if(newMerc == null)
            return;
        StopAllCoroutines();
        if(visualMerc != null)
            Destroy(visualMerc);
        mercID = id;
        _currentMercLevel = unlockData.mercLevel; 
        Merc = newMerc;
        visualMerc = Merc.SpawnVisual(mercSocket, level);
   
        SerializeMercenary(newMerc);

        socket = mercSocket;
        
        localPlayer._newPlayer.updateTotalDamage();
    }

    /// <summary>
    /// Must run after visualMerc is set, because the animator is taken from it. It starts
    /// AttackTimer, which is why both SpawnMerc overloads stop coroutines first so only one timer
    /// runs.
    /// </summary>
    public void SerializeMercenary(MercenaryData newMercenary) {
        _mercID = newMercenary.id;
        BaseDamage = Google2u.MercenaryData.Instance.GetRow(_mercID)._BaseStats;
        TapPerSec = Google2u.MercenaryData.Instance.GetRow(_mercID)._TapPerSec;
        skills = newMercenary.Skills;
        
        if(GameManager.instance._gameState == GameState.MULTIPLAYER) {
            Merc = newMercenary;
            // In multiplayer the visual is taken from this object's second child instead.
            visualMerc = transform.GetChild(1).gameObject;
        }
        
        animator = visualMerc.GetComponent<Animator>();
        _mercUpgradeCost = unlockData.mercUpgradeCost;
        StartCoroutine(AttackTimer());
    }


    IEnumerator AttackTimer()
    {
        // A random 0 to 1 second start offset keeps mercenaries from attacking in step.
        float time = UnityEngine.Random.Range(0f, 1f);
        yield return new WaitForSeconds(time);
        while (true) {
            if(GameManager.instance._gameState == GameState.SINGLEPLAYER)
                Attack();
            else if(localPlayer.GetComponent<PhotonView>().isMine && GameManager.instance._gameState == GameState.MULTIPLAYER) {
                GetComponent<PhotonView>().RPC("Attack", PhotonTargets.All);
            }

            yield return new WaitForSeconds(TapPerSec);
        }
    }

    /// <summary>
    /// Only plays the attack animation; it is skipped with no monster, a dead monster, or when the
    /// player can't tap.
    /// </summary>
    [PunRPC]
    private void Attack()
    {
        if(FindObjectOfType<Monster>() == null)
            return;

        if(monster.isDead())
            return;

        if(!localPlayer.canTap)
            return;

        if(animator != null)
            animator.SetTrigger("Attack");
    }

    public void DoDamage() {
        // Every client plays the RPC attack, but only the owner or a single player applies the
        // hit, so damage isn't counted once per client.
        if(localPlayer.GetComponent<PhotonView>().isMine || GameManager.instance._gameState == GameState.SINGLEPLAYER) {
            monster.DetectHit(getDamage());
            AudioManager.instance.MonsterGetHit(false);
        }
    }

    public double tapDamage {
        get {
           
            // The same level-based formula getDamage uses in single player, without the stack and
            // bonus terms.
            return (currentMercLevel * Utils.PowerOf(1.1f, currentMercLevel)) * BaseDamage;
        }
    }
    
    public Damage getDamage()
    {
        double damageDone = 0;
        
        if(GameManager.instance._gameState == GameState.SINGLEPLAYER) {
           
            damageDone = (currentMercLevel * Utils.PowerOf(1.1f, currentMercLevel)) * BaseDamage;
            // Each stack beyond the first adds 10% of the base: 200 with a stack count of 3 gains
            // 20 * 2 = 40, giving 240; a bonus multiplier of 0.5 then adds 120, giving 360.
            damageDone += (damageDone/10) * (localPlayer._newPlayer.unlockStates.mercUnlock[mercID].mercStackCount - 1.0f);
            damageDone += (damageDone * BonusDamageMultiplier());
            
        }
        else if(GameManager.instance._gameState == GameState.MULTIPLAYER) {
            // Multiplayer damage ignores level: a flat 100 times BaseDamage.
            damageDone = BaseDamage * 100;
            damageDone += (damageDone/10) * (localPlayer._newPlayer.unlockStates.mercUnlock[mercID].mercStackCount - 1.0f);
            damageDone += (damageDone * BonusDamageMultiplier());

            if(localPlayer.GetComponent<PhotonView>().isMine) {
                localPlayer._newPlayer.tempTotalDamageDealt += damageDone;
            }

            
        }
        
        return new Damage(false, damageDone);
    }


    public float BonusDamageMultiplier ()
    {
        float buff = 0;

        // Sums the ally buff of every Mercenary in the scene, this one included; cleared slots
        // contribute 0.
        Mercenary[] mercenaries = FindObjectsOfType<Mercenary>();
        foreach (var item in mercenaries)
        {
           buff += item.getBuffs(BuffTypes.AllyDamageMultiplier);
        }

        return buff;
    }

    public float getBuffs(BuffTypes buff)
    {
       
        float bonusMultplier = 0;
        if(Merc == null)
            return bonusMultplier;

         
        // Tiers add up by skill count: one uses the D column, two adds E1, three adds E2. The sum
        // is then raised by 10% per stack: 0.2 with a stack count of 2 gives 0.2 + 0.2 * 0.2 =
        // 0.24.
        switch (countOfUnlockedSkills()) {
            case 1:
                if (buff == BuffTypes.AllyDamageMultiplier) {
                    bonusMultplier += Google2u.MercenaryData.Instance.GetRow(_mercID)._D_Ally;
                    return bonusMultplier + (unlockData.mercStackCount * 0.1f) * bonusMultplier;
                }
                else if(buff == BuffTypes.GoldMultipler) {
                    bonusMultplier += Google2u.MercenaryData.Instance.GetRow(_mercID)._D_Gold;
                    return bonusMultplier + (unlockData.mercStackCount * 0.1f) * bonusMultplier;
                }
                else if(buff == BuffTypes.HeroDamageMutliplier) {
                    bonusMultplier += Google2u.MercenaryData.Instance.GetRow(_mercID)._D_Hero;
                    return bonusMultplier + (unlockData.mercStackCount * 0.1f) * bonusMultplier;
                }
                else if (buff == BuffTypes.CritMultiplier) {
                    bonusMultplier += Google2u.MercenaryData.Instance.GetRow(_mercID)._D_Crit;
                    return bonusMultplier + (unlockData.mercStackCount * 0.1f) * bonusMultplier;
                }
                break;
            case 2:
                if (buff == BuffTypes.AllyDamageMultiplier) {
                    bonusMultplier += Google2u.MercenaryData.Instance.GetRow(_mercID)._D_Ally;
                    bonusMultplier += Google2u.MercenaryData.Instance.GetRow(_mercID)._E1_Ally;
                    return bonusMultplier + (unlockData.mercStackCount * 0.1f) * bonusMultplier;
                }
                else if(buff == BuffTypes.GoldMultipler) {
                    bonusMultplier += Google2u.MercenaryData.Instance.GetRow(_mercID)._D_Gold;
                    bonusMultplier += Google2u.MercenaryData.Instance.GetRow(_mercID)._E1_Gold;
                    return bonusMultplier + (unlockData.mercStackCount * 0.1f) * bonusMultplier;
                }
                else if(buff == BuffTypes.HeroDamageMutliplier) {
                    bonusMultplier += Google2u.MercenaryData.Instance.GetRow(_mercID)._D_Hero;
                    bonusMultplier += Google2u.MercenaryData.Instance.GetRow(_mercID)._E1_Hero;
                    return bonusMultplier + (unlockData.mercStackCount * 0.1f) * bonusMultplier;
                }
                else if (buff == BuffTypes.CritMultiplier) {
                    bonusMultplier += Google2u.MercenaryData.Instance.GetRow(_mercID)._D_Crit;
                    bonusMultplier += Google2u.MercenaryData.Instance.GetRow(_mercID)._E1_Crit;
                    return bonusMultplier + (unlockData.mercStackCount * 0.1f) * bonusMultplier;
                }
                break;
            case 3:
                if (buff == BuffTypes.AllyDamageMultiplier) {
                    bonusMultplier += Google2u.MercenaryData.Instance.GetRow(_mercID)._D_Ally;
                    bonusMultplier += Google2u.MercenaryData.Instance.GetRow(_mercID)._E1_Ally;
                    bonusMultplier += Google2u.MercenaryData.Instance.GetRow(_mercID)._E2_Ally;
                    return bonusMultplier + (unlockData.mercStackCount * 0.1f) * bonusMultplier;
                }
                else if(buff == BuffTypes.GoldMultipler) {
                    bonusMultplier += Google2u.MercenaryData.Instance.GetRow(_mercID)._D_Gold;
                    bonusMultplier += Google2u.MercenaryData.Instance.GetRow(_mercID)._E1_Gold;
                    bonusMultplier += Google2u.MercenaryData.Instance.GetRow(_mercID)._E2_Gold;
                    return bonusMultplier + (unlockData.mercStackCount * 0.1f) * bonusMultplier;
                }
                else if(buff == BuffTypes.HeroDamageMutliplier) {
                    bonusMultplier += Google2u.MercenaryData.Instance.GetRow(_mercID)._D_Hero;
                    bonusMultplier += Google2u.MercenaryData.Instance.GetRow(_mercID)._E1_Hero;
                    bonusMultplier += Google2u.MercenaryData.Instance.GetRow(_mercID)._E2_Hero;
                    return bonusMultplier + (unlockData.mercStackCount * 0.1f) * bonusMultplier;
                }
                else if (buff == BuffTypes.CritMultiplier) {
                    bonusMultplier += Google2u.MercenaryData.Instance.GetRow(_mercID)._D_Crit;
                    bonusMultplier += Google2u.MercenaryData.Instance.GetRow(_mercID)._E1_Crit;
                    bonusMultplier += Google2u.MercenaryData.Instance.GetRow(_mercID)._E2_Crit;
                    return bonusMultplier + (unlockData.mercStackCount * 0.1f) * bonusMultplier;
                }
                break;
        }

        // Reached only for a buff value outside the four enum members, since countOfUnlockedSkills
        // returns 1 to 3.
        return bonusMultplier;
    }

    /// <summary>
    /// One tier by default, a second from level 300 and a third from 600, the same levels that
    /// trigger evolution.
    /// </summary>
    int countOfUnlockedSkills() {
        int _count = 1;
        if(currentMercLevel >= 300)
            _count++;
        if(currentMercLevel >= 600)
            _count++;
        
        return _count;
    }
}
