namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// The result of a nearby connections operation.
    /// </summary>
    public enum InitializationStatus
    {
        /// <summary>
        /// Operation succeeded.
        /// </summary>
        Success,

        /// <summary>
        /// Operation failed due to out-of-date or unsupported version of Google Play Services.
        /// </summary>
        VersionUpdateRequired,

        /// <summary>
        /// Operation failed due to some internal error.
        /// </summary>
        InternalError,
    }
}
