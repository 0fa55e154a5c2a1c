// Stand-in for Aura 2 (Aura2API.SinRotationOffset): stores what is set; written from the callers in src.
namespace Aura2API
{
    public class SinRotationOffset : UnityEngine.MonoBehaviour
    {
        public bool ACTIVADO; // field the game added to its copy
    }
}
