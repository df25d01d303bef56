/*
 * Deactivates its GameObject a delay after each enable, first spawning explosionPrefab at its
 * position if one is set; disabling cancels the pending call.
 */
using UnityEngine;

public class DestroyDelayCS : MonoBehaviour
{
    public float	delay	       = 3.0f;
    public bool	    randomize;
    public bool	    manualTrigger;

    private bool	useExplosion;
    public Transform explosionPrefab;

    // Use this for initialization
    void OnEnable()
    {
        if (explosionPrefab)
        {
            useExplosion = true;
        }

        // With manualTrigger set, nothing is scheduled on enable.
        if (manualTrigger)
            return;

        float time = delay;
        // Jitter is up to a fifth of delay either way: delay 3 gives 2.4 to 3.6 seconds.
        if (randomize)
            time += Random.Range(-delay / 5, delay / 5);

        Invoke("Perform", time);
    }

    void OnDisable()
    {
        CancelInvoke();
    }

    void Perform()
    {
        if (useExplosion)
        {
            Instantiate(explosionPrefab, transform.position, Quaternion.identity);
        }
        gameObject.SetActive(false);
    }
}
