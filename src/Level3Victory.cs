using UnityEngine;
using System.Collections;

public class Level3Victory : MonoBehaviour
{
	public int currentLevel = 3;
	public GameObject boss = null;
	public GameObject player = null;
	public GameObject blackScreen = null;

	public GhostBOSS ghostBoss;
	/// <summary>
	/// Copied from the boss on every frame. The victory sequence runs only when it equals exactly
	/// 0.
	/// </summary>
	float _bossesHealth;
	Animator _playerAnimator;

	SpriteRenderer _blackScreenRenderer;
	/// <summary>
	/// Color takes 0 to 1 floats, so an alpha of 255 is treated the same as fully opaque.
	/// </summary>
	Color _solid = new Color (0,0,0,255);

	bool _itsDestoryedDontCheckAgain;
	
	void Awake ()
	{
		player = GameObject.FindGameObjectWithTag("Player");
		boss = GameObject.FindGameObjectWithTag("Enemy");
		ghostBoss = boss.GetComponent<GhostBOSS>();
		_bossesHealth = ghostBoss.bossHealth;
		_playerAnimator = player.GetComponent<Animator>();
		
		blackScreen = GameObject.Find("BlackScreen");
		_blackScreenRenderer = blackScreen.GetComponent<SpriteRenderer>();
	}
	
	void Update ()
	{
		_bossesHealth = ghostBoss.bossHealth;
		
		if (_bossesHealth == 0)
		{
			// The controller is removed only once the player is grounded, so a mid-air kill keeps
			// control until landing. The flag stops a second Destroy.
			if (!_itsDestoryedDontCheckAgain && player.GetComponent<ReaperController>().grounded)
			{
				Destroy(player.GetComponent<ReaperController>());
				_itsDestoryedDontCheckAgain = true;
			}
			
			//run bossDeathAnimation
			_playerAnimator.SetBool("BossBeaten", true);
			
			//fade out to black, start the "End of Boss Death" IEnumerator
			StartCoroutine("FadeOut");
			
			//end of game achievment for google play
			if (HandleGooglePlaySignIn.reaperIsSignedIntoGooglePlayGames)
			{
				// Also repeats every frame after the boss dies, sending the achievement report
				// over and over until the scene changes.
				HandleGooglePlayAchievements();
			}
		}
	}

	IEnumerator FadeOut ()
	{
		// Runs once per coroutine with a tiny factor. For example, 0.001 × 0.016 s gives about
		// 0.000016 of the way to black.
		_blackScreenRenderer.color = Color.Lerp (_blackScreenRenderer.color, _solid, 0.001f*Time.deltaTime);
		yield return new WaitForSeconds(5f);
		// Only raises levelsBeaten, so replaying level 3 never lowers progress from a higher
		// value.
		if (PlayerMapMovement.levelsBeaten < currentLevel)
		{
			PlayerMapMovement.levelsBeaten = currentLevel;
		}
		Application.LoadLevel("WorldMap");
	}

	void HandleGooglePlayAchievements ()
	{
		//Earn the end of game achievement if you can get to the bottom of this code 
		Social.ReportProgress("ACHIEVEMENT_END_OF_GAME_ID", 100, (bool success) => {
			return;              // handle success or failure
		});
	}
}
