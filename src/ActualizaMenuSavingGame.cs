/*
 * Shows a saving text and a disk icon, then a coroutine clears both after three seconds. It then
 * shows a second localized message, colored with the parsed hex value; if the parse fails, the
 * label keeps its current color.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ActualizaMenuSavingGame: MonoBehaviour{
	
	public Text texto;
	public Text textosaved;
	public GameObject objetodisquette;


	public void ActualizaDatosMenuSaving(){
		texto.text = VariablesGlobales.TEXT[294];
		textosaved.text = "";
		objetodisquette.SetActive(true);
		StartCoroutine(juegoguardado());
	
	}

	private IEnumerator juegoguardado(){
		yield return new WaitForSeconds(3);
		texto.text = "";
		objetodisquette.SetActive(false);
		Color newCol;
		if (ColorUtility.TryParseHtmlString("#5CB85C",out newCol)){
			textosaved.color = newCol;
		}
		textosaved.text = VariablesGlobales.TEXT[295];
	}
}
