namespace Com.Google.Android.Gms.Games.Stats
{
    /// <summary>
    /// The APIs that allow you to retrieve player stats from your game data.
    /// </summary>
    public interface Stats
    {
        /// <summary>
        /// Load stats for the current user.
        /// </summary>
        /// <returns>The PendingResult for the operation</returns>
        Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(
            Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1,
            bool arg_bool_2);
    }
}
