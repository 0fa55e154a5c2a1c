/*
 * UI callbacks that set an object's Image to opaque black or to black at alpha 60 of 255.
 */
using UnityEngine;


public class SelectYourControlsManager : MonoBehaviour
{
    public void CambiarColorNegro(GameObject go)
    {
        go.GetComponent<UnityEngine.UI.Image>().color = Color.black;
    }

    public void CambiarColorOriginal(GameObject go)
    {
        go.GetComponent<UnityEngine.UI.Image>().color = new Color32(0,0,0,60);
    }

}
