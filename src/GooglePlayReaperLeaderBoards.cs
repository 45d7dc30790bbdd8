using UnityEngine;

/// <summary>
/// Sprite button that opens the leaderboard list from whatever Social.Active is, which is Play
/// Games once activated.
/// </summary>
public class GooglePlayReaperLeaderBoards : MonoBehaviour 
{
	private long totalTime;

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
	
	        if(Input.GetMouseButtonUp(0))
	        {
	            Social.ShowLeaderboardUI ();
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
