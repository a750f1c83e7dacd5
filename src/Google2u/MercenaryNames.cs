namespace Google2u
{
    /// <summary>
    /// The MercenaryNames sheet: one row of mercenary names per language.
    /// </summary>
    public class MercenaryNames
    {
        public enum rowIds { ID_English }

        public static readonly MercenaryNames Instance = new MercenaryNames();

        readonly MercenaryNamesRow[] rows =
        {
            new MercenaryNamesRow("ID_English", "Rookie Knight", "Forest Archer", "Village Brawler", "Apprentice Mage", "Wandering Monk",
                "Goblin Thief", "Shield Maiden", "Frost Witch", "Dwarf Miner", "Desert Nomad", "Pirate Gunner", "Elf Ranger",
                "Holy Cleric", "Berserker", "Dragon Knight", "Storm Sorceress", "Shadow Assassin", "Beast Tamer", "Ghost",
                "Wandering Bard", "Alchemist", "Paladin King", "Samurai Cat", "Archangel", "Lich Lord"),
        };

        public MercenaryNamesRow GetRow(rowIds id)
        {
            return rows[(int)id];
        }
    }
}
