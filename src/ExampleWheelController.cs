/*
 * Spins a rigidbody about its local x axis from the arrow keys and feeds the resulting spin,
 * scaled and clamped, to a motion vector material.
 */
using UnityEngine;

public class ExampleWheelController : MonoBehaviour
{
    public float acceleration;
    /// <summary>
    /// Custom per-object motion vectors will be rendered for this renderer.
    /// </summary>
    public Renderer motionVectorRenderer;
    Rigidbody m_Rigidbody;
    static class Uniforms
    {
        /// <summary>
        /// Cached shader property ID, so the per-frame SetFloat avoids a string lookup.
        /// </summary>
        internal static readonly int _MotionAmount = Shader.PropertyToID("_MotionAmount");
    }

    void Start()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
        m_Rigidbody.maxAngularVelocity = 100.0f;
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.UpArrow))
        {
            m_Rigidbody.AddRelativeTorque(new Vector3(-1.0f*acceleration, 0.0f, 0.0f), ForceMode.VelocityChange);
        }
        else if(Input.GetKey(KeyCode.DownArrow))
        {
            m_Rigidbody.AddRelativeTorque(new Vector3(1.0f * acceleration, 0.0f, 0.0f), ForceMode.VelocityChange);
        }
        // Example: an angular velocity x of -50 gives 0.5, which is clamped to 0.25.
        float motionAmount = -m_Rigidbody.angularVelocity.x / 100.0f;
        if (motionVectorRenderer)
        {
            motionVectorRenderer.material.SetFloat(Uniforms._MotionAmount, Mathf.Clamp(motionAmount, -0.25f, 0.25f));
        }
    }
}
