/*
 * Destroys its GameObject once more than `seconds` have passed since Start.
 * ReiniciaTiempodeDestruccion restarts that countdown from the current time.
 */
using UnityEngine;

public class DestroyAfterSecondsHD : MonoBehaviour {

	public float seconds=10.0f;

	float startTime;

	    void Start () {

			startTime = Time.time;
	}
	
	
    void FixedUpdate () {

        if (Time.time - startTime > seconds) {
			Destroy(gameObject);
		}
	}

    public void ReiniciaTiempodeDestruccion() {
        startTime = Time.time;
        Debug.Log("alarga destruccion icono");
    }

}
