/*
 * Fills the gamepad notice with a message and a picture matching the controller type.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ActualizaMenuGAMEPAD : MonoBehaviour
{
	public Text titulo;

	public Image imagen;

	public Image oldimagen;

	public int texttamany;

	private void Awake()
	{
		// Keeps the label's starting font size, which is passed to Escribe on every refresh.
		texttamany = titulo.fontSize;
	}

	public void ActualizaDatosMenu()
	{
		//actualiza datos
		moduloscomunes.Escribe(titulo, VariablesGlobales.INFOgamepad, texttamany);

		string mando = "";

		Debug.Log("mandodesconectado " + VariablesGlobales.MANDODESCONECTADO);

		// A stored name of two or more characters takes priority over asking ControllerManager.
		if(VariablesGlobales.MANDODESCONECTADO.Length > 1)
		{
			mando = VariablesGlobales.MANDODESCONECTADO;
		}
		else
		{
		  mando = ControllerManager.DevuelveTipodeMandoConectado();
		}

		Debug.Log("mando: " + mando);
		
		switch(mando)
		{
			// Names not listed fall to the default XBOX sprite. After the first call, oldimagen is
			// the same Image as imagen, so "NULL" leaves the current sprite in place.
			case "NULL":
				if(oldimagen != null)
				{
					imagen.sprite = oldimagen.sprite;
				}
				break;
			case "PLAYSTATION":
				imagen.sprite = UnityEngine.Resources.Load<Sprite>("Gamepad connected PLAYSTATION");
				break;
			case "SWITCH":
				imagen.sprite = UnityEngine.Resources.Load<Sprite>("Gamepad connected SWITCH");
				break;
			default:
				imagen.sprite = UnityEngine.Resources.Load<Sprite>("Gamepad connected XBOX");
				break;
		}

		oldimagen = imagen;
	}
}
