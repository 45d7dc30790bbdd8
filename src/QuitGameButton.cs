using UnityEngine;

/// <summary>
/// Sprite button that quits the app. _sprites[0] is the normal look and _sprites[1] the pressed
/// look.
/// </summary>
public class QuitGameButton : MonoBehaviour 
{
	private bool _mouseIsOverButton;
	private SpriteRenderer _buttonPressedRenderer;

	[SerializeField]
	private Sprite[] _sprites;


	// Use this for initialization
	void Awake () 
	{
		_buttonPressedRenderer = GetComponent<SpriteRenderer>();
	}

	void Update () 
	{
		if(_mouseIsOverButton)
		{
			_buttonPressedRenderer.sprite = _sprites[1];

			// Acts on release while hovered, so dragging off the button before letting go does
			// nothing.
			if(Input.GetMouseButtonUp(0))
			{
				Application.Quit();
			}
		}

		else if(_buttonPressedRenderer.sprite == _sprites[1]) // if sprite of this button is equal to sprites 1 then change it to 0
		{
			_buttonPressedRenderer.sprite = _sprites[0];
		}
		
	}


	// Methods (if any) go down here.
	void OnMouseEnter()
	{		
		_mouseIsOverButton = true;
	}


	void OnMouseExit()
	{
		_mouseIsOverButton = false;
	}
}
