using UnityEngine;

/// <summary>
/// Sprite button that loads the Instructions scene and swaps between normal and pressed sprites.
/// </summary>
public class Help : MonoBehaviour 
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
			
			// Fires on release only while hovered, and the name must match a scene in the build.
			if(Input.GetMouseButtonUp(0))
			{
				Application.LoadLevel ("Instructions");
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
