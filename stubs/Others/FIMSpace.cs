// Stand-in for FIMSpace Look Animator (FIMSpace.FLook.FLookAnimator): stores the look target; written from the callers in src.
using UnityEngine;

namespace FIMSpace.FLook
{
    public class FLookAnimator : MonoBehaviour
    {
        public Transform ObjectToFollow;
        public void SetLookTarget(Transform target) { ObjectToFollow = target; }
    }
}
