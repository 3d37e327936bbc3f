using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Signs in to Play Games at start, posts scores to the leaderboard and unlocks achievements.
/// </summary>
public class GPGController : MonoBehaviour
{
    // In the order GPGSIds declares them; GameController unlocks them by index.
    static readonly string[] achievements =
    {
        GPGSIds.achievement_solid_temprament,
        GPGSIds.achievement_solid_player,
        GPGSIds.achievement_last_knight,
        GPGSIds.achievement_master_of_control,
        GPGSIds.achievement_super_starter
    };

    void Start()
    {
        PlayGamesPlatform.Activate();
        Social.localUser.Authenticate((bool success) => { });
    }

    public void postScore(int score)
    {
        Social.ReportScore(score, GPGSIds.leaderboard_top_players, (bool success) => { });
    }

    public void unlockAcheivement(int index)
    {
        Social.ReportProgress(achievements[index], 100.0, (bool success) => { });
    }
}
