/*
 * Debug panel for visual effects whose flags are kept in PlayerPrefsX. OnGUI buttons flip the
 * VFXEnabled, Bloom and UserLut flags and call GameManager's camera and HUD toggles. Settings
 * copies the Bloom and UserLut flags onto a private copy of the profile. The flags are applied
 * once in OnEnable and, only when useUpdate is set, again every frame in Update, which also
 * switches the post-processing behaviour on or off.
 */
using UnityEngine;

using UnityEngine.PostProcessing;

[RequireComponent(typeof(PostProcessingBehaviour))]
public class DebugPostProcess : MonoBehaviour
{
    private PostProcessingProfile m_Profile;
   	private PostProcessingBehaviour behaviour;
	public bool useUpdate = false;

	// tällä erotetaan pelin efektien arvot ihan PlayerPrefsistä
	private bool vfxSetting = false;

	private int buttonWidth = 100;
	private int buttonHeight = 44;


    private void OnEnable()
    {
		vfxSetting = PlayerPrefsX.GetBool ("VFXEnabled");
		behaviour = GetComponent<PostProcessingBehaviour> ();
		// Without a profile there is nothing to edit, so the component disables itself and Update
		// and OnGUI stop running.
		if (behaviour.profile == null) {
			enabled = false;
			return;
		}

        // Works on a copy so toggling bloom and LUT never changes the shared profile asset; the
        // copy is made once and kept across re-enables.
        if (m_Profile == null) {
            m_Profile = Instantiate(behaviour.profile);
        }
        behaviour.profile = m_Profile;


        Settings();
    }

	private void Update()
	{
		// otetaan erikseen käyttöön Inspectorista
		if (!useUpdate) {
			return;
		}

		// This is read again every frame, so pressing the VFX button takes effect on the next
		// frame.
		behaviour.enabled = PlayerPrefsX.GetBool ("VFXEnabled");

		if (behaviour.enabled) {
			Settings ();
		}
	}

    private void Settings()
    {
		// jos jotain puuttuu, ei tehdä mitään
		if (behaviour == null || m_Profile == null) {
			return;
		}

		m_Profile.bloom.enabled = PlayerPrefsX.GetBool ("Bloom");
		m_Profile.userLut.enabled = PlayerPrefsX.GetBool ("UserLut");
    }

	private void OnGUI()
	{

		// Each button negates the stored flag, and the profile only changes the next time Settings
		// runs.
		if (GUI.Button (new Rect (10, 110, buttonWidth, buttonHeight), PlayerPrefsX.GetBool ("VFXEnabled") ? "VFX: ON" : "VFX: OFF")) {

			PlayerPrefsX.SetBool ("VFXEnabled", !PlayerPrefsX.GetBool ("VFXEnabled"));

		}


		// The effect, camera and HUD buttons and the resolution label are shown only while VFX is
		// on.
		if(PlayerPrefsX.GetBool("VFXEnabled")){

			// post process
			if (GUI.Button (new Rect (10, 260, buttonWidth, buttonHeight), PlayerPrefsX.GetBool ("Bloom") ? "Bloom: ON" : "Bloom: OFF")) {

				PlayerPrefsX.SetBool ("Bloom", !PlayerPrefsX.GetBool ("Bloom"));

			}

			if (GUI.Button (new Rect (10, 310, buttonWidth, buttonHeight), PlayerPrefsX.GetBool ("UserLut") ? "LUT: ON" : "LUT: OFF")) {

				PlayerPrefsX.SetBool ("UserLut", !PlayerPrefsX.GetBool ("UserLut"));

			}



			if (GUI.Button (new Rect (10, 400, buttonWidth, buttonHeight), "Camera")) {

				GameManager.Instance.ToggleCameraMode ();

			}

			// HUD
			if (GUI.Button (new Rect (10, 460, buttonWidth, buttonHeight), "HUD")) {

				GameManager.Instance.ToggleHUD ();
			}


			GUI.Label (new Rect (10, 560, 120, buttonHeight), Screen.width + "x" + Screen.height + "\n" + Screen.currentResolution);
		}
	}	

}
