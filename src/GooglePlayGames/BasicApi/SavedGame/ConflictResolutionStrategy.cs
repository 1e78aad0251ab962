namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Conflict resolution strategy.
    /// </summary>
    public enum ConflictResolutionStrategy
    {
        /// <summary>
        /// Use the merged result that has the result from the longest playtime.
        /// </summary>
        UseLongestPlaytime = 0,

        /// <summary>
        /// Use the original snapshot.
        /// </summary>
        UseOriginal = 1,

        /// <summary>
        /// Use the unmerged snapshot.
        /// </summary>
        UseUnmerged = 2,

        /// <summary>
        /// Use custom resolution strategy.
        /// </summary>
        UseManual = 3, // SnapshotsClient.RESOLUTION_POLICY_MANUAL

        /// <summary>
        /// Use last known good save, which is the most recently saved game with no unresolved
        /// conflicts.
        /// </summary>
        UseLastKnownGood = 4, // SnapshotsClient.RESOLUTION_POLICY_LAST_KNOWN_GOOD

        /// <summary>
        /// Use the most recently saved save game.
        /// </summary>
        UseMostRecentlySaved = 5 // SnapshotsClient.RESOLUTION_POLICY_MOST_RECENTLY_MODIFIED
    }
}
