/*
 * Fills the completed-task label with a heading plus the active task's description, or a fixed
 * fallback text when no task is active.
 */
using UnityEngine;
using UnityEngine.UI;

//actualiza el texto de COMPLETEDtask
public class ActualizaMenuCompletedTask : MonoBehaviour
{

	public Text texto1;

	public void ActualizaDatosMenu()
	{
		if (VariablesGlobales.TaskActiva == null)
		{
			texto1.text = VariablesGlobales.TEXT[125] + ": " + VariablesGlobales.TEXT[232] ;
		}
		else
		{
			texto1.text = VariablesGlobales.TEXT[125] + ": " + VariablesGlobales.TaskActiva.description;
		}
       

    }
}
