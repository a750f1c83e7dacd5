/*
 * Keeps the interface words of each language in one row, built once in the static Instance and
 * fetched by language id.
 */
namespace Google2u
{
    /// <summary>
    /// The Misc sheet: one row of interface words per language.
    /// </summary>
    public class Misc
    {
        public enum rowIds { ID_English, ID_Spanish }

        public static readonly Misc Instance = new Misc();

        /// <summary>
        /// Both rows give their language id and then seventeen words, each at the same position in
        /// both languages.
        /// </summary>
        readonly MiscRow[] rows =
        {
            new MiscRow("ID_English", "Damage", "Gems", "Level", "Settings", "Credits", "Weapon", "Unlock Condition", "Reborn", "Gold",
                "Quality", "Armor", "Effect", "Boss Coin", "Current Damage", "Locked", "Leave Boss", "Rematch Boss"),
            new MiscRow("ID_Spanish", "Daño", "Gemas", "Nivel", "Ajustes", "Créditos", "Arma", "Condición de desbloqueo", "Renacer", "Oro",
                "Calidad", "Armadura", "Efecto", "Moneda de jefe", "Daño actual", "Bloqueado", "Dejar al jefe", "Revancha con el jefe"),
        };

        public MiscRow GetRow(rowIds id)
        {
            return rows[(int)id];
        }
    }
}
