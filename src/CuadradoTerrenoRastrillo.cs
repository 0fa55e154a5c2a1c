/*
 * Short-lived hit volume destroyed 0.5 seconds after Start; each CuadradoTerreno it touches
 * meanwhile, on an object named with CuadradoT, gets QuitadoDeMalasHierbas(true), logged only when
 * that returns true.
 */
using UnityEngine;

public class CuadradoTerrenoRastrillo : MonoBehaviour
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
                if (col.gameObject.GetComponent<CuadradoTerreno>().QuitadoDeMalasHierbas(true))
                {
                    Debug.Log("Quita malas hierbas de cuadrado de terreno " + col.gameObject.name);
                }
            }

        }
    }
}
