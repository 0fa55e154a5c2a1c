/*
 * Shows the shared tooltip for IDmensaje while the mouse is over this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tooltip : MonoBehaviour
{
    public int IDmensaje;

		void OnMouseEnter() {
        TooltipManager._instance.SetAndShowToolTip(IDmensaje);
	}

	void OnMouseExit() {
        TooltipManager._instance.HideToolTip();
	}
}
