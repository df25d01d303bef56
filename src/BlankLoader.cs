/*
 * Waits briefly after load, then loads the scene whose name is saved under "NextLevel", or "game"
 * if that name is shorter than two characters.
 */
using UnityEngine;

public class BlankLoader : MonoBehaviour {

	void Awake () {
        Debug.Log("nextLevel: " + PlayerPrefs.GetString("NextLevel"));
        // Restores normal time in case the previous scene left the game paused or slowed.
        Time.timeScale = 1f;
        Invoke("DelayLoad", 0.05f);
	}

    void DelayLoad()
    {
        string nextLevel = PlayerPrefs.GetString("NextLevel");
        Debug.Log("nextLevel: " + nextLevel);
        if (nextLevel.Length > 1)
            MySceneLoader.LoadLevelDirectly(nextLevel);
        else
            MySceneLoader.LoadLevelDirectly("game");
    }
}
