using UnityEngine;
using System.Collections;

/// <summary>
/// Drives the HUD icons and countdowns for double jump (coins) and flying (wings). Each pickup sets
/// the duration to the base time multiplied by the pickup count.
/// </summary>
public class AbilityTimers : MonoBehaviour {
	public int numberOfCoins; //This keeps track of the number of coins the player has collected to determine how long the double jump should remain active.	
	public int numberOfFlyingPowerUps; //This keeps track of the number of "wings of death" that the player has collected to determine how long the flying ability should remain active.	
	private int _lastNumberOfCoins; //This allows us to determine if the player has collected a new coin.
	private int _lastNumberOfFlyingPowerUps; //This allows us to determine if the player has collected a new "wings of death" power up.
	private GameObject _wings; // this is the wings of death ability that the player already has
	private GameObject _jumpPowerUp; //this is the ability that is given to the player to shown on the hud for double jumping
	private FlashingGameObject _wingsFlashing; //this allows the wings of death to flash to indicate they are about to go away
	private FlashingGameObject _jumpPowerUpFlashing; //this allows the double jump feature to flash to indicate that it is about to go away
	private float _coinTimerWithoutAdditons; //This is the default time for how long the double jump should remain active
	private float _powerUpOfDeathTimerWithoutAdditons; //This is the default time for how long the flying ability should remain active
	public float coinOfTheDeadTimer = 10.0f; //This is the time that the double jump ability should remain active
	public float powerUpOfDeathTimer = 5.0f; //This is the time that the flying ability should remain active
	private GameObject _reaper; //Main player object
	private ReaperController _reaperController; //The player's movement script
	
	void Awake()
	{
		_reaper = GameObject.FindGameObjectWithTag ("Player"); //finds the player object
		_wings = GameObject.Find ("ReaperWings"); //finds the wings of death hud object
		_jumpPowerUp = GameObject.Find ("JumpPowerUp"); //finds the double jump hud object
		_reaperController = _reaper.GetComponent<ReaperController> (); //gets the player's movement script
		_wingsFlashing = _wings.GetComponent<FlashingGameObject> (); //the script that makes the wings flash
		_jumpPowerUpFlashing = _jumpPowerUp.GetComponent<FlashingGameObject> (); //the script that makes the double jump flash
		// The base times are captured from the inspector values before Update starts multiplying
		// the public timers. Without this, each pickup would multiply an already-multiplied value.
		_powerUpOfDeathTimerWithoutAdditons = powerUpOfDeathTimer; //stores the default time that the flying ability remains active
		_coinTimerWithoutAdditons = coinOfTheDeadTimer; //stores the default time that the double jump ability remains active
	}
	
	void Start()
	{
		_wings.SetActive (false);
		_jumpPowerUp.SetActive (false);
		// Permanent flight shows the wings with no timer and no flashing.
		if (ReaperController.permanentFly) //if the Reaper can fly without any limits
		{
			_wings.SetActive (true);
			_wingsFlashing.enabled = false;
		}
	}
	
