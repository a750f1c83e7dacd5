// Stand-in for Google Play Games (GooglePlayGames): activating it changes nothing; every call
// goes to the Social stand-in (stubs/UnityEngine/Social.cs).
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static bool DebugLogEnabled;

        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
        }

        public static PlayGamesPlatform Activate()
        {
            return Instance;
        }

        public ILocalUser localUser { get { return Social.localUser; } }

        public void Authenticate(Action<bool> callback)
        {
            Social.localUser.Authenticate(callback);
        }

        public bool IsAuthenticated()
        {
            return Social.localUser.authenticated;
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Social.ReportScore(score, board, callback);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Social.ReportProgress(achievementID, progress, callback);
        }

        public void ShowLeaderboardUI()
        {
            Social.ShowLeaderboardUI();
        }

        public void ShowLeaderboardUI(string board)
        {
            Social.ShowLeaderboardUI(board);
        }

        public void ShowAchievementsUI()
        {
            Social.ShowAchievementsUI();
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public static readonly PlayGamesClientConfiguration DefaultConfiguration = new PlayGamesClientConfiguration();

        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return DefaultConfiguration;
            }
        }
    }
}
