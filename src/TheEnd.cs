/*
 * Loads the EndOfGame scene when a collider tagged Player enters this 2D trigger.
 */
using UnityEngine;

public class TheEnd : MonoBehaviour 
{
	void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.tag == "Player")
		{
			Application.LoadLevel("EndOfGame");
		}
	}
}
