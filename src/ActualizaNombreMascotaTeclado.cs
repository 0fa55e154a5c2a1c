/*
 * Copies its own InputField's text into NOMBREMASCOTA, but only when no controller is active.
 * Start fetches the field from the same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;
using TMPro;

public class ActualizaNombreMascotaTeclado : MonoBehaviour {

    private InputField inputfieldnombrecartel;


    void Start()
    {
       inputfieldnombrecartel=GetComponent<InputField>();  
    }


    public void ActualizaVariableNombreMascota()
    {


        if (VariablesGlobales.CONTROLLERACTIVADO==false)
        {
             VariablesGlobales.NOMBREMASCOTA=inputfieldnombrecartel.text;
        Debug.Log("carga CARTEL: "+VariablesGlobales.NOMBREMASCOTA);

        }
       
    }

}
