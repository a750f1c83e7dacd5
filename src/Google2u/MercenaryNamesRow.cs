namespace Google2u
{
    /// <summary>
    /// One language's row of the MercenaryNames sheet: a column per mercenary, named and ordered as
    /// Google2u.MercenaryData.rowIds (M0, M1, ...).
    /// </summary>
    [System.Serializable]
    public class MercenaryNamesRow : IGoogle2uRow
    {
        public string[] _Names;

        public MercenaryNamesRow(string __LanguageID, params string[] __Names)
        {
            _Names = __Names;
        }

        /// <summary>
        /// The name of mercenary (int)rowIds; any other index gives an empty string.
        /// </summary>
        public string GetStringDataByIndex(int index)
        {
            return index >= 0 && index < _Names.Length ? _Names[index] : string.Empty;
        }

        public string GetStringData(string colID)
        {
            MercenaryData.rowIds id;
            return System.Enum.TryParse(colID, out id) ? GetStringDataByIndex((int)id) : string.Empty;
        }
    }
}
