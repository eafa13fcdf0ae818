/*
 * Game logic for the cruiser game, chosen per run through Stage. On a loss it compares
 * Hero.LastTime and the current Scores against three thresholds each, reports every achievement
 * passed, and always submits Scores to the leaderboard.
 */
using UnityEngine;

public class CruiserGameLogics : BCustomGameLogics {

	/// <summary>
	/// Zero-based stage set by the menu setup before starting and read by the loader when the game
	/// scene begins.
	/// </summary>
	public int Stage = 0;

	public int ScoresToAchieve0 = 50;
	public int ScoresToAchieve1 = 100;
	public int ScoresToAchieve2 = 250;

	public float TimeToAchieve0 = 10f;
	public float TimeToAchieve1 = 30f;
	public float TimeToAchieve2 = 60f;
	
	/// <summary>
	/// Comparisons are strict: a run of exactly 30 seconds reaches TIME_0 but not TIME_1, and all
	/// three can be reported by one run.
	/// </summary>
	public override void LostGame ()
	{
		if(Hero.LastTime > TimeToAchieve0)
		{
			BSingleton<BAchievementsManager>.Instance.ReportProgress("ACHIEVEMENT_TIME_0_ID", 100d);
		}
		if(Hero.LastTime > TimeToAchieve1)
		{
			BSingleton<BAchievementsManager>.Instance.ReportProgress("ACHIEVEMENT_TIME_1_ID", 100d);
		}
		if(Hero.LastTime > TimeToAchieve2)
		{
			BSingleton<BAchievementsManager>.Instance.ReportProgress("ACHIEVEMENT_TIME_2_ID", 100d);
		}
		
		if(BSingleton<BGameLogics>.Instance.Scores > ScoresToAchieve0)
		{
			BSingleton<BAchievementsManager>.Instance.ReportProgress("ACHIEVEMENT_SCORES_0_ID", 100d);
		}
		if(BSingleton<BGameLogics>.Instance.Scores > ScoresToAchieve1)
		{
			BSingleton<BAchievementsManager>.Instance.ReportProgress("ACHIEVEMENT_SCORES_1_ID", 100d);
		}
		if(BSingleton<BGameLogics>.Instance.Scores > ScoresToAchieve2)
		{
			BSingleton<BAchievementsManager>.Instance.ReportProgress("ACHIEVEMENT_SCORES_2_ID", 100d);
		}
		
		// Submitted on every loss, whatever achievements were reached.
		BSingleton<BAchievementsManager>.Instance.ReportScore(BSingleton<BGameLogics>.Instance.Scores,"LEADERBOARD_ID");

		base.LostGame ();
	}
}
