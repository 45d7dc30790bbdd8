using UnityEngine;
using UnityEngine.SocialPlatforms;		// Only added for social achievements API...
using System.Collections;
using System;


/// <summary>
/// Reaper controller.
/// </summary>
public class ReaperController : MonoBehaviour {


	public AudioSource[] _audioSource;				// Created a new AudioSource array to hold the collector sound and power up sound...
	
	// Jump Movement
	public float jumpForce = 1000f;		// Amount of force added when the player jumps.
	
	// Flight Movement
	public float flyingForce = 0.1f;	// Amount of force added when the player flies.
	public bool disableControlInAir = false;	// Disables controls when in the air..
	public bool canFly = false;			// Whether or not the player can fly...
	public static bool permanentFly = false;
	
	// Horizontal Movement
	public float maxSpeed = 10f;		// The fastest the player can travel in the x axis.
	
	// Adjust to allow Double Jumping...
	public bool allowDoubleJump = true;		// Yes or No to allow double jumping...
	
	// Adjust for Mobile
	public bool setUpForMobile = false;		// Set Reaper up to work on Mobile Platforms...
	public bool enemyAttacking = false;		// Is an Enemy attack the player?
	public bool enemyBeingDamaged = false;	// Is the boss being damaged?
	public bool beingFlung = false;			// Is the player being flung?
	public bool grounded;
	private LayerMask _playerAttackMask;

	// Health Adjuster
	public int monsterDamage = 1;			// How many points of damage the monster causes
	public int playerDamage = 1;			// How many points of damage the player causes
	private int _healthValue = 10;			// How many health points the player has - 10 default
	public int HealthValue					// Property used so other scripts can access...
	{
		get { return _healthValue; }
		set { _healthValue = value;	}
	}
	public Transform groundCheck;
	private float groundRadius = 0.2f;
	public LayerMask whatIsGround;

	// As well as collecting coins, the player MUST use their Camera now for Flight... 
	public Camera playerCamera;
	public GameObject gui;
	public GameObject cameraTarget;
	public GameObject guiTarget;

	// Ability Timers...
	public AbilityTimers abilityTimers;

	// Player score system...
	public int coinsGiveThisScore = 1;								// Number of points the player gets for collecting coins...
	public int powerUpsGiveThisScore = 5;							// Number of points the player gets for collecting the Flight Power Up...
	public int killingGhostsGiveThisScore = 10;						// Number of points the player gets for killing the ghosts...
	public int theSecretGivesThisScore = 50;						// Number of points the player gets for finding the secret...
	public int beatingLevelsGivesThisScore = 20;					// Number of points the player gets for beating the levels...
	public int beatingTheBossGivesThisScore = 30;					// Number of points the player gets for beating the level 2 boss...
	public int finishingTheGameGivesThisScore = 40;					// Number of points the player gets for beating the final boss...

	private static int _numberOfGhostsKilled;						// Keep track of the number of ghosts a player killed...
	public static int NumberOfGhostsKilled
	{
		get { return _numberOfGhostsKilled;	}
		set { _numberOfGhostsKilled = value;}
	}
	
	private static int _numberOfCoinsCollected;						// Keep track of the number of coins the player collected...
	public static int NumberOfCoinsCollected
	{
		get { return _numberOfCoinsCollected;	}
		set { _numberOfCoinsCollected = value; }
	}
	
	private static int _numberOfPowerUpsCollected;					// Keep track of the number of power ups the player collected...
	public static int NumberOfPowerUpsCollected
	{
		get {return _numberOfPowerUpsCollected;}
		set {_numberOfPowerUpsCollected = value;}
	}
	
	private static int _playerScore;									// Holds the total player score, darnit! 
	public static int PlayerScore
	{
		get { return _playerScore; }
		set { _playerScore = value; }
	}

	// Enemy Triggers and things to control...
	public bool deathDIDDie = false;
	public GameObject bossAttackTarget;
	private GameObject _enemyGameObjectForFixedUpdate;

	public GameObject attackGFXTarget;
	
	public GameObject health;
	private Animator _healthAnimator;
	private int _healthAnimatorValue;
	
	private bool _isMovingLeft = false;
	private bool _isMovingRight = false;
	private bool _tappedOnceAndGoing = false;
	private bool _tappedASecondTimeToJump = false;	
	
