/*
 * Parking and charging bay for one scooter: a light shows green when the bay is free and red once
 * miscooter drives out, and bringing that scooter back into the trigger parks it, dismounts the
 * rider and snaps it to the bay's pose.
 */
using UnityEngine;

public class ScooterZonadeCargaTrigger : MonoBehaviour {
    public Renderer colorbombilla;
    public GameObject miscooter;
    public bool ENUSO;
    void Start ()
    {
        // Registers the bay itself in the first empty slot of the shared scooters array; if none
        // is free, the light and ENUSO are left untouched.
        for (int i = 0; i < VariablesGlobales.scooters.Length; i++)
        {
            if (VariablesGlobales.scooters[i] == null)
            {
                VariablesGlobales.scooters[i] = this.gameObject;
                colorbombilla.material.color = Color.green;
                ENUSO = false;
                return;
            }
        }
    }

    public void ColocaScooterEnZonaDeCarga()
    {
        miscooter.transform.position = transform.position;
        miscooter.transform.rotation = transform.rotation;
        colorbombilla.material.color = Color.green;
        ENUSO = false;
        // Non-kinematic but with all constraints frozen, so its position and rotation stay fixed
        // where placed.
        miscooter.GetComponent<Rigidbody>().isKinematic = false;
        miscooter.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        miscooter.GetComponent<UnityStandardAssets.Vehicles.Car.CarController>().Ruedas.SetActive(true);

    }

    public void UtilizaScooter()
    {
        if (ENUSO == false)
        {
            ENUSO = true;
            colorbombilla.material.color = Color.red;
        }
    }

    public void AparcaScooter(GameObject estescooter)
    {
        ENUSO = false;
        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado.GetComponent<CarTrigger>().BajadelCoche(-1000f);
        estescooter.transform.position = transform.position;
        estescooter.transform.rotation = transform.rotation;
        colorbombilla.material.color = Color.green;
    }

    void OnTriggerEnter(Collider col)
    {
        // Fires only for miscooter itself, which must be Player-tagged, while the bay is in use
        // and the player is not on a horse.
        if (col.gameObject.tag == "Player" && VariablesGlobales.protagonistamontadoacaballo == null && col.gameObject.name != "TriggerPlayer" && ENUSO == true && col.gameObject == miscooter)
        {
            AparcaScooter(col.gameObject);
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player" && VariablesGlobales.protagonistamontadoacaballo == null && col.gameObject.name != "TriggerPlayer" && ENUSO == false && col.gameObject == miscooter)
        {
            UtilizaScooter();
        }
    }
}
