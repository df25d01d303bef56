using UnityEngine;

/// <summary>
/// Fires itself forward on start with a random spin. After its lifespan it explodes the same way a
/// bomb does and deactivates itself.
/// </summary>
public class BulletRB : MonoBehaviour {

	void Start () {
        rb.AddForce(transform.forward * force, ForceMode.VelocityChange);
        // Rotation is randomized after the force is applied, so the launch direction comes from
        // the spawn orientation.
        transform.rotation = Random.rotation;
        Invoke("Death", lifespan);
	}

    void OnDisable()
    {
        // Cancels the pending Death call so a bullet disabled early does not explode later.
        CancelInvoke();
    }

    void Death()
    {
        GameManager.Instance.Explode(1, transform.position);
        GameManager.Instance.KillSurroundings(transform.position, killRadius, "Enemy", killMask);
        GameManager.Instance.ExplosionForce(transform.position, killRadius, 25f, killMask);
        gameObject.SetActive(false);
    }

    public Rigidbody rb;
    public int force = 10;
    public float lifespan = 3f;
    public int killRadius = 20;
    public LayerMask killMask = -1;
}
