/*
 * Shows the screen size, the current resolution and GeneralManager's orientation in a label at the
 * bottom-left corner.
 */
using UnityEngine;

public class DebugScreenSpecs : MonoBehaviour
{
	private string orientation = "landscape";

	/// <summary>
	/// gui-nappien leveydet ja korkeudet
	/// </summary>

	private int buttonWidth = 160;
	private int buttonHeight = 80;

	private void Update()
	{
		orientation = (GeneralManager.Instance.isPortrait ()) ? "Portrait" : "Landscape";

	}

	private void OnGUI()
	{
		// The label's top edge sits buttonHeight above the bottom, so on a 1080-pixel-tall screen
		// y is 1000.
		GUI.Label (new Rect (10, Screen.height-buttonHeight, buttonWidth, buttonHeight), Screen.width + "x" + Screen.height + "\n" + Screen.currentResolution + "\nSettings: " + orientation);

	}

}
