/*
 * On start, asks the game manager for an explosion effect, kills "Enemy" objects within the
 * radius, then applies explosion force.
 */
using UnityEngine;

public class Bomb : MonoBehaviour {
    public float bombRadius = 20f;
    public LayerMask explosionMask;

    void Start()
    {
        GameManager.Instance.Explode(1, transform.position);
        GameManager.Instance.KillSurroundings(transform.position, bombRadius, "Enemy", explosionMask);
        GameManager.Instance.ExplosionForce(transform.position, bombRadius, 25f, explosionMask);
    }
}
