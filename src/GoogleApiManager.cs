using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Google Play Games: signs in at Start, reports achievements and the highest level, and shows the
/// leaderboard when "ShowLeaderBoard" is sent. One lives in the scene.
/// </summary>
public class GoogleApiManager : MonoBehaviour
{
    /// <summary>
    /// Placeholder id of the highest-level leaderboard, like the ids in AchievementGoogleID.
    /// </summary>
    public const string leaderboardID = "LEADERBOARD_HIGHEST_LEVEL_ID";

    void OnEnable()
    {
        EventManager.StartListening("ShowLeaderBoard", ShowLeaderBoard);
    }

    void OnDisable()
    {
        EventManager.StopListening("ShowLeaderBoard", ShowLeaderBoard);
    }

    void Start()
    {
        PlayGamesPlatform.Activate();
        Social.localUser.Authenticate(success => Debug.Log("Google Play sign-in: " + success));
    }

    void ShowLeaderBoard()
    {
        Social.ShowLeaderboardUI();
    }

    /// <summary>
    /// Unlocks the achievement (100 percent progress).
    /// </summary>
    public static void ReportAchievement(string id)
    {
        Social.ReportProgress(id, 100.0, success => { });
    }

    public static void ReportScoreToLeaderBoard(int score)
    {
        Social.ReportScore(score, leaderboardID, success => { });
    }
}
