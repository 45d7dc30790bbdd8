/*
 * Follows the player's ReaperController health each frame and, once it falls to zero or below,
 * sets the wings animator's death flag and removes this component.
 */
using UnityEngine;

public class WingedDeath : MonoBehaviour {
		
	private GameObject _reaper;
	private ReaperController _reaperController;
	private float _reapersHealth;
	private Animator _wingsAnimation;
	private bool boolSet = false;

	
	void Awake()
	{
		_reaper = GameObject.FindGameObjectWithTag("Player");
		_reaperController = _reaper.GetComponent<ReaperController>();
		_wingsAnimation = GetComponent<Animator>();
		
		_reapersHealth = _reaperController.HealthValue;
	}

	
	void Update()
	{
		// The cached health only ever goes down, so a later rise in HealthValue is not picked up.
		if (_reaperController.HealthValue < _reapersHealth)
		{
			_reapersHealth = _reaperController.HealthValue;
		}
		
		if (_reapersHealth <= 0 && boolSet == false)
		{
			_wingsAnimation.SetBool("PlayerDiedWhileFlying", true);
			Destroy (this);
		}
	}
}
