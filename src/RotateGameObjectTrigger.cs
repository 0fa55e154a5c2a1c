/*
 * Rotates this object by fixed Euler angles on each physics step in which a Player-tagged
 * collider, other than one named TriggerPlayer, stays inside its trigger.
 */
using UnityEngine;

public class RotateGameObjectTrigger : MonoBehaviour
{
    //---------------rotacion visual de objetos-------------------------
    public float anglex;
    public float angley;
    public float anglez;

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
        {
            //--------rotacion objeto----------------------------------
            this.transform.Rotate(anglex, angley, anglez, Space.Self);
        }
    }
}
