/*
 * Pays gold for time spent away from the game. Losing focus, pausing, quitting, and the SaveGame
 * and Reborn events all make GoToMinimize write a timestamp to GenerationData.dat. Regaining
 * focus, and one call five seconds after Start, make GoToMaximize read it back and measure the
 * absence. An absence of at least five seconds with damaging mercenaries shows a gold button, and
 * ReceiveGold pays through the Player component on the same object.
 */
using UnityEngine;
using System;
using System.IO;

public class PassiveGoldGeneration : MonoBehaviour
{


    private int counterValue,focusCounter,pauseCounter;
    DateTime lastMinimize;
    double minimizedSeconds;
    /// <summary>
    /// While false, GoToMinimize writes the old stamp again instead of a new one, so an unpaid
    /// absence keeps counting from its first start until the gold is collected.
    /// </summary>
    bool receivedGold = true;
    private void OnApplicationPause(bool isGamePause)
    {
        if(isGamePause)
        {
            pauseCounter++;
            GoToMinimize();
        }
    }

    public void OnApplicationQuit()
    {
        GoToMinimize();
    }

    private void OnApplicationFocus(bool isGameFocus)
    {
        if(isGameFocus)
        {
            focusCounter++;
            GoToMaximize();
        }
        else
        {
            GoToMinimize();
        }
    }
    private void Start()
    {
        Application.runInBackground = true;
        Invoke("GoToMaximize",5f);

    }

    public void GoToMinimize()
    {
        if(receivedGold)
        {
            lastMinimize = DateTime.Now;
        }
        using(FileStream fs = File.OpenWrite(Utils.filePath("GenerationData.dat")))
        {
            BinaryWriter save = new BinaryWriter(fs);
            save.Write(lastMinimize.ToBinary());
        }
    }
    
    public void GoToMaximize()
    {
        receivedGold = false;
        if(File.Exists(Utils.filePath("GenerationData.dat")))
        {
            using(FileStream fs = File.OpenRead(Utils.filePath("GenerationData.dat")))
            {
                BinaryReader save = new BinaryReader(fs);
                var value = save.ReadInt64();
               
                // DateTime.Compare is negative when the file's stamp is older than the one in
                // memory; then the absence is neither measured nor paid.
                if(DateTime.Compare(DateTime.FromBinary(value),lastMinimize)>=0)
                {
                    lastMinimize = DateTime.FromBinary(value);
                }
                else
                {
                    Debug.LogError("Compared = "+ DateTime.Compare(DateTime.FromBinary(value),lastMinimize));
                    return;
                }
            }
        }
        else
        {
            // First run with no file: stamps now and returns, so nothing is paid for time before
            // the file existed; nothing is pending, so the next minimize stamps afresh.
            lastMinimize = DateTime.Now;
            receivedGold = true;
            using(FileStream fs = File.OpenWrite(Utils.filePath("GenerationData.dat")))
            {
                BinaryWriter save = new BinaryWriter(fs);
                save.Write(lastMinimize.ToBinary());
            }
            return;
        }
        // Example: stamped at 10:00:00 and back at 10:02:30 gives 150 seconds, past the 5-second
        // threshold below.
        minimizedSeconds = (DateTime.Now - lastMinimize).TotalSeconds;
        counterValue += (int)minimizedSeconds;

        
        // Absences under 5 seconds earn nothing and reopen stamping; longer ones show the button
        // only if the helpers deal damage, and without them earn nothing and reopen stamping too.
        if((int)minimizedSeconds>=5)
        {
            if(merc1Damage()+merc2Damage()!=0)
            {
                EventManager.TriggerEvent("EnableGoldButton");
            }
            else
            {
                receivedGold = true;
            }
        }
        else if((int)minimizedSeconds<5)
        {
            receivedGold = true;
        }
    }

    private void OnEnable()
    {
        EventManager.StartListening("ReceiveGold",ReceiveGold);
        EventManager.StartListening("Reborn",GoToMinimize);
        EventManager.StartListening("SaveGame" , GoToMinimize);
    }

    private void OnDisable()
    {
        EventManager.StopListening("ReceiveGold",ReceiveGold);
        EventManager.StopListening("Reborn",GoToMinimize);
        EventManager.StopListening("SaveGame" , GoToMinimize);
    }

    public void ReceiveGold()
    {
        GivePassiveGold((int)minimizedSeconds);
        EventManager.TriggerEvent("DisableGoldButton");
        receivedGold=true;
    }

    /// <summary>
    /// Pays one monster's gold per second of absence, scaled down when combined mercenary damage
    /// per second is below the monster's max health, with the absence capped at 14400 seconds.
    /// Example: 50 damage per second against 200 health gives 0.25, so 1000 seconds at 10 gold pays
    /// 2500; at 300 damage per second the ratio caps at 1 and pays 10000.
    /// </summary>
    void GivePassiveGold(int seconds)
    {
        double gold = 0;

        if((merc1Damage() + merc2Damage())/ currentMonsterHP() >=1)
        {
            gold = currentMonsterGold() * Mathf.Min(seconds,14400);
        }
        else
        {
            gold = (merc1Damage() + merc2Damage())/ currentMonsterHP() * Mathf.Min(seconds,14400) * currentMonsterGold();
        }
        player()._newPlayer.addGold(gold);
        FindObjectOfType<ReceiveGoldButton>().afkGold.text = "+ "+NumberFormatting.formatNumber(gold);
        Debug.Log("Passive Gold Generated: " + gold);
    }

    /// <summary>
    /// Damage per second is taps per second times per-hit damage; missing data or a missing
    /// Mercenary component makes it 0.
    /// </summary>
    private double merc1Damage()
    {
        double merc1TapPerSec = 0;
        if(player().mercenaryData[0]!=null)
        {
            merc1TapPerSec = player().mercenaryData[0].TapPerSec;
        }
        double merc1Damage = 0;
        if(player().mercenarySpawnPoint[0].GetComponent<Mercenary>() != null)
        {
            merc1Damage = player().mercenarySpawnPoint[0].GetComponent<Mercenary>().getDamage().damage;
        }
        return merc1TapPerSec * merc1Damage;
    }

    private double merc2Damage()
    {
        double merc2TapPerSec = 0;
        if(player().mercenaryData[1]!=null)
        {
            merc2TapPerSec = player().mercenaryData[1].TapPerSec;
        }
        double merc2Damage = 0;
        if(player().mercenarySpawnPoint[1].GetComponent<Mercenary>() != null)
        {
            merc2Damage = player().mercenarySpawnPoint[1].GetComponent<Mercenary>().getDamage().damage;
        }
        return merc2TapPerSec * merc2Damage;
    }
    private double currentMonsterHP()
    {
        // Uses full health, not what the monster has left.
        return FindObjectOfType<Monster>()._maxHealth;
    }

    private double currentMonsterGold()
    {
        return FindObjectOfType<Monster>()._monsterGold;
    }

    private Player player()
    {
        return GetComponent<Player>();
    }

}
