// Stand-in for Unity's WheelCollider (used through the Standard Assets CarController): stores the motor torque; written from the callers in src.
namespace UnityEngine
{
    public class WheelCollider : Collider
    {
        public float motorTorque { get; set; }
    }
}