	// Falling checks for modifying jump force...
	private bool _falling = false;        
	private bool _resetFallingCoroutine = false; 
	private bool _fallingCoroutineRunning = false;
	private bool _flungCoroutineOver = true;
	private bool _flungCoroutineRunning = false;
	private bool _deathsDeathFlyUp = false;
	private bool _achivementSpiritLoopAlreadyUnlocked = false;				// Used to track when the platform achievement can be unlocked (player has not moved past it or gone back to it)...
	private bool _achivementDeathWillAlwaysBeInTheSkyAlreadyUnlocked = false;
	private bool _damagedAlready = false;
	private bool _damageHappeningNow = false;
	private bool _playerCurrentlyAttacking = false;
	private bool facingRight = true;				// Faces direction player is traveling to...
	private bool doubleJump = false;				// Allows player to perform a double jump...
	private float move = 0;							// Value of player movement...
	private float lastMove = 0;						// Check for current movement direction of the player...
	private float _deathAnimationLength;
	private Animator anim;
	
	private GameObject _rememberCurrentLevel;
	private RememberCurrentLevel _rememberComponent;
	private BoxCollider2D _reaperBoxCollider;
	private CircleCollider2D _reaperCircleCollider;
	private Rigidbody2D _reaperRigidbody;
	
	private GameObject _pitOfDeath;
	private PitDeath _pitDeath;
	private LavaDeath _lavaDeath;
	


	void Awake()
	{
		// Ability Timers...
		abilityTimers = GetComponent<AbilityTimers>();
		
		// Animator...
		anim = GetComponent<Animator>();
		
		
		// Health and Animator for Health GUI...
		health = GameObject.Find("HealthSprite");
		playerCamera = Camera.main;
		gui = GameObject.FindGameObjectWithTag("GUI");
		_healthAnimator = health.GetComponent<Animator>();
		_healthAnimatorValue = _healthAnimator.GetInteger("Health");
		
		// Player Attack Layer Mask...
		_playerAttackMask = attackGFXTarget.GetComponent<PlayerAttack>().attackLayerMask;
		
		// Boss Attack Target...
		bossAttackTarget = GameObject.Find ("BossAttackTarget");

		// Remembers Reapers Health...
		_rememberCurrentLevel = GameObject.Find("RememberCurrentLevel");
		_rememberComponent = _rememberCurrentLevel.GetComponent<RememberCurrentLevel>();
		
		// Reaper's Collider...
		_reaperBoxCollider = GetComponent<BoxCollider2D>();
		_reaperCircleCollider = GetComponent<CircleCollider2D>();
		_reaperRigidbody = GetComponent<Rigidbody2D>();
		
		// Finds the Pit of Death and Assigns PitDeath and LavaDeath to their respective scripts...
		_pitOfDeath = GameObject.Find("PitOfDeath");
		if (PlayerMapMovement.cameFromLevel != 3)
		{
			_pitDeath = _pitOfDeath.GetComponent<PitDeath>();
			_lavaDeath = _pitDeath.GetComponent<LavaDeath>();
		}
	}
	

	
	void Start()
	{
		// Adjust based on mobile or not...
		if (setUpForMobile == true)
		{
			maxSpeed = 100f;
			flyingForce = 100f;
			_isMovingLeft = false;
			_isMovingRight = false;
			_resetFallingCoroutine = true;
			_fallingCoroutineRunning = false;
		}
		
		if (PlayerMapMovement.cameFromLevel == 1)
		{
			Destroy(_lavaDeath);
		}
		if (PlayerMapMovement.cameFromLevel == 2)
		{
			Destroy(_pitDeath);
		}
		if (permanentFly == true)
		{
			canFly = true;
		}
	}
	
	
	void FixedUpdate()
	{
		// Checks groundCheck value and jump to see if player is on the ground, then modifies height of jump depending if the player is falling or not...
		GravityChecker ();
		
		// Check for when the player has been flung...
		IsPlayerBeingFlung();
	}
	
	
	void IsPlayerBeingFlung()
	{
		// Where the Boss GameObject is Computed...
		if (beingFlung == false && enemyAttacking == true && _enemyGameObjectForFixedUpdate != null)
		{
			// Pulls the player toward the boss's fling target. The velocity grows with distance,
			// so a target 4 units right at a 0.02s step gives 4 * 60 * 0.02 = 4.8 on x.
			float xDist = _enemyGameObjectForFixedUpdate.GetComponent<GhostBOSS>().flingPlayerTarget.transform.position.x - rigidbody2D.position.x;
	    	float yDist = _enemyGameObjectForFixedUpdate.GetComponent<GhostBOSS>().flingPlayerTarget.transform.position.y - rigidbody2D.position.y;
			
			float flingForceMagnitude = 60f;
			float timer = 1f;
			
	    	rigidbody2D.velocity = new Vector2(xDist * flingForceMagnitude * Time.deltaTime, yDist * flingForceMagnitude * Time.deltaTime);
			// Set before the coroutine starts so the next FixedUpdate skips this block until
			// Update clears it after the timer.
			beingFlung = true;
			StartCoroutine("CanNotBeFlungAgain", timer);
		}
	}



