/*
 * Reports to GameManager each time this component is disabled.
 */
using UnityEngine;

public class CountUfo : MonoBehaviour
{
	private void OnDisable()
	{
		GameManager.Instance.UfoCrash ();
	}
}
