/*
 * Hides the suelo object while anything tagged Player is inside this trigger and shows it again on
 * exit.
 */
using UnityEngine;

public class OcultaSuelo : MonoBehaviour {
    public GameObject suelo;

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            suelo.SetActive(false);
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            suelo.SetActive(true);
        }
    }
}
