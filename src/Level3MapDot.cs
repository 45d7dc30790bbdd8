/*
 * Handles the Level 3 map marker, which responds only after two levels are beaten. Trigger
 * callbacks keep _playerIsOnLevel in step with the player's collider. When it is true, a set hover
 * flag makes Update load Level3; when it is false, a held left click starts a walk to
 * Level3Target. That walk sets playerIsMoving on the shared PlayerMapMovement so all markers skip
 * input, then clears it on reaching the target, after which a hover flag that is still set
 * triggers the load.
 */
using UnityEngine;

public class Level3MapDot : MonoBehaviour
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
		
		targetLevel = GameObject.Find("Level3Target");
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
				Application.LoadLevel("Level3");
			}
			else if (_mouseIsOverButton && !_playerIsOnLevel && Input.GetMouseButton(0))
			{
				_playerMoving = true;
			}
		}
		
		//************************** PLAYER MOVES TOWARDS BUTTON
		if (_playerMoving)
		{
			player.transform.position = Vector2.MoveTowards(player.transform.position, targetLevel.transform.position, maxSpeed * Time.deltaTime);
			playerMapMovement.playerIsMoving = true;
			playerAnimator.SetBool("Moving", true);
			// The walk ends only when the positions match; until then both the animator's Moving
			// flag and the shared flag stay set.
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
		if (!playerMapMovement.playerIsMoving && !_playerMoving && PlayerMapMovement.levelsBeaten >= 2)
		{
			_mouseIsOverButton = true;
		}
	}
	
	void OnMouseOver ()
	{
		if (!playerMapMovement.playerIsMoving && !_playerMoving && PlayerMapMovement.levelsBeaten >= 2)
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
