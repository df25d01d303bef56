using UnityEngine;

public class ImageCaptureCS : MonoBehaviour {
	 public string kansio = "kuvakaappaukset";    // This is the folder that the images will be save into
     private int frameRate = 30;
     private int sizeMultiplier = 1;              // This is the super size shot multiplier
     
 	 private string finalKansio = string.Empty;

	// Use this for initialization
	void Start () {
		finalKansio = kansio;
                // The path is relative, so it resolves against the process working directory.
                if (!System.IO.Directory.Exists(finalKansio))        // If the folder doesnt exist
                   System.IO.Directory.CreateDirectory(finalKansio); // Create it!
	}
	
	// Update is called once per frame
	void Update () {
		// GetKey saves one shot for every frame the key is held, not only once per press.
		if (Input.GetKey ( KeyCode.Backspace ))                          // When Backspace is held
                  {
                        // The frame count goes into the name, padded to four digits, e.g. frame 5
                        // gives "shot 0005.png".
                        string filename = string.Format("{0}/shot {1:D04}.png", finalKansio, Time.frameCount); // Create your filename (ie kuvakaappaukset/shot 0005.png)
                        Application.CaptureScreenshot(filename, sizeMultiplier);        // Set it in motion!
                  }
	}
}
