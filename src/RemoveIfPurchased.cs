/*
 * Destroys its game object as soon as MainosManager exists and reports a purchase, checking every
 * frame.
 */
using UnityEngine;

public class RemoveIfPurchased : MonoBehaviour {
    void Update () {
        if (MainosManager.Instance != null) {
            if (MainosManager.Instance.isAlreadyPurchased()) {
                Destroy();
            }
        }
    }

    void Destroy () {
        Destroy(gameObject);
    }
}
