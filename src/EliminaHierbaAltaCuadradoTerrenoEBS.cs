/*
 * Lives for 3 seconds and, for each object whose name contains CuadradoT that enters its trigger,
 * caps that terrain square's weed scale.
 */
using UnityEngine;
using EasyBuildSystem.Plugin.AddonFollowBuilder.Scripts.Runtime;
using EasyBuildSystem.Plugin.AddonFollowBuilder.Scripts.Runtime.Manager;
using com.ootii.Cameras;
using GeNa.Core;
using Devdog.QuestSystemPro;
using System.Collections; // This is required for coroutines!

public class EliminaHierbaAltaCuadradoTerrenoEBS : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Destroy(gameObject, 3f);
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name.Contains("CuadradoT"))
        {
            Debug.Log("limita altura hierba alta cuadrado de terreno " + col.gameObject.name);
            // Both the maximum and the current weed scale percentage are set to 0.5, then
            // EscalaMalasHierbas applies them; a matching object without CuadradoTerreno would
            // throw here.
            col.gameObject.GetComponent<CuadradoTerreno>().porcentajeMAXIMOescalamalashierbas = 0.5f;
            col.gameObject.GetComponent<CuadradoTerreno>().porcentajeescalamalashierbas = 0.5f;
            col.gameObject.GetComponent<CuadradoTerreno>().EscalaMalasHierbas();
        }
    }
}
