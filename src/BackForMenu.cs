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
			
			Application.Quit();
		}
	}

	void HandleUpdateHighestScoreLeaderboard()
	{
		Debug.Log ("Last Score (This is what would be sent): " + ReaperController.PlayerScore);
		// Sends the current PlayerScore as a long. Success or failure is not checked.
		Social.ReportScore((long)ReaperController.PlayerScore, "YOUR_LEADERBOARD_ID", (bool success) => { 
			// Do whatever you want upon completion
			return;
		});
	}
}
