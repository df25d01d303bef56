// Stand-in for PlayerPrefsX, a shared helper script that stores booleans in PlayerPrefs: the two
// calls that the game's scripts make.
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool GetBool(string name) { return PlayerPrefs.GetInt(name) == 1; }
	public static void SetBool(string name, bool value) { PlayerPrefs.SetInt(name, value ? 1 : 0); }
}
