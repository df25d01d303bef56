/*
 * Spins a rigidbody about its local x axis while the up or down arrow is held. It passes the
 * resulting spin to a shader property on an optional renderer, which can drive a motion-blur-like
 * effect.
 */
using UnityEngine;
 
/// <summary>
/// Just a dummy wheel controller for the demo.
/// </summary>
public class ExampleWheelController : MonoBehaviour
{
    public float acceleration;
    public Renderer motionVectorRenderer;

    private Rigidbody m_Rigidbody;

    void Start()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
        // Raises the spin limit so the wheel can reach high angular speeds.
        m_Rigidbody.maxAngularVelocity = 100f;
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.UpArrow))
        {
            m_Rigidbody.AddRelativeTorque(new Vector3(-1f * acceleration, 0, 0), ForceMode.Acceleration);
        }
        else if (Input.GetKey(KeyCode.DownArrow))
        {
            m_Rigidbody.AddRelativeTorque(new Vector3(1f * acceleration, 0, 0), ForceMode.Acceleration);
        }

        // Scales spin down by 100 and flips its sign: an angular velocity x of -40 gives 0.4,
        // which is then clamped to 0.25.
        float torque = -m_Rigidbody.angularVelocity.x / 100;

        if (motionVectorRenderer)
        {
            motionVectorRenderer.material.SetFloat(Uniforms._MotionAmount, Mathf.Clamp(torque, -0.25f, 0.25f));
        }
    }

    static class Uniforms
    {
        /// <summary>
        /// Caches the shader property ID once so each frame avoids a lookup by string.
        /// </summary>
        internal static readonly int _MotionAmount = Shader.PropertyToID("_MotionAmount");
    }
}
