using UnityEngine;

namespace Com.Google.Android.Gms.Games.Stats {
	/// <summary>
	/// loadPlayerStats returns a pending result instead of the stats themselves; the value arrives
	/// later.
	/// </summary>
	public interface Stats {
		/// <summary>
		/// Retrieves the player stats for the currently signed-in player.
		/// </summary>
		/// <param name="arg_GoogleApiClient_1">Arg google api client_1.</param>
		/// <param name="arg_bool_2">If set to <c>true</c> arg_bool_2.</param>
		Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
	}

	/// <summary>
	/// Extends Result, so a stats load reports its status as well as the player stats.
	/// </summary>
	public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result {
		/// <summary>
		/// Gets the player stats.
		/// </summary>
		/// <returns>The player stats.</returns>
		Com.Google.Android.Gms.Games.Stats.PlayerStats getPlayerStats();
	}
}
