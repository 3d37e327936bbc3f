using GooglePlayGames.OurUtils;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Start leaderboard list at top scores or with current user
    /// included.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// Start by including top scores, and centered on player
        /// if possible.
        /// </summary>
        TopScores = 1,

        /// <summary>
        /// Start centered on player; does not include top scores if
        /// player is not in the first block of rows.
        /// </summary>
        PlayerCentered = 2,
    }
}
