/*
 * Shows the target button only when the purchase manager reports an earlier purchase.
 */
using UnityEngine;

public class ButtonVisibility : MonoBehaviour {
	public GameObject myButton;
	
	void Update () {
		if (MainosManager.Instance == null || myButton == null)
			return;
		myButton.SetActive (MainosManager.Instance.isAlreadyPurchased ());
	}
}
