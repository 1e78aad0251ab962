namespace GooglePlayGames.BasicApi
{
    // This enum must have the same values as the timespan enumeration in GooglePlayGames.
    // Do not change any values unless you make them the same in GooglePlayGames
    /// <summary>
    /// The time span for which leaderboards will be shown.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// Show only daily leaderboards.
        /// </summary>
        Daily = 1, // Values from TimeSpan.DAILY

        /// <summary>
        /// Show only weekly leaderboards.
        /// </summary>
        Weekly = 2, // Values from TimeSpan.WEEKLY

        /// <summary>
        /// Show leaderboards for all time.
        /// </summary>
        AllTime = 3, // Values from TimeSpan.ALL_TIME
    }
}
