/*
 * Asks the GameManager to bomb this object's position whenever the component is disabled.
 */
using UnityEngine;

public class BombOnDisable : MonoBehaviour {
	void OnDisable () {
		GameManager.Instance.Bomb (transform.position);
	}
}
