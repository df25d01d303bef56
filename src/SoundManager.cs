using UnityEngine;

/// <summary>
/// Created in the splash scene. The effects and music volumes, 0 to 1, are kept in PlayerPrefs
/// and are full until set.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;

	void Awake ()
	{
		Instance = this;
	}

	public float getSfxVolPercent ()
	{
		return PlayerPrefs.GetFloat ("SfxVolume", 1f);
	}

	public float getMusVolPercent ()
	{
		return PlayerPrefs.GetFloat ("MusicVolume", 1f);
	}
}
