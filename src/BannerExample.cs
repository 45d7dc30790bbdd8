/*
 * Unity component whose constructor, Start and Update are all empty.
 */
using UnityEngine;

public class BannerExample : MonoBehaviour{

	public BannerExample()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
