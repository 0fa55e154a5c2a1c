/*
 * Moves one global cursor, VariablesGlobales.cursorpau, onto whichever in-game selectable was just
 * selected, but only while a controller is active. Showing the cursor does three things: it
 * handles the skillbar selector, moves the cursor under this object at an offset, and records this
 * object in cursorpauobjetoseleccionado. Hiding clears that record, hides the cursor, resets its
 * scale and restores the skillbar selector.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Devdog.General.UI;
using Devdog.InventoryPro;

public class CursorVisibleEnGameobjectSelectedInGame : MonoBehaviour
{
    Image imagenBotonDelParent;
    Vector3 posicionDelCursorEnElParent;

    void Start()
    {
        // The cursor is shared and may not exist yet, so each access to it is null-checked.
        if (VariablesGlobales.cursorpau != null)
        {
            VariablesGlobales.cursorpau.SetActive(false);
        }
        CalculaPosicionCursor();
    }

    /// <summary>
    /// This runs on every show as well as in Start, so the offset follows the Image's current
    /// width.
    /// </summary>
    public void CalculaPosicionCursor()
    {
        if (GetComponent<Image>() != null)
        {
            imagenBotonDelParent = GetComponent<Image>();
        }
        else
        {
            imagenBotonDelParent = GetComponentInChildren<Image>();

        }

        if (imagenBotonDelParent != null)
            posicionDelCursorEnElParent = new Vector3((imagenBotonDelParent.rectTransform.rect.width / 4), 0,0);
        else
        {
            // Objects with no Image anywhere below them get a fixed offset instead of the
            // quarter-width rule.
            posicionDelCursorEnElParent = new Vector3(20, -10, 0);
        }
    }

    public void MuestraCursorEnGameobjectSelected()
    {
        Debug.Log("MuestraCursorEnGameobjectSelected "+gameObject.name);
        if (VariablesGlobales.CONTROLLERACTIVADO)
        {
            // A skillbar slot shows the cursor only while the inventory window is visible.
            // Otherwise the method returns before the cursor is touched.
            if (gameObject.name.Contains("SKILLBAR"))
            {
                if(!VariablesGlobales.VENTANAINVENTARIO.GetComponent<UIWindow>().isVisible)
                {
                    Debug.Log("no muestra cursorpau solo con la skillbar abierta");
                    return;
                }
                if (VariablesGlobales.VENTANASKILLBAR.GetComponent<SkillbarUI>().enabled == true) {
                    
                     VariablesGlobales.VENTANASKILLBAR.GetComponent<SkillbarUI>().CompruebasiAmpliaSelector(gameObject);
                }
            }
            else {
                // Selecting anything outside the skillbar restores the skillbar selector.
                if (VariablesGlobales.VENTANASKILLBAR.GetComponent<SkillbarUI>().enabled == true)
                {
                    VariablesGlobales.VENTANASKILLBAR.GetComponent<SkillbarUI>().RestauraSelector();
                }
            }
            Debug.Log("muestra cursorpau");
            if (VariablesGlobales.cursorpau != null)
            {
                VariablesGlobales.cursorpau.SetActive(true);
            }
            
            CalculaPosicionCursor();
            // The hide method sets this back to null.
            VariablesGlobales.cursorpauobjetoseleccionado = gameObject;
            if (VariablesGlobales.cursorpau != null)
            {
                VariablesGlobales.cursorpau.transform.SetParent(gameObject.transform);
                VariablesGlobales.cursorpau.transform.localPosition = posicionDelCursorEnElParent;
            }
            // The cursor was already activated above. The coroutine activates it once more 0.1 s
            // later.
            StartCoroutine(MuestraCursorPau());

        }
    }

    IEnumerator MuestraCursorPau()
    {
        yield return new WaitForSeconds(0.1f);
        if (VariablesGlobales.cursorpau != null)
        {
            VariablesGlobales.cursorpau.SetActive(true);
        }

    }

    public void OcultaCursorEnGameobjectYaNoSelected()
    {
        Debug.Log("OcultaCursorEnGameobjectYaNoSelected");
        if (VariablesGlobales.cursorpauobjetoseleccionado != null)
        {
            VariablesGlobales.cursorpauobjetoseleccionado = null;
        }
        if (VariablesGlobales.cursorpau != null)
        {
            VariablesGlobales.cursorpau.SetActive(false);
            // The hidden cursor is left at scale 60.
            VariablesGlobales.cursorpau.transform.localScale = new Vector3(60, 60, 60);

        }
        if (VariablesGlobales.VENTANASKILLBAR.GetComponent<SkillbarUI>().enabled == true)
        {
            VariablesGlobales.VENTANASKILLBAR.GetComponent<SkillbarUI>().RestauraSelector();
        }
    }

}
