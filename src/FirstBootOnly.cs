/*
 * Destroys its GameObject on Awake once the FirstBootDone preference key exists.
 */
using UnityEngine;

public class FirstBootOnly : MonoBehaviour
{
    void Awake()
    {
        if (PlayerPrefs.HasKey("FirstBootDone"))
        {
            CancelInvoke();
            Destroy(gameObject);
        }
    }
}
