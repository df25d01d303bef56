/*
 * Destroys the game object the moment it is deactivated, rather than leaving it inactive.
 */
using UnityEngine;

public class RemoveOnDisable : MonoBehaviour {

    private void OnDisable() {
        Destroy(gameObject);
    }
}
