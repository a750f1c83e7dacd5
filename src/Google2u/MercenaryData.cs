namespace Google2u
{
    /// <summary>
    /// The MercenaryData sheet: one row per mercenary, M0 to M24, the order of the MercenaryData
    /// assets' id and of the MercenaryNames columns. Each mercenary's three buff tiers raise one
    /// kind, Ally, Gold, Hero and Crit in turn, by 1, 2 and 3 percent per quality point.
    /// </summary>
    public class MercenaryData
    {
        public enum rowIds { M0, M1, M2, M3, M4, M5, M6, M7, M8, M9, M10, M11, M12, M13, M14, M15, M16, M17, M18, M19, M20, M21, M22, M23, M24 }

        public static readonly MercenaryData Instance = new MercenaryData();

        readonly MercenaryDataRow[] rows = new MercenaryDataRow[25];

        MercenaryData()
        {
            float[,] sheet =
            {
                // Quality, BaseStats, TapPerSec, D_ Ally Gold Hero Crit, E1_ Ally Gold Hero Crit, E2_ Ally Gold Hero Crit
                { 1, 1, 1.5f, .01f, 0, 0, 0, .02f, 0, 0, 0, .03f, 0, 0, 0 }, // M0
                { 1, 1.2f, 1.2f, 0, .01f, 0, 0, 0, .02f, 0, 0, 0, .03f, 0, 0 }, // M1
                { 1, 1.1f, 1.8f, 0, 0, .01f, 0, 0, 0, .02f, 0, 0, 0, .03f, 0 }, // M2
                { 1, 1.4f, 2, 0, 0, 0, .01f, 0, 0, 0, .02f, 0, 0, 0, .03f }, // M3
                { 1, 1.3f, 1.4f, .01f, 0, 0, 0, .02f, 0, 0, 0, .03f, 0, 0, 0 }, // M4
                { 1, 1.5f, 1, 0, .01f, 0, 0, 0, .02f, 0, 0, 0, .03f, 0, 0 }, // M5
                { 2, 2, 1.6f, 0, 0, .02f, 0, 0, 0, .04f, 0, 0, 0, .06f, 0 }, // M6
                { 2, 2.5f, 1.8f, 0, 0, 0, .02f, 0, 0, 0, .04f, 0, 0, 0, .06f }, // M7
                { 2, 2.2f, 2, .02f, 0, 0, 0, .04f, 0, 0, 0, .06f, 0, 0, 0 }, // M8
                { 2, 2.8f, 1.4f, 0, .02f, 0, 0, 0, .04f, 0, 0, 0, .06f, 0, 0 }, // M9
                { 2, 2.4f, 1.2f, 0, 0, .02f, 0, 0, 0, .04f, 0, 0, 0, .06f, 0 }, // M10
                { 2, 3, 1, 0, 0, 0, .02f, 0, 0, 0, .04f, 0, 0, 0, .06f }, // M11
                { 3, 5, 1.5f, .03f, 0, 0, 0, .06f, 0, 0, 0, .09f, 0, 0, 0 }, // M12
                { 3, 5.5f, 1.3f, 0, .03f, 0, 0, 0, .06f, 0, 0, 0, .09f, 0, 0 }, // M13
                { 4, 10, 1.6f, 0, 0, .04f, 0, 0, 0, .08f, 0, 0, 0, .12f, 0 }, // M14
                { 4, 11, 1.8f, 0, 0, 0, .04f, 0, 0, 0, .08f, 0, 0, 0, .12f }, // M15
                { 4, 12, 1, .04f, 0, 0, 0, .08f, 0, 0, 0, .12f, 0, 0, 0 }, // M16
                { 3, 6, 1.4f, 0, .03f, 0, 0, 0, .06f, 0, 0, 0, .09f, 0, 0 }, // M17
                { 4, 11.5f, 1.2f, 0, 0, .04f, 0, 0, 0, .08f, 0, 0, 0, .12f, 0 }, // M18
                { 3, 5.8f, 1.6f, 0, 0, 0, .03f, 0, 0, 0, .06f, 0, 0, 0, .09f }, // M19
                { 3, 6.2f, 1.8f, .03f, 0, 0, 0, .06f, 0, 0, 0, .09f, 0, 0, 0 }, // M20
                { 5, 20, 1.5f, 0, .05f, 0, 0, 0, .1f, 0, 0, 0, .15f, 0, 0 }, // M21
                { 5, 22, 1.2f, 0, 0, .05f, 0, 0, 0, .1f, 0, 0, 0, .15f, 0 }, // M22
                { 5, 24, 1.6f, 0, 0, 0, .05f, 0, 0, 0, .1f, 0, 0, 0, .15f }, // M23
                { 5, 25, 2, .05f, 0, 0, 0, .1f, 0, 0, 0, .15f, 0, 0, 0 }, // M24
            };
            for (int i = 0; i < rows.Length; i++)
            {
                rows[i] = new MercenaryDataRow
                {
                    _Quality = (int)sheet[i, 0], _BaseStats = sheet[i, 1], _TapPerSec = sheet[i, 2],
                    _D_Ally = sheet[i, 3], _D_Gold = sheet[i, 4], _D_Hero = sheet[i, 5], _D_Crit = sheet[i, 6],
                    _E1_Ally = sheet[i, 7], _E1_Gold = sheet[i, 8], _E1_Hero = sheet[i, 9], _E1_Crit = sheet[i, 10],
                    _E2_Ally = sheet[i, 11], _E2_Gold = sheet[i, 12], _E2_Hero = sheet[i, 13], _E2_Crit = sheet[i, 14],
                };
            }
        }

        public MercenaryDataRow GetRow(rowIds id)
        {
            return rows[(int)id];
        }
    }
}
