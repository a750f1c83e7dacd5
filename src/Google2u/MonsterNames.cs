/*
 * Keeps every monster's display name for each language, built once in the static Instance. Callers
 * choose a language through rowIds, and GetRow returns that row. A monster's name then comes from
 * its column, so one position means the same monster in English and in Spanish.
 */
namespace Google2u
{
    /// <summary>
    /// The MonsterNames sheet: one row per language, one column per monster (MonsterData.ID).
    /// </summary>
    public class MonsterNames
    {
        /// <summary>
        /// Each value is also the position of its row in rows below, so both lists must keep the
        /// same order.
        /// </summary>
        public enum rowIds { ID_English, ID_Spanish }

        public static readonly MonsterNames Instance = new MonsterNames();

        /// <summary>
        /// Each row gives its language id and then 60 names in one shared monster order. For
        /// example, position 5 is "Giant Nurago" in English and "Nurago Gigante" in Spanish. Some
        /// names, such as "Nurago", "Medusa" and "Tengu", are the same in both rows, so a name
        /// alone does not show its language. Adding a monster needs a name at the same position in
        /// both rows.
        /// </summary>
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
            new MonsterNamesRow("ID_Spanish", "Nurago", "Abeja de Pradera", "Escarabajo de Pradera", "Polilla Gigante", "Lobo Terrible",
                "Nurago Gigante", "Escorpión", "Gusano de las Dunas", "Cactil", "Gólem de Arena", "Escarabajo Sagrado", "Tiburón de Arena",
                "Koi Gigante", "Concha Antigua", "Rana Concha", "Serpenteante", "Hipopótamo Acorazado", "Dios del Río", "Aracne Gigante",
                "Mímico", "Espectro", "Fuego Fatuo", "Espada y Escudo", "Gólem Antiguo", "Gólem de Hielo", "Limo de Nieve",
                "Pollo Congelado", "Ventisca", "Draco de Hielo", "Rey Yeti", "Llamarada", "Gólem de Lava", "Aleta de Lava",
                "Hongo de Fuego", "Escorpión Ardiente", "Rey del Infierno", "Pudin", "Cocodrilo Vil", "Orcos", "Medusa", "Aligatuga",
                "Pudin Gigante", "Flor", "Mantis Sakura", "Boca de Dragón", "Nasa de Langosta", "Quimeralia", "Flor Mística", "Tanuki",
                "Libélula Gigante", "Escarabajo", "Tengu", "Escarabajo de Bambú", "Tanuki Gigante", "Guerrero Esqueleto",
                "Pollo No Muerto", "Limo No Muerto", "Bestia Demoníaca", "Ojo de la Oscuridad", "Señor Serafín"),
        };

        public MonsterNamesRow GetRow(rowIds id)
        {
            // The cast turns the language id straight into an array index.
            return rows[(int)id];
        }
    }
}
