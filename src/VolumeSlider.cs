/*
 * Tracks mouse hover through OnMouseEnter and OnMouseExit in a flag; Update's branch on it is
 * empty.
 */
using UnityEngine;

public class VolumeSlider : MonoBehaviour {

	bool _mouseIsOverButton;

	public VolumeSlider()
	{
	}

	private void Awake()
	{
	}

	private void Update()
	{
		if (_mouseIsOverButton) {
		}
	}

	void OnMouseEnter()
	{
		_mouseIsOverButton = true;
	}

	void OnMouseExit()
	{
		_mouseIsOverButton = false;
	}
}
