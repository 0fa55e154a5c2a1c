/*
 * Paired select and deselect handlers that recolor the first Text or Image found on the object or
 * its children: selection sets a fixed highlight colour, and deselection restores white text or a
 * fixed base fill.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using PWCommon5;
using PstClrNmsp;

public class MainMenuManager : MonoBehaviour
{
    public void CambiarColorLetrasTextoSeleccionado(GameObject go)
    {
        go.GetComponentInChildren<Text>().color = new Color32(255, 223, 71, 255);
    }

    public void CambiarColorLetrasTextoOriginal(GameObject go)
    {
        go.GetComponentInChildren<Text>().color = Color.white;
    }

    public void CambiarColorBotonSeleccionado(GameObject go)
    {
        go.GetComponentInChildren<Image>().color = new Color32(255, 223, 71, 255);
    }

    public void CambiarColorBotonOriginal(GameObject go)
    {
        go.GetComponentInChildren<Image>().color = new Color32(153, 92, 54, 255);
    }
}
