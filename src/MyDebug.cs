using UnityEngine;

/// <summary>
/// The game's own log, written through Debug.Log.
/// </summary>
public static class MyDebug
{
	public static void Log(string text)
	{
		Debug.Log(text);
	}
}
