namespace GooglePlayGames.BasicApi.SavedGame
{
    using System;

    /// <summary>
    /// Interface for metadata about a save game.
    /// Metadata contains information about the saved game,
    /// such as save status, duration of game play, and cover image.
    /// </summary>
    public interface ISavedGameMetadata
    {
        /// <summary>
        /// Gets a value indicating whether this metadata is open.
        /// Only when a metadata returned from the server via one
        /// of the commit operations is opened is it "open".
        /// Metadata returned via the fetch operations will not be "open",
        /// but are still valid and can be resolved to the current
        /// file contents via an OpenWithManualConflictResolution or
        /// OpenWithAutomaticConflictResolution.
        /// If you are updating a save game, updates applied to a
        /// closed game are ignored (for efficiency's sake - to acquire
        /// the full game state at the time of the update, you must figure
        /// out all possible conflicts beforehand).
        /// </summary>
        /// <value><c>true</c> if this instance is open; otherwise, <c>false</c>.</value>
        bool IsOpen { get; }

        /// <summary>
        /// Gets the filename of this save.
        /// </summary>
        /// <value>The name of the file.</value>
        string Filename { get; }

        /// <summary>
        /// Gets a human-readable description of this save.
        /// </summary>
        /// <value>The description.</value>
        string Description { get; }

        /// <summary>
        /// Gets the cover image URL.
        /// The cover image is usually rendered next to the description
        /// of the saved game in the UI presented to the user to pick saved
        /// games.
        /// </summary>
        /// <value>The cover image URL.</value>
        string CoverImageURL { get; }

        /// <summary>
        /// Gets the total time played on the save.
        /// </summary>
        /// <value>The total time played.</value>
        TimeSpan TotalTimePlayed { get; }

        /// <summary>
        /// Gets the timestamp of the last time the save was modified.
        /// </summary>
        /// <value>The last modified timestamp.</value>
        System.DateTime LastModifiedTimestamp { get; }
    }
}
