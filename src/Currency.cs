/*
 * Enum of three currency kinds, numbered 0 to 2 in order.
 */
using UnityEngine;

public enum Currency
{
    BossCoin,
    Gems,
    Ads
}
