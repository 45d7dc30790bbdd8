using UnityEngine;

public class MapButtonColorLerp : MonoBehaviour
{
	public float colorSpeed = 0.5f; // The number of color changes per second. Defaults to 0.5.

	public Color colorOne; // Must be defined in Inspector.
	public Color colorTwo; // Must be defined in Inspector.
	
	SpriteRenderer _renderer;
	public bool mapLabel;
	
	void Start ()
	{
		_renderer = GetComponent <SpriteRenderer>();
		
		if (mapLabel)
		{
			// Labels always start from white, overriding the Inspector value for colorOne.
			colorOne = Color.white;
		}
	}

	void Update ()
	{
		if (mapLabel)
		{
			// PingPong runs 0 to 1 and back. At speed 0.5, one full cycle from colorOne to
			// colorTwo and back takes 4 s.
			_renderer.color = Color.Lerp(colorOne, colorTwo, Mathf.PingPong(Time.time * colorSpeed, 1));
		}
		else
		{
			_renderer.color = Color.Lerp(colorOne, colorTwo, Mathf.PingPong(Time.time * colorSpeed, 1));
		}
	}
}
