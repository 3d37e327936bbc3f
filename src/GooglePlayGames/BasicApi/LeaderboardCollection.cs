using GooglePlayGames.OurUtils;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Leaderboard collections to list in UIs, etc.
    /// </summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// Public leaderboard.
        /// </summary>
        Public = 1,

        /// <summary>
        /// Leaderboard limited to just friends.
        /// </summary>
        Social = 2
    }
}
