using UnityEngine;

/// <summary>
/// Puts the particles on the named sorting layer, at order 2 within it.
/// </summary>
public class ParticleSortingLayer : MonoBehaviour
{
	private ParticleSystem _particle;
	private string _sortingLayerName;
	private int _particleSortingOrder = 2;


	// Use this for initialization
	void Start () {

		_particle = GetComponent<ParticleSystem>();
		_sortingLayerName = _particle.renderer.sortingLayerName = "ParallaxOverEverything";
		_particle.renderer.sortingOrder = _particleSortingOrder;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
