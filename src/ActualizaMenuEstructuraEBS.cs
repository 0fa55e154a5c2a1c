/*
 * Updates the building-placement hint panel each time it opens. It hides the no-move window and
 * fills the labels. Only when a structure is being placed from the skillbar and the last used item
 * id is one of ten listed ids does it show that window again after a short delay. It then enables
 * just the input hint objects whose CommonManager flag is true. CommonManager is found in Start,
 * so ActualizaDatosMenu relies on Start having run first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Devdog.General.UI;

public class ActualizaMenuEstructuraEBS : MonoBehaviour
{
	public Text texto1;
	public Text texto2;
	public Text texto3;
	public Text textonomove;
    public Text textoplacingmode;
	public GameObject pc;
	public GameObject xbox;
	public GameObject play;
	public GameObject pswitch;
	public GameObject infonomove;
	public GameObject infoplacingmode;

	private CommonManager commonManager;

    void Start()
    {
        commonManager = FindObjectOfType<CommonManager>();
    }

	public void ActualizaDatosMenu()
	{
        // The window is hidden first on every call; the delayed Show in MuestraVentanaNOMOVE runs
        // later, so when it applies it overrides this Hide.
        infonomove.GetComponent<UIWindow>().Hide();

        texto1.text = VariablesGlobales.TEXT[481];
        texto2.text = VariablesGlobales.TEXT[482];
        texto3.text = VariablesGlobales.TEXT[483];
		textonomove.text = VariablesGlobales.TEXT[2904];
        textoplacingmode.text = VariablesGlobales.TEXT[3191];

        //caso colocar estructura para edificio desde skillbar
        if(VariablesGlobales.moviendoestructuradesdeskillbar) 
        {   
            //intenta comprobar si es objeto no movible (edificios + flores)
            if(VariablesGlobales.ultimoitemusadoID != 85 &&
               VariablesGlobales.ultimoitemusadoID != 154 &&
               VariablesGlobales.ultimoitemusadoID != 88 &&
               VariablesGlobales.ultimoitemusadoID != 87 &&
               VariablesGlobales.ultimoitemusadoID != 334 &&
               VariablesGlobales.ultimoitemusadoID != 333 &&
               VariablesGlobales.ultimoitemusadoID != 98 &&
               VariablesGlobales.ultimoitemusadoID != 99 &&
               VariablesGlobales.ultimoitemusadoID != 505 &&
               VariablesGlobales.ultimoitemusadoID != 506
            )
            {
                // Any id outside the list of ten ends up here and leaves the window hidden; an id
                // in the list, such as 85, takes the else branch instead.
                Debug.Log("intenta ocultar letrero objeto no movible EBS");
            }
            else
            {
                Debug.Log("colocando objeto movible EBS");
                StartCoroutine(MuestraVentanaNOMOVE());
            }
        }
        //caso colocar estructura para edificio desde BoxManager
        else
        {
            Debug.Log("intenta ocultar letrero objeto no movible EBS");
        }

        // All four hints are cleared first and then each is enabled by its own flag, so none, one
        // or several can end up visible depending on CommonManager.
        pc.SetActive(false);
        xbox.SetActive(false);
        play.SetActive(false);
        pswitch.SetActive(false);

        if(commonManager.playerIsUsingKeyboardAndMouse) 
        {
            pc.SetActive(true);
        }
        if(commonManager.playerIsUsingPlayStationController) 
        {
            play.SetActive(true);
        }
        if(commonManager.playerIsUsingNintendoSwitchController) 
        {
            pswitch.SetActive(true);
        }
        if(commonManager.playerIsUsingXboxController) 
        {
            xbox.SetActive(true);
        }
	}

    IEnumerator MuestraVentanaNOMOVE()
    {
        // The wait counts scaled time, so while Time.timeScale is 0 the Show is held back.
        yield return new WaitForSeconds(0.005f);
        Debug.Log("oculta letrero objeto no movible EBS");
        infonomove.GetComponent<UIWindow>().Show();
    }
}
