using System.Collections;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class PostScore : MonoBehaviour
{
	private long totalTime;
	private long timeScore;
	
	public string leaderboardID;

	private bool _mouseIsOverButton;
	private bool _mouseIsStayingOverButton;
	private bool _scoreNowBeingPosted;
	private bool _currentlyFadingText;
	
	private GUIText _postingScoreText;
	private string _postingScore1Dot;
	private string _postingScore2Dots;
	private string _postingScore3Dots;
	private string _scorePosted;
	private string _pleaseWait;

	private Color _originalTextColor;
	private Color _invisible;
	private Color _currentColor;
	
	public float colorSpeed;
	float _colorAlpha;

	float _oldTimeTime;
	float _newTimeTime;

	public bool testing;

	void Start()
	{
		// The playthrough time that UpdateLeaderBoard stored; the button posts it.
		timeScore = (long) PlayerPrefs.GetFloat("TimeScore", 0f);
		
		//to reduced extra UI assets, use GUIText as this will be on lots of different scenes
		_postingScoreText = GameObject.Find("PostingScore").GetComponent<GUIText>();

		_postingScore1Dot = "Posting Score."; 
		_postingScore2Dots = "Posting Score..";
		_postingScore3Dots = "Posting Score...";
		_scorePosted = "Score Posted.";
		_pleaseWait = "Please Wait to post again.";

		_originalTextColor = _postingScoreText.color;
		_invisible = new Color (_originalTextColor.r, _originalTextColor.g, _originalTextColor.b, 0f);
	}

	void Update()
	{
		// _scoreNowBeingPosted locks out new posts until ShowScoreWasPosted finishes, about 7 s
		// later.
		if (_mouseIsOverButton && Input.GetMouseButtonDown(0) && !_scoreNowBeingPosted)
		{
			// The stored playthrough time, in whole seconds. It is posted as the fastest time.
			totalTime = timeScore;
	
			//do the Coroutine
			StartCoroutine(ShowScoreWasPosted());

			// In testing mode the animation plays but nothing is sent.
			if (!testing)
			{
				Social.ReportScore(totalTime, leaderboardID, (bool success) => {
					return;              // handle success or failure
				});
			}
			_scoreNowBeingPosted = true;
		}
		else if (_mouseIsOverButton && Input.GetMouseButtonDown(0) && _scoreNowBeingPosted)
		{
			_postingScoreText.text = _pleaseWait;
		}

		if (_currentlyFadingText)
		{
			FadeGUITextOut();
		}
	}

	/// <summary>
	/// Nine half-second dot frames (4.5 s) and the "posted" text (0.5 s), then a 2 s fade. It shows
	/// the same text whether or not the report succeeded.
	/// </summary>
	IEnumerator ShowScoreWasPosted ()
	{
		Debug.Log("Running Coroutine.");
		_postingScoreText.color = _originalTextColor;

		_postingScoreText.text = _postingScore1Dot;
		yield return new WaitForSeconds(0.5f);

		_postingScoreText.text = _postingScore2Dots;
		yield return new WaitForSeconds(0.5f);

		_postingScoreText.text = _postingScore3Dots;
		yield return new WaitForSeconds(0.5f);

		//now loop this twinkle, and then show score posted
		_postingScoreText.text = _postingScore1Dot;
		yield return new WaitForSeconds(0.5f);

		_postingScoreText.text = _postingScore2Dots;
		yield return new WaitForSeconds(0.5f);
		
		_postingScoreText.text = _postingScore3Dots;
		yield return new WaitForSeconds(0.5f);
		//loop ends
		

		//loop again, but with 0.5f s, and then fade to the next coroutine, "Score posted."
		_postingScoreText.text = _postingScore1Dot;
		yield return new WaitForSeconds(0.5f);
		
		_postingScoreText.text = _postingScore2Dots;
		yield return new WaitForSeconds(0.5f);
		
		_postingScoreText.text = _postingScore3Dots;
		yield return new WaitForSeconds(0.5f);
		//loop ends

		_postingScoreText.text = _scorePosted;
		yield return new WaitForSeconds(0.5f);

		// The start time for FadeGUITextOut. The fade measures elapsed time from here.
		_oldTimeTime = Time.time;
		_currentlyFadingText = true;

		yield return new WaitForSeconds(2f);

		_currentlyFadingText = false;
		// Clearing the lock here lets the button post again.
		_postingScoreText.text = string.Empty;
		_scoreNowBeingPosted = false;
		
	}

	void FadeGUITextOut ()
	{
		_newTimeTime = Time.time - _oldTimeTime;
		_colorAlpha = _postingScoreText.color.a;
		// The fade is complete after 1/colorSpeed seconds. With colorSpeed 0.5 that takes 2 s,
		// which matches the 2 s wait. A colorSpeed of 0 never fades.
		_postingScoreText.color = Color.Lerp (_originalTextColor, _invisible, Mathf.Lerp(0f, 1f, colorSpeed * _newTimeTime));
	}

	void OnMouseEnter ()
	{
		_mouseIsOverButton = true;
	}
	
	void OnMouseStay ()
	{
		_mouseIsOverButton = true;
		_mouseIsStayingOverButton = true;
	}
	
	void OnMouseExit ()
	{
		_mouseIsStayingOverButton = false;
		_mouseIsOverButton = false;
	}

	/// <summary>
	/// Not called from within this class.
	/// </summary>
	void PostingAScoreToALeaderboardEXAMPLE ()
	{
		totalTime = (long) Time.time;

		Social.ReportScore(totalTime, "LEADERBOARD_FASTEST_TIME_ID", (bool success) => {
		        return;              // handle success or failure
		});

		totalTime = (long) Time.time;

		Social.ReportScore(totalTime, leaderboardID, (bool success) => {
			return;              // handle success or failure
		});
	}
}
