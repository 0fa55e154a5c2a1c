using UnityEngine;
using UnityEngine.UI;

//actualiza el texto de Closed
public class ActualizaMenuClosed : MonoBehaviour
{

	public Text textoCLOSE;
	public Text textoHORARIO;
	public Text textoHORA;
	public Text textoDIALIBRE;

	/// <summary>
	/// Shows either the event-day text or the opening hours and the day off.
	/// </summary>
	public void ActualizaDatosMenuCLOSED()
	{
		textoCLOSE.text = VariablesGlobales.TEXT[31]; //"CLOSED";
		textoHORARIO.text = VariablesGlobales.TEXT[32]; //"Opening hours";
		//AQUI DETECTA TODOS LOS TEXTOS DE DIA DE MISION Y ADEMAS REFRESCA LA PANTALLA DE CLOSED


		//PRIMERO: COMPRUEBA SI HOY ES DIA DE EVENTO
		if(VariablesGlobales.horaapertura.Equals("--"))
		{
			Debug.Log("detecta que hoy es dia de evento");
			textoHORARIO.text = VariablesGlobales.TEXT[2820];
			textoHORA.text = "";
			textoDIALIBRE.text = "";
		}
		else
		{
			//aqui pintamos los horarios de apertura
			textoHORARIO.text = VariablesGlobales.TEXT[32];
			// Hours are stored as whole hours, so "9" and "18" show as 9:00 - 18:00.
			textoHORA.text = VariablesGlobales.horaapertura + ":00" + " - " + VariablesGlobales.horacierre + ":00";

			if(VariablesGlobales.dialibre1 == "")
			{
				textoDIALIBRE.text = "";
			}
			else
			{
				textoDIALIBRE.text = VariablesGlobales.dialibre1;
			}

		}
		 
	}
}
