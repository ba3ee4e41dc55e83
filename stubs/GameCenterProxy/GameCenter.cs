// Stand-in for the leaderboard service (GameCenterProxy): keeps the scores it is given in memory
// and logs each call; no service is reached.
using System.Collections.Generic;
using UnityEngine;

namespace GameCenterProxy
{
	public class GameCenter
	{
		public readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();

		public void LoadScores(string leaderboardId)
		{
			Debug.Log("GameCenter: load scores of " + leaderboardId);
		}

		public void ShowLeaderboardUI()
		{
			Debug.Log("GameCenter: show leaderboard");
		}

		public void ReportScore(long score, string leaderboardId)
		{
			if (!scores.ContainsKey(leaderboardId))
				scores[leaderboardId] = new List<long>();
			scores[leaderboardId].Add(score);
			Debug.Log("GameCenter: report " + score + " to " + leaderboardId);
		}
	}
}