	void Update()
	{
		// Runs before the health check, so death is detected and handled even on the frame health
		// reaches zero.
		CombatDamage();
		// Is Reaper still alive?...
		if(_healthValue > 0)
		{
			PlayerJumpAndFly();
			TouchControls();
		}
		
		// Once the player has been flung, grant the player some back movement...
		if (beingFlung == true && _flungCoroutineOver == true && _flungCoroutineRunning == false)
		{
			StopCoroutine ("CanNotBeFlungAgain");
			beingFlung = false;
		}
		
		// Report achievements while signed into Google Play Games...
		if (HandleGooglePlaySignIn.reaperIsSignedIntoGooglePlayGames == true)
		{
			HandleGooglePlayAchievements();
		}
	}
	
	
	
// TOUCH CONTROLS /////////////////////////////////////////////////// TOUCH CONTROLS //

	void TouchControls()
	{
		// If SetUpForMobile has been checked in the Inspector, Reaper is good to go for Android / iPhone / iPad...
		if (setUpForMobile == true)
		{
			// Loops through touch input array and check for multiple fingers, etc...
			for (int touchInput = 0; touchInput < Input.touchCount; touchInput++)
			{
				Touch input = Input.GetTouch(touchInput);
				
				// Reaper supports up to two fingers on the screen to move and jump...
				// Single Finger Screen Touch followed by a movement...
				if ( ( input.tapCount == 1 && input.phase == TouchPhase.Moved && input.fingerId == 0) || ( input.tapCount == 1 && input.phase == TouchPhase.Stationary && input.fingerId == 0) )
				{
					_tappedOnceAndGoing = true;
					
					// Clamps the Reaper's rigidbody2D's position to the required -0.1f to 0.1f (X axis movement): 
					Vector2 inputPosition = input.position;
					// The finger's world x minus the player's x, clamped to ±0.1. Touching 3 units
					// to the right gives 0.1, so speed is 0.1 * maxSpeed (100 on mobile) = 10.
					move = Mathf.Clamp (playerCamera.ScreenToWorldPoint(inputPosition).x - rigidbody2D.position.x, -0.1f, 0.1f);
					
					// Calls the PlayerMovement function's calculations once the touch has happened...
					PlayerMovement();
				}
				
				// Finger release from screen...
				if (input.tapCount == 1 && input.phase == TouchPhase.Ended && input.fingerId == 0)
				{
					_tappedOnceAndGoing = false;
					PlayerMovement();
				}
				
				// Using a second finger acts as a Jump Button...				
				if (input.tapCount == 1 && input.phase == TouchPhase.Began && input.fingerId == 1)
				{
					_tappedASecondTimeToJump = true;
				}
			}
			
			// Animation speed...
			anim.SetFloat("Speed", Mathf.Abs(move));
			
			// Camera and GUI positions...
			if (PlayerMapMovement.cameFromLevel != 3)
			{ 
				// _pitDeath is only fetched in Awake when cameFromLevel is not 3, which is why
				// level 3 takes the other branch.
				if (_pitDeath.CameraAndGUITargetsHasBeenRemovedFromPlayer == false)
				{
					// Moves the Reapers camera...
					playerCamera.transform.position = Vector3.MoveTowards(playerCamera.transform.position, cameraTarget.transform.position, maxSpeed);
					// Moves the Reapers GUI...
					gui.transform.position = Vector2.MoveTowards(gui.transform.position, guiTarget.transform.position, maxSpeed);
				}
			}
			else
			{
				// Moves the Reapers camera...
				playerCamera.transform.position = Vector3.MoveTowards(playerCamera.transform.position, cameraTarget.transform.position, maxSpeed);
				// Moves the Reapers GUI...
				gui.transform.position = Vector2.MoveTowards(gui.transform.position, guiTarget.transform.position, maxSpeed);
			}

			
		}
		// When this Reaper is being deployed to a computer with mouse and keyboard...
		else
		{
			Vector2 ourMousePosition = Input.mousePosition;
			// Using the mouse...
			if (Input.GetMouseButton (0))
			{
				_tappedOnceAndGoing = true;
				// Clamps the Reaper's rigidbody2D's position to the required -0.1f to 0.1f (X axis movement): 
				move = Mathf.Clamp(playerCamera.ScreenToViewportPoint(ourMousePosition).x - 0.5f, -0.1f, 0.1f);
				
				// Calls the PlayerMovement function's calculations once the touch has happened...
				PlayerMovement();
			}
			if (Input.GetMouseButtonUp (0))
			{	
				_tappedOnceAndGoing = false;
				
				PlayerMovement();
			}				
			
			// Using a mouse right click as a Jump Button for Mouse desktop environments...
			if (Input.GetMouseButtonDown (1))
			{
				Debug.Log ("Tapped with second finger to jump");
				_tappedASecondTimeToJump = true;
			}
			
			// Animation speed...
			anim.SetFloat("Speed", Mathf.Abs(move));
			
			// Changes the velocity based on x axis and jump button...
			rigidbody2D.velocity = new Vector2(move * maxSpeed, rigidbody2D.velocity.y);
			
			// Runs every frame, even with no mouse input, so velocity x is reset to zero once
			// _tappedOnceAndGoing is false.
			PlayerMovement();
		}
	}
// TOUCH CONTROLS /////////////////////////////////////////////////// TOUCH CONTROLS //
	
	
	void GravityChecker()
	{
		// Checks for Reaper on the ground...
		grounded = Physics2D.OverlapCircle(groundCheck.position, groundRadius, whatIsGround);
		anim.SetBool("Ground", grounded);
			
			// Resets double jump if on the ground and allowDoubleJump is true
		if (grounded && allowDoubleJump == true)
		{
			doubleJump = false;
		}
		
		// Controls Reaper's vertical fall acceleration...
		anim.SetFloat("vSpeed", rigidbody2D.velocity.y);
			
			// Sets jump aside so players cannot move in the air...
		if (!grounded && disableControlInAir == true)
		{
			// Returning here also skips the falling check, so _falling keeps its last value while
			// airborne.
			return;
		}
			
			// Checks whether or not Reaper is currently falling, then disables jumping if Reaper is already moving...
		if (_resetFallingCoroutine == true && _fallingCoroutineRunning == false)
		{
			StartCoroutine("CheckIfFalling");
			
			_resetFallingCoroutine = false;
			_fallingCoroutineRunning = true;
		}
		else if (_resetFallingCoroutine == false && _fallingCoroutineRunning == false)
		{
			StopCoroutine("CheckIfFalling");
			_resetFallingCoroutine = true;
		}
	}
	
	
	
