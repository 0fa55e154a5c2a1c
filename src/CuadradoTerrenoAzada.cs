/*
 * Short-lived hit volume: it destroys itself 0.5 seconds after Start, and each CuadradoTerreno it
 * touches meanwhile, on an object named with CuadradoT, gets aradoTerreno called; success is
 * logged.
 */
using UnityEngine;

public class CuadradoTerrenoAzada : MonoBehaviour
{
   private void Start()
    {
        Destroy(this.gameObject, 0.5F);
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name.Contains("CuadradoT"))
        {
            if (col.gameObject.GetComponent<CuadradoTerreno>()!=null)
            {
                if (col.gameObject.GetComponent<CuadradoTerreno>().aradoTerreno())
                {
                    Debug.Log("Ara cuadrado de terreno "+col.gameObject.name);
                }
            }
            
        }
    }
    
}
