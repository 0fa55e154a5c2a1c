/*
 * On Player entry, sets the protagonist's pettingCaballo animator flag and plays the heart
 * particles; a coroutine clears the flag and stops the particles five seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TriggerAcariciarCaballo : MonoBehaviour
{
    public ParticleSystem emisordecorazones;
    void Start()
    {
        if (emisordecorazones != null)
        {
            emisordecorazones.Stop();
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("pettingCaballo", true);
            if (emisordecorazones != null)
            {
                emisordecorazones.Play();
            }
            // Each entry starts its own timer, so the earliest one to end clears the flag even
            // after a later re-entry.
            StartCoroutine(DejadeAcariciar());
        }
    }

    IEnumerator DejadeAcariciar()
    {
        yield return new WaitForSeconds(5f);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("pettingCaballo", false);
        if (emisordecorazones != null)
        {
            emisordecorazones.Stop();
        }
    }
}
