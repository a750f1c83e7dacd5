/*
 * Eight reward kinds, numbered 0 to 7 in declared order.
 */
using UnityEngine;

public enum RewardType
{
    BossCoin,
    Gold,
    Gem,
    ExplosiveTap,
    CriticalBoost,
    TimeTravel,
    DragonEgg,
    MechaEgg,
}
