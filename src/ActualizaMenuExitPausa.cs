/*
 * Refreshes the pause menu labels in uppercase after a 0.1 second wait, writing each only if it is
 * assigned. When the game is paused, it adjusts Time.timeScale around that wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ActualizaMenuExitPausa : MonoBehaviour
{
	public Text textocontinuar;
    public Text textosettings;
    public Text textoexit;
    public Text textoreportabug;
    public Text textomenuguide;

    public void ActualizaDatosMenu()
    {
        Debug.Log("llega a actualizar textos de menu escape/pausa");

        if(VariablesGlobales.PAUSAACTIVADA)
        {
            // WaitForSeconds counts scaled time, so at timeScale 0 the coroutine would never
            // resume. At 0.1, the 0.1 s wait takes about one real second.
            Time.timeScale = 0.1f;
        }

        StartCoroutine(ActualizaTextos());
    }

    IEnumerator ActualizaTextos()
    {
        yield return new WaitForSeconds(0.1f);

        if(textocontinuar != null)
        {
            textocontinuar.text = VariablesGlobales.TEXT[2856].ToUpper();
        }

        if(textosettings != null)
        {
            textosettings.text = VariablesGlobales.TEXT[101].ToUpper();
            Debug.Log(VariablesGlobales.TEXT[481]);
        }

        if(textoexit != null)
        {
            textoexit.text = VariablesGlobales.TEXT[103].ToUpper();
            Debug.Log(VariablesGlobales.TEXT[483]);
        }

        if(textoreportabug != null)
        {
            textoreportabug.text = VariablesGlobales.TEXT[2862].ToUpper();
            Debug.Log(VariablesGlobales.TEXT[2862].ToUpper());
        }

        if(textomenuguide != null)
        {
            textomenuguide.text = VariablesGlobales.TEXT[3407].ToUpper();
        }

        Debug.Log("Actualizados textos de menu escape/pausa");
        
        // Full pause is restored once the labels are written. If PAUSAACTIVADA is false, neither
        // timeScale change is made.
        if(VariablesGlobales.PAUSAACTIVADA)
        {
            Time.timeScale = 0f;
        }

    }
}
