// Stand-in for Unity's Standard Assets (UnityStandardAssets.Cameras, .Effects, .Vehicles.Car), with the members the game added to its copies: stores what is set; written from the callers in src.
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
    public abstract class AbstractTargetFollower : MonoBehaviour
    {
        // The game's copy reads the target as a static (AbstractTargetFollower.m_Target).
        public static Transform m_Target;

        protected abstract void FollowTarget(float deltaTime);

        protected virtual void LateUpdate() { FollowTarget(Time.deltaTime); }
    }

    public abstract class PivotBasedCameraRig : AbstractTargetFollower
    {
        public Transform m_Pivot;

        // The pivot is the parent of the rig's camera, unless set already.
        protected virtual void Awake()
        {
            if (m_Pivot != null) return;
            Camera cam = GetComponentInChildren<Camera>();
            if (cam != null) m_Pivot = cam.transform.parent;
        }
    }

    public class ProtectCameraFromWallClip : MonoBehaviour
    {
        public bool ACTIVO;
    }
}

namespace UnityStandardAssets.Effects
{
    public class Hose : MonoBehaviour
    {
        public float power;
        public bool running;
        public void UpdateManguera(float value) { power = value; running = true; }
        public void DetieneManguera() { power = 0f; running = false; }
    }
}

namespace UnityStandardAssets.Vehicles.Car
{
    public class CarController : MonoBehaviour
    {
        public WheelCollider[] m_WheelColliders = new WheelCollider[4];
        public GameObject Ruedas;
        public bool ENELAGUA;
        public bool ESSCOOTER;
        public float steering, accel, footbrake, handbrake;

        public void Move(float steering, float accel, float footbrake, float handbrake)
        {
            this.steering = steering; this.handbrake = handbrake;
            ApplyDrive(accel, footbrake);
        }

        // Sets each wheel's motor torque from the accelerator (no physics behind it).
        public void ApplyDrive(float accel, float footbrake)
        {
            this.accel = accel; this.footbrake = footbrake;
            foreach (var w in m_WheelColliders) if (w != null) w.motorTorque = accel;
        }

        public void DetieneMotorTorque()
        {
            foreach (var w in m_WheelColliders) if (w != null) w.motorTorque = 0f;
        }
    }

    public class CarUserControl : MonoBehaviour { }

    public class CarAudio : MonoBehaviour
    {
        public bool playing = true;
        public void StopSound() { playing = false; }
    }
}
