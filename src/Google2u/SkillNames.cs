/*
 * Keeps the six skill names of each language, built once in the static Instance and fetched by
 * language id.
 */
namespace Google2u
{
    /// <summary>
    /// The SkillNames sheet: one row of skill names per language.
    /// </summary>
    public class SkillNames
    {
        public enum rowIds { ID_English, ID_Spanish }

        public static readonly SkillNames Instance = new SkillNames();

        /// <summary>
        /// Both rows set all six fields, so any index from 0 to 5 gives a name. For example, index
        /// 3 is "Dragon's Blood" or "Sangre de Dragón".
        /// </summary>
        readonly SkillNamesRow[] rows =
        {
            new SkillNamesRow { _Cataclysm = "Cataclysm", _SevenSlash = "Seven Slash", _GateofJustice = "Gate of Justice",
                _DragonsBlood = "Dragon's Blood", _FinalJudgement = "Final Judgement", _MidasBlessing = "Midas Blessing" },
            new SkillNamesRow { _Cataclysm = "Cataclismo", _SevenSlash = "Siete Tajos", _GateofJustice = "Puerta de la Justicia",
                _DragonsBlood = "Sangre de Dragón", _FinalJudgement = "Juicio Final", _MidasBlessing = "Bendición de Midas" },
        };

        public SkillNamesRow GetRow(rowIds id)
        {
            return rows[(int)id];
        }
    }
}
