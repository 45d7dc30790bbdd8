using UnityEngine;
using GooglePlayGames;

public class Initalization : MonoBehaviour {

	void Awake ()
	{
		// recommended for debugging:
		PlayGamesPlatform.DebugLogEnabled = true;
		
		// Activate the Google Play Games platform
		PlayGamesPlatform.Activate();
	}
	
	void Update()
	{

	}
}
