/*
 * Removes GPU Instancer instances inside this object's collider, then destroys the object.
 */
using UnityEngine;
using EasyBuildSystem.Plugin.AddonFollowBuilder.Scripts.Runtime;
using EasyBuildSystem.Plugin.AddonFollowBuilder.Scripts.Runtime.Manager;
using System.Collections.Generic;
using com.ootii.Cameras;
using GeNa.Core;
using Devdog.QuestSystemPro;
using System.Collections; // This is required for coroutines!

public class EliminaHierbaGPUinstancer : MonoBehaviour
{
    public GPUInstancer.GPUInstancerManager manager;

    private void Start()
    {
        StartCoroutine(DestruyeHierba());
        Destroy(gameObject, 2f);
    }

    IEnumerator DestruyeHierba()
    {
        // The 1.5 s wait ends before the 2 s destruction set in Start, so the removal runs first;
        // 0.2 is passed as the offset argument, and nothing is removed without a collider.
        yield return new WaitForSeconds(1.5f);
        Collider collider = this.GetComponent<Collider>();
        if (collider != null)
        {
            GPUInstancer.GPUInstancerAPI.RemoveInstancesInsideCollider(manager, collider, 0.2f);
        }
    }
}
