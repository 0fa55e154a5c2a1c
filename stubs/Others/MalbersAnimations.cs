// Stand-in for Malbers Horse Animset Pro (MalbersAnimations.HAP.Mount): stores what is set; written from the callers in src.
namespace MalbersAnimations.HAP
{
    public class Mount : UnityEngine.MonoBehaviour
    {
        public bool ForceDismount;
        public bool inputEnabled = true;
        public void EnableInput(bool value) { inputEnabled = value; }
    }
}
