using UnityEngine;

public class HandleGooglePlaySignIn : MonoBehaviour
{
	public static bool reaperIsSignedIntoGooglePlayGames;
	
	/// <summary>
	/// Set in the Inspector for devices without the service. When true, the title screen loads
	/// without signing in.
	/// </summary>
	[SerializeField]
	bool _deviceCannotUseGooglePlay;

	void Awake ()
	{
		if (!_deviceCannotUseGooglePlay)
		{
			// Both outcomes continue to the title screen. Only the static flag differs, and other
			// scripts check it before reporting.
			Social.localUser.Authenticate((bool success) => {
	        if (success) 
	        {
				reaperIsSignedIntoGooglePlayGames = true;
				Application.LoadLevel("TitleScreen");
	        } 
	        else 
	        {
				reaperIsSignedIntoGooglePlayGames = false;
				Application.LoadLevel("TitleScreen");
	        }
	    });
		}
		else
		{
			reaperIsSignedIntoGooglePlayGames = false;
			Application.LoadLevel("TitleScreen");
		}
	}
}
