/*
 * Launches the rigidbody as soon as the object wakes, with one fixed push plus one randomly chosen
 * spin, so each spawned piece tumbles differently.
 */
using UnityEngine;

public class AddForce : MonoBehaviour
{
    private Vector3 upForce = new Vector3 (0f, 1.47f, 0f);
    private float pushForce = 6.6f;

    public Transform myTransform;
    public Rigidbody rb;
	
	void Awake () {
        // Both vectors are summed before scaling, so a level forward axis gives a velocity change
        // of 6.6 forward and 1.47 × 6.6 = 9.702 upward, ignoring mass.
        rb.AddForce ((myTransform.forward + upForce) * pushForce, ForceMode.VelocityChange);
        int[] low = new int[] { -15, -5, 7, 15 };
        int[] high = new int[] { -35, -24, 24, 35 };
        int[] midhigh = new int[] { -40, -25, 30, 40};

        // The roll splits 30% spin about the up axis, 35% about forward and 35% about right, each
        // with a magnitude picked from its table.
        float rand = Random.value;
        if (rand < 0.3f)
        {
            rb.AddTorque(myTransform.up * low[Random.Range(0, low.Length)], ForceMode.VelocityChange);
        }
        else if (rand < 0.65f)
        {
            rb.AddTorque(myTransform.forward * midhigh[Random.Range(0, midhigh.Length)], ForceMode.VelocityChange);
        }
        else
        {
            rb.AddTorque(myTransform.right * high[Random.Range(0, high.Length)], ForceMode.VelocityChange);
        }
	}
}
