/*
 * Fills the two labels of the merchant's sell window from VariablesGlobales.TEXT, reading the same
 * entries as the plain sell window.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ActualizaMenuSellWindowMercader: MonoBehaviour{
	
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
