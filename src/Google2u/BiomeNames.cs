namespace Google2u
{
    /// <summary>
    /// The BiomeNames sheet; only its language ids are used.
    /// </summary>
    public class BiomeNames
    {
        public enum rowIds { ID_English, ID_Spanish }
    }
}
