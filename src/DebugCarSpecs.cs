using UnityEngine;

using UnityEngine.UI;

public class DebugCarSpecs : MonoBehaviour
{
	public Text myText;

	public int portraitSize = 16;
	public int landscapeSize = 28;

	// onenablea käytetään, jotta teksti kysytään, kun se on enabloitu, sekunnin kuukahduksen jälkeen näkyy oikein
	private void OnEnable ()
	{
		myText.text = string.Empty;
	}

	private void Awake ()
	{
		myText.text = string.Empty;
	}

	private void Update ()
	{
		// Font size follows orientation every frame, so rotating the device resizes the text.
		if (GeneralManager.Instance != null) {

			if (GeneralManager.Instance.isPortrait ()) {
				myText.fontSize = portraitSize;

			} else {
				myText.fontSize = landscapeSize;

			}

			myText.text = GeneralManager.Instance.getCurrentCarSpecs ();
		}
	}
}
