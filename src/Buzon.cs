/*
 * Shows a mailbox as open or closed by setting the world rotations of two hinge objects and
 * recording the state in CERRADO; opening tilts the lid 180° and the post 90° on X.
 */
using UnityEngine;
using Devdog.InventoryPro;
using Devdog.InventoryPro.UI;

public class Buzon : MonoBehaviour {
    public bool CERRADO=true;
    public GameObject BisagraTapa;
    public GameObject BisagraPalo;



	// Use this for initialization
	void Start () {
		
	}


    public void CierraBuzon()
    {
        BisagraTapa.transform.rotation = new Quaternion(0, 0, 0, 0);
        BisagraPalo.transform.rotation = new Quaternion(0, 0, 0, 0);
        CERRADO = true;
    }
    public void AbreBuzon()
    {
        BisagraTapa.transform.rotation = Quaternion.Euler(180, 0, 0);
        BisagraPalo.transform.rotation = Quaternion.Euler(90, 0, 0);
        CERRADO = false;
    }

}
