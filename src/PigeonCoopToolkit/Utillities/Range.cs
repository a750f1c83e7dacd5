/*
 * A float interval; WithinRange is inclusive, so Min and Max themselves count as inside.
 */
using UnityEngine;

namespace PigeonCoopToolkit.Utillities
{
    [System.Serializable]
    public class Range
    {
        public float Min;
        public float Max;

        public bool WithinRange(float value)
        {
            return Min <= value && Max >= value;
        }
    }
}
