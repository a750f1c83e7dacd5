using System.Reflection;

namespace Google2u
{
    /// <summary>
    /// One language's row of the SkillDescription sheet: each skill's text before (1) and after (2)
    /// the percentage its skill class puts between them.
    /// </summary>
    [System.Serializable]
    public class SkillDescriptionRow : IGoogle2uRow
    {
        public string _Cataclysm1, _Cataclysm2, _SevenSlash1, _SevenSlash2, _GateofJustice1, _GateofJustice2;
        public string _DragonsBlood1, _DragonsBlood2, _FinalJudgement1, _FinalJudgement2, _MidasBlessing1, _MidasBlessing2;

        public string GetStringData(string colID)
        {
            FieldInfo field = GetType().GetField("_" + colID);
            return field == null ? string.Empty : (string)field.GetValue(this);
        }
    }
}
