/*
 * Exists for 0.2 seconds after start and destroys every object whose name contains Item that
 * enters its trigger in that time.
 */
using UnityEngine;
using EasyBuildSystem.Plugin.AddonFollowBuilder.Scripts.Runtime;
using EasyBuildSystem.Plugin.AddonFollowBuilder.Scripts.Runtime.Manager;
using com.ootii.Cameras;
using GeNa.Core;
using Devdog.QuestSystemPro;

public class EliminaItemZonaCero : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Destroy(gameObject, 0.2f);
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name.Contains("Item"))
        {
            Debug.Log("destruye item en punto cero " + col.gameObject.name);
            Destroy(col.gameObject);
        }
    }
}
