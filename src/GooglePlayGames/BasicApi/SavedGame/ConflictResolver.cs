namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Conflict callback callback. If the game uses manual conflict resolution,
    /// this callback is invoked whenever a conflict needs to be resolved.
    /// </summary>
    public delegate void ConflictCallback(
        IConflictResolver resolver,
        ISavedGameMetadata original,
        byte[] originalData,
        ISavedGameMetadata unmerged,
        byte[] unmergedData);
}
