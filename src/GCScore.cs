using GameCenterProxy;

/// <summary>
/// Sends the total tap count to the leaderboard.
/// </summary>
public class GCScore : MonoSingletonPersistent<GCScore>
{
	private const string _leaderboardID = "grp.clickAmountLeaderboard";

	/// <summary>
	/// The total sent last; 100000 while none was sent.
	/// </summary>
	public static int _lastSentAmount = 100000;

	public void sendScore()
	{
		int total = CustomMouseManager.TotalClickAmount;
		Singleton<GameCenter>.GetInstance().ReportScore(total, _leaderboardID);
		_lastSentAmount = total;
	}
}
