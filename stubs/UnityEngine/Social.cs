// Stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms), the front of
// Google Play Games: sign-in succeeds; reported scores and achievements are kept and printed on
// the screen (standard output); the leaderboard and achievements UIs print what is kept.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        string id { get; }
        string userName { get; }
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
        void Authenticate(Action<bool, string> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        /// <summary>Best score per leaderboard id.</summary>
        public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();

        /// <summary>Progress (0-100) per achievement id.</summary>
        public static readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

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
            double kept;
            if (!achievements.TryGetValue(achievementID, out kept) || progress > kept)
            {
                achievements[achievementID] = progress;
            }
            Console.WriteLine("Achievement " + achievementID + " reported");
            if (callback != null)
            {
                callback(true);
            }
        }

        public static void ShowLeaderboardUI()
        {
            ShowLeaderboardUI(null);
        }

        /// <summary>Prints the kept scores, of one board or (null) of all.</summary>
        public static void ShowLeaderboardUI(string board)
        {
            Console.WriteLine("Leaderboard:");
            foreach (KeyValuePair<string, long> pair in scores)
            {
                if (board == null || board == pair.Key)
                {
                    Console.WriteLine("  " + pair.Key + ": " + localUser.userName + " " + pair.Value);
                }
            }
        }

        public static void ShowAchievementsUI()
        {
            Console.WriteLine("Achievements:");
            foreach (KeyValuePair<string, double> pair in achievements)
            {
                Console.WriteLine("  " + pair.Key + ": " + pair.Value + "%");
            }
        }

        class LocalUser : ILocalUser
        {
            public string id { get { return "local"; } }
            public string userName { get { return "Player"; } }
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                if (callback != null)
                {
                    callback(true);
                }
            }

            public void Authenticate(Action<bool, string> callback)
            {
                authenticated = true;
                if (callback != null)
                {
                    callback(true, null);
                }
            }
        }
    }
}
