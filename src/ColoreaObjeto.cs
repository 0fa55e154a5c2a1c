/*
 * Tints the material of every listed object with colorcito at start. CambiaColorObjeto stores a
 * new colour and reapplies it, and each entry needs a Renderer.
 */
using UnityEngine;







public class ColoreaObjeto : MonoBehaviour
{

    public GameObject[] objetosacolorear;
    public Color colorcito;


    void Start()
    {

        CambiaColorObjeto(colorcito);


    }



    public void CambiaColorObjeto(Color colorin)
    {

        colorcito = colorin;
        
        for (int i=0; i<objetosacolorear.Length; i++){

            objetosacolorear[i].GetComponent<Renderer>().material.color = colorcito;
            Debug.Log("objeto coloreado " + objetosacolorear[i].name);

        }
    }




}
