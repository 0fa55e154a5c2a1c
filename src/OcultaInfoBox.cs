/*
 * Each frame, while no controller is in use and the cursor is hidden, it hides the parent
 * UIWindow.
 */
using UnityEngine;

public class OcultaInfoBox : MonoBehaviour {

	void Update () {

        if (!VariablesGlobales.CONTROLLERACTIVADO && VariablesGlobales.CURSOROCULTO)
        {
            Debug.Log("oculto infobox");
            gameObject.GetComponentInParent<Devdog.General.UI.UIWindow>().Hide();
        }
	}
}
