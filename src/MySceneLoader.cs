using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene changes go through the blank scene, whose BlankLoader reads "NextLevel" and loads it.
/// </summary>
public static class MySceneLoader
{
	public static void LoadLevel(string name)
	{
		PlayerPrefs.SetString("NextLevel", name);
		SceneManager.LoadScene("blank");
	}

	public static void LoadLevelDirectly(string name)
	{
		SceneManager.LoadScene(name);
	}
}
