// Stand-in for Google Play Games (GooglePlayGames): activating it changes nothing; the game's calls
// go to the Social stand-in (stubs/UnityEngine/Social.cs).
namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            return Instance;
        }
    }
}
