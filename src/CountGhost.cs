/*
 * Tells GameManager, once at start, that a ghost has appeared.
 */
using UnityEngine;

public class CountGhost : MonoBehaviour 
{
	private void Start()
	{
		GameManager.Instance.GhostBirth ();
	}

}
