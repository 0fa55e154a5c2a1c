/*
 * Fills the two labels of a sell window from the shared VariablesGlobales.TEXT table, which must
 * be loaded before ActualizaDatosMenu runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ActualizaMenuSellWindow: MonoBehaviour{
	
	public Text texto1;
	public Text texto2;


	public void ActualizaDatosMenu(){
		
		texto1.text = VariablesGlobales.TEXT[99];
		if (VariablesGlobales.CONTROLLERACTIVADO){
			texto2.text = VariablesGlobales.TEXT[52];
		}else{
			texto2.text = VariablesGlobales.TEXT[52];
		}
	
	}


}
