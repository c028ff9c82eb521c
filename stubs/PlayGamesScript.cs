// Stand-in for the Google Play Games leaderboard (a sign-in service), which can't be had here: it
// only says what score would be posted.
using UnityEngine;

public class PlayGamesScript : MonoBehaviour
{
    public static void AddScoreToLeaderboard(string leaderboardId, long score)
    {
        Debug.Log("leaderboard " + leaderboardId + " would get the score " + score);
    }
}
