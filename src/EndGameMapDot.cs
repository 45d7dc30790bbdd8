/*
 * Runs the end-of-game map marker, which only responds once PlayerMapMovement.levelsBeaten reaches
 * 3. Mouse callbacks set a hover flag, and trigger callbacks track whether the Player-tagged
 * collider overlaps the marker. Update combines the two: if the player stands here, a held left
 * click loads EndOfGame; otherwise the click starts a walk toward EndTarget. During the walk the
 * shared playerIsMoving flag stays true, and the other map markers check that flag before acting;
 * it is cleared on arrival.
 */
using UnityEngine;

public class EndGameMapDot : MonoBehaviour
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
		_playerIsOnLevel = false;

		targetLevel = GameObject.Find("EndTarget");
		player = GameObject.FindGameObjectWithTag("Player");
		playerAnimator = player.GetComponent<Animator>();
		playerMapMovement = GameObject.Find("MasterScript").GetComponent<PlayerMapMovement>();
	}

	void Update ()
	{
		//*************************** USER PRESSES BUTTON ON LEVEL TO LOAD (OR MOVE PLAYER TOO)
		if (!playerMapMovement.playerIsMoving)
		{
			if (_mouseIsOverButton && _playerIsOnLevel)
			{
				if (Input.GetMouseButton(0))
				{
					Application.LoadLevel("EndOfGame");
				}
			}
			else if (_mouseIsOverButton && !_playerIsOnLevel)
			{
				if (Input.GetMouseButton(0))
				{
					_playerMoving = true;
				}
			}
		}

		//************************** PLAYER MOVES TOWARDS BUTTON
		if (_playerMoving)
		{
			// Each frame moves at most maxSpeed times the frame time, so at 2 units/s and a 0.02 s
			// frame that is 0.04 units.
			player.transform.position = Vector2.MoveTowards(player.transform.position, targetLevel.transform.position, maxSpeed * Time.deltaTime);
			playerMapMovement.playerIsMoving = true;
			playerAnimator.SetBool("Moving", true);
			if (player.transform.position == targetLevel.transform.position)
			{
				_playerMoving = false;
				playerAnimator.SetBool("Moving", false);
				playerMapMovement.playerIsMoving = false;
			}
		}
	}
	
	void OnMouseEnter ()
	{
		// Hover is refused while any walk runs, so presses made mid-walk cannot queue a second
		// move.
		if (!playerMapMovement.playerIsMoving && !_playerMoving && PlayerMapMovement.levelsBeaten >= 3)
		{
			_mouseIsOverButton = true;
		}
	}
	
	void OnMouseOver ()
	{
		if (!playerMapMovement.playerIsMoving && !_playerMoving && PlayerMapMovement.levelsBeaten >= 3)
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
