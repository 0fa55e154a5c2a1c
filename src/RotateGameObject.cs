/*
 * Spins an object by fixed Euler angles every frame and, when Interrogante is set, first pins it
 * above its parent while keeping only its yaw.
 */
using UnityEngine;

public class RotateGameObject : MonoBehaviour {
    //---------------rotacion visual de objetos-------------------------
    public bool Interrogante;
    public float anglex;
    public float angley;
    public float anglez;
    float miy;

    void Start () {
        // Recorded once; the parent must exist whenever Interrogante is true.
        miy = this.gameObject.transform.localPosition.y;
    }
	
	
	void Update () {
        //--------rotacion objeto----------------------------------
        if (Interrogante)
        {
            this.gameObject.transform.position = new Vector3(this.gameObject.transform.parent.transform.position.x, this.gameObject.transform.parent.transform.position.y+miy, this.gameObject.transform.parent.transform.position.z);
            // Zeroing x and z before Rotate means tilt from anglex or anglez never accumulates
            // across frames.
            this.gameObject.transform.eulerAngles = new Vector3(0, this.gameObject.transform.eulerAngles.y, 0);
        }
        this.transform.Rotate(anglex, angley, anglez, Space.Self);

    }



}
