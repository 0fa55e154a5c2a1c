/*
 * Marks the player as floating while inside a river trigger. On entry it records the player's
 * height, the water object's height and the object itself in VariablesGlobales. On exit it stops
 * floating and resets posywaterriver to posywaterriversuperficie, which
 * WaterTriggerRiverRalentizacion records.
 */
using UnityEngine;

public class WaterTriggerRiver : MonoBehaviour {
	void OnTriggerEnter (Collider col)
	{
		// The name check keeps other colliders tagged Player from starting the float state.
		if ((col.gameObject.tag == "Player") && (col.gameObject.name.Contains ("rotagonista"))) {
			VariablesGlobales.protagonista.GetComponent<Animator> ().SetBool ("flotando", true);
			VariablesGlobales.protagonista.GetComponent<Animator> ().SetBool ("OnGround", true);
			VariablesGlobales.posywaterriver =VariablesGlobales.protagonista.transform.position.y;
			VariablesGlobales.posywaterriverREAL = this.gameObject.transform.position.y;
			VariablesGlobales.riverobject = this.gameObject;

			Debug.Log ("entra en el agua " + VariablesGlobales.posywaterriver+ " posworldwater " + this.gameObject.transform.position);
		}

	}

	void OnTriggerExit (Collider col)
	{
		if ((col.gameObject.tag == "Player") && (col.gameObject.name.Contains ("rotagonista"))) {
			VariablesGlobales.protagonista.GetComponent<Animator> ().SetBool ("flotando", false);
			// posywaterriver is reset to the last height stored in posywaterriversuperficie, not
			// to this trigger's height.
			VariablesGlobales.posywaterriver = VariablesGlobales.posywaterriversuperficie;
			Debug.Log ("sale del agua");
		}
	}
}
