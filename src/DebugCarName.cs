using UnityEngine;

using UnityEngine.UI;

public class DebugCarName : MonoBehaviour
{
	public Text myText;

	// onenablea käytetään, jotta teksti kysytään, kun se on enabloitu, sekunnin kuukahduksen jälkeen näkyy oikein
	private void OnEnable ()
	{
		// Clears stale text so nothing old shows before the first Update fills it in.
		myText.text = string.Empty;
	}

	private void Awake ()
	{
		myText.text = string.Empty;
	}

	private void Update ()
	{
		// Asked every frame so the name follows car changes.
		myText.text = GeneralManager.Instance.getCurrentCarName ();
	}
}
