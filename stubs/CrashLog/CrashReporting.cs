// Stand-in for the CrashLog crash reporting library: Init does nothing.
namespace CrashLog
{
    public static class CrashReporting
    {
        public static void Init(string appId, string userId, string userName)
        {
        }
    }
}
