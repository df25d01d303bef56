using UnityEngine;

public class ObjectDestroyer : MonoBehaviour {
    public float lifespan = 1.9f;
    public bool destroyInGameOver;
    private bool isDone;
    public bool randomize;
    private void OnEnable() {
        if (randomize) {
            // Randomizing overwrites lifespan itself, so each re-enable shrinks it further toward
            // half of the last value.
            lifespan = Random.Range(lifespan / 2, lifespan);
        }
        Invoke("Destroy", lifespan);
    }
    /// <summary>
    /// Deactivates rather than destroys, so pooled objects can be reused.
    /// </summary>
    private void Destroy() {
        gameObject.SetActive(false);
    }
    private void OnDisable() {
        CancelInvoke();
    }
}
