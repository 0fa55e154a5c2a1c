/*
 * Public Enter/Exit handlers that set this object as the tooltip anchor for controller
 * positioning. Enter shows IDmensaje if CompruebaZonaDescubierta accepts IDzona and shows the "?"
 * placeholder otherwise; Exit clears both the anchor and the tooltip.
 */
using UnityEngine;
using UnityEngine.UI;

public class TooltipZonaMapa : MonoBehaviour
{
    public int IDzona;
    public int IDmensaje;

    public void Enter()
    {
        Debug.Log("onMouseEnter");
        VariablesGlobales.OBJETOTOOLTIP = this.gameObject;
        if (moduloscomunes.CompruebaZonaDescubierta(IDzona))
        {
            TooltipManager._instance.SetAndShowToolTip(IDmensaje);
        }
        else
        {
            TooltipManager._instance.SetAndShowToolTip(99999);
        }
    }

    public void Exit()
    {
        Debug.Log("onMouseExit");
        VariablesGlobales.OBJETOTOOLTIP = null;
        TooltipManager._instance.HideToolTip();
    }
}
