// Stand-in for the DecalSystem asset (DecalSystem.Decal): no decal is built; written from the callers in src.
namespace DecalSystem
{
    public class Decal : UnityEngine.MonoBehaviour
    {
        public void BuildAndSetDirty() { }
    }
}
