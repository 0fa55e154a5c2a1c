/*
 * Fills the two text labels of a book page with fixed entries from the global text table.
 */
using UnityEngine;
using UnityEngine.UI;
using Devdog.InventoryPro;
using UnityEngine.EventSystems;
using Devdog.General;
using UnityEngine.SceneManagement;

public class ActualizaMenuBookPage : MonoBehaviour {
	public Text texto01;
	public Text texto02;

	public void ActualizaDatosBookPages()
	{
		texto01.text = VariablesGlobales.TEXT[110];
		texto02.text = VariablesGlobales.TEXT[111];
	}
}
