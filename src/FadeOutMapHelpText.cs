/*
 * Shows the map hint on the first load of this scene in a session and then fades it out. Awake
 * keeps the GUIText's starting color, builds a transparent copy, replaces zero inspector values
 * with defaults, and blanks the text once the static flag is set. The first Update sets that flag
 * and starts a coroutine that waits timeBeforeFade seconds, then opens a window in which Update
 * lerps the color toward transparent.
 */
using UnityEngine;
using System.Collections;

public class FadeOutMapHelpText : MonoBehaviour
{
	private GUIText _thisObjectsGUIText;

	private Color _originalTextColor;
	private Color _invisible;
	private Color _currentColor;
	
	public float colorSpeed;
	float _colorAlpha;

	float _oldTimeTime;
	float _newTimeTime;

	public float timeBeforeFade;
	
	static bool onlyShowMapHelpOnce;
	bool _currentlyFadingText;

	void Awake ()
	{
		_thisObjectsGUIText = GetComponent<GUIText>();

		_originalTextColor = _thisObjectsGUIText.color;
		_invisible = new Color (_originalTextColor.r, _originalTextColor.g, _originalTextColor.b, 0f);

		if (timeBeforeFade == 0f)
		{
			timeBeforeFade = 2f;
		}

		if (colorSpeed == 0f)
		{
			colorSpeed = 0.5f;
		}

		if (onlyShowMapHelpOnce)
		{
			_thisObjectsGUIText.text = string.Empty;
		}
		else
		{
			_thisObjectsGUIText.text = "^ Tap on the level the Reaper is on";
		}
	}

	void Update ()
	{
		if (!onlyShowMapHelpOnce)
		{
			StartCoroutine("DontFadeYet",timeBeforeFade);
			onlyShowMapHelpOnce = true;
		}

		if (_currentlyFadingText && _thisObjectsGUIText.color != _invisible)
		{
			FadeGUITextOut();
		}
	}

	IEnumerator DontFadeYet (float timer)
	{
		yield return new WaitForSeconds(timer);
		
		_oldTimeTime = Time.time;
		_currentlyFadingText = true;

		// The fade needs 1/colorSpeed seconds (2 s at 0.5), so the window lasts that long.
		yield return new WaitForSeconds(1f / colorSpeed);

		_currentlyFadingText = false;
	}

	void FadeGUITextOut ()
	{
		_newTimeTime = Time.time - _oldTimeTime;
		_colorAlpha = _thisObjectsGUIText.color.a;
		// The blend factor grows from the moment the fade starts: at colorSpeed 0.5, one second in
		// gives 0.5, which is half alpha.
		_thisObjectsGUIText.color = Color.Lerp (_originalTextColor, _invisible, Mathf.Lerp(0f, 1f, colorSpeed * _newTimeTime));
	}
}
