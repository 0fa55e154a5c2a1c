/*
 * A purchase window for house expansions. ActualizaDatosMenuComprarAmpliacion combines the name of
 * the triggering sign (AMPLIACION1, 2 or 3) with the global stage letter AMPLI to decide what the
 * window shows. It either fills in a price, a required item and a description, or shows a padlock
 * message. It leaves the price and model id in VariablesGlobales and the item id and amount in
 * this component's fields, and ComprasAmpliacion reads them all, so the update must run before a
 * purchase. A successful purchase removes the items, charges currency, advances AMPLI one stage
 * and destroys the sign.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using Devdog.InventoryPro;
using UnityEngine.EventSystems;
using Devdog.General;
using UnityEngine.SceneManagement;
using Devdog.General.UI;

public class ActualizaMenuAmpliacionCasa : MonoBehaviour
{
	public Text titulo;
	public Text description;
	public Text mensaje;
	public Text precio;
	public Image recurso1;
	/// <summary>
	/// Item id of the single required resource; the update method sets it per stage, and
	/// ComprasAmpliacion skips all item handling when it is negative.
	/// </summary>
	public int IDrecurso1;
	/// <summary>
	/// Amount of that item needed, for example 400 of item 8 for the first expansion.
	/// </summary>
	public int cantidadIDrecurso1;
	public Text cantidadrecurso1;
	public Text nombrerecurso1;
	public Text buttonbuy;
	public GameObject mensajeBOX;
	public GameObject imagenOK;
	public GameObject imagenFailed;
	public GameObject mensajecandado;
	public Text mensajecandadotext;
	public GameObject botoncerrar;
	public GameObject botoncomprar;
	/// <summary>
	/// Warning red parsed from hex in OnEnable; it tints the price and resource labels when the
	/// player is short.
	/// </summary>
	private Color colored;


	private void OnEnable()
	{
		Debug.Log("ejecuta on enable en actualizamenuampliacioncasa");
		CompruebaBloqueoBotones();
		ColorUtility.TryParseHtmlString("#d9534f", out colored);
	}


	private void CompruebaBloqueoBotones()
	{
		switch (VariablesGlobales.AMPLI)
		{
			case "C":
				break;
			case "U":
				break;
			case "D":
				break;
			case "T":
				break;
		}
	}


	/// <summary>
	/// Moves UI focus to the close button, but only when an EventSystem exists and controller input
	/// is on.
	/// </summary>
	private void SeleccionaBotonCerrar()
	{
		if (EventSystem.current != null && VariablesGlobales.CONTROLLERACTIVADO)
		{
			EventSystem.current.SetSelectedGameObject(botoncerrar);
		}
	}
	/// <summary>
	/// Same focus rule as SeleccionaBotonCerrar, applied to the buy button for pairings that can be
	/// bought.
	/// </summary>
	private void SeleccionaBotonComprar()
	{
		if (EventSystem.current != null && VariablesGlobales.CONTROLLERACTIVADO)
		{
			EventSystem.current.SetSelectedGameObject(botoncomprar);
		}
	}


	/// <summary>
	/// Only three pairings fill in a sale: AMPLIACION1 with C, AMPLIACION2 with U and AMPLIACION3
	/// with D. Every other pairing shows the padlock text and moves focus to close.
	/// </summary>
	public void ActualizaDatosMenuComprarAmpliacion()
	{
		Debug.Log("estas en cartel " + VariablesGlobales.ActivaTriggerGameObject.name);
		// Hides the padlock and the message box first so they do not carry over from an earlier
		// visit; the locked branches below turn the padlock back on.
		mensajecandado.SetActive(false);
		mensajeBOX.SetActive(false);

		if (VariablesGlobales.ActivaTriggerGameObject.name.Equals("AMPLIACION1"))
		{
			titulo.text = VariablesGlobales.TEXT[460];
		}
		if (VariablesGlobales.ActivaTriggerGameObject.name.Equals("AMPLIACION2"))
		{
			titulo.text = VariablesGlobales.TEXT[462];
		}
		if (VariablesGlobales.ActivaTriggerGameObject.name.Equals("AMPLIACION3"))
		{
			titulo.text = VariablesGlobales.TEXT[1108];
		}


		if (VariablesGlobales.ActivaTriggerGameObject.name.Equals("AMPLIACION1"))
		{
			titulo.text = VariablesGlobales.TEXT[460];
			switch (VariablesGlobales.AMPLI)
			{
				// Stage C sells expansion 1 with model id 0, price 10000 and 400 of item 8; these
				// values stay in the globals and fields for ComprasAmpliacion.
				case "C":
					VariablesGlobales.AMPLIACIONMODELOID = 0;
					VariablesGlobales.AMPLIACIONPRECIO = 10000;
					IDrecurso1 = 8;
					cantidadIDrecurso1 = 400;
					precio.text = VariablesGlobales.AMPLIACIONPRECIO.ToString();
					recurso1.sprite = ItemManager.database.items[IDrecurso1].icon;
					cantidadrecurso1.text = "x" + cantidadIDrecurso1.ToString();
					nombrerecurso1.text = ItemManager.database.items[IDrecurso1].name;
					SeleccionaBotonComprar();
					description.text = VariablesGlobales.TEXT[2878];
					mensaje.text = "";

					// The labels turn black if either the own inventory or the skill-bar
					// collection alone holds enough; the two counts are not added, so 250 plus 250
					// against 400 stays red.
					if (cantidadIDrecurso1 > 0)
					{
						uint cantidadpropia = InventoryManager.GetItemCount((uint)IDrecurso1);
						uint cantidaddelacoleccion = VariablesGlobales.COLECCIONSKILLBAR.GetItemCount((uint)IDrecurso1);
						if (cantidadpropia >= cantidadIDrecurso1 || cantidaddelacoleccion >= cantidadIDrecurso1)
						{
							cantidadrecurso1.color = Color.black;
							nombrerecurso1.color = Color.black;
						}
						else
						{
							cantidadrecurso1.color = colored;
							nombrerecurso1.color = colored;
						}
					}

					// Currency 1 is the one ComprasAmpliacion charges, and the price turns red
					// when that amount cannot be removed.
					if (!InventoryManager.CanRemoveCurrency(1, VariablesGlobales.AMPLIACIONPRECIO))
					{
						precio.color = colored;
					}
					else
					{
						precio.color = Color.black;
					}
					break;
				// ComprasAmpliacion moves C to U after expansion 1 is bought, so in stages U, D
				// and T this sign only shows the padlock text.
				case "U":
					mensajecandado.SetActive(true);
					mensajecandadotext.text = VariablesGlobales.TEXT[3183];
					SeleccionaBotonCerrar();
					break;
				case "D":
					mensajecandado.SetActive(true);
					mensajecandadotext.text = VariablesGlobales.TEXT[3183];
					SeleccionaBotonCerrar();
					break;
				case "T":
					mensajecandado.SetActive(true);
					mensajecandadotext.text = VariablesGlobales.TEXT[3183];
					SeleccionaBotonCerrar();
					break;
			}
		}


		if (VariablesGlobales.ActivaTriggerGameObject.name.Equals("AMPLIACION2"))
		{
			titulo.text = VariablesGlobales.TEXT[462];
			switch (VariablesGlobales.AMPLI)
			{
				// At stage C expansion 1 is still unbought, so expansion 2 stays locked; its
				// message goes both to the padlock and to mensaje.
				case "C":
					mensajecandado.SetActive(true);
					mensajecandadotext.text = VariablesGlobales.TEXT[3189];
					SeleccionaBotonCerrar();
					mensaje.text = VariablesGlobales.TEXT[3189];
					break;
				case "U":
					// Stage U sells expansion 2 with model id 1, price 50000 and 100 of item 171.
					VariablesGlobales.AMPLIACIONMODELOID = 1;
					IDrecurso1 = 171;
					cantidadIDrecurso1 = 100;
					VariablesGlobales.AMPLIACIONPRECIO = 50000;
					precio.text = VariablesGlobales.AMPLIACIONPRECIO.ToString();
					recurso1.sprite = ItemManager.database.items[IDrecurso1].icon;
					cantidadrecurso1.text = "x" + cantidadIDrecurso1.ToString();
					nombrerecurso1.text = ItemManager.database.items[IDrecurso1].name;
					SeleccionaBotonComprar();
					description.text = VariablesGlobales.TEXT[463];
					mensaje.text = "";

					if (cantidadIDrecurso1 > 0)
					{
						uint cantidadpropia = InventoryManager.GetItemCount((uint)IDrecurso1);
						uint cantidaddelacoleccion = VariablesGlobales.COLECCIONSKILLBAR.GetItemCount((uint)IDrecurso1);
						if (cantidadpropia >= cantidadIDrecurso1 || cantidaddelacoleccion >= cantidadIDrecurso1)
						{
							cantidadrecurso1.color = Color.black;
							nombrerecurso1.color = Color.black;
						}
						else
						{
							cantidadrecurso1.color = colored;
							nombrerecurso1.color = colored;
						}
					}
					if (!InventoryManager.CanRemoveCurrency(1, VariablesGlobales.AMPLIACIONPRECIO))
					{
						precio.color = colored;
					}
					else
					{
						precio.color = Color.black;
					}
					break;
				case "D":
					mensajecandado.SetActive(true);
					mensajecandadotext.text = VariablesGlobales.TEXT[3183];
					SeleccionaBotonCerrar();
					break;
				case "T":
					mensajecandado.SetActive(true);
					mensajecandadotext.text = VariablesGlobales.TEXT[3183];
					SeleccionaBotonCerrar();
					break;
			}
		}

		if (VariablesGlobales.ActivaTriggerGameObject.name.Equals("AMPLIACION3"))
		{
			titulo.text = VariablesGlobales.TEXT[1108];
			switch (VariablesGlobales.AMPLI)
			{
				case "C":
					mensajecandado.SetActive(true);
					mensajecandadotext.text = VariablesGlobales.TEXT[3190];
					SeleccionaBotonCerrar();
					mensaje.text = VariablesGlobales.TEXT[3190];
					break;
				case "U":
					mensajecandado.SetActive(true);
					mensajecandadotext.text = VariablesGlobales.TEXT[3190];
					SeleccionaBotonCerrar();
					mensaje.text = VariablesGlobales.TEXT[3190];
					break;
				case "D":
					// Stage D sells expansion 3 with model id 2, price 100000 and 200 of item 171.
					VariablesGlobales.AMPLIACIONMODELOID = 2;
					IDrecurso1 = 171;
					cantidadIDrecurso1 = 200;
					VariablesGlobales.AMPLIACIONPRECIO = 100000;
					precio.text = VariablesGlobales.AMPLIACIONPRECIO.ToString();
					recurso1.sprite = ItemManager.database.items[IDrecurso1].icon;
					cantidadrecurso1.text = "x" + cantidadIDrecurso1.ToString();
					nombrerecurso1.text = ItemManager.database.items[IDrecurso1].name;
					SeleccionaBotonComprar();
					description.text = VariablesGlobales.TEXT[3184];
					mensaje.text = "";

					if (cantidadIDrecurso1 > 0)
					{
						uint cantidadpropia = InventoryManager.GetItemCount((uint)IDrecurso1);
						uint cantidaddelacoleccion = VariablesGlobales.COLECCIONSKILLBAR.GetItemCount((uint)IDrecurso1);
						if (cantidadpropia >= cantidadIDrecurso1 || cantidaddelacoleccion >= cantidadIDrecurso1)
						{
							cantidadrecurso1.color = Color.black;
							nombrerecurso1.color = Color.black;
						}
						else
						{
							cantidadrecurso1.color = colored;
							nombrerecurso1.color = colored;
						}
					}
					if (!InventoryManager.CanRemoveCurrency(1, VariablesGlobales.AMPLIACIONPRECIO))
					{
						precio.color = colored;
					}
					else
					{
						precio.color = Color.black;
					}
					break;
				case "T":
					mensajecandado.SetActive(true);
					mensajecandadotext.text = VariablesGlobales.TEXT[3190];
					SeleccionaBotonCerrar();
					break;
			}
		}


		// The buy caption is set in every case, including the locked ones.
		buttonbuy.text = VariablesGlobales.TEXT[119];
	}




	/// <summary>
	/// Buys whatever the last update set up. It checks currency first and then items, and changes
	/// nothing unless both checks pass. A failure plays the failure sound and shows a red message
	/// for two seconds.
	/// </summary>
	public void ComprasAmpliacion()
	{
		if (!InventoryManager.CanRemoveCurrency(1, VariablesGlobales.AMPLIACIONPRECIO))
		{ //no tienes suficiente dinero

			moduloscomunes.PlaySoundFailed();
			MuestraMensajeDineroInsuficiente();
			Debug.Log("NO puedes comprar AMPLIACION por falta de dinero");
			return;
		}

		if (IDrecurso1 > -1)
		{
			uint cantidadpropia = InventoryManager.GetItemCount((uint)IDrecurso1);
			uint cantidaddelacoleccion = VariablesGlobales.COLECCIONSKILLBAR.GetItemCount((uint)IDrecurso1);
			// The same either-store rule as the label colouring: if 100 are needed, 60 owned plus
			// 120 in the collection passes.
			if (cantidadpropia < cantidadIDrecurso1 && cantidaddelacoleccion < cantidadIDrecurso1)
			{ //no tienes suficientes recursos
				MuestraMensajeRecursosInsuficientes();

				moduloscomunes.PlaySoundFailed();
				Debug.Log("NO puedes comprar AMPLIACION por falta de recursos");
				return;
			}
		}

		//restagamos los recursos necesarios

		if (IDrecurso1 > -1)
		{
			uint cantidadpropia = InventoryManager.GetItemCount((uint)IDrecurso1);
			uint cantidaddelacoleccion = VariablesGlobales.COLECCIONSKILLBAR.GetItemCount((uint)IDrecurso1);
			// The whole amount comes from the own inventory when that is enough, and otherwise
			// from the collection, which the check above showed holds enough; the amount is never
			// split between the two.
			if (cantidadpropia >= cantidadIDrecurso1)
			{ //tengo suficientes yo mismo
				InventoryManager.RemoveItem((uint)IDrecurso1, (uint)cantidadIDrecurso1);
			}
			else
			{ //tengo los recursos en la coleccion

				VariablesGlobales.COLECCIONSKILLBAR.RemoveItem((uint)IDrecurso1, (uint)cantidadIDrecurso1);
			}

		}

		//actualizamos la ampli a la que corresponde

		switch (VariablesGlobales.AMPLIACIONMODELOID)
		{
			// The model id picks the next stage, with 0 moving to U, 1 to D and 2 to T, which
			// unlocks the next sign's offer; any other id leaves AMPLI unchanged.
			case 0:
				VariablesGlobales.AMPLI = "U";
				break;
			case 1:
				VariablesGlobales.AMPLI = "D";
				break;
			case 2:
				VariablesGlobales.AMPLI = "T";
				break;
		}
		CompruebaBloqueoBotones();


		//efectuamos el cobro del dinero
		InventoryManager.RemoveCurrency(1, VariablesGlobales.AMPLIACIONPRECIO);
		moduloscomunes.PlaySoundMonedas();

		// Shows the success box, and OcultaMenu hides the whole window five seconds later.
		MuestraMensajeServicioActivado();

		Debug.Log("comprado AMPLIACION " + (VariablesGlobales.AMPLIACIONMODELOID + 1));

		//*********************************************
		//lo destruimos
		//*********************************************
		if (VariablesGlobales.ActivaTriggerGameObject != null)
		{
			// The sign the purchase was made from is removed from the scene.
			Destroy(VariablesGlobales.ActivaTriggerGameObject);
		}

	}

	/// <summary>
	/// Button entry point that stores the model id and then rebuilds the window. On the purchasable
	/// pairings the rebuild overwrites AMPLIACIONMODELOID, so the id passed in only remains on
	/// locked pairings.
	/// </summary>
	public void ActualizaDatosMenuComprarAmpliacionSegunBotonPulsado(int idmodelo)
	{
		moduloscomunes.PlaySoundAccept();
		VariablesGlobales.AMPLIACIONMODELOID = idmodelo;
		ActualizaDatosMenuComprarAmpliacion();
	}

	public void MuestraMensajeDineroInsuficiente()
	{
		mensajeBOX.SetActive(true);
		imagenOK.SetActive(false);
		imagenFailed.SetActive(true);
		PoneLetrasRojas();
		mensaje.text = VariablesGlobales.TEXT[759]; //dinero insuficiente
		StartCoroutine(OcultaMensaje(2f));
	}

	public void MuestraMensajeRecursosInsuficientes()
	{
		mensajeBOX.SetActive(true);
		imagenOK.SetActive(false);
		imagenFailed.SetActive(true);
		PoneLetrasRojas();
		mensaje.text = VariablesGlobales.TEXT[475]; //faltan recursos
		StartCoroutine(OcultaMensaje(2f));
	}



	/// <summary>
	/// The same red as the colored field, parsed here on each call.
	/// </summary>
	private void PoneLetrasRojas()
	{
		Color c;
		ColorUtility.TryParseHtmlString("#d9534f", out c);
		mensaje.color = c;

	}
	private void PoneLetrasNegras()
	{
		mensaje.color = Color.black;
	}

	public void MuestraMensajeServicioActivado()
	{
		mensajeBOX.SetActive(true);
		imagenOK.SetActive(true);
		imagenFailed.SetActive(false);
		mensaje.text = VariablesGlobales.TEXT[2884];
		StartCoroutine(OcultaMenu(5f));

		//efecto mágico
		Instantiate(Resources.Load("Humo"), gameObject.transform.position, Quaternion.identity);

	}
	/// <summary>
	/// After the delay it resets the text to black, undoing PoneLetrasRojas, and hides the box.
	/// </summary>
	IEnumerator OcultaMensaje(float tiempo)
	{
		yield return new WaitForSeconds(tiempo);
		PoneLetrasNegras();
		mensajeBOX.SetActive(false);
	}

	/// <summary>
	/// Hides the window through its UIWindow component, so this object must carry one.
	/// </summary>
	IEnumerator OcultaMenu(float tiempo)
	{
		yield return new WaitForSeconds(tiempo);
		this.gameObject.GetComponent<UIWindow>().Hide();
	}



}
