namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The social categories.
    /// </summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// The public leaderboard.
        /// </summary>
        Public = 1, // Values from Leaderboards.COLLECTION_PUBLIC and Leaderboards.COLLECTION_SOCIAL

        /// <summary>
        /// The social leaderboard.
        /// </summary>
        Social = 2
    }
}
