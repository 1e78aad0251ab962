using UnityEngine;

namespace Com.Google.Android.Gms.Games.Stats
{
    using AJC = UnityEngine.AndroidJavaClass;
    using AJO = UnityEngine.AndroidJavaObject;

    /// <summary>
	/// Proxy defining the result of loading the stats for a player.
    /// </summary>
	public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result
    {
		/// <summary>
		/// Gets the player stats. May be null in case of error.
        ///
        /// @return PlayerStats object
		/// </summary>
		PlayerStats getPlayerStats();
	}
}
