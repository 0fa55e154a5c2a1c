/*
 * Writes a version banner once in Start: a TEXT entry, a newline, then VERSION, with a DEMO or
 * GodMode suffix depending on build flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActualizaMenuPREALFA : MonoBehaviour
{
    [SerializeField]
    public Text texto; //PRE-ALPHA VERSION

    private void Start()
    {
       // The playtest flag is checked first, so DEMO wins when both flags are set.
       if(VariablesGlobales.VersionSTEAMPLAYTEST)
       {
         texto.text = VariablesGlobales.TEXT[2861]+"\n"+VariablesGlobales.VERSION+" - DEMO";
       }
       else if(VariablesGlobales.DEBUGVERSION)
       {
         texto.text = VariablesGlobales.TEXT[2861]+"\n"+VariablesGlobales.VERSION +" GodMode";
       }
       else{    
              texto.text = VariablesGlobales.TEXT[2861]+"\n"+VariablesGlobales.VERSION; //PRE-ALPHA VERSION
          }
    }

}
