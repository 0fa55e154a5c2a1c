/*
 * Exit-only roof trigger: any player or vehicle entering it at once forces the roof counter to 0,
 * puts both emitters back at local z 5 and readjusts the rain volume, with no delay and no name
 * check.
 */
using UnityEngine;

public class TriggerLluviaSALIDA : MonoBehaviour
{
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag=="Player" || col.gameObject.tag == "Vehiculo")
        {
            VariablesGlobales.PLAYERBAJOTECHO = 0;
            VariablesGlobales.EMISORdelluvia.transform.localPosition = new Vector3(0, 0, 5);
            VariablesGlobales.EMISORdenieve.transform.localPosition = new Vector3(0, 0, 5);

            VariablesGlobales.GestordeEstaciones.GetComponent<GestordeEstaciones>().AjustaVolumenLluvia();
            Debug.Log("entra en trigger techo de solo salida lluvia " + VariablesGlobales.PLAYERBAJOTECHO);
        }
        
    }
}
