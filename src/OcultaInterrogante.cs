/*
 * Deactivates this object on start while VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR is set.
 */
using UnityEngine;

public class OcultaInterrogante : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR)
        {
            gameObject.SetActive(false);
        }
	}
}
