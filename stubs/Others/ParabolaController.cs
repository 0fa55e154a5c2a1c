// Stand-in for the ParabolaController asset component: stores the parabola root it is given; no motion. Written from the callers in src.
public class ParabolaController : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject ParabolaRoot;
}
