/*
 * Shows the name and icon of the fish item held in VariablesGlobales.itempescado, which must be
 * set before the menu refreshes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Devdog.InventoryPro;

public class ActualizaMenuHasPescado : MonoBehaviour
{
	public Text tipoPEZ;
	public Image imagenPEZ;

	public void ActualizaDatosMenu()
	{
		//actualiza datos
		tipoPEZ.text = VariablesGlobales.itempescado.name;
		imagenPEZ.sprite = VariablesGlobales.itempescado.icon;
	}
}
