using System;
using GooglePlayGames.OurUtils;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Range for scores:  Daily, Weekly, or All-Time.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// Scores for the past day.
        /// </summary>
        Daily = 1,

        /// <summary>
        /// Scores for the past week.
        /// </summary>
        Weekly = 2,

        /// <summary>
        /// Scores for all time; since leaderboard was created.
        /// </summary>
        AllTime = 3,
    }
}