	void PlayerMovement()
	{
		// Horizontal movement, for any input device (keyboard, mouse, touch)...
		if(move > 0 && !facingRight)
		{
			// Flips the sprite if moving direction does not match the direction its facing...
			Flip();
		}
		else if(move < 0 && facingRight)
		{
			// Flips the sprite for the other direction...
			Flip();
		}
		
		// Touch Controls for True or False...
		if (_tappedOnceAndGoing == true)
		{
			// Checks for left / right movement...
			if (move > 0)
			{
				_isMovingLeft = false;
				_isMovingRight = true;
			}
			else if (move < 0)
			{
				_isMovingRight = false;
				_isMovingLeft = true;
			}
			// Sets X axis movement to Absolute (always Positive) when moving right...
			if (_isMovingRight == true)
			{
				// Forces the sign of move to match the last direction seen. A zero move keeps the
				// earlier direction flags, so the sign stays as before.
				move = Mathf.Abs (move);
			}
			// Sets X axis movement to Absolute (always Negative) when moving left...
			else if (_isMovingLeft == true)
			{
				move = -Mathf.Abs (move);
			}
			// Changes the velocity based on player movement...
			rigidbody2D.velocity = new Vector2(move * maxSpeed, rigidbody2D.velocity.y);
		}
		else if (_tappedOnceAndGoing == false)
		{
			// Unchecks booleans when touch on screen is finished...
			_isMovingRight = false;
			_isMovingLeft = false;
			// Sets velocity to 0, instead of using drag on the Reaper's RigidBody2D...
			rigidbody2D.velocity = new Vector2(0,rigidbody2D.velocity.y);
		}
	}
	
	
	void PlayerJumpAndFly()
	{
		// Handles the jump...
		if ((_tappedASecondTimeToJump == true && canFly == false && allowDoubleJump == true) ? ((grounded || !doubleJump) && Input.GetButtonDown("Jump")) : (grounded && Input.GetButtonDown("Jump")))
			  {
		        anim.SetBool("Ground", false);

			  	// A jump started while falling mid-air gets 1.7x force to overcome the downward
			  	// velocity, e.g. 1000 becomes 1700.
			  	if (_falling == true && grounded == false)
				{
					rigidbody2D.AddForce(new Vector2(0, jumpForce * 1.7f));
				}
				else
				{
					rigidbody2D.AddForce(new Vector2(0, jumpForce));
				}
				
				// Marks the double jump as used...
				if (doubleJump == false && grounded == false && allowDoubleJump == true)
				{
					doubleJump = true;
				}
			}
			
			
// FLYING IS HERE // 
		else if (canFly == true)
		{
			// Fly for Mobile Platforms...
			if (setUpForMobile == true)
			{
				anim.SetBool("Ground", false);
				
				// Flying with jump when you are not falling...
				if (Input.GetButtonDown("Jump") && _falling == false)
				{
					rigidbody2D.AddForce(new Vector2(0, flyingForce));
				}
				// Flying with jump when you are falling and NOT on the ground...
				else if (Input.GetButtonDown("Jump") && _falling == true && grounded == false)
				{
					// Ten times the force while falling, e.g. 100 becomes 1000 on mobile.
					rigidbody2D.AddForce(new Vector2(0, flyingForce * 10f));
				}
			}
			// Fly for Desktop...
			else
			{
				// Flying for Desktop / Mouse & Keyboard / Gamepad...
				if (Input.GetAxis("Vertical") > 0)
				{
		            anim.SetBool("Ground", false);
					rigidbody2D.AddForce(new Vector2(0, flyingForce));
				}
				
				if (Input.GetAxis("Vertical") < 0)
				{
					rigidbody2D.AddForce(new Vector2(0, -flyingForce));
				}
				
			}
		}
	}
	
	
	
