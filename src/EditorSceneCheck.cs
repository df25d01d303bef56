/*
 * On Awake, if any of three manager singletons is missing, destroys any GameManager instance and
 * loads the splash scene.
 */
using UnityEngine;

public class EditorSceneCheck : MonoBehaviour
{
    // Use this for initialization
    void Awake()
    {
        if (GPManager.Instance == null ||
            SoundManager.Instance == null ||
            MainosManager.Instance == null)
        {
            if (GameManager.Instance)
                Destroy(GameManager.Instance);

            MySceneLoader.LoadLevel("splash");
        }
    }
}
