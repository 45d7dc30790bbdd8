using UnityEngine;

public class BackForMenu : MonoBehaviour 
{
	static System.Action<bool> _scoreReportCallback;
	
	
	
	// Update is called once per frame
	void Update ()
	{
		// Android back key. A signed-in player's score is reported before quitting.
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
		// Sends the current PlayerScore as a long, and quits once the report is done, whether or
		// not it succeeded.
		Social.ReportScore(ReaperController.PlayerScore, "YOUR_LEADERBOARD_ID", (bool success) => { 
			Application.Quit();
		});
	}
}