	// IEnumerator to check if Reaper is currently falling... if so, a jump cannot be applied...
	private IEnumerator CheckIfFalling()
	{
		// Player's original position... 2D (x, y values)...
		Vector2 currentPos = rigidbody2D.position;
		
		// Wait for the following time before checking again...
		yield return new WaitForSeconds(0.001f);
		
		// Player's next position, predicts the fall...
		Vector2 laterPos = rigidbody2D.position;
		
		// If the Reaper's current y position is lower than it was 0.001 seconds ago, that means it is falling, and a jump cannot be applied...
		if (laterPos.y < currentPos.y)
		{
			_falling = true;
		}
		else
		{
			_falling = false;
		}
		_fallingCoroutineRunning = false;
	}

	
	
	
	// Combat Damage applied by enemy and player...
	void CombatDamage()
	{
		// Button to attack enemy in the direction Reaper is facing with desktop / laptop controls...
		if (Input.GetButtonDown("Fire3") && setUpForMobile == false)
		{
			PlayerAttacking();
		}
		
		// _damageHappeningNow and _damagedAlready together keep PlayerDamaged from starting again
		// while a hit is still being applied.
		if (_damageHappeningNow == false && enemyAttacking == true && _damagedAlready == false)
		{
			StartCoroutine("PlayerDamaged", monsterDamage);
		}
		if (_damagedAlready == true)
		{
			StopCoroutine("PlayerDamaged");
			_damagedAlready = false;
		}
		
		// Has Reaper died yet?...
		DidDeathDie();
	}
	
	
	void DidDeathDie()
	{
		// Check for these true values only if the player has died...
		if (_healthValue <= 0)
		{
			// Called every frame while health is zero or below, so it keeps setting the animator
			// and re-requesting WaitUntilDead.
			anim.SetBool ("DeathDiedAnim", true);
			_deathAnimationLength = anim.GetCurrentAnimatorStateInfo(0).length;
			
			// Remove Permanent Fly when Death Dies...
			permanentFly = false;
			
			// Wait until the full animation plays, then play another animation for Reaper falling out of sky...
			if (_deathAnimationLength > 1f)
			{
				StartCoroutine("WaitUntilDead", _deathAnimationLength);
			}
		}
	}
	
	
	// Wait until the length of the animation plays before deactivating Reaper's movement, then loading the GameOver or WorldMap scene...
	IEnumerator WaitUntilDead(float timer)
	{
		// Disable the Players controls from doing anything...
		deathDIDDie = true;
		
		// Disable Death's Velocity due to Reaper's death...
		_reaperBoxCollider.enabled = false;
		_reaperCircleCollider.enabled = false;
		// Clearing the target stops the camera from following, since MoveTowards would then read a
		// null target.
		cameraTarget = null;
		// The upward push is applied only once, even though this coroutine may be started again on
		// later frames.
		if (_deathsDeathFlyUp == false)
		{
			rigidbody2D.velocity = Vector2.zero;
			rigidbody2D.AddForce(Vector2.up * flyingForce * 5f);
			_deathsDeathFlyUp = true;
		}
		yield return new WaitForSeconds(timer);
		
		// Dangerous levels end the game; other levels return to the world map.
		if (_rememberComponent.dangerousLevel == true)
		{
			Application.LoadLevel("GameOver");
		}
		else
		{			
			Application.LoadLevel("WorldMap");
		}
	}
	
	
	public void PlayerAttacking()
	{
		attackGFXTarget.SetActive(true);
		if (facingRight == true)
		{
			RaycastHit2D check2DPlayerHit = Physics2D.Raycast(attackGFXTarget.transform.position, Vector2.right, 5f, _playerAttackMask);
			Color rayColor2DPlayer = (check2DPlayerHit == true) ? Color.green : Color.red;
			Debug.DrawRay (attackGFXTarget.transform.position, Vector2.right * 5f, rayColor2DPlayer, 2f);
			_audioSource[2].Play();
			
			if (check2DPlayerHit.collider != null)
			{
				// Completely knocks away and damages the boss...
				if (check2DPlayerHit.collider.name == "BOSS:SadGhost" && check2DPlayerHit.collider.gameObject.GetComponent<GhostBOSS>().bossHealth > 0)
				{
					if (enemyBeingDamaged == false)
					{
						check2DPlayerHit.collider.gameObject.GetComponent<GhostBOSS>().StartCoroutine("Damaged");
						enemyBeingDamaged = true;
					}
				}
				else if (check2DPlayerHit.collider.name == "BOSS:SadGhost" && check2DPlayerHit.collider.gameObject.GetComponent<GhostBOSS>().bossHealth == 0)
				{
					enemyAttacking = false;
					_audioSource[5].Play();
					Destroy (check2DPlayerHit.collider.gameObject);
				}
				else if (check2DPlayerHit.collider.name == "SadGhost")
				{
					enemyAttacking = false;
					_audioSource[5].Play();
					// Score is added before Destroy, and only on levels not yet beaten.
					CheckGhostsDeathOnUnbeatenLevels();
					Destroy (check2DPlayerHit.collider.gameObject);
				}
			}
		}
		
		else if (facingRight == false)
		{
			RaycastHit2D check2DPlayerHit = Physics2D.Raycast(attackGFXTarget.transform.position, -Vector2.right, 5f, _playerAttackMask);
			Color rayColor2DPlayer = (check2DPlayerHit == true) ? Color.green : Color.red;
			Debug.DrawRay (attackGFXTarget.transform.position, -Vector2.right * 5f, rayColor2DPlayer, 2f);
			_audioSource[2].Play();
			
			if (check2DPlayerHit.collider != null)
			{
				// Completely knocks away and damages the boss...
				if (check2DPlayerHit.collider.name == "BOSS:SadGhost" && check2DPlayerHit.collider.gameObject.GetComponent<GhostBOSS>().bossHealth > 0)
				{
					if (enemyBeingDamaged == false)
					{
						check2DPlayerHit.collider.gameObject.GetComponent<GhostBOSS>().StartCoroutine("Damaged");
						enemyBeingDamaged = true;
					}
				}
				else if (check2DPlayerHit.collider.name == "BOSS:SadGhost" && check2DPlayerHit.collider.gameObject.GetComponent<GhostBOSS>().bossHealth == 0)
				{
					enemyAttacking = false;
					_audioSource[5].Play();
					Destroy (check2DPlayerHit.collider.gameObject);
				}
				else if (check2DPlayerHit.collider.name == "SadGhost")
				{
					enemyAttacking = false;
					_audioSource[5].Play();
					CheckGhostsDeathOnUnbeatenLevels();
					Destroy (check2DPlayerHit.collider.gameObject);
				}
			}
		}
		
		// Stops coroutine from restarting at an incorrect time...
		if (_playerCurrentlyAttacking == false)
		{
			if (_playerCurrentlyAttacking == false)
			{
				StartCoroutine ("PlayerCurrentAttacking");
			}
			else if (_playerCurrentlyAttacking == true)
			{
				StopCoroutine ("PlayerCurrentAttacking");
			}
		}
	}
	
	
	void CheckGhostsDeathOnUnbeatenLevels()
	{
		// Each level only scores while levelsBeaten is below its number, so replaying a beaten
		// level gives nothing. Level 3 ghosts never score here.
		if (PlayerMapMovement.cameFromLevel == 1)
		{
			if (PlayerMapMovement.levelsBeaten < 1)
			{
				_playerScore += killingGhostsGiveThisScore;
				_numberOfGhostsKilled ++;
			}
		}
		if (PlayerMapMovement.cameFromLevel == 2)
		{
			if (PlayerMapMovement.levelsBeaten < 2)
			{
				_playerScore += killingGhostsGiveThisScore;
				_numberOfGhostsKilled ++;
			}
		}
	}

	
	void CheckCoinsRecievedOnUnbeatenLevels()
	{
		if (PlayerMapMovement.cameFromLevel == 1)
		{
			if (PlayerMapMovement.levelsBeaten < 1)
			{
				_playerScore += coinsGiveThisScore;
				_numberOfCoinsCollected ++;
			}
		}
		if (PlayerMapMovement.cameFromLevel == 2)
		{
			if (PlayerMapMovement.levelsBeaten < 2)
			{
				_playerScore += coinsGiveThisScore;
				_numberOfCoinsCollected ++;
			}
		}
		if (PlayerMapMovement.cameFromLevel == 3)
		{
			if (PlayerMapMovement.levelsBeaten < 3)
			{
				_playerScore += coinsGiveThisScore;
				_numberOfCoinsCollected ++;
			}
		}
	}
	
	
	void CheckFlightPowerUpsRecievedOnUnbeatenLevels()
	{
		if (PlayerMapMovement.cameFromLevel == 1)
		{
			if (PlayerMapMovement.levelsBeaten < 1)
			{
				_playerScore += powerUpsGiveThisScore;
				_numberOfPowerUpsCollected ++;
			}
		}
		if (PlayerMapMovement.cameFromLevel == 2)
		{
			if (PlayerMapMovement.levelsBeaten < 2)
			{
				_playerScore += powerUpsGiveThisScore;
				_numberOfPowerUpsCollected ++;
			}
		}
		if (PlayerMapMovement.cameFromLevel == 3)
		{
			if (PlayerMapMovement.levelsBeaten < 3)
			{
				_playerScore += powerUpsGiveThisScore;
				_numberOfPowerUpsCollected ++;
			}
		}
	}
	
	
	IEnumerator PlayerCurrentAttacking()
	{
		// Guards PlayerAttacking from starting another swing for 0.5s. The attack graphic is
		// hidden when it ends.
		_playerCurrentlyAttacking = true;
		anim.SetBool ("PlayerAttackAnim", true);
		yield return new WaitForSeconds(0.5f);
		anim.SetBool ("PlayerAttackAnim", false);
		attackGFXTarget.SetActive(false);
		_playerCurrentlyAttacking = false;
	}
	
	
	IEnumerator PlayerDamaged(int monsterDamageInsert)
	{
		if (_damageHappeningNow == false)
		{
			// Health drops at once, but the GUI animator only updates after the half-second wait,
			// and _damagedAlready then lets CombatDamage reset for the next hit.
			_healthValue -= monsterDamageInsert;
			_damageHappeningNow = true;
			enemyAttacking = false;
		}
		
		yield return new WaitForSeconds(0.5f);
		_healthAnimator.SetInteger("Health", _healthAnimatorValue -= monsterDamageInsert);
		_damagedAlready = true;
		_damageHappeningNow = false;
	}
	
	
	IEnumerator CanNotBeFlungAgain(float timer)
	{
		_flungCoroutineRunning = true;
		_flungCoroutineOver = false;
		yield return new WaitForSeconds(timer);
		_flungCoroutineRunning = false;
		_flungCoroutineOver = true;
	}
	
	
	void Flip()
	{
		facingRight = !facingRight;
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}
	
	
	void OnCollisionEnter2D(Collision2D collision)
	{
		// Rocks...
		if (collision.collider.name == "GlowingRocks")
		{
			// Heavier gravity and parenting keep the player stuck to the moving rocks. Both are
			// undone on exit.
			_reaperRigidbody.gravityScale = 3.5f;
			gameObject.transform.parent = collision.collider.gameObject.transform;

		}
	}
	void OnCollisionExit2D(Collision2D collision)
	{
		if (collision.collider.tag == "Enemy")
		{
			enemyAttacking = false;
		}
		
		if (collision.collider.name == "GlowingRocks")
		{
			_reaperRigidbody.gravityScale = 1f;
			gameObject.transform.parent = null;
		}
	}
	
	
	// Used for collectibles...
	void OnTriggerEnter2D(Collider2D collider)
	{
		// "CoinOfTheDead" collectible...
		if (collider.name == "CoinOfTheDead")
		{
			_audioSource[0].Play();
			abilityTimers.numberOfCoins ++;
			allowDoubleJump = true;
			CheckCoinsRecievedOnUnbeatenLevels();
			Destroy (collider.gameObject);
		}

		// "powerUpOfDeath" GameObject...
		else if (collider.name == "PowerUpOfDeath")
		{
            _audioSource[1].Play();
			abilityTimers.numberOfFlyingPowerUps ++;
			canFly = true;
			CheckFlightPowerUpsRecievedOnUnbeatenLevels();
			Destroy (collider.gameObject);
		}
		else if (collider.name == "SecretPowerUpOfDeath")
		{
			_audioSource[1].Play();
			abilityTimers.numberOfFlyingPowerUps ++;
			permanentFly = true;
			canFly = true;
			_achivementDeathWillAlwaysBeInTheSkyAlreadyUnlocked = true;
			Destroy(collider.gameObject);
		}
		
		// Hit sad ghosts, ghost mage;
		else if (collider.name == "SadGhost" && collider.GetComponent<Ghost>().GhostIsDying == false)
		{
			// A dying ghost deals no damage and ends the attack.
			monsterDamage = 1;
			enemyAttacking = true;
		}
		else if (collider.name == "SadGhost" && collider.GetComponent<Ghost>().GhostIsDying == true)
		{
			monsterDamage = 0;
			enemyAttacking = false;
		}
		
		// Boss Ghost!
		if (collider.name == "BOSS:SadGhost" && enemyBeingDamaged == false)
		{
                    _audioSource[3].Play();
			// Setting the boss object here is what lets IsPlayerBeingFlung run in FixedUpdate.
			monsterDamage = 3;
			enemyAttacking = true;
			_enemyGameObjectForFixedUpdate = collider.gameObject;
		}
		
		
		// Hit Lightning to Disable Flight Power Ups...
		if (collider.name == "LightningFlightDisabler")
		{
			_audioSource[4].Play();
			monsterDamage = 2;
			// Lightning removes permanent flight for later scenes but leaves canFly on for this
			// one.
			permanentFly = false;
			enemyAttacking = true;
		}
		
		
		// Moving Platforms
		if (collider.tag == "MovingPlatform")
		{
			// Moves the Reaper's Position depending on the platforms current position...
			gameObject.transform.parent = collider.gameObject.transform;
			
			// Unlocks Achievement for 100% traveling platform...
			if (_achivementSpiritLoopAlreadyUnlocked == false)
		    {
			    _achivementSpiritLoopAlreadyUnlocked = true;
		    }
		}
		// Player Moving Platform...
		if (collider.tag == "MovingPlatformNeedsActivated")
		{
			// Moves the Reaper's Position depending on the platforms current position...
			collider.gameObject.GetComponent<FollowPath>().enabled = true;
			gameObject.transform.parent = collider.gameObject.transform;
			
			// Unlocks Achievement for 100% traveling platform...
			if (_achivementSpiritLoopAlreadyUnlocked == false)
		    {
			    _achivementSpiritLoopAlreadyUnlocked = true;
		    }
		}
	}
	
	
	void OnTriggerExit2D(Collider2D collider)
	{
		// "sadGhost" GameObject...
		if (collider.tag == "Enemy")
		{
			enemyAttacking = false;
		}
		
		// Moving Platforms
		if (collider.tag == "MovingPlatform")
		{
			// Returns the Reaper's Position depending on the platform it came off of...
			gameObject.transform.parent = null;
		}
		if (collider.tag == "MovingPlatformNeedsActivated")
		{
			// Returns the Reaper's Position depending on the platform it came off of...
			gameObject.transform.parent = null;
		}
	}
	

	
	
