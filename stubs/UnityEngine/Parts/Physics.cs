// Stand-in for Unity's physics (Collider family, Rigidbody, Physics, Ray, RaycastHit ...): stores what is set, simulates nothing
// but the casts and overlaps below; written from the callers in src.
namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2 }
    public enum QueryTriggerInteraction { UseGlobal = 0, Ignore = 1, Collide = 2 }
    public enum PrimitiveType { Cube = 3 }

    [System.Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public Bounds bounds { get; set; }
    }

    public class BoxCollider : Collider { }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float height { get; set; } = 2f;
        public float radius { get; set; } = 0.5f;
    }

    public class Collider2D : Behaviour { }

    public class PolygonCollider2D : Collider2D
    {
        readonly System.Collections.Generic.Dictionary<int, Vector2[]> paths = new System.Collections.Generic.Dictionary<int, Vector2[]>();
        public void SetPath(int index, Vector2[] points) => paths[index] = points;
    }

    // Forces and torques are not integrated: velocities change only when set.
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public bool detectCollisions { get; set; } = true;
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public float maxAngularVelocity { get; set; } = 7f;
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) { }
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { }
        public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { }
        public void ResetInertiaTensor() { }
    }

    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 origin { get; set; }
        public Vector3 direction { get; set; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
    }

    // Plain shapes: a ray hits the nearest, on a layer of its mask, of an enabled terrain's flat surface (at its object's
    // height) and an enabled collider's box (its bounds around its object's position; a collider without bounds is a
    // point, never hit, and a ray that starts inside a box does not hit it). A sphere cast hits nothing; a sphere or box
    // overlap finds the enabled colliders whose object's position lies inside it.
    public class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = ~0)
        {
            hitInfo = default;
            bool hit = false;
            foreach (var t in Object.FindObjectsOfType<Terrain>())
            {
                float d = (t.transform.position.y - ray.origin.y) / ray.direction.y;
                if (!t.enabled || !OnLayer(t, layerMask) || ray.direction.y == 0 || d < 0 || d > maxDistance) continue;
                maxDistance = d; hit = true;
                hitInfo = new RaycastHit { point = ray.origin + ray.direction * d, normal = Vector3.up };
            }
            foreach (var c in Object.FindObjectsOfType<Collider>())
                if (c.enabled && OnLayer(c, layerMask) && c.bounds.extents != Vector3.zero && HitsBox(ray, c.transform.position, c.bounds.extents, ref maxDistance, out var normal))
                {
                    hit = true;
                    hitInfo = new RaycastHit { point = ray.origin + ray.direction * maxDistance, normal = normal };
                }
            return hit;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = ~0)
            => Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);

        static bool OnLayer(Component c, int layerMask) => (layerMask & (1 << c.gameObject.layer)) != 0;

        // Slab test: the distance at which the ray enters the box, when within maxDistance; the face it enters gives the normal.
        static bool HitsBox(Ray ray, Vector3 centre, Vector3 extents, ref float maxDistance, out Vector3 normal)
        {
            float[] o = { ray.origin.x - centre.x, ray.origin.y - centre.y, ray.origin.z - centre.z };
            float[] d = { ray.direction.x, ray.direction.y, ray.direction.z }, e = { extents.x, extents.y, extents.z };
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            var n = new float[3];
            normal = default;
            for (int i = 0; i < 3; i++)
            {
                if (d[i] == 0) { if (Mathf.Abs(o[i]) > e[i]) return false; continue; }
                float t1 = (-e[i] - o[i]) / d[i], t2 = (e[i] - o[i]) / d[i];
                if (System.Math.Min(t1, t2) > near) { near = System.Math.Min(t1, t2); n = new float[3]; n[i] = -System.Math.Sign(d[i]); }
                far = System.Math.Min(far, System.Math.Max(t1, t2));
            }
            if (near < 0 || near > far || near > maxDistance) return false;
            maxDistance = near;
            normal = new Vector3(n[0], n[1], n[2]);
            return true;
        }
        public static bool SphereCast(Ray ray, float radius, float maxDistance, int layerMask, QueryTriggerInteraction queryTriggerInteraction) => false;
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = ~0)
        {
            var hits = new System.Collections.Generic.List<Collider>();
            foreach (var c in Object.FindObjectsOfType<Collider>())
                if (c.enabled && Vector3.Distance(c.transform.position, position) <= radius) hits.Add(c);
            return hits.ToArray();
        }
        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation)
        {
            var hits = new System.Collections.Generic.List<Collider>();
            foreach (var c in Object.FindObjectsOfType<Collider>())
            {
                var d = Quaternion.Inverse(orientation) * (c.transform.position - center);
                if (c.enabled && Mathf.Abs(d.x) <= halfExtents.x && Mathf.Abs(d.y) <= halfExtents.y && Mathf.Abs(d.z) <= halfExtents.z) hits.Add(c);
            }
            return hits.ToArray();
        }
    }
}
