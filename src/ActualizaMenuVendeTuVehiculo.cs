using UnityEngine;
using Devdog.InventoryPro;
using TMPro;

public class ActualizaMenuVendeTuVehiculo : MonoBehaviour {

	public TextMeshPro texto;



	// Start is called before the first frame update
	void Start () {
		ActualizaMenu();
	}
	
	public void ActualizaMenu () {
		// Re-reads the localized text each time the player enters the trigger, so a language
		// change shows up.
		texto.text=VariablesGlobales.TEXT[2896];
	}

	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "Player") {
			ActualizaMenu ();
		}
	}




}
