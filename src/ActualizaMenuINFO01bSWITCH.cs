/*
 * Fills up to seventeen optional Text labels from the global VariablesGlobales.TEXT table when
 * ActualizaDatosMenu is called, upper-casing most entries. The dance label depends on
 * VariablesGlobales.IDIOMA: it shows entry 970 whole, or only the part before its first colon. The
 * method keeps no state between calls, so calling it again after the table changes refreshes every
 * assigned label.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ActualizaMenuINFO01bSWITCH : MonoBehaviour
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
    /// Labels left null are skipped, so any subset can be wired. The title reads entry 961; every
    /// other label reads the same index as in the PLAY and XBOX variants.
    /// </summary>
    public void ActualizaDatosMenu()
    {
        if (title != null)
        {
            title.text = VariablesGlobales.TEXT[961].ToUpper();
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
        // For IDIOMA 4 the dance entry is copied unchanged and keeps its case. For any other value
        // it is cut at the first colon and upper-cased, so "Ab:cd" gives "AB".
        if (VariablesGlobales.IDIOMA == 4)
        {
            if (textodance != null)
            {
                textodance.text = VariablesGlobales.TEXT[970];
            }
        }
        else
        {
            // When entry 970 has no colon, mypos is -1 and Substring(0, -1) throws. A colon is
            // therefore required whenever textodance is set and IDIOMA is not 4.
            int mypos = VariablesGlobales.TEXT[970].IndexOf(":");
            if (textodance != null)
            {
                textodance.text = VariablesGlobales.TEXT[970].Substring(0, mypos).ToUpper();
            }
        }

        // Left and right tab labels show the same entry, 234.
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
