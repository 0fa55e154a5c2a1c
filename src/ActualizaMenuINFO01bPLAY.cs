/*
 * Writes strings from the global VariablesGlobales.TEXT table into up to seventeen optional Text
 * labels each time ActualizaDatosMenu is called. Nothing runs on its own, so the caller decides
 * when the labels refresh. Most entries are upper-cased. The dance label is either shown whole or
 * cut at its first colon, depending on VariablesGlobales.IDIOMA.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ActualizaMenuINFO01bPLAY : MonoBehaviour
{
    public Text title;
    public Text textoUse;
    public Text textoMenu;
    public Text textoJournal;
    public Text TextoDoAction;
    public Text TextoJump;
    public Text TextoSkL;
    public Text TextoSkR;
    public Text TextoLook;
    public Text TextoMove;
    public Text TextoPause;
    public Text TextoMap;
    public Text textocrafting;
    public Text textocalendar;
    public Text textodance;
    public Text textoTABder;
    public Text textoTABizq;



    /// <summary>
    /// A label is written only when its reference is set, so a layout may leave any of them
    /// unassigned. The title reads entry 1001; the other labels read the same indices as the SWITCH
    /// and XBOX variants.
    /// </summary>
    public void ActualizaDatosMenu()
    {
        if (title != null)
        {
            title.text = VariablesGlobales.TEXT[1001].ToUpper();
        }

        if (textoUse != null)
        {
            textoUse.text = VariablesGlobales.TEXT[66].ToUpper();
        }
        if (textoMenu != null)
        {
            textoMenu.text = VariablesGlobales.TEXT[35].ToUpper();
        }
        if (TextoJump != null)
        {
            TextoJump.text = VariablesGlobales.TEXT[69].ToUpper();
        }
        if (textoJournal != null)
        {
            textoJournal.text = VariablesGlobales.TEXT[127].ToUpper();
        }
        if (TextoDoAction != null)
        {
            TextoDoAction.text = VariablesGlobales.TEXT[229].ToUpper();
        }
        if (TextoSkL != null)
        {
            TextoSkL.text = VariablesGlobales.TEXT[3043].ToUpper();
        }
        if (TextoSkR != null)
        {
            TextoSkR.text = VariablesGlobales.TEXT[3042].ToUpper();
        }
        if (TextoLook != null)
        {
            TextoLook.text = VariablesGlobales.TEXT[233].ToUpper();
        }
        if (TextoMove != null)
        {
            TextoMove.text = VariablesGlobales.TEXT[68].ToUpper();
        }
        if (TextoPause != null)
        {
            TextoPause.text = VariablesGlobales.TEXT[250].ToUpper();
        }
        if (TextoMap != null)
        {
            TextoMap.text = VariablesGlobales.TEXT[863].ToUpper();
        }
        if (textocrafting != null)
        {
            textocrafting.text = VariablesGlobales.TEXT[37].ToUpper();
        }
        if (textocalendar != null)
        {
            textocalendar.text = VariablesGlobales.TEXT[38].ToUpper();
        }
        // With IDIOMA 4, entry 970 is shown whole and keeps its case. Otherwise only the text
        // before the first colon is kept and upper-cased, so an entry "Ab:cd" becomes "AB".
        if (VariablesGlobales.IDIOMA == 4)
        {
            if (textodance != null)
            {
                textodance.text = VariablesGlobales.TEXT[970];
            }
        }
        else
        {
            // IndexOf returns -1 when there is no colon, and Substring(0, -1) then throws. So for
            // any IDIOMA other than 4, entry 970 must contain a colon whenever textodance is
            // assigned.
            int mypos = VariablesGlobales.TEXT[970].IndexOf(":");
            if (textodance != null)
            {
                textodance.text = VariablesGlobales.TEXT[970].Substring(0, mypos).ToUpper();
            }
        }

        // Both tab labels receive the same entry, 234.
        if (textoTABizq != null)
        {
            textoTABizq.text = VariablesGlobales.TEXT[234].ToUpper();
        }
        if (textoTABder != null)
        {
            textoTABder.text = VariablesGlobales.TEXT[234].ToUpper();
        }
    }
}
