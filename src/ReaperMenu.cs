/*
 * Checks the Menu key each frame and only logs when it is pressed.
 */
using UnityEngine;

public class ReaperMenu : MonoBehaviour 
{
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Menu))
		{
			Debug.Log("Put a pause screen here.");
		}
		
	}
}
