using UnityEngine;
using System.Collections;

/// <summary>
/// The boss, BOSS:SadGhost. ReaperController starts Damaged by name on each hit, flings the Reaper that
/// touches the boss towards flingPlayerTarget, and Level3Victory waits for bossHealth to reach 0.
/// </summary>
public class GhostBOSS : MonoBehaviour
{
	public int bossHealth = 3; //how many hits the boss takes, set in the Inspector
	public GameObject flingPlayerTarget; //where the boss flings the Reaper that touches it
	private ReaperController _reaperController; //the player's script, which holds its damage and the being-damaged flag

	void Awake ()
	{
		_reaperController = GameObject.FindGameObjectWithTag("Player").GetComponent<ReaperController>();
	}

	IEnumerator Damaged ()
	{
		bossHealth -= _reaperController.playerDamage;
		yield return new WaitForSeconds(0.5f);
		// Nothing else clears the flag, so this is what lets the next hit count.
		_reaperController.enemyBeingDamaged = false;
	}
}
