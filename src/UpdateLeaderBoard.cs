using UnityEngine;

public class UpdateLeaderBoard : MonoBehaviour
{
	float totalTime;
	long totalPlaythroughTime;

	/// <summary>
	/// Static, so the playthrough time is sent at most once per app session even if this scene
	/// loads again; a report that failed is sent again on the next load.
	/// </summary>
	static bool _alreadyUpdatedLeaderboardThisSession;
	
	void Awake ()
	{
		// These two run on every load, unlike the guarded time report below.
		if (HandleGooglePlaySignIn.reaperIsSignedIntoGooglePlayGames)
		{
			HandleGooglePlayAchievements();
			HandleUpdateHighestScoreLeaderboard();
		}

		if (!_alreadyUpdatedLeaderboardThisSession)
		{
			// Time.time keeps counting across scenes. Subtracting the recorded start gives the
			// time for the run, for example 900 − 30 = 870 s.
			PlayerMapMovement.totalPlaythoughTime = Time.time - PlayerMapMovement.subtractTimeWhenPlayerFirstStartsTheGame;
		
			totalTime = PlayerMapMovement.totalPlaythoughTime ; 
			// The fraction is truncated before posting, so 870.7 s becomes 870.
			totalPlaythroughTime = (long) totalTime;
			// Stored for PostScore's button.
			PlayerPrefs.SetFloat("TimeScore", totalTime);
			Debug.Log("Is this subtracted time still the same as before? -> " + PlayerMapMovement.subtractTimeWhenPlayerFirstStartsTheGame);
			Debug.Log("It took you " + totalTime + " to complete the game.");

			_alreadyUpdatedLeaderboardThisSession = true;
			if (HandleGooglePlaySignIn.reaperIsSignedIntoGooglePlayGames)
			{
				Social.ReportScore(totalPlaythroughTime, "LEADERBOARD_FASTEST_TIME_ID", (bool success) => {
				        _alreadyUpdatedLeaderboardThisSession = success;              // a failed report is tried again on the next load
				});
			}
		}

		
	}

	void HandleGooglePlayAchievements ()
	{
		//Earn the post game achievement if you can get to the bottom of this code 
		Social.ReportProgress("ACHIEVEMENT_POST_GAME_ID", 100, (bool success) => {
			return;              // handle success or failure
		});
	}

	void HandleUpdateHighestScoreLeaderboard ()
	{
		Debug.Log("Last Score (This is what would be sent): " + ReaperController.PlayerScore);

		Social.ReportScore(ReaperController.PlayerScore, "LEADERBOARD_HIGH_SCORE_ID", (bool success) => {
				return;              // handle success or failure
			});
	}
}
