/*
 * A serializable pair: a threshold value and whether it applies.
 */
using UnityEngine;
using System;

[System.Serializable]
public class UnlockCondition : System.Object {
    public int unlockValue;
    public bool required;
}
