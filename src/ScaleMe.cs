/*
 * Sets the object's scale instantly to 2.6 when DoScale(true) is called and back to 1 otherwise,
 * with no easing.
 */
using UnityEngine;

public class ScaleMe : MonoBehaviour {
    private bool small;
    private bool giant;
    private Vector3 wantedScale = Vector3.one;
    private Vector3 shrinkScale = new Vector3(0.3f, 0.3f, 0.3f);
    private Vector3 giantScale = new Vector3(2.6f, 2.6f, 2.6f);
    private float smoothTime = 0.2f;
    private Vector3 velocity = Vector3.zero;

    /// <summary>
    /// Each call overwrites the previous state, so repeating the same value changes nothing
    /// further.
    /// </summary>
    public void DoScale(bool status) {
        giant = status;
        Scale();
    }

    void Scale () {
        if (giant) {
            wantedScale = giantScale;
        } else {
            wantedScale = Vector3.one;
        }
        transform.localScale = wantedScale;
    }
}
