namespace GooglePlayGames
{
    using System;
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.Native.PInvoke;

    /// <summary>
    /// Top-level interface exposing completely implementation specific functionality.
    /// </summary>
    /// <remarks>
    /// This interface should be implemented by every platform, providing a means for that
    /// platform to access objects or features that are otherwise not intended to be
    /// instantiable by calling code in the general case.
    /// </remarks>
    internal interface IClientImpl
    {
        /// <summary>
        /// Each platform builds its own native configuration from the shared client configuration.
        /// </summary>
        GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration(
            PlayGamesClientConfiguration clientConfig);

        TokenClient CreateTokenClient(bool reset);

        /// <summary>
        /// Given a native (OS-specific) API client handle, retrieve the stats associated with
        /// the player.
        /// </summary>
        /// <param name="apiClientPtr">Native API client.</param>
        /// <param name="callback">Callback for the stats, called upon completion. Must not be
        /// null.</param>
        void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);

        /// <summary>
        /// Gravity values follow android.view.Gravity, for example TOP = 0x30 and BOTTOM = 0x50.
        /// </summary>
        void SetGravityForPopups(IntPtr apiClient, Gravity gravity);
    }

    /// <summary>
    /// Signature for reporting a double progress value against an id; a bool comes back through the
    /// callback.
    /// </summary>
    delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
