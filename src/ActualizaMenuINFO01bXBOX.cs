/*
 * Copies entries from the global VariablesGlobales.TEXT table into up to seventeen optional Text
 * labels, mostly upper-cased, whenever ActualizaDatosMenu is called. The label set matches the
 * PLAY and SWITCH variants. Here the title reads entry 981, and the dance label is always entry
 * 970 cut at its first colon, whatever the IDIOMA value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ActualizaMenuINFO01bXBOX : MonoBehaviour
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
    /// Every assignment is guarded by a null check on its label, so unassigned labels are skipped
    /// rather than throwing. All indices except the title's match the other two variants.
    /// </summary>
    public void ActualizaDatosMenu()
    {
        if (title != null)
        {
            title.text = VariablesGlobales.TEXT[981].ToUpper();
        }

        if (textoUse != null)
        {
            textoUse.text = VariablesGlobales.TEXT[66].ToUpper();
        }
        if (textoMenu != null)
        {
            textoMenu.text = VariablesGlobales.TEXT[35].ToUpper();
        }
        if (textoJournal != null)
        {
            textoJournal.text = VariablesGlobales.TEXT[127].ToUpper();
        }
        if (TextoDoAction != null)
        {
            TextoDoAction.text = VariablesGlobales.TEXT[229].ToUpper();
        }
        if (TextoJump != null)
        {
            TextoJump.text = VariablesGlobales.TEXT[69].ToUpper();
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
        // Both branches of this IDIOMA test run the same code, so entry 970 is always trimmed to
        // the text before its first colon and upper-cased; "Ab:cd" gives "AB".
        if (VariablesGlobales.IDIOMA == 4)
        {
            // IndexOf returns -1 when no colon is present, and Substring(0, -1) then throws. So
            // entry 970 must hold a colon whenever textodance is assigned.
            int mypos = VariablesGlobales.TEXT[970].IndexOf(":");
            if (textodance != null)
            {
                textodance.text = VariablesGlobales.TEXT[970].Substring(0, mypos).ToUpper();
            }
        }
        else
        {
            int mypos = VariablesGlobales.TEXT[970].IndexOf(":");
            if (textodance != null)
            {
                textodance.text = VariablesGlobales.TEXT[970].Substring(0, mypos).ToUpper();
            }
        }

        // Both tab labels show entry 234.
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
