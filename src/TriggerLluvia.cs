/*
 * Moves the shared rain and snow emitters out of the way while a player or vehicle is under a roof
 * trigger, and puts them back once nobody is left underneath. Entry and exit update the shared
 * PLAYERBAJOTECHO counter, which is kept between 0 and 2. Entry also asks GestordeEstaciones to
 * readjust the rain volume and the snow. Exit starts DesactivaTecho, which waits half a second
 * before checking the counter, so stepping straight into an adjacent roof trigger keeps the
 * emitters displaced.
 */
using UnityEngine;
using System.Collections;

public class TriggerLluvia : MonoBehaviour
{
    /// <summary>
    /// Local z offset given to both emitters on entry; with the default -25 they sit 25 units back
    /// along their parent's z axis.
    /// </summary>
    public int distancia = -25;

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag=="Player" || col.gameObject.tag == "Vehiculo")
		 {
            Debug.Log("entra en trigger techo " + col.gameObject.name);
            // Colliders whose name contains Markus leave the counter and the emitters untouched on
            // both entry and exit, so the increments and decrements stay paired.
            if (col.gameObject.name.Contains("Markus"))
            {
                Debug.Log("coche de Markus entra en tunel");
                return;
            }

            VariablesGlobales.EMISORdelluvia.transform.localPosition=new Vector3(0, 0, distancia);
            VariablesGlobales.EMISORdenieve.transform.localPosition = new Vector3(0, 0, distancia);

            VariablesGlobales.PLAYERBAJOTECHO++;
            // The counter is capped at 2: three overlapping entries leave it at 2, so two exits
            // bring it back to 0.
            if (VariablesGlobales.PLAYERBAJOTECHO>2)
                VariablesGlobales.PLAYERBAJOTECHO = 2;

            Debug.Log("entra en trigger techo " + VariablesGlobales.PLAYERBAJOTECHO);
            VariablesGlobales.GestordeEstaciones.GetComponent<GestordeEstaciones>().AjustaVolumenLluvia();
            VariablesGlobales.GestordeEstaciones.GetComponent<GestordeEstaciones>().AjustaNieveBajoTecho();
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player" || col.gameObject.tag == "Vehiculo")
        {
            if (col.gameObject.name.Contains("Markus"))
            {
                Debug.Log("coche de Markus sale de tunel");
                return;
            }
            VariablesGlobales.PLAYERBAJOTECHO--;
            if (VariablesGlobales.PLAYERBAJOTECHO <0)
                VariablesGlobales.PLAYERBAJOTECHO = 0;
            Debug.Log("sale de trigger techo " + VariablesGlobales.PLAYERBAJOTECHO);
            StartCoroutine(DesactivaTecho());
        }
    }


    IEnumerator DesactivaTecho()
    {
        
        yield return new WaitForSeconds(.5f);

        // The counter is checked again after the delay; if another roof trigger was entered
        // meanwhile, it is above 0 and the emitters stay where they are.
        if (VariablesGlobales.PLAYERBAJOTECHO <= 0)
        {
            Debug.Log("has salido de techo y activo lluvia " + VariablesGlobales.PLAYERBAJOTECHO);
            VariablesGlobales.PLAYERBAJOTECHO = 0;
            VariablesGlobales.EMISORdelluvia.transform.localPosition = new Vector3(0, 0, 5);
            VariablesGlobales.EMISORdenieve.transform.localPosition = new Vector3(0, 0, 5);
            VariablesGlobales.GestordeEstaciones.GetComponent<GestordeEstaciones>().AjustaVolumenLluvia();

        }
    }
}
