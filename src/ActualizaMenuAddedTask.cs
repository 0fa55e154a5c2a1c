/*
 * Logs the active task's description and shows it in the menu, after text entry 126 and a colon.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActualizaMenuAddedTask : MonoBehaviour
{
	public Text texto1;

	public void ActualizaDatosMenu()
	{
		Debug.Log("task activa "+VariablesGlobales.TaskActiva.description);
		texto1.text= VariablesGlobales.TEXT[126]+": "+ VariablesGlobales.TaskActiva.description;
	}
}
