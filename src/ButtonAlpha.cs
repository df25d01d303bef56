using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades a settings button image each frame to show its setting: full or dim for video effects, or
/// a sound volume fraction plus 0.2 for sound or music.
/// </summary>
public class ButtonAlpha : MonoBehaviour {
	public Image myImage;
	public bool sfx;
	public bool vfx;

	private Color myColor = Color.black;
	private float tmpAlpha;

	void Start() {
		myColor = myImage.color;
	}

	// Update is called once per frame
	void Update () {
		if (vfx) {
			if (PlayerPrefsX.GetBool("VideoFX"))
				tmpAlpha = 1f;
			else
				tmpAlpha = 0.2f;
		} else {
			if (sfx)
				tmpAlpha = SoundManager.Instance.getSfxVolPercent() + 0.2f;
			else
				tmpAlpha = SoundManager.Instance.getMusVolPercent() + 0.2f;
			
			// Keeps alpha between 0.2 and 1, so even zero volume leaves the button faintly
			// visible.
			if (tmpAlpha <= 0)
				tmpAlpha = 0.2f;
			else if (tmpAlpha > 1f)
				tmpAlpha = 1f;
		}
		myColor.a = tmpAlpha;
		myImage.color = myColor;
	}

}
