using UnityEngine;

/// <summary>
/// Hands achievements and leaderboard scores to the platform's game service.
/// </summary>
public class BAchievementsManager : BSingleton<BAchievementsManager>
{
	public void ReportProgress(string id, double progress)
	{
		Social.ReportProgress(id, progress, success => {});
	}

	public void ReportScore(long score, string board)
	{
		Social.ReportScore(score, board, success => {});
	}
}
