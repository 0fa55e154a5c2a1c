/*
 * Holds one structure's data for a list button and pushes it into a ranching window when pressed.
 * EnviaDatosEstructuraaMenu fills the buy window's ActualizaMenuRANCHING.
 * EnviaDatosEstructuraaMenuVender fills the sell window's ActualizaMenuRANCHINGventa. The
 * inspector-set name, display text, image and structure object are copied across, and the window
 * is asked to relate the structure's inhabitants.
 */
using UnityEngine;
using UnityEngine.UI;
using Google2u;
using Devdog.InventoryPro;
using UnityEngine.EventSystems;

public class ESTRUCTURADatosBoton : MonoBehaviour
{

    public string nombreestructuraparabusquedas;
    public Text Datos;
    public Text NombredeTuEstructura;
    public Image ImagenEstructura;
    public GameObject objetoestructura;

    /// <summary>
    /// Records this button as BotonPulsado and shows the select button before copying the
    /// structure's fields. RelacionaHabitantesEstructura runs before objetoestructuraseleccionada
    /// is assigned, so the window's selected structure still holds the previous value during that
    /// call.
    /// </summary>
    public void EnviaDatosEstructuraaMenu()
    {
        VariablesGlobales.VENTANAcomprarGallinaWindow.GetComponent<ActualizaMenuRANCHING>().BotonPulsado = gameObject;
        VariablesGlobales.VENTANAcomprarGallinaWindow.GetComponent<ActualizaMenuRANCHING>().BotonSELECTESTRUCTURA.SetActive(true);
        VariablesGlobales.VENTANAcomprarGallinaWindow.GetComponent<ActualizaMenuRANCHING>().nombreestructuraparabusquedas = nombreestructuraparabusquedas;
        VariablesGlobales.VENTANAcomprarGallinaWindow.GetComponent<ActualizaMenuRANCHING>().nombreestructurapersonalizado.text = NombredeTuEstructura.text;
        VariablesGlobales.VENTANAcomprarGallinaWindow.GetComponent<ActualizaMenuRANCHING>().imagenestructura.sprite = ImagenEstructura.sprite;
        bool encuentraestructura=VariablesGlobales.VENTANAcomprarGallinaWindow.GetComponent<ActualizaMenuRANCHING>().RelacionaHabitantesEstructura(objetoestructura);
        VariablesGlobales.VENTANAcomprarGallinaWindow.GetComponent<ActualizaMenuRANCHING>().objetoestructuraseleccionada = objetoestructura;
    }

    /// <summary>
    /// Fills the sell window the same way, without showing a select button. It also stores the
    /// structure in VariablesGlobales.estructuraconsitiolibre after the window is updated.
    /// </summary>
    public void EnviaDatosEstructuraaMenuVender()
    {
        VariablesGlobales.VENTANARanchigVenderWindow.GetComponent<ActualizaMenuRANCHINGventa>().BotonPulsado = gameObject;
        VariablesGlobales.VENTANARanchigVenderWindow.GetComponent<ActualizaMenuRANCHINGventa>().nombreestructuraparabusquedas = nombreestructuraparabusquedas;
        VariablesGlobales.VENTANARanchigVenderWindow.GetComponent<ActualizaMenuRANCHINGventa>().nombreestructurapersonalizado.text = NombredeTuEstructura.text;
        VariablesGlobales.VENTANARanchigVenderWindow.GetComponent<ActualizaMenuRANCHINGventa>().imagenestructura.sprite = ImagenEstructura.sprite;
        bool encuentraestructura = VariablesGlobales.VENTANARanchigVenderWindow.GetComponent<ActualizaMenuRANCHINGventa>().RelacionaHabitantesEstructura(objetoestructura);
        VariablesGlobales.VENTANARanchigVenderWindow.GetComponent<ActualizaMenuRANCHINGventa>().objetoestructuraseleccionada = objetoestructura;
        VariablesGlobales.estructuraconsitiolibre= objetoestructura;
    }

    }
