// Stand-in for Obi Rope (Obi.ObiRope, Obi.ObiRopeCursor): no rope physics; the cursor sets the length of the rope
// on its own GameObject. Written from the callers in src.
namespace Obi
{
    public class ObiRope : UnityEngine.MonoBehaviour
    {
        public float restLength;
    }

    public class ObiRopeCursor : UnityEngine.MonoBehaviour
    {
        public void ChangeLength(float newLength)
        {
            var rope = GetComponent<ObiRope>();
            if (rope != null) rope.restLength = newLength;
        }
    }
}
