/*
 * Fills the controls help screen with uppercase labels taken from TEXT. Each label is written only
 * if assigned, so layouts that lack some of them work with the same script.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ActualizaMenuINFO01b : MonoBehaviour
{
	public Text textoUse;
    public Text textoMenu;
    public Text textoHotbar;
	public Text textomove;
	public Text textojump;
    public Text title;
    public Text textomovecamera;
    public Text textoMapa;
    public Text textoJournal;
    public Text textoPause;
    public Text textoCheckDoaction;
    public Text textocrafting;
    public Text textocalendar;
    public Text textosocial;
    public Text textodance;
    public Text textoTABder;
    public Text textoTABizq;

	public void ActualizaDatosMenu()
	{
        if(title != null)
        {
            title.text = VariablesGlobales.TEXT[930].ToUpper();
        }

        //actualiza datos
        if(textoUse != null)
        {
            // Every label uses ToUpper, which follows the current culture's casing rules.
            textoUse.text = VariablesGlobales.TEXT[66].ToUpper();
        }

        if(textoMenu != null)
        {
            textoMenu.text = VariablesGlobales.TEXT[35].ToUpper();
        }

        if(textoHotbar != null)
        {
            textoHotbar.text = VariablesGlobales.TEXT[234].ToUpper();
        }

        if(textomove != null)
		{
			// textomove and textojump use the same indices, 68 and 69, as ActualizaMenuINFO01.
			textomove.text = VariablesGlobales.TEXT[68].ToUpper();
		}
        
        if(textojump != null)
		{
			textojump.text = VariablesGlobales.TEXT[69].ToUpper();
		}

        if(textoMapa != null) 
        {
            textoMapa.text = VariablesGlobales.TEXT[864].ToUpper();
        }

        if(textomovecamera != null)
        {
            textomovecamera.text = VariablesGlobales.TEXT[233].ToUpper();
        }

        if(textoJournal != null)
        {
            textoJournal.text = VariablesGlobales.TEXT[127].ToUpper();
        }

        if(textoPause != null)
        {
            textoPause.text = VariablesGlobales.TEXT[250].ToUpper();
        }

        if(textoCheckDoaction != null)
        {
            textoCheckDoaction.text = VariablesGlobales.TEXT[229].ToUpper();
        }

        if(textocrafting != null)
        {
            textocrafting.text = VariablesGlobales.TEXT[37].ToUpper();
        }

        if(textocalendar != null)
        {
            textocalendar.text = VariablesGlobales.TEXT[38].ToUpper();
        }

        if(textosocial != null)
        {
            textosocial.text = VariablesGlobales.TEXT[39].ToUpper();
        }

        // The index is computed even when textodance is unassigned, so TEXT[970] is read on every
        // call.
        int index = VariablesGlobales.TEXT[970].IndexOf(':');
        Debug.Log("indexof: " + index);

        if(textodance != null)
        {
            // Keeps the part before the first colon. For example, for "ABC: x" the index is 3 and
            // the label becomes "ABC". A colon at position 0, or no colon (-1), shows the whole
            // text.
            if(index > 0)
            {
                textodance.text = VariablesGlobales.TEXT[970].Substring(0, index).ToUpper();
            }
            else
            {
                textodance.text = VariablesGlobales.TEXT[970].ToUpper();
            }
        }

        // Both tab labels get the same text, TEXT[2859].
        if(textoTABizq != null)
        {
            textoTABizq.text = VariablesGlobales.TEXT[2859].ToUpper();
        }

        if(textoTABder != null)
        {
            textoTABder.text = VariablesGlobales.TEXT[2859].ToUpper();
        }
        

    }
}
