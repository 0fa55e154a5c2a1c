/*
 * Fills the settings panel's labels from VariablesGlobales.TEXT. Any label reference that is null
 * is skipped, so one script can serve panels that lack some of these fields.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DarkTonic.MasterAudio;


public class ActualizaMenuSettings: MonoBehaviour{
	
	public Text title;
	public Text texto1;
	public Text texto2;
	public Text texto3;
	public Text textovolume;
	public Text textoresolution;
	public Text textopantallacompleta;
    /// <summary>
    /// Five more optional labels, filled from entries 68, 69, 66, 67 and 234 in that order.
    /// </summary>
    public Text textoI1;
    public Text textoI2;
    public Text textoI3;
    public Text textoI4;
    public Text textoI5;

	/// <summary>
	/// Must run after the language table is loaded. Each assignment is independent, so their order
	/// does not matter, and a missing label affects no other label.
	/// </summary>
	public void ActualizaDatosMenuSettings(){
		if (textovolume != null){
			textovolume.text = VariablesGlobales.TEXT[116];//"VOLUMEN";
		}
		if (textoresolution != null){
			textoresolution.text = VariablesGlobales.TEXT[117];//"RESOLUCIÓN DE PANTALLA";
		}
		if (textopantallacompleta != null){
			textopantallacompleta.text = VariablesGlobales.TEXT[121];//"PANTALLA COMPLETA";
		}
		if (title != null){
			title.text = VariablesGlobales.TEXT[250];//"AJUSTES";
		}
		if (texto1 != null){
			texto1.text = VariablesGlobales.TEXT[101];//"VOLVER";
		}
		if (texto2 != null){
			texto2.text = VariablesGlobales.TEXT[120];//"RESOLUCIÓN";
		}
		if (texto3 != null){
			texto3.text = VariablesGlobales.TEXT[103];//"APLICAR CAMBIOS";
		}
        if (textoI1 != null){
            textoI1.text = VariablesGlobales.TEXT[68];
        }
        if (textoI2 != null){
            textoI2.text = VariablesGlobales.TEXT[69];
        }
        if (textoI3 != null){
            textoI3.text = VariablesGlobales.TEXT[66];
        }
        if (textoI4 != null){
            textoI4.text = VariablesGlobales.TEXT[67];
        }
        if (textoI5 != null){
            textoI5.text = VariablesGlobales.TEXT[234];
        }
        

	}


}
