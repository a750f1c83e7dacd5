namespace Google2u
{
    /// <summary>
    /// The SkillNames sheet: one row of skill names per language.
    /// </summary>
    public class SkillNames
    {
        public enum rowIds { ID_English }

        public static readonly SkillNames Instance = new SkillNames();

        readonly SkillNamesRow[] rows =
        {
            new SkillNamesRow { _Cataclysm = "Cataclysm", _SevenSlash = "Seven Slash", _GateofJustice = "Gate of Justice",
                _DragonsBlood = "Dragon's Blood", _FinalJudgement = "Final Judgement", _MidasBlessing = "Midas Blessing" },
        };

        public SkillNamesRow GetRow(rowIds id)
        {
            return rows[(int)id];
        }
    }
}
