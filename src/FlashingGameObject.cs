using UnityEngine;

/// <summary>
/// Makes a HUD icon flash while enabled, switching its sprite between shown and hidden. AbilityTimers
/// enables it for an ability's last 2 seconds, then disables it and restores the colour itself.
/// </summary>
public class FlashingGameObject : MonoBehaviour
{
	public SpriteRenderer flashingSprite; //the sprite that flashes, this object's own unless set in the Inspector
	public float flashesPerSecond = 4f; //how many times a second the sprite is hidden and shown again

	void Awake ()
	{
		if (flashingSprite == null)
		{
			flashingSprite = GetComponent<SpriteRenderer>();
		}
	}

	void Update ()
	{
		// Shown for the first half of each flash and hidden for the second.
		Color color = flashingSprite.color;
		color.a = (Time.time * flashesPerSecond) % 1f < 0.5f ? 1f : 0f;
		flashingSprite.color = color;
	}
}
