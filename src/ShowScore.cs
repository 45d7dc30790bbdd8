/*
 * Displays ReaperController.PlayerScore as two digits by setting the integer parameter
 * CurrentNumber on two Animators, found by the GameObject names "x0" (tens) and "0x" (units).
 * Start caches both Animators, and each Update compares the cached score with the static score,
 * writing new digit values only when the two differ.
 */
using UnityEngine;

public class ShowScore : MonoBehaviour {

	/// <summary>
	/// Score last written to the digit Animators; it lets Update skip the SetInteger calls while
	/// the score stays the same.
	/// </summary>
	private int _currentScore;
	private Animator _x0Animator;
	private Animator _0xAnimator;

	public ShowScore()
	{
	}

	private void Start()
	{
		// -1 matches no score, so the first Update sets the digits to the score carried into this scene.
		_currentScore = -1;

		// GameObject.Find returns null when no active object has the name, so both digit objects
		// must exist and be active when Start runs.
		_x0Animator = GameObject.Find ("x0").GetComponent<Animator> ();
		_0xAnimator = GameObject.Find ("0x").GetComponent<Animator> ();
	}

	// Update is called once per frame
	void Update()
	{
		if (_currentScore != ReaperController.PlayerScore) 
		{
			_currentScore = ReaperController.PlayerScore;
			// Integer division gives the tens digit, e.g. 47 / 10 == 4 sets x0 to 4; from 100
			// upward the quotient matches no branch and x0 keeps its last value.
			if (_currentScore / 10 == 0) {
				_x0Animator.SetInteger ("CurrentNumber", 0);
			}
			if (_currentScore / 10 == 1) {
				_x0Animator.SetInteger ("CurrentNumber", 1);
			}
			if (_currentScore / 10 == 2) {
				_x0Animator.SetInteger ("CurrentNumber", 2);
			}
			if (_currentScore / 10 == 3) {
				_x0Animator.SetInteger ("CurrentNumber", 3);
			}
			if (_currentScore / 10 == 4) {
				_x0Animator.SetInteger ("CurrentNumber", 4);
			}
			if (_currentScore / 10 == 5) {
				_x0Animator.SetInteger ("CurrentNumber", 5);
			}
			if (_currentScore / 10 == 6) {
				_x0Animator.SetInteger ("CurrentNumber", 6);
			}
			if (_currentScore / 10 == 7) {
				_x0Animator.SetInteger ("CurrentNumber", 7);
			}
			if (_currentScore / 10 == 8) {
				_x0Animator.SetInteger ("CurrentNumber", 8);
			}
			if (_currentScore / 10 == 9) {
				_x0Animator.SetInteger ("CurrentNumber", 9);
			}

			// The remainder gives the units digit, e.g. 47 % 10 == 7 sets 0x to 7.
			if (_currentScore % 10 == 0) {
				_0xAnimator.SetInteger ("CurrentNumber", 0);
			}
			if (_currentScore % 10 == 1) {
				_0xAnimator.SetInteger ("CurrentNumber", 1);
			}
			if (_currentScore % 10 == 2) {
				_0xAnimator.SetInteger ("CurrentNumber", 2);
			}
			if (_currentScore % 10 == 3) {
				_0xAnimator.SetInteger ("CurrentNumber", 3);
			}
			if (_currentScore % 10 == 4) {
				_0xAnimator.SetInteger ("CurrentNumber", 4);
			}
			if (_currentScore % 10 == 5) {
				_0xAnimator.SetInteger ("CurrentNumber", 5);
			}
			if (_currentScore % 10 == 6) {
				_0xAnimator.SetInteger ("CurrentNumber", 6);
			}
			if (_currentScore % 10 == 7) {
				_0xAnimator.SetInteger ("CurrentNumber", 7);
			}
			if (_currentScore % 10 == 8) {
				_0xAnimator.SetInteger ("CurrentNumber", 8);
			}
			if (_currentScore % 10 == 9) {
				_0xAnimator.SetInteger ("CurrentNumber", 9);
			}
		}
	}
}
