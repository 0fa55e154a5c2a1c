/*
 * Two seconds after Start, removes a lost-item pickup whose ItemTrigger id is already marked "1"
 * in OBJETOSPERDIDOSDESCUBIERTOS.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CompruebaObjetoPerdidoyloDestruye : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(Comprueba());
    }

    private IEnumerator Comprueba()
    {
        
      
            yield return new WaitForSeconds(2f);

            int id;

            id = GetComponent<Devdog.InventoryPro.ItemTrigger>().compruebaobjetoperdido;

            // An id of 0 or less skips the check, so such pickups are never removed here.
            if (id > 0 && VariablesGlobales.OBJETOSPERDIDOSDESCUBIERTOS.Substring(id, 1) == "1")
            {
       
                    Debug.Log("objeto perdido ya descubierto y destruido: " + id);

                    Destroy(this.gameObject);
    
            }
        
    }


}
