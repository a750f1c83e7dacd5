using System.Reflection;

namespace Google2u
{
    /// <summary>
    /// One language's row of the SkillNames sheet: a column per skill, in the skills' skillID order.
    /// </summary>
    [System.Serializable]
    public class SkillNamesRow : IGoogle2uRow
    {
        public string _Cataclysm, _SevenSlash, _GateofJustice, _DragonsBlood, _FinalJudgement, _MidasBlessing;

        /// <summary>
        /// 0 = Cataclysm through 5 = MidasBlessing; any other index gives an empty string.
        /// </summary>
        public string GetStringDataByIndex(int index)
        {
            string[] cells = { _Cataclysm, _SevenSlash, _GateofJustice, _DragonsBlood, _FinalJudgement, _MidasBlessing };
            return index >= 0 && index < cells.Length ? cells[index] : string.Empty;
        }

        public string GetStringData(string colID)
        {
            FieldInfo field = GetType().GetField("_" + colID);
            return field == null ? string.Empty : (string)field.GetValue(this);
        }
    }
}
