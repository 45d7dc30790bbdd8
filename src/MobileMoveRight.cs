using UnityEngine;

public class MobileMoveRight : MonoBehaviour 
{
	private GameObject _player;
	private bool _mouseIsOverButton;

	// Use this for initialization
	void Start () 
	{
		// Looked up once by name, and null if no object named Reaper exists at Start.
		_player = GameObject.Find("Reaper");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(_mouseIsOverButton)
		{
			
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
