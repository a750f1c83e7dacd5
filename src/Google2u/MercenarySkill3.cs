namespace Google2u
{
    /// <summary>
    /// The MercenarySkill3 sheet; only its language ids are used.
    /// </summary>
    public class MercenarySkill3
    {
        public enum rowIds { ID_English, ID_Spanish }
    }
}
