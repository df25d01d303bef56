/*
 * On Start, launches the rigidbody along the object's facing with an instant velocity change of
 * force units, regardless of mass.
 */
using UnityEngine;

public class SetVelocity : MonoBehaviour {
    public Rigidbody rb;
    public int force = 15;
    private void Start() {
        rb.isKinematic = true;
        rb.isKinematic = false;
        rb.AddForce(transform.forward * force, ForceMode.VelocityChange);
    }
}
