namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Saved game request status.
    /// </summary>
    public enum SavedGameRequestStatus
    {
        /// <summary>
        /// The operation was successful.
        /// </summary>
        Success = 1,

        /// <summary>
        /// The operation timed out.
        /// </summary>
        TimeoutError = -1,

        /// <summary>
        /// There was an internal error.
        /// </summary>
        /// <remarks>
        /// The internal error can be consulted at
        /// https://developers.google.com/android/reference/com/google/android/gms/games/snapshot/SnapshotsStatusCodes.html
        /// </remarks>
        InternalError = -2,

        /// <summary>
        /// There was an authentication error.
        /// </summary>
        /// <remarks>
        /// Authentication errors can occur when the user is not connected
        /// to the server (so the request could not be authenticated) or when
        /// the app is using a different signing key from the one that was uploaded.
        /// </remarks>
        AuthenticationError = -3,

        /// <summary>
        /// The input was invalid.
        /// </summary>
        BadInputError = -4,
    }
}
