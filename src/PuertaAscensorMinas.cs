/*
 * When a Player-tagged collider enters this trigger, it calls AbrirPuertaAscensor on the assigned
 * scriptascensor.
 */
using UnityEngine;


public class PuertaAscensorMinas : MonoBehaviour {
	
	public AscensorMinas scriptascensor;

void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "Player") {
		// abre la puerta del ascensor
		scriptascensor.AbrirPuertaAscensor();
		Debug.Log("Desbloqueas un nivel inferior");
		}
}
	
	
}
