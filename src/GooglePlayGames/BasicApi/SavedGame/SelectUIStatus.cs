namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Select UI status.
    /// </summary>
    public enum SelectUIStatus
    {
        /// <summary>
        /// User selected a saved game.
        /// </summary>
        SavedGameSelected = 1,

        /// <summary>
        /// User closed the UI.
        /// </summary>
        UserClosedUI = 2,

        /// <summary>
        /// The UI operation failed with an internal error.
        /// </summary>
        InternalError = -1,

        /// <summary>
        /// The timed out waiting for a response from the service.
        /// </summary>
        TimeoutError = -2,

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
