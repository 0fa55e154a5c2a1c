/*
 * When any collider enters this trigger while the protagonist rides a vehicle, stops and freezes
 * the vehicle, dismounts through CarTrigger.BajadelCoche, and starts unfreezevehiculo. That
 * coroutine applies ApplyDrive(0, 0.1) each frame while the motor torque on wheel collider 1 is
 * above 0.1, then sets the position constraints again. saledelbucle is its exit flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BajadelVehiculoyCaballo : MonoBehaviour
{
    public bool saledelbucle;
    void OnTriggerEnter(Collider col)
    {
        
        if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado != null)
        {
            
            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado.GetComponent<Rigidbody>().velocity = Vector3.zero;
             
            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;

            // Reset on each entry so the new coroutine's loop runs.
            saledelbucle = false;

            StartCoroutine(unfreezevehiculo(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado));

            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado.GetComponent<CarTrigger>().BajadelCoche(-1000f);
        }
        
            
            
        
        
    }

    IEnumerator unfreezevehiculo(GameObject vehiculo)
    {
        
        while (!saledelbucle)
        {
            // Only wheel collider 1 is checked; the loop ends once its torque falls to 0.1 or
            // below.
            if (vehiculo.GetComponent<UnityStandardAssets.Vehicles.Car.CarController>().m_WheelColliders[1].motorTorque > 0.1f)
            {
                vehiculo.GetComponent<UnityStandardAssets.Vehicles.Car.CarController>().ApplyDrive(0f, 0.1f);
            }
            else
            {
                saledelbucle = true;
            }
            yield return null;
        }
        yield return new WaitWhile(() => saledelbucle == false);
        vehiculo.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
    }
}
