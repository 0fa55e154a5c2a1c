/*
 * Crossfades the ambient sound when the player enters this trigger zone, using shared state in
 * VariablesGlobales: FXSONIDOAMBIENTE is the base loop and FXSONIDOAMBIENTE2 is the zone loop
 * currently chosen, or null when there is none. OnTriggerEnter picks the source that is audible
 * now and the one to bring in, then starts FadeOUT. FadeOUT lowers the old source to zero, settles
 * the globals from this trigger's zone flags, and chains into FadeIN for the new source. The
 * pueblo zone works the other way: it fades out the zone loop, fades the base loop back in, and
 * clears FXSONIDOAMBIENTE2. Both fades share the fundidoterminado flag, so they must run one after
 * the other.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioAmbienteTriggerEscogido : MonoBehaviour
{
    public bool pueblo;
    public bool playa;
    public bool bosque;
    public bool desierto;
    public bool mina;

    /// <summary>
    /// Volume of the base ambient source read at Start; FadeIN raises whichever source it is given
    /// up to this level.
    /// </summary>
    private float guardavolumenmaximo;

    /// <summary>
    /// Volume change per second; at 0.02 a source at 0.5 takes 0.5 / 0.02 = 25 seconds to reach
    /// zero.
    /// </summary>
    private float velocidad = 0.02f;

    /// <summary>
    /// Set true by whichever fade reaches its limit, which ends that fade's loop; FadeOUT resets it
    /// before chaining FadeIN.
    /// </summary>
    bool fundidoterminado;

    /// <summary>
    /// Passed to FadeOUT on the town path, so the zone global is cleared and the base source is
    /// raised in place without calling Play.
    /// </summary>
    bool anulasonido2;
    void Start()
    {
        guardavolumenmaximo = VariablesGlobales.FXSONIDOAMBIENTE.GetComponent<AudioSource>().volume;
        // With the zone global cleared here, the first zone entered takes its null branch and
        // fades out the base loop.
        VariablesGlobales.FXSONIDOAMBIENTE2 = null;
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            // Clears the flag before any fade below starts, so the fade-out runs its steps.
            fundidoterminado = false;
            if (pueblo)
            {
                // Town only acts when a zone loop was chosen; with none, the base loop is already
                // the audible one.
                if (VariablesGlobales.FXSONIDOAMBIENTE2 != null)
                {
                    anulasonido2 = true;
                    StartCoroutine(FadeOUT(VariablesGlobales.FXSONIDOAMBIENTE2.GetComponent<AudioSource>(), VariablesGlobales.FXSONIDOAMBIENTE.GetComponent<AudioSource>(),anulasonido2));
                }

            }
            if (playa)
            {
                // With no zone loop yet, the base loop is what is audible, so it is the one faded
                // out.
                if (VariablesGlobales.FXSONIDOAMBIENTE2 == null)
                {
                    VariablesGlobales.FXSONIDOAMBIENTE2 = VariablesGlobales.FXSONIDOAMBIENTEplaya;
                    StartCoroutine(FadeOUT(VariablesGlobales.FXSONIDOAMBIENTE.GetComponent<AudioSource>(), VariablesGlobales.FXSONIDOAMBIENTE2.GetComponent<AudioSource>()));
                }
                else
                {
                    // The same zone loop is already assigned, so this returns without restarting
                    // the fade.
                    if (VariablesGlobales.FXSONIDOAMBIENTE2.GetComponent<AudioSource>().clip == VariablesGlobales.FXSONIDOAMBIENTEplaya.GetComponent<AudioSource>().clip) 
                    {
                        return;
                    }

                    // The old zone source is captured before the global is overwritten, so the
                    // fade acts on the source that is still audible.
                    AudioSource anterior = VariablesGlobales.FXSONIDOAMBIENTE2.GetComponent<AudioSource>();
                    VariablesGlobales.FXSONIDOAMBIENTE2 = VariablesGlobales.FXSONIDOAMBIENTEplaya;
                    StartCoroutine(FadeOUT(anterior, VariablesGlobales.FXSONIDOAMBIENTE2.GetComponent<AudioSource>()));
                }
            }
            // Same pattern as the beach branch, using the forest loop.
            if (bosque)
            {
                if (VariablesGlobales.FXSONIDOAMBIENTE2 == null)
                {
                    VariablesGlobales.FXSONIDOAMBIENTE2 = VariablesGlobales.FXSONIDOAMBIENTEbosque;
                    StartCoroutine(FadeOUT(VariablesGlobales.FXSONIDOAMBIENTE.GetComponent<AudioSource>(), VariablesGlobales.FXSONIDOAMBIENTE2.GetComponent<AudioSource>()));
                }
                else
                {
                    if (VariablesGlobales.FXSONIDOAMBIENTE2.GetComponent<AudioSource>().clip == VariablesGlobales.FXSONIDOAMBIENTEbosque.GetComponent<AudioSource>().clip)
                    {
                        return;
                    }

                    AudioSource anterior = VariablesGlobales.FXSONIDOAMBIENTE2.GetComponent<AudioSource>();
                    VariablesGlobales.FXSONIDOAMBIENTE2 = VariablesGlobales.FXSONIDOAMBIENTEbosque;
                    StartCoroutine(FadeOUT(anterior, VariablesGlobales.FXSONIDOAMBIENTE2.GetComponent<AudioSource>()));
                }
            }
            // Same pattern as the beach branch, using the desert loop.
            if (desierto)
            {
                if (VariablesGlobales.FXSONIDOAMBIENTE2 == null)
                {
                    Debug.Log("llega a desierto audio punto 1 - el audio2 es nulo");
                    VariablesGlobales.FXSONIDOAMBIENTE2 = VariablesGlobales.FXSONIDOAMBIENTEdesierto;
                    StartCoroutine(FadeOUT(VariablesGlobales.FXSONIDOAMBIENTE.GetComponent<AudioSource>(), VariablesGlobales.FXSONIDOAMBIENTE2.GetComponent<AudioSource>()));
                }
                else
                {
                    if (VariablesGlobales.FXSONIDOAMBIENTE2.GetComponent<AudioSource>().clip == VariablesGlobales.FXSONIDOAMBIENTEdesierto.GetComponent<AudioSource>().clip)
                    {
                        Debug.Log("llega a desierto audio punto 2 - el audio2 ya es el sonido del desierto");
                        return;
                    }

                    Debug.Log("llega a desierto audio punto 3 - asigna al audio2 el sonido del desierto");
                    AudioSource anterior = VariablesGlobales.FXSONIDOAMBIENTE2.GetComponent<AudioSource>();
                    VariablesGlobales.FXSONIDOAMBIENTE2 = VariablesGlobales.FXSONIDOAMBIENTEdesierto;
                    StartCoroutine(FadeOUT(anterior, VariablesGlobales.FXSONIDOAMBIENTE2.GetComponent<AudioSource>()));
                }
            }
            // Same pattern as the beach branch, using the mine loop.
            if (mina)
            {
                if (VariablesGlobales.FXSONIDOAMBIENTE2 == null)
                {
                    VariablesGlobales.FXSONIDOAMBIENTE2 = VariablesGlobales.FXSONIDOAMBIENTEmina;
                    StartCoroutine(FadeOUT(VariablesGlobales.FXSONIDOAMBIENTE.GetComponent<AudioSource>(), VariablesGlobales.FXSONIDOAMBIENTE2.GetComponent<AudioSource>()));
                }
                else
                {
                    if (VariablesGlobales.FXSONIDOAMBIENTE2.GetComponent<AudioSource>().clip == VariablesGlobales.FXSONIDOAMBIENTEmina.GetComponent<AudioSource>().clip)
                    {
                        return;
                    }
                    AudioSource anterior = VariablesGlobales.FXSONIDOAMBIENTE2.GetComponent<AudioSource>();
                    VariablesGlobales.FXSONIDOAMBIENTE2 = VariablesGlobales.FXSONIDOAMBIENTEmina;
                    StartCoroutine(FadeOUT(anterior, VariablesGlobales.FXSONIDOAMBIENTE2.GetComponent<AudioSource>()));
                }
            }


        }
    }

    /// <summary>
    /// Lowers SoundOFF by velocidad per second until it is at or below zero, then prepares SoundON
    /// at volume zero and hands it to FadeIN.
    /// </summary>
    IEnumerator FadeOUT(AudioSource SoundOFF, AudioSource SoundON, bool anulason2 = false)
    {
        while (!fundidoterminado)
        {
            SoundOFF.volume -= velocidad * Time.deltaTime;

            if (SoundOFF.volume <= 0f)
            {
                fundidoterminado = true;
            }
            yield return null;
        }
        yield return new WaitWhile(() => fundidoterminado == false);

        // The zone flags of this trigger reassign the zone global and hold the base source at
        // zero; on a town-only trigger none of these branches run.
        if (playa)
        {
            VariablesGlobales.FXSONIDOAMBIENTE2 = VariablesGlobales.FXSONIDOAMBIENTEplaya;
            VariablesGlobales.FXSONIDOAMBIENTE.GetComponent<AudioSource>().volume = 0f;
        }
        if (bosque)
        {
            VariablesGlobales.FXSONIDOAMBIENTE2 = VariablesGlobales.FXSONIDOAMBIENTEbosque;
            VariablesGlobales.FXSONIDOAMBIENTE.GetComponent<AudioSource>().volume = 0f;
        }
        if (desierto)
        {
            VariablesGlobales.FXSONIDOAMBIENTE2 = VariablesGlobales.FXSONIDOAMBIENTEdesierto;
            VariablesGlobales.FXSONIDOAMBIENTE.GetComponent<AudioSource>().volume = 0f;
        }
        if (mina)
        {
            VariablesGlobales.FXSONIDOAMBIENTE2 = VariablesGlobales.FXSONIDOAMBIENTEmina;
            VariablesGlobales.FXSONIDOAMBIENTE.GetComponent<AudioSource>().volume = 0f;
        }

        if (anulason2)
        {
            // Clearing the global sends the next zone entry down its null branch, which fades out
            // the base loop.
            VariablesGlobales.FXSONIDOAMBIENTE2 = null;
        }

        SoundON.volume = 0f;

        // The base loop is not restarted on the town path; it is raised from zero where it already
        // is.
        if (anulason2 == false)
        {
            SoundON.Play();
        }

        
        // Must be reset before FadeIN, or its loop would end at once with the flag still true from
        // the fade-out.
        fundidoterminado = false;
        StartCoroutine(FadeIN(SoundON));
    }

    /// <summary>
    /// Raises SoundON by velocidad per second until it reaches guardavolumenmaximo.
    /// </summary>
    IEnumerator FadeIN(AudioSource SoundON)
    {
        while (!fundidoterminado)
        {
            

            SoundON.volume += velocidad * Time.deltaTime;
            

            if (SoundON.volume >= guardavolumenmaximo)
            {
               

                fundidoterminado = true;
            }
            yield return null;
        }
        yield return new WaitWhile(() => fundidoterminado == false);
        // The last step can overshoot the limit, so the volume is set to the exact maximum; for
        // example, 0.4999 plus a step could end at 0.5002 and becomes 0.5.
        SoundON.volume = guardavolumenmaximo;

    }

   
}
