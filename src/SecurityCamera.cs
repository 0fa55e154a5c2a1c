/*
 * Turns camara toward a point 1.8 units above the player while in the trigger, covering a fraction
 * sSpeed times deltaTime of the remaining angle per step.
 */
using UnityEngine;


public class SecurityCamera : MonoBehaviour
{
    public float sSpeed = 2f;
    public GameObject camara;

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            Quaternion lookAtRotation = Quaternion.LookRotation(col.gameObject.transform.position + new Vector3(0, 1.8f, 0) - camara.transform.position);
            camara.transform.rotation = Quaternion.Slerp(camara.transform.rotation, lookAtRotation, sSpeed * Time.deltaTime);
        }
    }
}
