// Stand-in for the sign-in and leaderboard service's SDK (GooglePlayGames). There is no service
// here: sign-in succeeds as a local player, each board keeps its best reported score, and showing
// a board prints it.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();

		readonly Dictionary<string, long> best = new Dictionary<string, long>();
		bool signedIn;

		/// <summary>A new launch: the player signs in again, the boards keep their scores.</summary>
		public static void Activate()
		{
			Instance.signedIn = false;
			UnityEngine.Social.Active = Instance;
		}

		public ILocalUser localUser => this;
		public bool authenticated => signedIn;

		public void Authenticate(Action<bool> callback)
		{
			signedIn = true;
			Console.WriteLine("[sign-in] signed in as the local player");
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!best.TryGetValue(board, out long old) || score > old)
				best[board] = score;
			Console.WriteLine("[leaderboard] " + board + " got " + score);
			callback(true);
		}

		public void ShowLeaderboardUI(string board)
		{
			Console.WriteLine("[leaderboard] " + board + ": local player " + (best.TryGetValue(board, out long score) ? score.ToString() : "no score"));
		}
	}
}

// Named by the scripts' using lines only.
namespace GooglePlayGames.BasicApi
{
}
