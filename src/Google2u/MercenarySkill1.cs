namespace Google2u
{
    /// <summary>
    /// The MercenarySkill1 sheet; only its language ids are used.
    /// </summary>
    public class MercenarySkill1
    {
        public enum rowIds { ID_English, ID_Spanish }
    }
}
