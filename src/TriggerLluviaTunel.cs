/*
 * Tunnel version of the roof trigger: on entry it pushes the rain and snow emitters back by
 * distancia, or by twice that when this object's name contains tunel, and counts the occupant in
 * PLAYERBAJOTECHO, kept between 0 and 2. While a player or vehicle not named Markus stays inside,
 * OnTriggerStay moves both emitters to this trigger's world position on every physics step, which
 * replaces the entry offset. Exit decrements the counter and, half a second later, restores local
 * z 5 if the counter is still 0.
 */
using UnityEngine;
using System.Collections;

public class TriggerLluviaTunel : MonoBehaviour
{
    /// <summary>
    /// The default -25 gives local z -25, or -50 on triggers whose name contains tunel.
    /// </summary>
    public int distancia = -25;

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag=="Player" || col.gameObject.tag == "Vehiculo")
		 {           
            Debug.Log("entra en trigger techo "+ col.gameObject.name);
            if (col.gameObject.name.Contains("Markus"))
            {
                Debug.Log("coche de Markus entra en tunel");
                return;
            }

            VariablesGlobales.EMISORdelluvia.transform.localPosition=new Vector3(0, 0, distancia);
            VariablesGlobales.EMISORdenieve.transform.localPosition = new Vector3(0, 0, distancia);
            
            // This replaces the position set just above; with distancia -25 the emitters end up at
            // local z -50.
            if (this.gameObject.name.Contains("tunel"))
            {
                Debug.Log("coloca lluvia fuera del tunel "+ this.gameObject.name);
                VariablesGlobales.EMISORdelluvia.transform.localPosition = new Vector3(0, 0, distancia*2);
                VariablesGlobales.EMISORdenieve.transform.localPosition = new Vector3(0, 0, distancia * 2);
            }

            VariablesGlobales.PLAYERBAJOTECHO++;
            if (VariablesGlobales.PLAYERBAJOTECHO>2)
                VariablesGlobales.PLAYERBAJOTECHO = 2;

            Debug.Log("entra en trigger techo " + VariablesGlobales.PLAYERBAJOTECHO);
            VariablesGlobales.GestordeEstaciones.GetComponent<GestordeEstaciones>().AjustaVolumenLluvia();
            VariablesGlobales.GestordeEstaciones.GetComponent<GestordeEstaciones>().AjustaNieveBajoTecho();
        }
    }

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player" || col.gameObject.tag == "Vehiculo")
        {
                if (!col.gameObject.name.Contains("Markus"))
                {
                    // This sets the world position rather than localPosition, so the emitters sit
                    // on this trigger whatever their parent is, until the delayed reset after
                    // exit.
                    VariablesGlobales.EMISORdelluvia.transform.position = this.gameObject.transform.position;
                    VariablesGlobales.EMISORdenieve.transform.position = this.gameObject.transform.position;
                }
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
            // The floor at 0 stops extra exits from pushing the count negative.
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

        // A zero after the delay means no roof trigger was entered in the meantime, so the
        // emitters go back to local z 5.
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
