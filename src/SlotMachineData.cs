/*
 * Slot machine asset holding the currency and cost for one play, plus a list of mercenaries.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public class SlotMachineData : ScriptableObject {

    public string mercenaryName = "Slot Machine 1";

    public Currency currency;
    public int costToPlay;
    public List<MercenaryData> mercList;
    
}
