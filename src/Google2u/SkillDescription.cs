/*
 * Keeps each skill's description for every language as a text before and a text after a value that
 * is placed between them. The rows are built once in the static Instance, and GetRow returns one
 * by language id.
 */
namespace Google2u
{
    /// <summary>
    /// The SkillDescription sheet: one row of skill texts per language. DragonBlood puts no space
    /// before _DragonsBlood2, so that text is the closing full stop.
    /// </summary>
    public class SkillDescription
    {
        public enum rowIds { ID_English, ID_Spanish }

        public static readonly SkillDescription Instance = new SkillDescription();

        /// <summary>
        /// Each row is filled by an object initializer, so any field left out would stay null.
        /// Every field is set in both rows here.
        /// </summary>
        readonly SkillDescriptionRow[] rows =
        {
            new SkillDescriptionRow
            {
                // For English, Cataclysm reads "...that deals", then the value, then "Base
                // Damage". MidasBlessing ends with "for a while" instead of a damage word. In
                // Spanish the damage skills' second halves start with "del daño base".
                _Cataclysm1 = "Summon Holy Excalibur from heaven that deals", _Cataclysm2 = "Base Damage",
                _SevenSlash1 = "Slash 7 times, each slash dealing", _SevenSlash2 = "Base Damage",
                _GateofJustice1 = "Open a portal of flying swords, each sword dealing", _GateofJustice2 = "Base Damage",
                _DragonsBlood1 = "For a while, Dragon's blood raises your damage to", _DragonsBlood2 = ".",
                _FinalJudgement1 = "Evil cleansing slash that deals", _FinalJudgement2 = "Base Damage",
                _MidasBlessing1 = "A halo of Midas raises the gold you earn by", _MidasBlessing2 = "for a while",
            },
            new SkillDescriptionRow
            {
                _Cataclysm1 = "Invoca la Excalibur sagrada desde el cielo, que inflige", _Cataclysm2 = "del daño base",
                _SevenSlash1 = "Golpea 7 veces; cada tajo inflige", _SevenSlash2 = "del daño base",
                _GateofJustice1 = "Abre un portal de espadas voladoras; cada espada inflige", _GateofJustice2 = "del daño base",
                _DragonsBlood1 = "Durante un tiempo, la sangre de dragón eleva tu daño al", _DragonsBlood2 = ".",
                _FinalJudgement1 = "Tajo purificador del mal que inflige", _FinalJudgement2 = "del daño base",
                _MidasBlessing1 = "Un halo de Midas aumenta el oro que ganas un", _MidasBlessing2 = "durante un tiempo",
            },
        };

        public SkillDescriptionRow GetRow(rowIds id)
        {
            // The cast turns the language id into the array index.
            return rows[(int)id];
        }
    }
}
