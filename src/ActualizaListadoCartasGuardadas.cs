/*
 * Rebuilds the saved-letters list from VariablesGlobales.CARTASGUARDADAS. It destroys the old
 * cards, then creates one card for each row up to MAXIMOCARTASGUARDADAS whose first column is not
 * empty. Each card receives column 0 (the letter) and column 1 (the date and sender).
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ActualizaListadoCartasGuardadas : MonoBehaviour
{

    public GameObject CartaPrefab;

    public RectTransform container;
    public ScrollRect scrollRect;

    public Text Textoremitente;
    public Text Textofecha;


    public void ActualizaListadoAfinidad()
    {
        CleanINFO();
        CreaListadoCartasGuardadas();
    }

    private void CreaListadoCartasGuardadas()
    {
        for (int i = 0; i < VariablesGlobales.MAXIMOCARTASGUARDADAS; i++)
        {
            // The row is tested only against the empty string, so a null entry in column 0 is not
            // skipped.
            if (VariablesGlobales.CARTASGUARDADAS[i, 0] != "")
            {
                AddINFOCartasGuardadas(VariablesGlobales.CARTASGUARDADAS[i, 0], VariablesGlobales.CARTASGUARDADAS[i, 1]);
            }
        }
    }

    public void CleanINFO()
    {
        foreach (Transform child in container.transform)
            Destroy(child.gameObject);
    }

    public virtual void AddINFOCartasGuardadas(string carta, string fechayremit)
    {
        Debug.Log("crea registro carta guardada en menu");

        bool atBottom = false;
        // If the scrollbar is under 0.05 before the add, the list is snapped back to the bottom
        // afterwards.
        if (scrollRect != null && scrollRect.verticalScrollbar != null && scrollRect.verticalScrollbar.value < 0.05f)
            atBottom = true;

        GameObject registroLog = Instantiate(CartaPrefab) as GameObject;

        registroLog.transform.SetParent(container);
        // Each new card goes first among its siblings, so later rows are shown above earlier ones.
        registroLog.transform.SetSiblingIndex(0);
        registroLog.transform.localPosition = Vector3.zero;
        registroLog.transform.localRotation = Quaternion.identity;
        registroLog.transform.localScale = Vector3.one;

        // Reset to the end of the list
        RectTransform myRectPosition = GetComponent<RectTransform>();
        // This resets the anchored position of this object's own RectTransform to (0, -200) on
        // every card added.
        if (myRectPosition != null)
            myRectPosition.anchoredPosition = new Vector2(0, -200);

        if (atBottom)
            scrollRect.verticalNormalizedPosition = 0f;

        registroLog.GetComponent<CartaGuardadaTarjeta>().ActualizaCartaGuardadaTarjeta(carta, fechayremit);
    }
}
