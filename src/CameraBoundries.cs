using UnityEngine;

/// <summary>
/// Fields set in the Inspector. Start and Update make no use of them.
/// </summary>
public class CameraBoundries : MonoBehaviour 
{
	public LayerMask boundries; // Layer that the camera will collide with as it knows it reached its end.
	public Transform boundryCheck; // Check to see where the boundry is. 
	public bool insideBoundry; // Is the camera inside its boundries?


	void Start () 
	{
	
	}

	void Update () 
	{
	}

}
