using System.Reflection;

namespace Google2u
{
    /// <summary>
    /// One mercenary's row of the MercenaryData sheet. _TapPerSec is the time between attacks in
    /// seconds. The buff columns are fractions: D_ from the start, E1_ added from level 300, E2_ from
    /// level 600; Ally and Hero raise damage, Gold the gold gained, Crit the critical chance.
    /// </summary>
    [System.Serializable]
    public class MercenaryDataRow : IGoogle2uRow
    {
        public int _Quality;
        public float _BaseStats, _TapPerSec;
        public float _D_Ally, _D_Gold, _D_Hero, _D_Crit, _E1_Ally, _E1_Gold, _E1_Hero, _E1_Crit, _E2_Ally, _E2_Gold, _E2_Hero, _E2_Crit;

        public string GetStringData(string colID)
        {
            FieldInfo field = GetType().GetField("_" + colID);
            return field == null ? string.Empty : field.GetValue(this).ToString();
        }
    }
}
