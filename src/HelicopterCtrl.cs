using UnityEngine;

/// <summary>
/// The helipad's helicopter: Ignite starts the engine, Fly takes off and climbs every frame after.
/// </summary>
public class HelicopterCtrl : MonoBehaviour {
	public AudioSource engineSound;
	public float climbSpeed = 5f;
	private bool flying;

	public void Ignite () {
		if (engineSound) {
			engineSound.Play();
		}
	}

	public void Fly () {
		flying = true;
	}

	void Update () {
		if (flying) {
			transform.Translate(Vector3.up * climbSpeed * Time.deltaTime, Space.World);
		}
	}
}
