/*
 * Fills the remove-item confirmation dialog's labels from the global text table, then gives its
 * accept button focus in a way that depends on whether a controller is active.
 */
using UnityEngine;

using UnityEngine.UI;
using Devdog.InventoryPro.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Devdog.General.UI;
using UnityEngine.Events;


public class ActualizaMenuRemoveItem : MonoBehaviour
{
    public UnityEngine.UI.Text textotitle;
    public UnityEngine.UI.Text textquestion;
    public UnityEngine.UI.Text botontexto;
    public GameObject botonaceptar;
    public void ActualizaDatosMenu()
    {
        textotitle.text = VariablesGlobales.TEXT[1105];
        textquestion.text = VariablesGlobales.TEXT[251];
        botontexto.text = VariablesGlobales.TEXT[130];
        SeleccionaBotonAceptar();
    }
    public void RemoveItem()
    {
    }
    public void SeleccionaBotonAceptar()
    {
        // Without a controller the selection is cleared and the highlight animation replays from
        // the start; with one, the button is selected so navigation begins there.
        if (!VariablesGlobales.CONTROLLERACTIVADO)
        {
            EventSystem.current.SetSelectedGameObject(null);
            botonaceptar.GetComponent<Animator>().Play("Highlighted", -1, 0f);
        }
        else
        {
            EventSystem.current.SetSelectedGameObject(botonaceptar);
            botonaceptar.GetComponent<UnityEngine.UI.Button>().Select();
        }
    }
}
