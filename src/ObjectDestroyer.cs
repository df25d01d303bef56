using UnityEngine;

public class ObjectDestroyer : MonoBehaviour {
    public float lifespan = 1.9f;
    public bool destroyInGameOver;
    private bool isDone;
    public bool randomize;
    private void OnEnable() {
        float time = lifespan;
        if (randomize) {
            // Randomizes a copy, so each re-enable draws from half to all of the set lifespan.
            time = Random.Range(lifespan / 2, lifespan);
        }
        Invoke("Destroy", time);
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
