/*
 * On startup, caps the longer screen side at 1280 by lowering the full-screen resolution while
 * keeping the aspect ratio, and records the result in PlayerPrefs. It then resets timescale and
 * loads the splash scene after a short delay.
 */
using UnityEngine;

public class ResolutionPreset : MonoBehaviour {    
    private int maxReso = 1280;
    void Start () {
        if (Screen.width > maxReso || Screen.height > maxReso) {
            int w = maxReso;
            float x = Screen.width;
            float y = Screen.height;
            float greater;
            float lesser;
            if (x > y) {
                greater = x;
                lesser = y;
            }
            else {
                greater = y;
                lesser = x;
            }

            float ratio = greater / lesser;
            // Example: a 2560x1440 screen gives a ratio of 1.778 and h = 720, so 1280x720 is set.
            int h = (int)Mathf.Round(w / ratio);
            MyDebug.Log("RESO: " + w + " : " + h);
            if (x > y) {
                Screen.SetResolution(w, h, true);
            } else {
                // For portrait screens, the capped side becomes the height.
                Screen.SetResolution(h, w, true);
            }
            //store resolution result to PlayerPrefs
            string currentReso = x > y ? w + "x" + h : h + "x" + w;
            PlayerPrefs.SetString("CurrentResolution", currentReso);
        }
        //loads scene "splash", refreshes timescale
        Time.timeScale = 1;
        Invoke("Onwards", 0.30f);       
    }

    void Onwards() {
        MySceneLoader.LoadLevel("splash");
    }
}
