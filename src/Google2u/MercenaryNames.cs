/*
 * Keeps each language's mercenary names in one fixed row, built once in the static Instance. A
 * caller picks a language with rowIds, and GetRow hands back that row, whose columns follow the
 * mercenary order.
 */
namespace Google2u
{
    /// <summary>
    /// The MercenaryNames sheet: one row of mercenary names per language.
    /// </summary>
    public class MercenaryNames
    {
        /// <summary>
        /// Each value doubles as the index of its row in rows, so this order must match the order
        /// of the rows below.
        /// </summary>
        public enum rowIds { ID_English, ID_Spanish }

        public static readonly MercenaryNames Instance = new MercenaryNames();

        /// <summary>
        /// Each row gives its language id and then 25 names, M0 through M24, at the same positions
        /// in both languages.
        /// </summary>
        readonly MercenaryNamesRow[] rows =
        {
            new MercenaryNamesRow("ID_English", "Rookie Knight", "Forest Archer", "Village Brawler", "Apprentice Mage", "Wandering Monk",
                "Goblin Thief", "Shield Maiden", "Frost Witch", "Dwarf Miner", "Desert Nomad", "Pirate Gunner", "Elf Ranger",
                "Holy Cleric", "Berserker", "Dragon Knight", "Storm Sorceress", "Shadow Assassin", "Beast Tamer", "Ghost",
                "Wandering Bard", "Alchemist", "Paladin King", "Samurai Cat", "Archangel", "Lich Lord"),
            new MercenaryNamesRow("ID_Spanish", "Caballero Novato", "Arquera del Bosque", "Pendenciero de Aldea", "Mago Aprendiz",
                "Monje Errante", "Ladrón Goblin", "Doncella Escudera", "Bruja de Escarcha", "Minero Enano", "Nómada del Desierto",
                "Artillero Pirata", "Guardabosques Elfo", "Clérigo Sagrado", "Berserker", "Caballero Dragón", "Hechicera de la Tormenta",
                "Asesino de las Sombras", "Domador de Bestias", "Fantasma", "Bardo Errante", "Alquimista", "Rey Paladín", "Gato Samurái",
                "Arcángel", "Señor Liche"),
        };

        public MercenaryNamesRow GetRow(rowIds id)
        {
            // The cast turns the language id into an array index.
            return rows[(int)id];
        }
    }
}
