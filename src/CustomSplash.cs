/*
 * Loads the GooglePlaySignIn scene on the first left click, or after titleScreenTimer seconds (4
 * by default) if no click has loaded it by then.
 */
using UnityEngine;
using System.Collections;

public class CustomSplash : MonoBehaviour
{
	private bool _loadedLevelAlready;
	public float titleScreenTimer = 4f;
	
	void Update ()
	{
		StartCoroutine("TitleScreenTimer",titleScreenTimer);
		if (Input.GetMouseButtonDown(0) && !_loadedLevelAlready)
		{
			Application.LoadLevel("GooglePlaySignIn");
			_loadedLevelAlready = true;
		}
	}
	
	IEnumerator TitleScreenTimer (float timer)
	{
		yield return new WaitForSeconds(timer);
		if (!_loadedLevelAlready)
		{
			Application.LoadLevel("GooglePlaySignIn");
		}
	}
}
