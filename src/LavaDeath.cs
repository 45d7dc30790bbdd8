using UnityEngine;

/// <summary>
/// Lava on PitOfDeath, beside PitDeath. A Reaper that enters it loses all its health, so
/// ReaperController's own death runs.
/// </summary>
public class LavaDeath : MonoBehaviour
{
	void OnTriggerEnter2D (Collider2D collider)
	{
		if (collider.tag == "Player")
		{
			collider.GetComponent<ReaperController>().HealthValue = 0;
		}
	}
}
