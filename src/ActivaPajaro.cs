/*
 * Swaps a resting bird for a flying one when the player enters the trigger, plays a sound, and
 * runs a coroutine that moves the flying bird each frame until it is far from the player, then
 * puts the resting bird back. The volando flag blocks a new flight while one is running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActivaPajaro : MonoBehaviour
{
    public GameObject PajaroReposo;
    public GameObject PajaroVolador;
    public bool volando;

    AudioSource misonido;

    void Start()
    {
        PajaroReposo.SetActive(true);
        PajaroVolador.SetActive(false);
        misonido=GetComponent<AudioSource>();
    }

    void OnTriggerEnter(Collider col)
    {
        if(volando==false && col.gameObject.tag=="Player")
        {
            PajaroReposo.SetActive(false);
            PajaroVolador.SetActive(true);
            volando=true;
            misonido.Play();
            StartCoroutine(vuelveareposo());
        }
    }

    IEnumerator vuelveareposo()
    {
        while(volando==true)
        {
            PajaroVolador.transform.Translate(PajaroVolador.transform.forward*2*Time.deltaTime);
            PajaroVolador.transform.Translate(PajaroVolador.transform.up*5*Time.deltaTime);

            // Random.Range with ints excludes 5, so the distance check runs on about one frame in
            // five.
            if(Random.Range(0,5)==0)
            {
                if(this.transform.position.Distancia2d(VariablesGlobales.protagonista.transform.position)>150)
                {
                    volando=false;
                }
            }

            yield return null;
        }

        yield return new WaitWhile(() => volando == true);

        PajaroVolador.transform.position=PajaroReposo.transform.position;
        PajaroReposo.SetActive(true);
        PajaroVolador.SetActive(false);
    }
}
