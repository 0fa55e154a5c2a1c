using UnityEngine;
using Devdog.InventoryPro;
using TMPro;

public class ActualizaMenuVendeTuAnimal : MonoBehaviour {

	public TextMeshPro texto;



	// Start is called before the first frame update
	void Start () {
		ActualizaMenu();
	}
	
	public void ActualizaMenu () {
		// Re-reads the localized text, so the sign follows a language change when the player walks
		// into the trigger.
		texto.text=VariablesGlobales.TEXT[3015];
	}

	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "Player") {
			ActualizaMenu ();
		}
	}




}
