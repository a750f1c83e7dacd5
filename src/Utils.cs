public static class Utils
{
    /// <summary>
    /// y works as a whole count of factors, so only whole y ≥ 0 gives a true power: PowerOf(2, 3) =
    /// 8.
    /// </summary>
    public static double PowerOf(double x, double y)
    {
        if (y == 0)
            return 1;
        double retvalue = x;
        for (int i = 1; i < y; i++)
        {
            retvalue = retvalue * x;
        }

        return retvalue;
    }

    public static string filePath(string fileName)
    {
        // The separator is added here, so fileName is a bare name inside the data folder.
        return System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, fileName);
    }
}
