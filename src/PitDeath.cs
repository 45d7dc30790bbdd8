using UnityEngine;
using System.Collections;

/// <summary>
/// Trigger volume under a pit. A grounded Reaper falls through and the scene changes, while a
/// Reaper that can fly gets pushed back upward instead.
/// </summary>
public class PitDeath : MonoBehaviour
{
	
	GameObject _rememberCurrentLevel;
	GameObject _reaper;
	ReaperController _reaperController;
	RememberCurrentLevel _rememberComponent;

	/// <summary>
	/// Set once the camera target is dropped, so other scripts can tell the player is already
	/// falling to the next scene.
	/// </summary>
	bool _cameraAndGUITargetsHasBeenRemovedFromPlayer;

	public bool CameraAndGUITargetsHasBeenRemovedFromPlayer
	{
		get { return _cameraAndGUITargetsHasBeenRemovedFromPlayer; }
	}
	
	void Start ()
	{
		_rememberCurrentLevel = GameObject.Find("RememberCurrentLevel");
		_rememberComponent = _rememberCurrentLevel.GetComponent<RememberCurrentLevel>();
		
		_reaper = GameObject.FindGameObjectWithTag("Player");
		_reaperController = _reaper.GetComponent<ReaperController>();
	}

	//make both reaper and the sword fall when falling into the pit of death
	void OnTriggerEnter2D (Collider2D collider)
	{

		//null the cameratarget this code is the "default" way
		if (collider.tag == "Player" && !_reaperController.canFly)
		{
			// Raise the flag before nulling the target, so anything reading the property sees it
			// no later than the camera stops following.
			_cameraAndGUITargetsHasBeenRemovedFromPlayer = true;

			_reaperController.cameraTarget = null;
			StartCoroutine(WaitForFall());
			// Returning here keeps the flying branch from also running on this entry.
			return;
		}
		//added this code for the sword power up, if the player CAN fly, this code will not null the cameraTarget 
		else if (collider.tag == "Player" && _reaperController.canFly)
		{
			Debug.Log("Just Entered the Pit of Death.");
			// The entry push is ten times the per-frame push in OnTriggerStay2D, giving one strong
			// kick followed by a steady lift.
			_reaper.rigidbody2D.AddForce(new Vector2(0f, _reaperController.flyingForce * 10f));
		}
	}

	//make the reaper continue to fly if it is above the pit and does not exit the pit
	void OnTriggerStay2D (Collider2D collider)
	{
		if (collider.tag == "Player" && _reaperController.canFly)
		{
			Debug.Log("You are Staying here too long...");
			// Applied on every physics step while inside, so the Reaper stays up for as long as it
			// hovers over the pit.
			_reaper.rigidbody2D.AddForce(new Vector2(0f, _reaperController.flyingForce));
		}
	}
	
	IEnumerator WaitForFall()
	{
		// The one-second delay lets the fall play on screen before the scene changes.
		yield return new WaitForSeconds(1f);
		
		//load the gameover scene if the player has *not* beaten the level before, in other words "load the level if the player respawns"
		//other wise, load the world map if the player has beaten the level 
		if (_rememberComponent.dangerousLevel)
		{
			Application.LoadLevel("GameOver");
		}
		else
		{
			Application.LoadLevel("WorldMap");
		}
	}
}
