/*
 * Gives the rigidbody a one-time push along pushDir and spin about turnAxis on Start, optionally
 * after a random rotation, then removes this component.
 */
using UnityEngine;

public class PushAndTurn : MonoBehaviour {
    //General physics engine stuff.
    public Rigidbody rb;
    public ForceMode forceMode;
    public bool randomize;
    public Vector3 pushDir = Vector3.forward;
    public Vector3 turnAxis = Vector3.forward;
    public float pushPower = 50.0f;
    public float turnPower = 50.0f;
    private void Start() {
        if (randomize) {
            transform.rotation = Random.rotation;
        }
        if (pushPower != 0) {
            rb.AddForce(pushDir * pushPower, forceMode);
        }
        if (turnPower != 0) {
            rb.AddTorque(turnAxis * turnPower, forceMode);
        }
        // Destroys only this component, not the game object, since its work is done after one
        // launch.
        Destroy(this);
    }
}
