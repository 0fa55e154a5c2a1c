// Stand-in for GPU Instancer (GPUInstancerAPI, managers, prototype): nothing is rendered, the calls do nothing; written from the callers in src.
using UnityEngine;

namespace GPUInstancer
{
    public abstract class GPUInstancerManager : MonoBehaviour { }
    public class GPUInstancerDetailManager : GPUInstancerManager { }
    public class GPUInstancerPrototype : ScriptableObject { }

    public static class GPUInstancerAPI
    {
        public static void InitializeGPUInstancer(GPUInstancerManager manager, bool forceNew = true) { }
        public static void UpdateDetailInstances(GPUInstancerDetailManager manager, bool updateMeshes = false) { }
        public static void RemoveInstancesInsideCollider(GPUInstancerManager manager, Collider collider, float offset = 0) { }
    }
}