	void HandleGooglePlayAchievements()
	{
		// Reports every frame while each condition holds, and results are ignored. Each report
		// sends 100, so it marks the achievement as complete.
		if (_achivementSpiritLoopAlreadyUnlocked == true)
		{
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_1", 100f, 
			                      (bool success) => {});
		}
		
		if (_numberOfGhostsKilled >= 5)
		{
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_2", 100f, 
			                      (bool success) => {});
		}
		
		if (_numberOfGhostsKilled >= 10)
		{
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_3", 100f, 
			                      (bool success) => {});
		}
		
		if (_numberOfCoinsCollected >= 1)
		{
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_4", 100f, 
			                      (bool success) => {});
		}
		
		if (_numberOfCoinsCollected >= 25)
		{
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_5", 100f, 
			                      (bool success) => {});
		}
		
		if (_numberOfPowerUpsCollected >= 1)
		{
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_6", 100f, 
			                      (bool success) => {});
		}
		
		if (_numberOfPowerUpsCollected >= 45)
		{
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_7", 100f,
			                      (bool success) => {});
		}
		
		if (_achivementDeathWillAlwaysBeInTheSkyAlreadyUnlocked == true)
		{
			Social.ReportProgress("YOUR_ACHIEVEMENT_ID_8", 100f,
			                      (bool success) => {});
		}
	}
}
