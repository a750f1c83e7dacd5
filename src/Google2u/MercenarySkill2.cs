namespace Google2u
{
    /// <summary>
    /// The MercenarySkill2 sheet; only its language ids are used.
    /// </summary>
    public class MercenarySkill2
    {
        public enum rowIds { ID_English, ID_Spanish }
    }
}
