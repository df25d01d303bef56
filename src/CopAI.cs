using UnityEngine;

/// <summary>
/// A cop's state for the skid marks: Sladitus makes it slide for a moment.
/// </summary>
public class CopAI : MonoBehaviour {
	public bool skid;
	public float slideTime = 0.6f;

	public void Sladitus () {
		skid = true;
		CancelInvoke();
		Invoke("StopSliding", slideTime);
	}

	void StopSliding () {
		skid = false;
	}
}
