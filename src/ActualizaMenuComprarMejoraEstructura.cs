/*
 * Fills and drives the window for buying a structure upgrade, reading everything from the
 * MejoraEstructura component on VariablesGlobales.ActivaTriggerGameObject.
 * ActualizaDatosMenuComprarMejoraEstructura writes the title, description, price and three
 * required resources with their icons and names. It then colors each requirement and the price
 * black when the player can meet it and red when not. Start should run first, since it hides the
 * message box and parses the red shade into colored, which the refresh relies on. The message
 * methods show a timed notice in mensajeBOX that a coroutine later hides; the success notice also
 * closes the window.
 */
using System.Collections;
using Devdog.General;
using Devdog.General.UI;
using Devdog.InventoryPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ActualizaMenuComprarMejoraEstructura : MonoBehaviour
{
	public Text title;

	public Text description;

	public Text textoBUY;

	public Text textoMONEY;

	public Image recurso1;

	public Image recurso2;

	public Image recurso3;

	public Text cantidadrecurso1;

	public Text cantidadrecurso2;

	public Text cantidadrecurso3;

	public Text nombrerecurso1;

	public Text nombrerecurso2;

	public Text nombrerecurso3;

	public GameObject mensajeBOX;

	public Text mensaje;

	public GameObject botoncomprar;

	/// <summary>
	/// Red used for unmet requirements and an unaffordable price. It stays the default transparent
	/// color until Start parses it.
	/// </summary>
	private Color colored;

	public void Start()
	{
		mensajeBOX.SetActive(value: false);
		ColorUtility.TryParseHtmlString("#d9534f", out colored);
	}

	/// <summary>
	/// When a controller is active, moves the EventSystem selection to the buy button so gamepad
	/// input lands on it; otherwise it does nothing.
	/// </summary>
	public void SeleccionaBotonComprar()
	{
		if (VariablesGlobales.CONTROLLERACTIVADO)
		{
			EventSystem.current.SetSelectedGameObject(botoncomprar);
			Debug.Log("seleccina boton BUY");
		}
	}

	/// <summary>
	/// Shows the not-enough-money notice in red for two seconds, after which OcultaMensaje restores
	/// black text and hides the box.
	/// </summary>
	public void MuestraMensajeDineroInsuficiente()
	{
		mensajeBOX.SetActive(value: true);
		PoneLetrasRojas();
		mensaje.text = VariablesGlobales.TEXT[759];
		StartCoroutine(OcultaMensaje(2f));
	}

	public void MuestraMensajeRecursosInsuficientes()
	{
		mensajeBOX.SetActive(value: true);
		PoneLetrasRojas();
		mensaje.text = VariablesGlobales.TEXT[475];
		StartCoroutine(OcultaMensaje(2f));
	}

	/// <summary>
	/// Parses the same hex shade as colored on every call instead of reusing the field, so it works
	/// even before Start has run.
	/// </summary>
	private void PoneLetrasRojas()
	{
		ColorUtility.TryParseHtmlString("#d9534f", out var color);
		mensaje.color = color;
	}

	private void PoneLetrasNegras()
	{
		mensaje.color = Color.black;
	}

	/// <summary>
	/// Unlike the failure notices, the success notice sets no color, so it appears in whatever
	/// color mensaje currently has, and after four seconds OcultaMenu closes the whole window.
	/// Coroutines are never stopped, so a two-second hide started by an earlier notice still fires
	/// at its own time and can hide the box early.
	/// </summary>
	public void MuestraMensajeComprasMejoraEstructura()
	{
		mensajeBOX.SetActive(value: true);
		mensaje.text = VariablesGlobales.TEXT[3048];
		StartCoroutine(OcultaMenu(4f));
	}

	/// <summary>
	/// The buy button: buys the upgrade of the structure at the trigger the window was opened from.
	/// </summary>
	public void ComprasMejoraEstructura()
	{
		moduloscomunes.ComprarMejoraEstructura();
	}
	private IEnumerator OcultaMensaje(float tiempo)
	{
		yield return new WaitForSeconds(tiempo);
		PoneLetrasNegras();
		mensajeBOX.SetActive(value: false);
	}

	/// <summary>
	/// Hides the notice box, then hides the window through the UIWindow component on
	/// VariablesGlobales.VENTANAcomprarmejoraestructura. The text color is not reset here.
	/// </summary>
	private IEnumerator OcultaMenu(float tiempo)
	{
		yield return new WaitForSeconds(tiempo);
		mensajeBOX.SetActive(value: false);
		VariablesGlobales.VENTANAcomprarmejoraestructura.GetComponent<UIWindow>().Hide();
	}

	/// <summary>
	/// Rebuilds the window for the current trigger. It returns at once when the trigger object has
	/// no MejoraEstructura, leaving the previous contents on screen.
	/// </summary>
	public void ActualizaDatosMenuComprarMejoraEstructura()
	{
		Debug.Log("llega a ActualizaDatosMenuComprarMejoraEstructura");
		if (!(VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>() != null))
		{
			return;
		}
		Debug.Log("detecta MejoraEstructura");
		mensajeBOX.SetActive(value: false);
		textoBUY.text = VariablesGlobales.TEXT[119];
		// Only types 1 and 2 are handled, and they differ only in their title and description
		// entries. Any other type skips the whole block, so the title, description, price, icons
		// and names keep their values from the last refresh, while the coloring below still checks
		// the new requirements.
		switch (VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().tipoestructura)
		{
		case 1:
			title.text = VariablesGlobales.TEXT[2977];
			description.text = VariablesGlobales.TEXT[2978];
			textoMONEY.text = VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().precio.ToString();
			// The recurso1 to recurso3 values on MejoraEstructura are used as indexes into
			// ItemManager.database.items, so an index outside the collection throws here.
			recurso1.sprite = ItemManager.database.items[VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().recurso1].icon;
			// The quantity is prefixed with x, so a requirement of 3 reads x3.
			cantidadrecurso1.text = "x" + VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().cantidadrecurso1;
			recurso2.sprite = ItemManager.database.items[VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().recurso2].icon;
			cantidadrecurso2.text = "x" + VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().cantidadrecurso2;
			recurso3.sprite = ItemManager.database.items[VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().recurso3].icon;
			cantidadrecurso3.text = "x" + VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().cantidadrecurso3;
			nombrerecurso1.text = ItemManager.database.items[VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().recurso1].name;
			nombrerecurso2.text = ItemManager.database.items[VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().recurso2].name;
			nombrerecurso3.text = ItemManager.database.items[VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().recurso3].name;
			break;
		case 2:
			title.text = VariablesGlobales.TEXT[2979];
			description.text = VariablesGlobales.TEXT[2980];
			textoMONEY.text = VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().precio.ToString();
			recurso1.sprite = ItemManager.database.items[VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().recurso1].icon;
			cantidadrecurso1.text = "x" + VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().cantidadrecurso1;
			recurso2.sprite = ItemManager.database.items[VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().recurso2].icon;
			cantidadrecurso2.text = "x" + VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().cantidadrecurso2;
			recurso3.sprite = ItemManager.database.items[VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().recurso3].icon;
			cantidadrecurso3.text = "x" + VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().cantidadrecurso3;
			nombrerecurso1.text = ItemManager.database.items[VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().recurso1].name;
			nombrerecurso2.text = ItemManager.database.items[VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().recurso2].name;
			nombrerecurso3.text = ItemManager.database.items[VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().recurso3].name;
			break;
		}
		// The null check is on the icon field, but it controls the coloring of the matching
		// quantity and name labels. A requirement counts as met when the inventory alone or the
		// skill bar collection alone holds enough, because the two counts are not added. For
		// example, with 5 needed, 3 in the inventory and 3 on the skill bar, the labels turn red.
		if (recurso1 != null)
		{
			uint itemCount = InventoryManager.GetItemCount(ItemManager.database.items[VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().recurso1].ID, checkChildItems: false);
			uint itemCount2 = VariablesGlobales.COLECCIONSKILLBAR.GetItemCount(ItemManager.database.items[VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().recurso1].ID);
			Debug.Log("amount1 " + itemCount + " " + itemCount2 + " necesitas " + VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().cantidadrecurso1);
			if (itemCount >= VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().cantidadrecurso1 || itemCount2 >= VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().cantidadrecurso1)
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
		if (recurso2 != null)
		{
			uint itemCount3 = InventoryManager.GetItemCount(ItemManager.database.items[VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().recurso2].ID, checkChildItems: false);
			uint itemCount4 = VariablesGlobales.COLECCIONSKILLBAR.GetItemCount(ItemManager.database.items[VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().recurso2].ID);
			Debug.Log("amount2 " + itemCount3 + " " + itemCount4 + " necesitas " + VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().cantidadrecurso2);
			if (itemCount3 >= VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().cantidadrecurso2 || itemCount4 >= VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().cantidadrecurso2)
			{
				cantidadrecurso2.color = Color.black;
				nombrerecurso2.color = Color.black;
			}
			else
			{
				cantidadrecurso2.color = colored;
				nombrerecurso2.color = colored;
			}
		}
		if (recurso3 != null)
		{
			uint itemCount5 = InventoryManager.GetItemCount(ItemManager.database.items[VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().recurso3].ID, checkChildItems: false);
			uint itemCount6 = VariablesGlobales.COLECCIONSKILLBAR.GetItemCount(ItemManager.database.items[VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().recurso3].ID);
			Debug.Log("amount3 " + itemCount5 + " " + itemCount6 + " necesitas " + VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().cantidadrecurso3);
			if (itemCount5 >= VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().cantidadrecurso3 || itemCount6 >= VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().cantidadrecurso3)
			{
				cantidadrecurso3.color = Color.black;
				nombrerecurso3.color = Color.black;
			}
			else
			{
				cantidadrecurso3.color = colored;
				nombrerecurso3.color = colored;
			}
		}
		// The price turns red when currency 1 cannot cover precio. This check is independent of
		// the resource checks, so any mix of red and black labels is possible.
		if (!InventoryManager.CanRemoveCurrency(1u, VariablesGlobales.ActivaTriggerGameObject.GetComponent<MejoraEstructura>().precio, true))
		{
			textoMONEY.color = colored;
		}
		else
		{
			textoMONEY.color = Color.black;
		}
	}
}
