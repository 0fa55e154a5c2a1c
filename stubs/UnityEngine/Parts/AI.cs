// Stand-in for Unity's UnityEngine.AI (NavMesh, NavMeshAgent, NavMeshHit): stores what is set, moves nothing; written from the callers in src.
namespace UnityEngine.AI
{
    public struct NavMeshHit
    {
        public Vector3 position { get; set; }
    }

    // The stand-in navmesh is taken as one unbounded walkable surface: every point samples to
    // itself, there is no edge, and an enabled agent is on it.
    public static class NavMesh
    {
        public static int GetAreaFromName(string areaName) => areaName == "Walkable" ? 0 : -1;
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        { hit = new NavMeshHit { position = sourcePosition }; return true; }
        public static bool FindClosestEdge(Vector3 sourcePosition, out NavMeshHit hit, int areaMask)
        { hit = default; return false; }
    }

    public class NavMeshAgent : Behaviour
    {
        public float baseOffset { get; set; }
        public Vector3 destination { get; set; }
        public bool isOnNavMesh => isActiveAndEnabled;
        public bool isStopped { get; set; }
        public float radius { get; set; } = 0.5f;
        public float speed { get; set; } = 3.5f;
        public float stoppingDistance { get; set; }
        public Vector3 velocity { get; set; }
        public bool SetDestination(Vector3 target) { destination = target; return true; }
        public bool Warp(Vector3 newPosition) { transform.position = newPosition; return true; }
    }
}
