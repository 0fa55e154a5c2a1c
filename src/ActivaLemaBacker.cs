/*
 * Trigger zone that, while a Player-tagged collider is inside, shows a shared backer window filled
 * with this object's name and motto, shows the cursor and hides the interface.
 */
using UnityEngine;
using UnityEngine.UI;
using Devdog.General.UI;

public class ActivaLemaBacker : MonoBehaviour
{

    public string NombreBacker;
    public string LemaBacker;

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag=="Player")
        {    
            VariablesGlobales.VENTANABacker.GetComponent<UIWindow>().Show();
            moduloscomunes.MuestraCursor(true);
            moduloscomunes.OcultaInterface();

            // The window and its two text fields are shared, so whichever zone was entered last
            // sets them.
            VariablesGlobales.VENTANABackerNOMBRE.GetComponent<Text>().text=NombreBacker;
            VariablesGlobales.VENTANABackerLEMA.GetComponent<Text>().text=LemaBacker;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if(col.gameObject.tag=="Player")
        {
            VariablesGlobales.VENTANABacker.GetComponent<UIWindow>().Hide();
            moduloscomunes.OcultaCursor(true);
            moduloscomunes.MuestraInterface();
        }
    }

}
