/*
 * Toggles a scripted camera sequence with F3. Turning it on activates camarapath, turns off the
 * FreeLookCameraRig and TUCAMA objects when present, hides every object in ocultaobjetos and shows
 * each object in muestraobjetos after its own delay. Pressing F3 again restores the cameras and
 * the hidden objects, then hides the shown ones after the same delays. ACTIVADO records which
 * state is current.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GeneradorEscenaIntro : MonoBehaviour {

    public GameObject[] muestraobjetos;
    public float[] delaymuestraobjetos;
    public GameObject[] ocultaobjetos;
    private GameObject objetocamaraprincipal;

    public bool ACTIVADO;
    public GameObject TUCAMA;
    public GameObject camarapath;

    // Use this for initialization
    void Start () {
        // Looked up by name once at start. Either object may be missing from the scene, so both
        // are checked for null before use.
        TUCAMA = GameObject.Find("TUCAMA");
        objetocamaraprincipal = GameObject.Find("FreeLookCameraRig");
    }
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.F3))
        {
            if (!ACTIVADO)
            {
                ACTIVADO=true;
                camarapath.SetActive(true);
                if (objetocamaraprincipal != null)
                {
                    objetocamaraprincipal.SetActive(false);
                }
                for (int a=0;a<muestraobjetos.Length;a++)
                {
                    // delaymuestraobjetos is read by the same index, so it needs at least as many
                    // entries as muestraobjetos. Each object gets its own coroutine, so the delays
                    // overlap rather than add up.
                    StartCoroutine(MuestraObjeto(muestraobjetos[a],delaymuestraobjetos[a]));
                }
                for (int b = 0; b < ocultaobjetos.Length; b++)
                {
                    ocultaobjetos[b].SetActive(false);
                }
                if (TUCAMA!=null)
                {
                    TUCAMA.SetActive(false);
                }
            } else
            {
                ACTIVADO = false;
                if (objetocamaraprincipal != null)
                {
                    objetocamaraprincipal.SetActive(true);
                }
                if (TUCAMA != null)
                {
                    TUCAMA.SetActive(true);
                }
                camarapath.SetActive(false);
                for (int a = 0; a < muestraobjetos.Length; a++)
                {
                    // Earlier show coroutines are not stopped; with equal delays the hide that
                    // started later finishes last, so the object ends up hidden.
                    StartCoroutine(OcultaObjeto(muestraobjetos[a], delaymuestraobjetos[a]));
                }
                for (int b = 0; b < ocultaobjetos.Length; b++)
                {
                    ocultaobjetos[b].SetActive(true);
                }
            }
            // Runs after either branch, so every toggle passes true to OcultaCursor.
            moduloscomunes.OcultaCursor(true);
        }


    }

    private IEnumerator MuestraObjeto(GameObject objeto, float delay)
    {
        yield return new WaitForSeconds(delay);
        objeto.SetActive(true);
    }

    private IEnumerator OcultaObjeto(GameObject objeto, float delay)
    {
        yield return new WaitForSeconds(delay);
        objeto.SetActive(false);
    }

}
