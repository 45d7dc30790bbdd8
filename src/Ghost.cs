using UnityEngine;

/// <summary>
/// The component on each SadGhost. A dying ghost does the Reaper no harm (ReaperController's rule).
/// </summary>
public class Ghost : MonoBehaviour
{
	private bool _ghostIsDying;			// Is the ghost dying?
	public bool GhostIsDying				// Property used so other scripts can access...
	{
		get { return _ghostIsDying; }
		set { _ghostIsDying = value; }
	}
}
