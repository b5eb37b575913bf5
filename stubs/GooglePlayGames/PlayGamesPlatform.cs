// Stand-in for the Google Play Games plugin's platform, which can't be had here: once activated it is
// the platform UnityEngine's Social hands its calls to. Sign-in signs in a local player; each
// leaderboard keeps its best score for the life of the process; the board is printed to the console.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		public static bool DebugLogEnabled;

		/// <summary>Set only by a test's own call: sign-in then fails.</summary>
		public static bool signInRefused;

		static readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();

		readonly LocalUser user = new LocalUser();

		class LocalUser : ILocalUser
		{
			public bool authenticated { get; set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = !signInRefused;
				callback(authenticated);
			}
		}

		public static void Activate()
		{
			Social.Active = new PlayGamesPlatform();
		}

		public ILocalUser localUser
		{
			get { return user; }
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (user.authenticated)
			{
				long best;
				bestScores[board] = bestScores.TryGetValue(board, out best) ? Math.Max(best, score) : score;
			}
			callback(user.authenticated);
		}

		public void ShowLeaderboardUI()
		{
			if (bestScores.Count == 0)
			{
				Debug.Log("Leaderboard: no scores");
			}
			foreach (KeyValuePair<string, long> pair in bestScores)
			{
				Debug.Log("Leaderboard " + pair.Key + ": " + pair.Value);
			}
		}
	}
}
