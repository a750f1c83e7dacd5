namespace Google2u
{
    /// <summary>
    /// The MonsterNames sheet: one row per language, one column per monster (MonsterData.ID).
    /// </summary>
    public class MonsterNames
    {
        public enum rowIds { ID_English }

        public static readonly MonsterNames Instance = new MonsterNames();

        readonly MonsterNamesRow[] rows =
        {
            new MonsterNamesRow("ID_English", "Nurago", "Grassland Bee", "Grassland Beetle", "Giant Moth", "Dire Wolf", "Giant Nurago",
                "Scorpion", "Dune Worm", "Cactile", "Sand Golem", "Scarab", "Sand Shark", "Giant Koi", "Ancient Shell", "Shell Frog",
                "Slither", "Armored Hippo", "River God", "Giant Arachne", "Mimic", "Wraith", "Wisp", "Sword and Shield",
                "Ancient Golem", "Ice Golem", "Snowslime", "Frozen Chicken", "Blizzard", "Ice Drake", "Yeti King", "Blaze",
                "Lava Golem", "Lava Fin", "Fire Shroom", "Blazing Scorpion", "Inferno King", "Pudding", "Vile Croc", "Orcs",
                "Medusa", "Alligatoise", "Giant Pudding", "Blossom", "Sakura Mantis", "Snapdragon", "Lobster Pot", "Chimeralia",
                "Mystic Bloom", "Tanuki", "Giant Dragonfly", "Beetle", "Tengu", "Bamboo Beetle", "Giant Tanuki", "Skeleton Warrior",
                "Undead Chicken", "Undead Slime", "Demonic Beast", "Eye of Darkness", "Seraphim Overlord"),
        };

        public MonsterNamesRow GetRow(rowIds id)
        {
            return rows[(int)id];
        }
    }
}
