/*
 * Fills a generic info window from globals and, in the pet version, handles naming the newborn
 * animal. The title and body come from TEXT at the indices INFOtitulo and INFOtexto after tag
 * replacement, and the image is loaded from Resources by the name in INFOimagen. Optional elements
 * are filled only when assigned, so the same script serves windows with and without them. The pet
 * name is cleared now and again 0.1 s later, and PoneNombreaBebe closes INFOWindowBABY only once a
 * name has been typed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Devdog.InventoryPro;

public class ActualizaMenuINFO : MonoBehaviour
{
	public Text titulo;

	public Text texto;

	public Image imagen;

	public Text texto2;

	public Text inputfieldTextBABY;

	public GameObject inputFieldBabyMenu;

	public Text textoconfirmar;

	public Image SexoAnimal;

	private Color color;

	public InputField inputfieldnombrecartel;


	public void ActualizaDatosMenuInfo()
	{
		Debug.Log("info titulo " + VariablesGlobales.INFOtitulo);
		Debug.Log("info titulo " + VariablesGlobales.INFOtexto);

		//actualiza datos
		titulo.text = moduloscomunes.SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXT[VariablesGlobales.INFOtitulo], "", 0, "", 0, 0);

		Debug.Log(titulo.text);

		string temporalchartexto = moduloscomunes.SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXT[VariablesGlobales.INFOtexto], "", 0, "", 0, 0);

		// Turns each two-character backslash-n sequence in the stored text into a real line break.
		temporalchartexto = temporalchartexto.Replace("\\n", "\n");

		texto.text = temporalchartexto;

		Debug.Log(texto.text);
		
		Debug.Log("INFOimagen " + VariablesGlobales.INFOimagen);
		imagen.sprite = UnityEngine.Resources.Load<Sprite>(VariablesGlobales.INFOimagen);
		
		if(texto2 != null) //si existe texto2
		{
			//actualiza especie animal
			texto2.text = VariablesGlobales.BabyEspecieTexto;
		}

		if(textoconfirmar != null)
		{
			textoconfirmar.text = VariablesGlobales.TEXT[481];
		}

		if(SexoAnimal != null) //si existe imagen Sexo (mascota)
		{
			SexoAnimal.sprite = UnityEngine.Resources.Load<Sprite>(VariablesGlobales.INFOsexo);

			// Only "rosa" picks the first colour; any other value, including null, takes the
			// second. If parsing fails, the colour is left unchanged.
			if(VariablesGlobales.colorito == "rosa")
			{
				if(ColorUtility.TryParseHtmlString("#EC407A", out color)) 
				{
					SexoAnimal.color = color;
				}
			}
			else
			{
				if(ColorUtility.TryParseHtmlString("#42A5F5", out color)) 
				{
					SexoAnimal.color = color;
				}
			}
		}

		VariablesGlobales.NOMBREMASCOTA = "";
        if(inputfieldTextBABY != null)
        {
            inputfieldTextBABY.text = VariablesGlobales.NOMBREMASCOTA;
        }

		// The second clear runs after 0.1 s of scaled time, so text the field receives just after
		// the window opens is also emptied.
		StartCoroutine(VaciaNombreBebe());
	}

	public void LimpiaNombreBebe()
	{
		VariablesGlobales.NOMBREMASCOTA = "";

		if(inputfieldnombrecartel != null)
		{
			inputfieldnombrecartel.text = VariablesGlobales.NOMBREMASCOTA;
		}

		if(inputfieldTextBABY != null)
        {
            inputfieldTextBABY.text = VariablesGlobales.NOMBREMASCOTA;
        }

		Debug.Log("vacía el nombre del bebe");
	}

	public IEnumerator VaciaNombreBebe()
	{
		yield return new WaitForSeconds(0.1f);
		LimpiaNombreBebe();		
	}

	public void PoneNombreaBebe() //al pulsar aceptar
	{
		string nombrebebe = inputfieldTextBABY.text;

		Debug.Log("nombre bebe en input field: " + nombrebebe);

		// An empty name keeps the window open and plays a 0.5 s DOTween shake of the field, plus
		// the failure sound.
		if(nombrebebe.Length > 0)
		{
			VariablesGlobales.INFOWindowBABY.GetComponent<Devdog.General.UI.UIWindow>().Hide(); //oculta menu confirmar bebe en pasillo veterinario
		}
		else // vibra cuadro al tocar aceptar con el nombre vacío
		{
			inputFieldBabyMenu.transform.DOShakeScale(0.5f, 0.5f , 10 , 90, true);
			moduloscomunes.PlaySoundFailed();
		}
	}
}