	void Update()
	{
		if (_reaperController.allowDoubleJump) //if double jump ability is active
		{
			if (numberOfCoins > _lastNumberOfCoins) //if the player has collected a coin since acquiring the double jump ability
			{
				// The timer is reset to the base value first so the multiplication does not
				// compound. For example, with a base of 10 and 3 coins, the timer is 30 rather
				// than 10×2×3.
				coinOfTheDeadTimer = _coinTimerWithoutAdditons; //if the player has collected a coin, sets the default coin of the death time
														// before multiplying it by the collected coins..example: 1 coin = 10*1 = 10 seconds. 
														//2 coins = 10*2 = 20 seconds
				coinOfTheDeadTimer = coinOfTheDeadTimer * numberOfCoins; //coin of the death time times the number of coins collected.
				_lastNumberOfCoins = numberOfCoins; //used to determine if a coin has been "associated" with the ability yet.
				_jumpPowerUp.SetActive (true); //shows the double jump ability on the hud
				_jumpPowerUpFlashing.enabled = false; //in case the ability was flashing before the player collected a coin, this stops the flashing
				_jumpPowerUpFlashing.flashingSprite.color = Color.white; //makes sure the hud object is visible
				// String-named coroutines have to be stopped by the same name. This cancels the
				// old countdown before a new one starts.
				StopCoroutine ("CoinOfTheDeadTimer"); //stops the timer if a coin has been collected while it's counting down so it can start a new timer
			}
			// This runs every frame while double jump is active, so it starts another copy of the
			// countdown each frame.
			StartCoroutine ("CoinOfTheDeadTimer", coinOfTheDeadTimer); //starts the double jump timer
		}
		else
		{
			StopCoroutine("CoinOfTheDeadTimer"); //if the player can't double jump, the timer is stopped.
			if (numberOfCoins > 0) {
				// This drains the coin count by one per frame while double jump is off, so within
				// a few frames it reaches 0.
				numberOfCoins--; //if the player can't double jump but has collected coins, then one coin is subtracted from the numberOfCoins variable
			}
		_lastNumberOfCoins = numberOfCoins; //since the player had no double jump ability, the last number of coins reflects the current number of coins
		}

		if (_reaperController.canFly && !ReaperController.permanentFly) //if the player can fly but not permanently, then the code below is executed.
		{
			if (numberOfFlyingPowerUps > _lastNumberOfFlyingPowerUps) //if the player has collected a new wings of death power up, as explained for the double jump ability above
			{
				// Same reset-then-multiply rule as the coins. For example, with a base of 5 and 2
				// wings, the timer is 10.
				powerUpOfDeathTimer = _powerUpOfDeathTimerWithoutAdditons; //if the player has collected a wing of death, sets the default wing of the death time
															//before multiplying it by the wings collected..example: 1 wings = 5*1 = 5 seconds. 
															//2 wings = 5*2 = 10 seconds
				powerUpOfDeathTimer = numberOfFlyingPowerUps * powerUpOfDeathTimer; //wing of the death time times the number of wings collected.
				_lastNumberOfFlyingPowerUps = numberOfFlyingPowerUps; //used to determine if a wings of death power up has been associated with the ability yet.
				_wings.SetActive (true); //shows the flying ability on the hud
				_wingsFlashing.enabled = false; //in case the ability was flashing before the player collected a wings of death power up, this stops the flashing
				_wingsFlashing.flashingSprite.color = Color.white; //makes sure the hud object is visible
				StopCoroutine ("PowerUpOfDeathTimer"); //stops the timer if a wings of death power up has been collected while it's counting down so it can start a new timer
			}
			StartCoroutine ("PowerUpOfDeathTimer", powerUpOfDeathTimer); //starts the flying timer
		}
		else if (!_reaperController.canFly && !ReaperController.permanentFly) //if the player can't fly at all at this time
		{
			StopCoroutine("PowerUpOfDeathTimer"); //stops the timer
			
			if (numberOfFlyingPowerUps > 0) {
				numberOfFlyingPowerUps--; //if the player has wings of death power ups but can't fly, removes one of them.
			}
			_lastNumberOfFlyingPowerUps = numberOfFlyingPowerUps; //since the player had no flying ability, the last number of flying power ups reflects the current number
		}
		else if (_reaperController.canFly && ReaperController.permanentFly) //if the reaper can fly permanently
		{
			_wings.SetActive (true); //shows the flying ability on the hud
			_wingsFlashing.enabled = false; //in case the ability was flashing before, this stops the flashing
			_wingsFlashing.flashingSprite.color = Color.white; //makes sure the hud object is visible
		}
	}
	
	IEnumerator CoinOfTheDeadTimer(float timer) //where the timer occurs and where the double jump option becomes disabled
	{
		// The last 2 seconds are spent flashing. A timer under 2 gives a negative wait, which ends
		// on the next frame.
		yield return new WaitForSeconds(timer - 2); //waits the specified time for the double jump ability minus the 2 second warning
		_jumpPowerUpFlashing.enabled = true; //allows the double jump ability to flash
		yield return new WaitForSeconds(2.0f); //basically allows the flashing to occur for 2 seonds before there is no more double jump.
		_jumpPowerUpFlashing.enabled = false; //disables the flashing of the double jump ability;
		_jumpPowerUp.SetActive (false); //removes the double jump power up from the hud
		_reaperController.allowDoubleJump = false; //removes the ability to double jump in the player's script
	}

	IEnumerator PowerUpOfDeathTimer(float timer) //where the wings of death timer occurs and flying becomes disabled
	{
		yield return new WaitForSeconds(timer - 2); //waits the specified time for the wings of death ability minus the 2 second warning
		_wingsFlashing.enabled = true; //allows the wings of death ability to flash
		yield return new WaitForSeconds(2.0f); //basically allows the flashing to occur for 2 seonds before there is no more flying.
		_wingsFlashing.enabled = false; //disables the flashing of the wings of death ability;
		_wings.SetActive (false); //removes the wings of death power up from the hud
		// Setting the flag back to false is what ends the countdown loop in Update.
		_reaperController.canFly = false; //removes the ability to fly in the player's script
	}
}
