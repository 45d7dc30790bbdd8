using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A practice button: a tap while the pointer is over it plays the attack for 0.2 seconds, then the
/// button destroys itself.
/// </summary>
public class PracticeAttack : MonoBehaviour {

	GameObject _player;
	GameObject _playersAttack;
	Animator _playerAnimator;
	
	bool _ghostMouseIsOverButton;
	// Use this for initialization
	void Awake () 
	{
		// The lookups match exact scene names. The attack graphic is hidden at load so it only
		// appears on a tap.
		_player = GameObject.Find ("ReaperAttacker");
		_playerAnimator = _player.GetComponent<Animator>();
		_playersAttack = GameObject.Find("AttackGFXTarget");
		_playersAttack.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
		// OnMouseEnter and OnMouseExit need a collider on this object. Without one, the flag never
		// becomes true.
		if (_ghostMouseIsOverButton && Input.GetMouseButtonDown(0))
		{
			_playerAnimator.SetBool("PlayerAttackAnim", true);
			_playersAttack.SetActive(true);
			StartCoroutine("GiveTheAttackASecond");
		}
	}

	void OnMouseEnter() //If the mouse/finger is over the button..
	{
		_ghostMouseIsOverButton = true;
	}
	void OnMouseExit() //If the mouse/finger is no longer over the button..
	{
		_ghostMouseIsOverButton = false;
	}

	IEnumerator GiveTheAttackASecond()
	{
		yield return new WaitForSeconds(0.2f);
		_playerAnimator.SetBool("PlayerAttackAnim", false);
		_playersAttack.SetActive(false);
		// Destroying the button makes it a one-shot. A tap again within 0.2 seconds starts another
		// coroutine before this runs.
		Destroy(gameObject);
	}
}
