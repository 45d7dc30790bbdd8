using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GameOver : MonoBehaviour
{
	private bool canSelect;
	
	/// <summary>
	/// Static, so the count lasts across scene loads for the whole session and is never reset.
	/// </summary>
	public static int TotalDeaths;
	public bool adOnDeath;

	GoogleMobileAdsGameOverScript _ads;

	void Awake ()
	{
		// Runs in Awake, before the restart input below can zero PlayerScore.
		HandleUpdateHighestScoreLeaderboard();
		
		_ads = GameObject.Find("Main Camera").GetComponent<GoogleMobileAdsGameOverScript>();

		// Marks the player as out of a level. RememberCurrentLevel sets this back to true.
		RememberCurrentLevel.InGame = false;
	}

	void Start ()
	{
		if (adOnDeath)
		{
			TotalDeaths ++;
			
			// The first two counted deaths show no ad. From the third onward the ad script stays
			// enabled.
			if (TotalDeaths < 3)
			{
				_ads.enabled = false;
			}
			else
			{
				_ads.enabled = true;
			}
		}
	}
	
	void Update ()
	{
		// A release is required first, so a press carried over from the previous scene cannot skip
		// this screen.
		if (Input.GetMouseButtonUp(0))
		{
			canSelect = true;
		}
		
		if (canSelect)
		{
			//go to title menu if press enter, keypad enter or fire.
			if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetButtonDown("Fire1"))
			{
				// Restarting puts the map back at level 1 with nothing beaten and clears every run
				// statistic.
				PlayerMapMovement.cameFromLevel = 1;
				PlayerMapMovement.levelsBeaten = 0;

				ReaperController.NumberOfGhostsKilled = 0;
				ReaperController.NumberOfCoinsCollected = 0;
				ReaperController.NumberOfPowerUpsCollected = 0;
				ReaperController.PlayerScore = 0;

				Application.LoadLevel ("TitleScreen");
			}
		}
	}

	void HandleUpdateHighestScoreLeaderboard ()
	{
		if (HandleGooglePlaySignIn.reaperIsSignedIntoGooglePlayGames)
		{
			Social.ReportScore(ReaperController.PlayerScore, "LEADERBOARD_HIGH_SCORE_ID", (bool success) => {
				        return;              // handle success or failure
			});
		}
	}
}
