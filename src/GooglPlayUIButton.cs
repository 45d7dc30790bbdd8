/*
 * Loads the GooglePlayUI scene while the pointer is over this object and pressed, but only when
 * signed into Google Play Games.
 */
using UnityEngine;

public class GooglPlayUIButton : MonoBehaviour 
{
	private bool _mouseIsOverButton;

	void Start()
	{
		_mouseIsOverButton = false;
	}

	void Update () 
	{
		if(_mouseIsOverButton)
		{
			// GetMouseButton stays true on every frame the button is held, not just on release.
			if(Input.GetMouseButton(0) && HandleGooglePlaySignIn.reaperIsSignedIntoGooglePlayGames == true)
			{
				Application.LoadLevel ("GooglePlayUI");
			}

			else if(HandleGooglePlaySignIn.reaperIsSignedIntoGooglePlayGames == false)
			{
				Debug.Log ("You are not signed into Google Play Games.");
			}

		}
	}

	// Methods

	void OnMouseEnter()
	{
		_mouseIsOverButton = true;
	}
	
	
	void OnMouseExit()
	{
		_mouseIsOverButton = false;
	}

}
