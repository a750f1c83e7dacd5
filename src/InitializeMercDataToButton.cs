/*
 * Sets up the mercenary card list and moves unlocked cards to the front. Start gives each child
 * card its index and the matching entry of MercenaryManager.instance.allMercenaries, so child
 * order must match that list. Every enable then waits 0.1 s, finds the Player and reorders the
 * cards. PopOutWindow on a card writes mercData and mercID here, and EquipMerc spawns that
 * selection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InitializeMercDataToButton : MonoBehaviour
{
    Player localPlayer;
    public MercenaryData mercData;
    public int mercID;
    List<Transform> mercOriginalList;

    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            mercID = i;
            transform.GetChild(i).GetComponent<MercEquip>().mercID = i;
            transform.GetChild(i).GetComponent<MercEquip>().mercData = MercenaryManager.instance.allMercenaries[i];

        }

        if (localPlayer == null)
            localPlayer = FindObjectOfType<Player>();
        StartCoroutine(findPlayer());

    }

    void OnEnable()
    {
        StartCoroutine(findPlayer());
    }

    IEnumerator findPlayer()
    {
        yield return new WaitForSeconds(.1f);
        if (localPlayer == null)
            localPlayer = FindObjectOfType<Player>();
        CheckMerc();
    }

    /// <summary>
    /// This function rearranges the list of equipable mercenaries
    /// so that unlocked mercenaries are always the first in the list
    /// </summary>
    void CheckMerc()
    {
        if (localPlayer == null)
            localPlayer = FindObjectOfType<Player>();
        List<Transform> unlockedCards = new List<Transform>();
        // The original child order is captured once, so later reorders never change which card
        // belongs to which unlock index.
        if (mercOriginalList == null)
        {
            mercOriginalList = new List<Transform>();
            foreach (Transform child in transform)
            {
                mercOriginalList.Add(child);
            }
        }
        for (int i = 0; i < localPlayer._newPlayer.unlockStates.mercUnlock.Count; i++)
        {
            if (localPlayer._newPlayer.unlockStates.mercUnlock[i].isUnlocked)
            {
                unlockedCards.Add(mercOriginalList[i]);
            }
        }
        foreach (Transform card in unlockedCards)
        {
            // Each card moved to the front goes before the ones moved earlier, so unlocked cards
            // end up in reverse index order: with 0 and 2 unlocked, the order is 2, 0, then the
            // rest.
            card.SetAsFirstSibling();
        }
    }

    public void EquipMerc()
    {
        localPlayer.SpawnMerc(mercData, mercID);
        if (!TutorialManager.isTutorialThreeEnded)
            EventManager.TriggerEvent("TutorialThreeStep5");
        GetMercDetail getMercDetail = FindObjectOfType<GetMercDetail>();
        if (getMercDetail != null)
            getMercDetail.GetMercDetails();
    }
}
