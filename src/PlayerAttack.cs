using UnityEngine;

/// <summary>
/// Holds only the layer mask for attack checks. It has no behaviour of its own.
/// </summary>
public class PlayerAttack : MonoBehaviour {

	public LayerMask attackLayerMask; //What the attack should interact with from a layer mask

}
