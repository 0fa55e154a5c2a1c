// Stand-in for the cakeslice Outline effect (cakeslice.Outline): stores the colour index set; written from the callers in src.
namespace cakeslice
{
    public class Outline : UnityEngine.MonoBehaviour
    {
        public int color;
    }
}
