/*
 * Marks play as in a level, records the level for the map, and flags it dangerous while
 * levelsBeaten is below it.
 */
using UnityEngine;

public class RememberCurrentLevel : MonoBehaviour
{
	public int currentLevel = 1;
	public bool dangerousLevel;
	public static bool InGame;

	void Awake ()
	{
		InGame = true;
		
		PlayerMapMovement.cameFromLevel = currentLevel;
		
		if (PlayerMapMovement.levelsBeaten < currentLevel)
		{
			dangerousLevel = true;
		}
		else
		{
			dangerousLevel = false;
		}
	}
}
