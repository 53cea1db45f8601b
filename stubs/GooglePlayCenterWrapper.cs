// Stand-in for the Google Play games service (not its code): nothing signs in here; scores and
// achievements are kept for the run.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TorlaRa
{
	public static class GooglePlayCenterWrapper
	{
		public static event Action onSignInFailedEvent, onSignInSucceededEvent;
		public static string leaderboard_kill_board = "leaderboard_kill_board", achievement_6 = "achievement_6";
		static readonly Dictionary<string, long> best = new Dictionary<string, long> ();
		static readonly List<string> unlocked = new List<string> ();

		public static void SubmitScore (string board, long score)
		{
			if (!best.TryGetValue (board, out var old) || score > old)
				best [board] = score;
		}

		public static void showLeaderboard (string board) => Debug.Log ("Leaderboard " + board + ": " + (best.TryGetValue (board, out var s) ? s.ToString () : "no score"));

		public static void unlockAchievement (string id)
		{
			if (!unlocked.Contains (id))
				unlocked.Add (id);
		}

		public static void showAcievements () => Debug.Log ("Achievements: " + string.Join (", ", unlocked));
	}
}
