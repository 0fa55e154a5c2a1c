/*
 * Debug-only shortcut: with DEBUGVERSION on, pressing F4 sets the plot's house model to 1 and
 * builds it.
 */
using UnityEngine;

public class ConstruyeParcela : MonoBehaviour {

    public Parcela miparcela;

	void Update () 
    {
        if(VariablesGlobales.DEBUGVERSION == true)
        {
            if (Input.GetKeyDown(KeyCode.F4))
            {
                miparcela.idmodelocasa = 1;
                miparcela.ConstruyeParcela();
            }
        }
		
	}
}
