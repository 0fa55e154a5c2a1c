/*
 * On start it refreshes the DLC flags and hides the clothing-colour lock if either the DLC or the
 * exclusive outfit is owned.
 */
using UnityEngine;

public class OcultaBotonColorRopasinDLC : MonoBehaviour {

    public GameObject candado;
    void Start ()
    {
        moduloscomunes.CompruebaDLCs();    
        if (VariablesGlobales.DLCDSP || VariablesGlobales.EXCLUSIVEOUTFIT)
        {
            candado.SetActive(false); //tiene el DLC
            Debug.Log("DLC detectado en color de ropa");
        }
        else
        {
            candado.SetActive(true);
            Debug.Log("DLC no detectado en color de ropa");

        }   
	}
}
