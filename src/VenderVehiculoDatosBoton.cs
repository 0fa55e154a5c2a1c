/*
 * A button in the vehicle-sale list that, when pressed, pushes its vehicle's label, plate and
 * lookup key into the ActualizaMenuVenderVehiculo component on
 * VariablesGlobales.VENTANAVENDERVEHICULO. It then asks that window to show the sale price and,
 * under controller input, to focus its hire button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class VenderVehiculoDatosBoton : MonoBehaviour
{
    /// <summary>
    /// Key handed to the sale window, both for ReflejaPrecioVentaVehiculo and for its own later
    /// lookups.
    /// </summary>
    public string nombrevehiculoparabusquedas;
    public Text DatosVehiculo, Matricula;
    public Image ImagenVehiculo;

    // Start is called before the first frame update
    void Start()
    {
    }

    /// <summary>
    /// The steps run in a fixed order: record which button was pressed, show BotonHire, set the
    /// caption, store the key, then show the price. For example, DatosVehiculo "Van" with Matricula
    /// "12AB" gives the caption "Van (12AB)".
    /// </summary>
    public void EnviaDatosVehiculoaMenu()
    {
        VariablesGlobales.VENTANAVENDERVEHICULO.GetComponent<ActualizaMenuVenderVehiculo>().BotonPulsado = this.gameObject;
        VariablesGlobales.VENTANAVENDERVEHICULO.GetComponent<ActualizaMenuVenderVehiculo>().BotonHire.SetActive(true);
        VariablesGlobales.VENTANAVENDERVEHICULO.GetComponent<ActualizaMenuVenderVehiculo>().modelonombre.text = DatosVehiculo.text + " (" + Matricula.text + ")";
        VariablesGlobales.VENTANAVENDERVEHICULO.GetComponent<ActualizaMenuVenderVehiculo>().nombrevehiculoparabusquedas = nombrevehiculoparabusquedas;
        Debug.Log("pulsas sobre boton de venta del vehiculo: " + nombrevehiculoparabusquedas);
        VariablesGlobales.VENTANAVENDERVEHICULO.GetComponent<ActualizaMenuVenderVehiculo>().ReflejaPrecioVentaVehiculo(nombrevehiculoparabusquedas);

        // Focus moves only when a controller is active and an EventSystem exists. BotonHire was
        // activated above, so it can be selected here.
        if (VariablesGlobales.CONTROLLERACTIVADO &&
                EventSystem.current != null && VariablesGlobales.CONTROLLERACTIVADO)
        {
            VariablesGlobales.VENTANAVENDERVEHICULO.GetComponent<ActualizaMenuVenderVehiculo>().SeleccionBotonHire();
            Debug.Log("selecciona vehiculo");
        }
    }
}
