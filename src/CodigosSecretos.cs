/*
 * Builds a code typed piece by piece on an on-screen keypad into a global string and matches it
 * against fixed codes. A match unlocks global flags or resets the achievement string, and the
 * result text shows for two seconds before the keypad hides and the redeem button returns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CodigosSecretos : MonoBehaviour
{
	
	public Text textoresultadocodigo;
	public GameObject botonRedeemCode;
	public GameObject teclado;
	
	public void ReiniciaCodigoSecreto()
	{
		// Must run before a new entry, since EscribeCodigoSecreto only appends and the buffer is
		// not cleared after checking.
		VariablesGlobales.CODIGOSECRETO = ""; 
		Debug.Log("CODIGOSECRETO: "+VariablesGlobales.CODIGOSECRETO);
	}
	
	public void EscribeCodigoSecreto(string numero)
	{
		VariablesGlobales.CODIGOSECRETO += numero;
		textoresultadocodigo.text = VariablesGlobales.CODIGOSECRETO;
		Debug.Log("CODIGOSECRETO: "+VariablesGlobales.CODIGOSECRETO);
	}
	
	public void MuestraResultadoCodigoSecreto()
	{
		
     // Exact string match, so any extra or missing digit falls to the default failure text.
     switch (VariablesGlobales.CODIGOSECRETO)
     {
        case "07111973":
		textoresultadocodigo.text = VariablesGlobales.TEXT[860];
		VariablesGlobales.EXCLUSIVEOUTFIT=true;
		moduloscomunes.PlaySoundMonedas();
        break;
		
		case "03071999":
		textoresultadocodigo.text = VariablesGlobales.TEXT[861];
		VariablesGlobales.LEGENDARYPETS=true;
		moduloscomunes.PlaySoundMonedas();
        break;
		
		case "02071992":
		textoresultadocodigo.text = VariablesGlobales.TEXT[862];
		moduloscomunes.PlaySoundMonedas();
        break;
		
		case "30031971":
		textoresultadocodigo.text = "god mode";
		VariablesGlobales.DEBUGVERSION=true;
		VariablesGlobales.ACTIVAACELERADORDETIEMPO=true;
		VariablesGlobales.CREATIVEMODE=true;
		moduloscomunes.PlaySoundMonedas();
        break;
		
		case "142003":
		textoresultadocodigo.text = "reset achievements";
		// Sets character positions 0 to 84 of the achievement string to '0' through Cambiar; this
		// case plays no sound.
		for (int i=0;i<85;i++)
		{
		VariablesGlobales.ACHIEVEMENTS = moduloscomunes.Cambiar(VariablesGlobales.ACHIEVEMENTS,i,'0');
		}
		break;

        default:
		textoresultadocodigo.text = VariablesGlobales.TEXT[2860];
		moduloscomunes.PlaySoundFailed();
        break;
     }
	 
	 StartCoroutine(BorraTextoResultadoCodigoSecreto());
	}
	
		/// <summary>
		/// Restores the idle state by clearing the text, showing the redeem button and hiding the
		/// keypad.
		/// </summary>
		IEnumerator BorraTextoResultadoCodigoSecreto()
	{
		yield return new WaitForSeconds(2f);
		textoresultadocodigo.text = "";
		botonRedeemCode.SetActive(true);
		teclado.SetActive(false);
	}
	
	
}
