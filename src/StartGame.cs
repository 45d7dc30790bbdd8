using UnityEngine;

/// <summary>
/// Sprite button that loads the WorldMap scene. _sprites needs two entries, normal then pressed.
/// </summary>
public class StartGame : MonoBehaviour 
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
			
			// Release while the pointer is still over the button loads the scene, and leaving
			// first cancels.
			if(Input.GetMouseButtonUp(0))
			{
				Application.LoadLevel ("WorldMap");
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
