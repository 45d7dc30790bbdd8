/*
 * On Escape, quits the app at once, or, when signed into Google Play Games, first reports
 * ReaperController.PlayerScore to a leaderboard.
 */
using UnityEngine;

public class BackEscape : MonoBehaviour 
{

	static System.Action<bool> _scoreReportCallback;


	void Update ()
	{
		// GetKeyDown is true only on the frame the key goes down, so holding Escape sends one
		// report.
		if (Input.GetKeyDown(KeyCode.Escape))
		{	
			if(HandleGooglePlaySignIn.reaperIsSignedIntoGooglePlayGames == true)
			{
				HandleUpdateHighestScoreLeaderboard();
			}
			else
			{
				Application.Quit();
			}
			
		}
	}


	
	void HandleUpdateHighestScoreLeaderboard()
	{
		Debug.Log ("Last Score (This is what would be sent): " + ReaperController.PlayerScore);
		// The app quits once the report is done, whatever its result.
		Social.ReportScore(ReaperController.PlayerScore, "YOUR_LEADERBOARD_ID", (bool success) => { 
			Application.Quit();
		});
	}
}
