/*
 * Destroys its own GameObject selfdestruct_in seconds after Start; zero keeps it.
 */
using UnityEngine;

namespace ZalsaBex
{
    public class SelfDestruct : MonoBehaviour
    {

        public float selfdestruct_in = 4.0f;
        // Use this for initialization
        void Start()
        {
            if (selfdestruct_in != 0) { Destroy(gameObject, selfdestruct_in); }
        }

    }
}
