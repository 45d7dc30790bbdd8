using UnityEngine;

/// <summary>
/// Moves a platform from point to point along its path while enabled, round again after the last.
/// ReaperController enables it when the Reaper lands on a platform that needs activating.
/// </summary>
public class FollowPath : MonoBehaviour
{
	public Transform[] points; //the path, set in the Inspector
	public float speed = 1f; //units a second
	private int _currentPoint; //the point the platform is heading for

	void Update ()
	{
		transform.position = Vector3.MoveTowards(transform.position, points[_currentPoint].position, speed * Time.deltaTime);
		if (transform.position == points[_currentPoint].position)
		{
			_currentPoint = (_currentPoint + 1) % points.Length;
		}
	}
}
