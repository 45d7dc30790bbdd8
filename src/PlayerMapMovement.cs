using UnityEngine;

/// <summary>
/// Map controller for the world map. Each frame it shows the label for the stage the marker stands
/// on, reveals cleared paths, places the marker once, and reports achievements when the player is
/// signed in.
/// </summary>
public class PlayerMapMovement : MonoBehaviour {
	public bool playerIsMoving;
	/// <summary>
	/// Nothing reads or writes it.
	/// </summary>
	private int _oldMapLevelDot = 1;
	public static int levelsBeaten; //this is the total overall amount of levels beaten. This is how I determine the number of paths for the player to select.
	public static int cameFromLevel = 1; //this is for the other scripts that allows the script to recognize which direction the player is coming from in terms of which level he or she was just in, so he/she can be put in the correct level at the start of the map level again
	/// <summary>
	/// Static, so the value outlives scene reloads. Play time is Time.time at the end minus this
	/// value. For example, a start of 30 and an end of 630 gives 600 seconds.
	/// </summary>
	public static float subtractTimeWhenPlayerFirstStartsTheGame; //This keeps track of the time when the player starts his or her game in the reaper adventure. Then we take that time, the time when the level ends and subtract
																  //subtractTimeWhenPlayerFirstStartsTheGame to get the time of how long the person played.
	public static float totalPlaythoughTime; //This is the total time the player has played the game through beating all three lvels and getting to the boss level and defeating the boss.
	/// <summary>
	/// Static flag, so only the first Awake of the whole session records the start time. Reloading
	/// the map does not reset it.
	/// </summary>
	private static bool gotTheTimeWhenStartAlready; //Makes sure the start time is only taken once
	public GameObject level1Beaten; //path way from level 1
	public GameObject level2Beaten; //path way from level 2
	public GameObject level3Beaten; //path way from level 3, which is the boss level
	public GameObject player; //player prefab
	public GameObject level1Location; //labeled "start" on the map
	public GameObject level2Location; //Level 2 on the map
	public GameObject level3Location; //Level 3, the boss level
	public GameObject endLocation; //labeled finish on the map, and is the final location to get to after beating level 3.
	public GameObject labelLevel1; //the "level 1" text that is shown when the player is at level one or "start". Same thing with labelLevel2, 
	public GameObject labelLevel2;
	public GameObject labelLevel3;
	public GameObject labelEndGameLevel;
	bool _determinedPlayerLevel; //Used in the SetPlayerMarkerToCorrectLevel() method()

	void Awake()
	{
		// The lookups below match exact scene object names and the "Player" tag. If one is
		// renamed, the field is left null and the first Update that uses it throws.
		player = GameObject.FindGameObjectWithTag("Player");
		_determinedPlayerLevel = false;
		playerIsMoving = false;

		level1Beaten = GameObject.Find("Level1Beaten");
		level2Beaten = GameObject.Find("Level2Beaten");
		level3Beaten = GameObject.Find("Level3Beaten");

		level1Location = GameObject.Find("Level1Target");
		level2Location = GameObject.Find("Level2Target");
		level3Location = GameObject.Find("Level3Target");
		endLocation = GameObject.Find("EndTarget");

		labelLevel1 = GameObject.Find("Level1Label");
		labelLevel2 = GameObject.Find("Level2Label");
		labelLevel3 = GameObject.Find("Level3Label");
		labelEndGameLevel = GameObject.Find("EndGameLevelLabel");

		if (!gotTheTimeWhenStartAlready) //only the first time awake() is called gives the time when the player started the game
		{
			subtractTimeWhenPlayerFirstStartsTheGame = Time.time; //get the time when the player enters this script and begins the mapping tutorial.
			gotTheTimeWhenStartAlready = true;
		}
	}

	void Start()
	{
	}

