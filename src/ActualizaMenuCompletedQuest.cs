/*
 * Fills the completed-quest panel with a fixed heading text and the globally stored reward string.
 */
using UnityEngine;
using UnityEngine.UI;

//actualiza el texto de COMPLETEDQUEST
public class ActualizaMenuCompletedQuest : MonoBehaviour
{

	public Text texto1;
	public Text texto2;


	public void ActualizaDatosMenu()
	{
		texto1.text = VariablesGlobales.TEXT[124];
		texto2.text = VariablesGlobales.RecompensaQuest;

	}
}
