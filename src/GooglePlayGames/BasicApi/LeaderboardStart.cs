namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// How a set of leaderboards should be ordered when they are loaded.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// Return leaderboards sorted by the rank attribute.
        /// </summary>
        TopScores = 1, // Value from LoadScoresRequest.CONTENT_TOP_SCORES

        /// <summary>
        /// Return leaderboards sorted with player's score preferably in
        /// the middle.
        /// </summary>
        PlayerCentered = 2 // Value from LoadScoresRequest.CONTENT_PLAYER_CENTERED
    }
}
