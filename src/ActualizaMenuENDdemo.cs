/*
 * Fills the end-of-demo screen with localized body and button labels and a logo picked by
 * language. It can also preselect the first button when a controller is in use.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class ActualizaMenuENDdemo : MonoBehaviour
{
	public Text textoENDdemo;
    public Text textobotonEXIT;
    public Text textobotonBUY;
    public GameObject firstButton;
    public GameObject logoingles;
    public GameObject logochino;

	public void ActualizaENDdemo()
	{
		//texto
		textoENDdemo.text = VariablesGlobales.TEXT[3007];
		textobotonBUY.text = VariablesGlobales.TEXT[3008];
		textobotonEXIT.text = VariablesGlobales.TEXT[103];
        // Exactly one logo is active: the Chinese one for IDIOMA 4, and the English one for every
        // other value.
        if(VariablesGlobales.IDIOMA == 4) //chino
        {
            logoingles.SetActive(false);
            logochino.SetActive(true);
        }
        else //en, sp etc
        {
            logoingles.SetActive(true);
            logochino.SetActive(false);
        }
		
	}

    public void SeleccionaBoton()
    {
        // When no controller is active, no button is preselected.
        if(VariablesGlobales.CONTROLLERACTIVADO)
        {
            UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(firstButton);
        }        
    }
}
