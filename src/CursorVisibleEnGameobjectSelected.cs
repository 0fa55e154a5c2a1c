/*
 * Shows a cursor object on this GameObject when it is selected and hides it when it is deselected.
 * Start hides the cursor and works out a local offset from this object's Image, or a child's Image
 * if there is none here. The show method then moves the cursor under this object at that offset.
 */
using UnityEngine;
using UnityEngine.UI;



public class CursorVisibleEnGameobjectSelected : MonoBehaviour
{
    public GameObject cursorPAU;
    Image imagenBotonDelParent;
    Vector3 posicionDelCursorEnElParent;

    void Start()
    {
        cursorPAU.SetActive(false);
        if(GetComponent<Image>() == null)
        {
            imagenBotonDelParent = GetComponentInChildren<Image>();
        }
        else
        {
            imagenBotonDelParent = GetComponent<Image>();

        }

        // The offset is a quarter of the Image's width, so a 200-wide image gives (50,0,0). With
        // no Image the cursor sits at the parent's origin.
        if( imagenBotonDelParent != null)
            posicionDelCursorEnElParent = new Vector3(imagenBotonDelParent.rectTransform.rect.width / 4,0,0);
        else
            posicionDelCursorEnElParent = new Vector3(0, 0, 0);
    }


    public void MuestraCursorEnGameobjectSelected()
    {

        cursorPAU.transform.SetParent(gameObject.transform);
        cursorPAU.transform.localPosition = posicionDelCursorEnElParent;
        // The hide method leaves the scale at 30, so each show sets it back to 60.
        cursorPAU.transform.localScale = new Vector3(60, 60, 60);
        cursorPAU.SetActive(true);


    }

    public void OcultaCursorEnGameobjectYaNoSelected()
    {
        cursorPAU.SetActive(false);
        cursorPAU.transform.localScale = new Vector3(30, 30, 30);

    }

}
