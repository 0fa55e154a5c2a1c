/*
 * Button handler for a vehicle entry in the SOS menu: it hands the vehicle's search name and
 * labels to the ActualizaMenuSOS on VariablesGlobales.VENTANASOS, records itself as the pressed
 * button and reveals the hire button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SOSDatosBoton : MonoBehaviour {
    public string nombrevehiculoparabusquedas;
    public Text DatosVehiculo;      //donde mostrara los datos dle vehiculo
    public Text Matricula;      //donde mostrara los datos dle vehiculo
    public Image ImagenVehiculo;      //donde mostrara los datos dle vehiculo
    public GameObject ImagenGrua;      //donde mostrara que imagen va

    void Start () {
    }
	
	public void EnviaDatosVehiculoaMenuSOS()
    {
        VariablesGlobales.VENTANASOS.GetComponent<ActualizaMenuSOS>().BotonPulsado = this.gameObject;
        VariablesGlobales.VENTANASOS.GetComponent<ActualizaMenuSOS>().BotonHire.SetActive(true);
        // Label format, e.g. "Van" and "AB12" give "Van (AB12)".
        VariablesGlobales.VENTANASOS.GetComponent<ActualizaMenuSOS>().modelonombre.text = DatosVehiculo.text + " ("+Matricula.text + ")";
        VariablesGlobales.VENTANASOS.GetComponent<ActualizaMenuSOS>().nombrevehiculoparabusquedas = nombrevehiculoparabusquedas;
        if (VariablesGlobales.CONTROLLERACTIVADO)
        {
            // With a controller active and an EventSystem present, focus moves to the hire button.
            if (EventSystem.current != null && VariablesGlobales.CONTROLLERACTIVADO == true)
            {
                VariablesGlobales.VENTANASOS.GetComponent<ActualizaMenuSOS>().SeleccionBotonHire();
                Debug.Log("selecciona boton hire");
            }
        }
    }
   
}
