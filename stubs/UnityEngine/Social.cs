// Stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms), the front of
// Google Play Games: sign-in succeeds; reported scores and achievements are printed on the screen
// (standard output), and the best scores are kept for the leaderboard UI, which prints them.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        string userName { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        /// <summary>Best score per leaderboard id.</summary>
        public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();

        public static ILocalUser localUser { get; } = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            long best;
            if (!scores.TryGetValue(board, out best) || score > best)
            {
                scores[board] = score;
            }
            Console.WriteLine("Score " + score + " reported to " + board);
            if (callback != null)
            {
                callback(true);
            }
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Console.WriteLine("Achievement " + achievementID + " reported");
            if (callback != null)
            {
                callback(true);
            }
        }

        /// <summary>Prints the kept scores.</summary>
        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("Leaderboard:");
            foreach (KeyValuePair<string, long> pair in scores)
            {
                Console.WriteLine("  " + pair.Key + ": " + localUser.userName + " " + pair.Value);
            }
        }

        class LocalUser : ILocalUser
        {
            public string userName { get { return "Player"; } }

            public void Authenticate(Action<bool> callback)
            {
                if (callback != null)
                {
                    callback(true);
                }
            }
        }
    }
}
