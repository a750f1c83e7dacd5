namespace Google2u
{
    /// <summary>
    /// The Misc sheet: one row of interface words per language.
    /// </summary>
    public class Misc
    {
        public enum rowIds { ID_English }

        public static readonly Misc Instance = new Misc();

        readonly MiscRow[] rows =
        {
            new MiscRow("ID_English", "Damage", "Gems", "Level", "Settings", "Credits", "Weapon", "Unlock Condition", "Reborn", "Gold",
                "Quality", "Armor", "Effect", "Boss Coin", "Current Damage", "Locked", "Leave Boss", "Rematch Boss"),
        };

        public MiscRow GetRow(rowIds id)
        {
            return rows[(int)id];
        }
    }
}
