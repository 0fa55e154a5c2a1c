/*
 * When a Player-tagged collider not named TriggerPlayer enters, the player is moved to
 * posicionentrada and parented to this object, so the player then moves with it.
 */
using UnityEngine;
using UnityEngine.UI;
using Devdog.InventoryPro;

public class ENTRAentren : MonoBehaviour
{

    public Transform posicionentrada;

    // Use this for initialization
    void Start()
    {

    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
        {
            VariablesGlobales.protagonista.transform.position = posicionentrada.position;
            VariablesGlobales.protagonista.transform.SetParent(gameObject.transform);
        }

    }


}
