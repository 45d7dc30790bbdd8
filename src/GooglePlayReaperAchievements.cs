using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Sprite button that opens the achievements screen, and activates Play Games when it wakes.
/// </summary>
public class GooglePlayReaperAchievements : MonoBehaviour 
{
	private int _ghostsKilled;

    private bool _mouseIsOverButton;
    private SpriteRenderer _buttonPressedRenderer;

    [SerializeField]
    private Sprite[] _sprites;

	// Use this for initialization
	void Awake () 
	{
		// Activate makes PlayGamesPlatform the Social.Active backend, so later Social calls in
		// every script go to Google Play Games.
		PlayGamesPlatform.DebugLogEnabled = true;
    	PlayGamesPlatform.Activate();

		_buttonPressedRenderer = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(_mouseIsOverButton)
		{
			_buttonPressedRenderer.sprite = _sprites[1];

			if(Input.GetMouseButtonUp(0))
			{
				Debug.Log("You would see the Achievements now (Might want to add a loading screen though)");
				Social.ShowAchievementsUI ();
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
