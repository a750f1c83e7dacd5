/*
 * Sorts an equipment list so unlocked slots come first and locked slots hide their contents. The
 * GameObject's name picks which unlock flags apply: "WeaponPanelList" uses the weapon flags and
 * "ArmorPanelList" uses the armor flags; any other name only records the child order. The sort
 * runs after buttons are initialized and again on each "UpdateSortingEquipment" event.
 */
using System.Collections.Generic;
using UnityEngine;

public class EquipmentHandler : MonoBehaviour
{
    private List<Transform> equipmentOriginalList;

    private Player localPlayer
    {
        get
        {
            return FindObjectOfType<Player>();
        }
    }

    private void OnEnable()
    {
        EventManager.StartListening("UpdateSortingEquipment", UpdateSorting);
    }

    private void OnDisable()
    {
        EventManager.StopListening("UpdateSortingEquipment", UpdateSorting);
    }

    /// <summary>
    /// Button i goes to child i, so the list needs at least dataArray.Length children. The weapon
    /// list's panel is already hidden by then, so inactive buttons are searched too.
    /// </summary>
    public void InitalizeEquipmentButtons(EquipmentData[] dataArray, Player player)
    {
        for (int i = 0; i < dataArray.Length; i++)
        {
            transform.GetChild(i).GetComponentInChildren<EquipmentButton>(true).Initalize(dataArray[i], player);
        }

        Check(player);
    }

    public void Check(Player player)
    {
        List<Transform> unlockedSlots = new List<Transform>();

        // Records the child order once, before any reordering, so flag i keeps mapping to the same
        // slot after SetAsFirstSibling has moved slots around. There must be at least as many
        // children as unlock flags.
        if (equipmentOriginalList == null)
        {
            equipmentOriginalList = new List<Transform>();

            foreach (Transform child in transform)
            {
                equipmentOriginalList.Add(child);
            }
        }

        // Both loops always run, but the name checks mean at most one of them changes anything.
        for (int i = 0; i < player._newPlayer.unlockStates._weaponUnlock.Count; i++)
        {

            if (gameObject.name == "WeaponPanelList")
            {
                if (player._newPlayer.unlockStates._weaponUnlock[i])
                {
                    equipmentOriginalList[i].GetComponent<EquimentUISlot>().SetObjectState(true);
                    unlockedSlots.Add(equipmentOriginalList[i]);
                }
                else
                {
                    equipmentOriginalList[i].GetComponent<EquimentUISlot>().SetObjectState(false);
                }
            }
        }

        for (int j = 0; j < player._newPlayer.unlockStates._armorUnlock.Count; j++)
        {

            if (gameObject.name == "ArmorPanelList")
            {
                if (player._newPlayer.unlockStates._armorUnlock[j])
                {
                    equipmentOriginalList[j].GetComponent<EquimentUISlot>().SetObjectState(true);
                    unlockedSlots.Add(equipmentOriginalList[j]);
                }
                else
                {
                    equipmentOriginalList[j].GetComponent<EquimentUISlot>().SetObjectState(false);
                }
            }
        }

        // Each unlocked slot is moved to the front in ascending order, so unlocked slots end up
        // reversed. For example, flags [true, false, true] turn order 0,1,2 into 2,0,1.
        foreach (Transform slot in unlockedSlots)
        {
            slot.SetAsFirstSibling();
        }
    }

    /// <summary>
    /// Does nothing while no Player exists in the scene.
    /// </summary>
    public void UpdateSorting() {
        if (localPlayer == null) {
            return;
        }

        Check(localPlayer);
    }
}
