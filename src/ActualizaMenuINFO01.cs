/*
 * Fills two labels with the localized texts at indices 68 and 69.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ActualizaMenuINFO01 : MonoBehaviour
{
	public Text texto1;
	public Text texto2;

	public void ActualizaDatosMenu()
	{
		//actualiza datos
		texto1.text = VariablesGlobales.TEXT[68];
		texto2.text = VariablesGlobales.TEXT[69];

	}
}
