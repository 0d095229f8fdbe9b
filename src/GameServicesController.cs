/*
 * Connects the game to Google Play Games leaderboards through Unity's Social API. Start activates
 * the platform, and ShowLeaderboards signs the user in when needed. PostScoreToLeaderboard raises
 * Items.HighScore and reports the score only while the user is signed in.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;

public class GameServicesController : MonoBehaviour
{
    private bool isIOSAuthenticated;

    private string leaderBoardNameIOS = "YOUR_IOS_LEADERBOARD_ID";

    private void Start()
    {
        PlayGamesPlatform.Activate();
    }


    private void ProcessIOSAuthentication(bool a_success)
    {
        if (a_success)
        {
            isIOSAuthenticated = true;
        }

        else
        {
            isIOSAuthenticated = false;
        }
    }

    public void ShowLeaderboards()
    {
        if (Social.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_ANDROID_LEADERBOARD_ID");
        }

        else
        {
            // When the user is not signed in, authentication runs first. Only if it succeeds is
            // the stored high score posted and the leaderboard shown; if it fails, nothing opens.
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    PostScoreToLeaderboard(Items.HighScore);
                    PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_ANDROID_LEADERBOARD_ID");
                }
            });
        }
    }




    public static void PostScoreToLeaderboard(int score)
    {
        if (score >= Items.HighScore)
        {
            Items.HighScore = score;
        }

        if (Social.localUser.authenticated)
        {
            Social.ReportScore(score, "YOUR_ANDROID_LEADERBOARD_ID", (bool success) => { });
        }
    }
}
