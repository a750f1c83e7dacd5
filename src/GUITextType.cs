/*
 * Kinds of GUI text; NONE is 0, an unset field's default.
 */
using UnityEngine;

public enum GUITextType
{
    NONE,
    LEVEL,
    MONSTERCOUNT,
    GOLDCOUNT,
    BOSSCOINCOUNT,
    GEMCOUNT
}
