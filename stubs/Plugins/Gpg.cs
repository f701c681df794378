// Stand-in for the Google Play games plugin (Gpg.Game, sign-in and leaderboards): never signed in;
// score submissions and the leaderboard are logged.
using UnityEngine;

namespace Gpg
{
	public static class Game
	{
		public static void SignIn()
		{
			Debug.Log("Google Play games: not signed in");
		}

		public static void SubmitScore(string leaderboardId, int score)
		{
			Debug.Log("Google Play games: score " + score + " for " + leaderboardId + " not submitted (not signed in)");
		}

		public static void ShowLeaderboard(string leaderboardId)
		{
			Debug.Log("Google Play games: leaderboard " + leaderboardId + " (not signed in)");
		}
	}
}
