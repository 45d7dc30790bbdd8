using UnityEngine;

/// <summary>
/// Map node for level 1. It is always unlocked, and the player starts on it.
/// </summary>
public class Level1MapDot : MonoBehaviour
{
	bool _mouseIsOverButton;
	bool _playerMoving;
	bool _playerIsOnLevel;
	
	public GameObject targetLevel;
	public GameObject player;
	public Animator playerAnimator;
	public PlayerMapMovement playerMapMovement;
	public float maxSpeed = 2f;
	
	void Start ()
	{
		_mouseIsOverButton = false;
		// The Reaper starts on level 1, so a press here loads the level without walking first.
		_playerIsOnLevel = true;

		//It seems to be better practice to find these component, rather than get them from the Inspector (the programmer can still set it in the inspector, just not required - this makes it so the game is a little less error prone and bulky).
		targetLevel = GameObject.Find("Level1Target");
		player = GameObject.FindGameObjectWithTag("Player");
		playerAnimator = player.GetComponent<Animator>();
		playerMapMovement = GameObject.Find("MasterScript").GetComponent<PlayerMapMovement>();
	}
	
	void Update ()
	{
		//*************************** USER PRESSES BUTTON ON LEVEL TO LOAD (OR MOVE PLAYER TOO)
		if (!playerMapMovement.playerIsMoving)
		{
			// Unlike the other branch, this one does not check the mouse button. Setting the hover
			// flag already required a press or a hover.
			if (_mouseIsOverButton && _playerIsOnLevel)
			{
				// No unlock check is needed here, because level 1 is always open.
				Application.LoadLevel("Level1");
			}
			else if (_mouseIsOverButton && !_playerIsOnLevel && Input.GetMouseButton(0))
			{
				_playerMoving = true;
			}
		}
		
		//************************** PLAYER MOVES TOWARDS BUTTON
		if (_playerMoving)
		{
			Debug.Log("Player should be moving");
			// Moves at most maxSpeed × deltaTime per frame. For example, 2 × 0.016 gives 0.032
			// units.
			player.transform.position = Vector2.MoveTowards(player.transform.position, targetLevel.transform.position, maxSpeed * Time.deltaTime);
			playerMapMovement.playerIsMoving = true;
			playerAnimator.SetBool("Moving", true);

			// MoveTowards lands exactly on the target, so the equality check ends the walk.
			if (player.transform.position == targetLevel.transform.position)
			{
				_playerMoving = false;
				playerAnimator.SetBool("Moving", false);
				playerMapMovement.playerIsMoving = false;
			}
		}
	}
	
	void OnMouseDown ()
	{
		// No input is taken while any walk is in progress.
		if (!playerMapMovement.playerIsMoving && !_playerMoving)
		{
			_mouseIsOverButton = true;
		}
	}
	
	void OnMouseOver ()
	{
		if (!playerMapMovement.playerIsMoving && !_playerMoving)
		{
			_mouseIsOverButton = true;
		}
	}
	
	void OnMouseExit ()
	{
		_mouseIsOverButton = false;
	}

	void OnTriggerEnter2D(Collider2D collider) 
	{
		if(collider.tag == "Player") 
		{
			// Arrival is detected by trigger overlap. It is only after this that a second press
			// loads the level.
			_playerIsOnLevel = true;
		}
	}
	
	void OnTriggerExit2D(Collider2D collider) 
	{
		if(collider.tag == "Player") 
		{
			_playerIsOnLevel = false;
		}
	}
}
