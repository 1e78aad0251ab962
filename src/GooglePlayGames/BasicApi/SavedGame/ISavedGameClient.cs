namespace GooglePlayGames.BasicApi.SavedGame
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Main entry point for accessing saved games on Google Play Games. Saved games are backed
    /// up to the cloud and conflicts are detected and resolved. Saved games cannot be modified
    /// offline, but can be cached locally for offline access using the data source parameter.
    /// </summary>
    public interface ISavedGameClient
    {
        /// <summary>
        /// Open a snapshot with a given filename, like "save0". Conflicts are resolved by
        /// merging together the two snapshots the conflict resolution strategy.
        /// </summary>
        /// <param name="filename">The filename to of the saved game to open. If this saved
        /// game does not currently exist and source is cache or network, returns SuccessNotFound.
        /// If source is DataSource.ReadCache, this returns not found if the saved game is not
        /// in the cache.</param> This file name must be a non-empty string
        /// consisting of only characters from the set [a-zA-Z0-9-._~] (no spaces!). It cannot
        /// exceed 100 bytes in length.
        /// <param name="source">Data source to create. Use DataSource.ReadCacheOrNetwork for
        /// production, unless you have a good reason not to use the cache.</param>
        /// <param name="resolutionStrategy">Conflict resolution strategy to use in case
        /// there is a conflict. Use ConflictResolutionStrategy.UseLongestPlaytime if you can't come
        /// up with a better policy.</param>
        /// <param name="callback">Callback, called with the status and the game, or null if
        /// the open failed.</param>
        void OpenWithAutomaticConflictResolution(
            string filename,
            DataSource source,
            ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Open a snapshot with a given filename, like "save0". Conflicts are resolved by passing
        /// callbacks to the client.
        /// </summary>
        /// <param name="filename">The filename to of the saved game to open. If this saved
        /// game does not currently exist and source is cache or network, returns SuccessNotFound.
        /// If source is DataSource.ReadCache, this returns not found if the saved game is not
        /// in the cache.</param> This file name must be a non-empty string
        /// consisting of only characters from the set [a-zA-Z0-9-._~] (no spaces!). It cannot
        /// exceed 100 bytes in length.
        /// <param name="source">Data source to create. Use DataSource.ReadCacheOrNetwork for
        /// production, unless you have a good reason not to use the cache.</param>
        /// <param name="prefetchDataOnConflict">If set to <c>true</c> conflicting
        /// snapshot data will be returned with the callback (so you won't have to call Read() on
        /// the resulting conflict resolver).</param>
        /// <param name="conflictCallback">Callback invoked to resolve conflicts. Must not be
        /// null.</param>
        /// <param name="completedCallback">Callback, called with the status and the game, or null if
        /// the open failed.</param>
        void OpenWithManualConflictResolution(
            string filename,
            DataSource source,
            bool prefetchDataOnConflict,
            ConflictCallback conflictCallback,
            Action<SavedGameRequestStatus, ISavedGameMetadata> completedCallback);

        /// <summary>
        /// Reads the binary data from the given saved game metadata.
        /// </summary>
        /// <param name="metadata">metadata of the game to read the data from.</param>
        /// <param name="completedCallback">Callback, called with the status and data
        /// from the snapshot.</param>
        void ReadBinaryData(
            ISavedGameMetadata metadata,
            Action<SavedGameRequestStatus, byte[]> completedCallback);

        /// <summary>
        /// Launches the built-in saved game management UI.
        /// The game can use this operation accomplish two tasks. It can obtain a saved game with which
        /// to work, or it can ask the player to create a new saved game. The operation is completed only
        /// when the player has completed one of the above tasks or cancels the activity.
        /// </summary>
        /// <param name="uiTitle">The title that should be shown on the management UI.
        /// Note that this parameter may be truncated.
        /// </param>
        /// <param name="maxDisplayedSavedGames">The maximum number of saved games that should be shown.
        /// If the metadata result count is larger than maxDisplayedSavedGames, then there will be an
        /// option in the UI to show all saved games.
        /// </param>
        /// <param name="showCreateSaveUI">If set to <c>true</c>, you can create new saved games with the UI.
        /// Otherwise there is no UI for creating saved games.
        /// </param>
        /// <param name="showDeleteSaveUI">If set to <c>true</c>, you can delete existing saved games.
        /// </param>
        /// <param name="callback">The result for the operation.
        /// </param>
        void ShowSelectSavedGameUI(
            string uiTitle,
            uint maxDisplayedSavedGames,
            bool showCreateSaveUI,
            bool showDeleteSaveUI,
            Action<SelectUIStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Create and submit a new update to the saved game synchronously. The new value of the
        /// saved game is returned as a new set of metadata, so you'll need to called CommitUpdate
        /// to perform subsequent updates. The new metadata has it's IsOpen property set to false.
        /// </summary>
        /// <param name="metadata">Metadata of the game to update.
        /// Specify null in order to create a new saved game with the name set in <c>updateForMetadata</c>.</param>
        /// <param name="updateForMetadata">Update to apply to the game.</param>
        /// <param name="updatedBinaryData">Binary data you'd like to be saved.</param>
        /// <param name="callback">Callback triggered when the operation is complete.</param>
        /// <remarks>
        /// Rules for an update:
        /// <list type="bullet">
        /// <item>
        /// <term>Description</term>
        /// <description>If specified, it must be non-empty. If unspecified, the metadata's
        /// current description will be kept.</description>
        /// </item>
        /// <item>
        /// <term>Cover image</term>
        /// <description>If specified, the PNG file must have a resolution of 512x512 and
        /// may not exceed 800 KB.</description>
        /// </item>
        /// <item>
        /// <term>Played time</term>
        /// <description>If not specified, it will be inherited from the current metadata.
        /// If currentGame.played_time + (now - currentGame.lastModified) >
        /// updated_game.played_time, then the updated played time will be the time that's
        /// already saved (i.e. this update is not real).
        /// </description>
        /// </item>
        /// </list>
        /// </remarks>
        void CommitUpdate(
            ISavedGameMetadata metadata,
            SavedGameMetadataUpdate updateForMetadata,
            byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Fetches all saved games and return an array of metadata for them. The list
        /// of saved games does not include the data for the games, just the metadata.
        /// Conflicts are resolved by doing a union on both server and local snapshots.
        /// </summary>
        /// <param name="source">Data source to create. Use DataSource.ReadCacheOrNetwork for
        /// production, unless you have a good reason not to use the cache.</param>
        /// <param name="callback">Called when the operation is complete. The
        /// callback's first parameter represents the status of the operation. The second
        /// parameter contains a list of saved games (but not the data).</param>
        void FetchAllSavedGames(
            DataSource source,
            Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback);

        /// <summary>
        /// Delete the specified game from the cache and the server.
        /// </summary>
        /// <param name="metadata">Metadata of the game to delete. Cannot be null.</param>
        void Delete(ISavedGameMetadata metadata);
    }
}
