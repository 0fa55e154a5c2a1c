/*
 * Sets up the flight of a caught fish on Awake. A pescadoRoot is created at the bobber, turned
 * toward the player around the vertical axis only, and handed to ParabolaController. Its end point
 * Punk3 is placed behind the player, and its middle point Punk2 is raised in proportion to the
 * flight distance. A fish inventory item rides as a child, and the whole object destroys itself
 * after 50 seconds.
 */
using UnityEngine;
using Devdog.InventoryPro;

public class IncluyePesca : MonoBehaviour
{
    public GameObject itempescado;
    private float despx;

    void Awake()
    {

        GameObject parabolaTypes = Instantiate(Resources.Load("pescadoRoot"), VariablesGlobales.boya.transform.position, Quaternion.identity) as GameObject;

        parabolaTypes.transform.LookAt(VariablesGlobales.protagonista.transform);
        parabolaTypes.transform.rotation = Quaternion.Euler(0, parabolaTypes.transform.eulerAngles.y, 0);
        
        
        gameObject.GetComponent<ParabolaController>().ParabolaRoot = parabolaTypes;

        Transform punk2 = parabolaTypes.transform.Find("Punk2");
        Transform punk3 = parabolaTypes.transform.Find("Punk3");
        var signo = Random.Range(0, 2) == 0;
        punk3.position = new Vector3(VariablesGlobales.protagonista.transform.position.x, VariablesGlobales.protagonista.transform.position.y, VariablesGlobales.protagonista.transform.position.z);
        // A negative multiple of forward moves the end point behind the player.
        punk3.position += VariablesGlobales.protagonista.transform.forward * (Random.Range(-2, -5));

        float distanciaApunk = Vector3.Distance(parabolaTypes.transform.position, punk3.position);

        // For example, a 10-unit distance puts the midpoint 2 units above the end point's height,
        // making the arc taller for longer throws.
        punk2.position = new Vector3(punk2.position.x, punk3.position.y + distanciaApunk * 0.2f, punk2.position.z);

        Destroy(gameObject, 50f);

        InventoryItemBase fishitem = Instantiate(VariablesGlobales.itempescado);
        itempescado = fishitem.gameObject;
        itempescado.transform.position= parabolaTypes.transform.position;
        itempescado.transform.SetParent(gameObject.transform);



    }
}
