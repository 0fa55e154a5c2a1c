/*
 * Each frame keeps this UI element at the screen projection of lookAT plus a world offset, using
 * the main camera cached in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class IconoCanvas : MonoBehaviour
{


    public Transform lookAT;
    public Vector3 offset;
    private Camera cam;


    void Start()
    {

       cam = Camera.main;

    }


    void Update()
    {



    



            Vector3 position = cam.WorldToScreenPoint(lookAT.position + offset);

            if (transform.position != position)
                transform.position = position;











    } //END UPDATE


}
