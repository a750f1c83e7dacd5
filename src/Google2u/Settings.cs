namespace Google2u
{
    /// <summary>
    /// The Settings sheet; only its language ids are used.
    /// </summary>
    public class Settings
    {
        public enum rowIds { ID_English, ID_Spanish }
    }
}
