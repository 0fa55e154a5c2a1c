/*
 * Short-lived hit volume destroyed 0.5 seconds after Start; each CuadradoTerreno it touches
 * meanwhile, on an object named with CuadradoT, gets RiegaTerreno called and is logged.
 */
using UnityEngine;

public class CuadradoTerrenoRegadera : MonoBehaviour
{
   private void Start()
    {
        Destroy(this.gameObject, 0.5F);

    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name.Contains("CuadradoT"))
        {
            if (col.gameObject.GetComponent<CuadradoTerreno>() != null)
            {
                col.gameObject.GetComponent<CuadradoTerreno>().RiegaTerreno();
                Debug.Log("Riega cuadrado de terreno " + col.gameObject.name);
            }

        }
    }
}
