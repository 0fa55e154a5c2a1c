/*
 * Reads the expansion type and price from the AmpliacionCasa component on the selected trigger
 * object and shows the price. With no object selected, the last stored price is shown, which is 0
 * before any read.
 */
using UnityEngine;
using UnityEngine.UI;
using Devdog.InventoryPro;
using UnityEngine.EventSystems;
using Devdog.General;
using UnityEngine.SceneManagement;

public class ActualizaMenuCOMPRAAMPLIACIONCASA : MonoBehaviour
{
    public Text texto;
    public Text textoprecio;
    public Transform miobjeto;
    private int precio;
    private string tipoampliacion;

    public void ActualizaDatosMenu()
    {
        if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER != null)
        {
            tipoampliacion = VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.GetComponent<AmpliacionCasa>().tipoampliacion;
            precio = VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.GetComponent<AmpliacionCasa>().precio;
        }

        textoprecio.text = precio.ToString();
    }
}
