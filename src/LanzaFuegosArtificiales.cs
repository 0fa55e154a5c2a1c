/*
 * Runs a fireworks show tied to the game clock. When HORAGAME reaches horadeinicio, the show
 * starts, turns on the fog and lights, and schedules five dance prompts. While it is active, the
 * main launcher fires every frecuencialanzamiento seconds. At horadefin:minutosfin it shuts down
 * and runs the FindeFiesta finale. Each launch plays its sound after a delay, and nine seconds
 * later DesactivaLanzador clears and stops that particle system.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LanzaFuegosArtificiales : MonoBehaviour
{
    public int frecuencialanzamiento = 10;

    public ParticleSystem lanzadordepetardos;
    public ParticleSystem lanzadordeniebla;
    public ParticleSystem lanzadordepetardos2;
    public ParticleSystem lanzadordepetardos3;
    public ParticleSystem lanzadordepetardos4;
    public int horadeinicio;
    public int horadefin;
    public int minutosfin;
    public bool ACTIVALUCESYNIEBLA = true;

    bool ACTIVADO;
    float contador;

    public GameObject[] luces;

    bool tracaTerminada;

    int contadortraca;

    public AudioSource audio1;
    public AudioSource audio2;
    public AudioSource audio3;
    public AudioSource audio4;
    public float retardo;

    void Start()
    {
        lanzadordepetardos.Stop();

        // The fog, the lights and the regular launches during the show all depend on
        // ACTIVALUCESYNIEBLA, but the finale fires regardless of it.
        if (ACTIVALUCESYNIEBLA)
        {
            lanzadordeniebla.Stop();
            DesactivaLuces();
        }
        ACTIVADO = false;
    }

    IEnumerator PulsaparaBailar(float tiempo)
    {
        yield return new WaitForSeconds(tiempo);
        moduloscomunes.MuestraMensajeInfoBailar();


    }

    // Update is called once per frame
    void Update()
    {
        if (!ACTIVADO)
        {

            if (VariablesGlobales.HORAGAME == horadeinicio)
            {
                ACTIVADO = true;
                if (ACTIVALUCESYNIEBLA)
                {
                    lanzadordeniebla.Play();
                    ActivaLuces();
                    // Dance prompts appear at 0.5, 20, 40, 60 and 80 seconds after the start.
                    StartCoroutine(PulsaparaBailar(0.5f));
                    StartCoroutine(PulsaparaBailar(20f));
                    StartCoroutine(PulsaparaBailar(40f));
                    StartCoroutine(PulsaparaBailar(60f));
                    StartCoroutine(PulsaparaBailar(80f));
                }
            }

        }
        else
        {

            contador += Time.deltaTime;
            if (contador > frecuencialanzamiento)
            {
                if (ACTIVALUCESYNIEBLA)
                {
                    StartCoroutine(lanzapetardo());
                    lanzadordepetardos.Play();
                }
                contador = 0;
            }

            if (VariablesGlobales.HORAGAME == horadefin && VariablesGlobales.MINUTOSGAME == minutosfin)
            {
                ACTIVADO = false;
                // The interval is reset to 10 before the finale, which reuses the same contador.
                frecuencialanzamiento = 10;
                if (ACTIVALUCESYNIEBLA)
                {
                    lanzadordeniebla.Stop();
                    DesactivaLuces();
                }

                StartCoroutine(FindeFiesta());

            }

        }

    }

    /// <summary>
    /// After waiting retardo seconds, checks the counter once per frame. Each time the interval
    /// passes, it fires the main launcher and any assigned extra launchers together. Because
    /// contadortraca must exceed 1, exactly two volleys fire. The first volley can come early,
    /// since contador keeps the value Update left.
    /// </summary>
    IEnumerator FindeFiesta()
    {

        tracaTerminada = false;
        contadortraca = 0;
        yield return new WaitForSeconds(retardo);
        while (!tracaTerminada)
        {
            contador += Time.deltaTime;
            if (contador > frecuencialanzamiento)
            {
                StartCoroutine(lanzapetardo());
                lanzadordepetardos.Play();
                if(lanzadordepetardos2!=null)
                lanzadordepetardos2.Play();
                if (lanzadordepetardos3 != null)
                    lanzadordepetardos3.Play();
                if (lanzadordepetardos4 != null)
                    lanzadordepetardos4.Play();
                if (lanzadordepetardos2 != null)
                    StartCoroutine(lanzapetardo2());
                if (lanzadordepetardos3 != null)
                    StartCoroutine(lanzapetardo3());
                if (lanzadordepetardos4 != null)
                    StartCoroutine(lanzapetardo4());
                contador = 0;
                contadortraca++;
                if (contadortraca > 1)
                {
                    tracaTerminada = true;
                }
            }
            yield return null;



        }

        yield return new WaitWhile(() => tracaTerminada == false);
        Debug.Log("finaliza lanzamiento de petardos");
    }

    void ActivaLuces()
    {
        for (int i = 0; i < luces.Length; i++)
        {
            luces[i].SetActive(true);
        }
    }

    void DesactivaLuces()
    {

        for (int i = 0; i < luces.Length; i++)
        {
            luces[i].SetActive(false);
        }

    }

    /// <summary>
    /// The sound is delayed so that it lines up with the burst, and the delays differ per launcher
    /// (0.8, 0.3, 0.5 and 0.9 seconds).
    /// </summary>
    IEnumerator lanzapetardo()
    {
        yield return new WaitForSeconds(0.8f);
        lanzadordepetardos.gameObject.GetComponent<AudioSource>().Play();
        StartCoroutine(DesactivaLanzador(lanzadordepetardos));
    }

    IEnumerator lanzapetardo2()
    {
        yield return new WaitForSeconds(0.3f);
        lanzadordepetardos2.gameObject.GetComponent<AudioSource>().Play();
        StartCoroutine(DesactivaLanzador(lanzadordepetardos2));
    }

    IEnumerator lanzapetardo3()
    {
        yield return new WaitForSeconds(0.5f);
        lanzadordepetardos3.gameObject.GetComponent<AudioSource>().Play();
        StartCoroutine(DesactivaLanzador(lanzadordepetardos3));
    }

    IEnumerator lanzapetardo4()
    {
        yield return new WaitForSeconds(0.9f);
        lanzadordepetardos4.gameObject.GetComponent<AudioSource>().Play();
        StartCoroutine(DesactivaLanzador(lanzadordepetardos4));
    }

    /// <summary>
    /// Simulate with zero time and restart set clears the live particles, and Stop then halts
    /// emission.
    /// </summary>
    IEnumerator DesactivaLanzador(ParticleSystem lanzador)
    {
        yield return new WaitForSeconds(9);
        lanzador.Simulate(0, false, true);
        lanzador.Stop();
    }

}
