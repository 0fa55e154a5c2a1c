/*
 * Removes the scene's bed when the player's own bed already exists, checking once, 2 seconds after
 * start.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using EasyBuildSystem.Plugin.AddonFollowBuilder.Scripts.Runtime;
using EasyBuildSystem.Plugin.AddonFollowBuilder.Scripts.Runtime.Manager;
using System.Collections.Generic;
using com.ootii.Cameras;
using GeNa.Core;
using Devdog.QuestSystemPro;
using Devdog.QuestSystemPro.Examples;


public class EliminaTuCama : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(EliminaTuCamaSiYaExiste());
    }

    IEnumerator EliminaTuCamaSiYaExiste()
    {
        // The wait gives a spawned TUCAMA(Clone) time to exist; failing that, any active object
        // named exactly TUCAMA without this component also counts as an existing bed.
        yield return new WaitForSeconds(2f);

        if (GameObject.Find("TUCAMA(Clone)") != null)
        {
            Debug.Log("encuentra tu cama y destruye la que se crea con el escenario");
            Destroy(gameObject);
        }
        else
        {
            foreach (GameObject objeto in FindGameObjectsByName("TUCAMA"))
            {
                if (objeto.GetComponent<EliminaTuCama>() == null)
                {
                    Debug.Log("encuentra tu cama y destruye la que se crea con el escenario");
                    Destroy(gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Searches all active loaded GameObjects and compares names exactly.
    /// </summary>
    private GameObject[] FindGameObjectsByName(string name)
    {
        return System.Array.FindAll(FindObjectsOfType(typeof(GameObject)) as GameObject[], (p => p.name == name));
    }
}
