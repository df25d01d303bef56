/*
 * Logs a secret-achievement message once, the first time a layer-9 object enters this trigger.
 */
using UnityEngine;

public class DebugAchievement : MonoBehaviour
{
	private string nimi = "bear statue";
	private	bool allDone = false;

	private void OnTriggerEnter(Collider other)
	{
		if (allDone) {
			return;
		}

		if (other.gameObject.layer == 9) {
			allDone = true;
			MyDebug.Log ("<color=#00FF33>SECRET ACHIEVEMENT: </color>" + nimi);
		}
	}
}
