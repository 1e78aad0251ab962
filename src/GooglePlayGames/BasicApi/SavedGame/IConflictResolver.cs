namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// APIs for resolving conflicts when saving game data. Instances of
    /// this interface should only be acquired from the
    /// <see cref="ISavedGameClient.OpenWithAutomaticConflictResolution"/>
    /// and
    /// <see cref="ISavedGameClient.OpenWithManualConflictResolution"/>
    /// methods.
    /// </summary>
    public interface IConflictResolver
    {
        /// <summary>
        /// Resolves a conflict by selecting one of the two conflicting pieces.
        /// Instances should only call this method in the conflict callback context
        /// being resolved or when <see cref="ISavedGameClient.OpenWithAutomaticConflictResolution"/> was
        /// used.
        /// </summary>
        /// <param name="chosenMetadata">The chosen metadata. Must not be null.</param>
        void ChooseMetadata(
            ISavedGameMetadata chosenMetadata);

        /// <summary>
        /// Resolves a conflict using custom resolution strategy.
        /// Instances should only call this method in the conflict callback
        /// context being resolved or when <see cref="ISavedGameClient.OpenWithAutomaticConflictResolution"/> was
        /// used.
        /// </summary>
        /// <param name="chosenMetadata">The chosen metadata. Must be one of the two original
        /// unresolved versions of the metadata. Must not be null.</param>
        /// <param name="metadataUpdate">The metadata update with the changes that were made.
        /// The resolved game has all of these changes applied to them.</param>
        /// <param name="updatedData">The updated binary data to save as the result of
        /// the conflict.</param>
        void ResolveConflict(
            ISavedGameMetadata chosenMetadata,
            SavedGameMetadataUpdate metadataUpdate,
            byte[] updatedData);
    }
}