	void Update()
	{
		ShowLevelsLabel(); //shows the text of which level the player is at when the player is in the appropriate level
		RevealPathways(); //Reveal the level by level the "bread crumb" on the coordinating path
		SetPlayerMarkerToCorrectLevel(); //Sets the player reaper prefab to the correct level if the player completes that level.
		
		if (HandleGooglePlaySignIn.reaperIsSignedIntoGooglePlayGames) //if the player is signed into google play, reports the achievements
		{
			HandleGooglePlayAchievements();
		}
			
	}
	void ShowLevelsLabel() //shows which label based upon which level you are
	{
		// Exact Vector3 equality. A label only shows while the marker sits exactly on a target, so
		// any drift leaves the last label as it was.
		if (player.transform.position == level1Location.transform.position) //If player's transform is at level 1.
		{
			labelLevel1.renderer.enabled = true;
			labelLevel2.renderer.enabled = false;
			labelLevel3.renderer.enabled = false;
			labelEndGameLevel.renderer.enabled = false;
		}
		if (player.transform.position == level2Location.transform.position) //If player's transform is at level 2.
		{
			labelLevel1.renderer.enabled = false;
			labelLevel2.renderer.enabled = true;
			labelLevel3.renderer.enabled = false;
			labelEndGameLevel.renderer.enabled = false;
		}
		if (player.transform.position == level3Location.transform.position) //If player's transform is at level 3.
		{
			labelLevel1.renderer.enabled = false;
			labelLevel2.renderer.enabled = false;
			labelLevel3.renderer.enabled = true;
			labelEndGameLevel.renderer.enabled = false;
		}
		if (player.transform.position == endLocation.transform.position) //If player's transform is at the end.
		{
			labelLevel1.renderer.enabled = false;
			labelLevel2.renderer.enabled = false;
			labelLevel3.renderer.enabled = false;
			labelEndGameLevel.renderer.enabled = true;
		}
	}

	void RevealPathways() //Reveals the pathway(s) for the player to take. They are revealed in increments of levels completed
	{
		// The checks use >= and are not chained with else, so a count of 3 reveals all three paths
		// in the same frame. The renderer test skips paths that are already visible.
		if (levelsBeaten >= 1 && !level1Beaten.renderer.enabled) //if at least level 1 has been beat and it's not visible already
		{											 			//then make it visible.
			level1Beaten.renderer.enabled = true; //reveals or turns on the render so the pathway is seen. the renders are saved as part of the scene.
		}
		if (levelsBeaten >= 2 && !level2Beaten.renderer.enabled) //if at least level 2 has been beat and it's not visible already
		{
			level2Beaten.renderer.enabled = true; 
		}
		if (levelsBeaten >= 3 && !level3Beaten.renderer.enabled) //if at least level 3 has been beat and it's not visible already
		{
			level3Beaten.renderer.enabled = true;
		}
	}

	void SetPlayerMarkerToCorrectLevel() //This method sets the player at the level he or she just beat when they return to the map
	{
		//Upon beating a level the level the player was just at is saved in a variable (cameFromLevel). Then when the map is loaded again, this determines which "start" the player should be at.
		//If s/he just came from level 1, he starts the map at level 1, level 2 starts the player at level 2 and so forth etc.

		if (!_determinedPlayerLevel) //the player is only placed once, so the position isn't corrected again afterwards
		{
			// Values other than 1 to 4 match no branch, so the marker stays where the scene put
			// it. The flag is still set, so it is never placed later.
			if (cameFromLevel == 1) //allowed the script to place the player at the correct level on the map upon returning from beating the level in the reaper adventure
			{
				player.transform.position = level1Location.transform.position;
			}
			else if (cameFromLevel == 2)
			{
				player.transform.position = level2Location.transform.position;
			}
			else if (cameFromLevel == 3)
			{
			player.transform.position = level3Location.transform.position;
			}
			else if (cameFromLevel == 4)
			{
			player.transform.position = endLocation.transform.position;
			}
			// This is set after the branches, so placement runs exactly once for each instance of
			// this script, even if no branch matched.
			_determinedPlayerLevel = true;
		}
	}

	void HandleGooglePlayAchievements()
	{
		// This runs every frame while the player is signed in, so the same report repeats each
		// frame. A count of 0 or 3 or more reports nothing.
		if (levelsBeaten == 1)
		{
			Social.ReportProgress ("ACHIEVEMENT_ID_LEVEL_1", 100.0f, (bool success) => {
			});
		}
		else if (levelsBeaten == 2)
		{
			Social.ReportProgress ("ACHIEVEMENT_ID_LEVEL_2", 100.0f, (bool success) => {
			});
		}
	}
}
