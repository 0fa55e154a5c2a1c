/*
 * Trigger zone that opens the book window when a Player-tagged collider enters, showing the cursor
 * and hiding the interface, and undoes all three on exit.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActivaBook : MonoBehaviour
{
    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag=="Player")
        {    
            VariablesGlobales.VENTANABOOK.SetActive(true);
            moduloscomunes.MuestraCursor(true);
            moduloscomunes.OcultaInterface();
        }
    }

    void OnTriggerExit(Collider col)
    {
        if(col.gameObject.tag=="Player")
        {
            VariablesGlobales.VENTANABOOK.SetActive(false);
            moduloscomunes.OcultaCursor(true);
            moduloscomunes.MuestraInterface();
        }
    }

}
