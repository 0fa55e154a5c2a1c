/*
 * Fills the statue menu with a name text and a motto wrapped in typographic quotes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ActualizaMenuEstatua : MonoBehaviour
{
	public Text textonombrebacker;
	public Text textolemabacker;
	public Text textoinfoestatua;


	public void ActualizaDatosMenuEstatua()
	{
	    Debug.Log(VariablesGlobales.TEXT[109]);

		//actualiza datos
		textonombrebacker.text = VariablesGlobales.TEXT[107];
        // The quotes are added around the stored text; for example, a motto abc is shown as “abc”.
        textolemabacker.text = "“" + VariablesGlobales.TEXT[108]  + "”";
	}
}
