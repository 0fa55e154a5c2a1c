/*
 * Switches a vendor between two trigger setups. OcultaBuyTriggerObject hides BuyTriggerObject,
 * gives triggersellbuy a 1.5 range and radius, and shrinks triggervendor to 0.1.
 * MuestraBuyTriggerObject shows the object and swaps the two sizes. Start applies the hidden setup
 * half a second after the object starts.
 */
using Devdog.General;
using Devdog.General.UI;
using UnityEngine;

public class ActualizaVendorTrigger : MonoBehaviour
{
    public GameObject BuyTriggerObject;
    public TriggerRangeHandler triggersellbuy;
    public TriggerRangeHandler triggervendor;

    // Start is called before the first frame update
    public void Start()
    {
        StartCoroutine(OcultaObjetoBuyTriggerObject());
    }

    System.Collections.IEnumerator OcultaObjetoBuyTriggerObject()
    {
        yield return new WaitForSeconds(0.5f);
        OcultaBuyTriggerObject();
    }

    public void OcultaBuyTriggerObject()
    {
        // useRange and the SphereCollider radius are set to the same value, so the handler's range
        // and the physics volume keep matching.
        triggersellbuy.useRange = 1.5f;
        triggersellbuy.GetComponent<SphereCollider>().radius = 1.5f;

        triggervendor.useRange = 0.1f;
        triggervendor.GetComponent<SphereCollider>().radius = 0.1f;

        BuyTriggerObject.SetActive(false);
    }

    public void MuestraBuyTriggerObject()
    {
        UnityEngine.Debug.Log("tiendaactual " + VariablesGlobales.TIENDAABIERTA);
        BuyTriggerObject.SetActive(true);
        triggersellbuy.useRange = 0.1f;
        triggersellbuy.GetComponent<SphereCollider>().radius = 0.1f;

        triggervendor.useRange = 1.5f;
        triggervendor.GetComponent<SphereCollider>().radius = 1.5f;
    }
}
