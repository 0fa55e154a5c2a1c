/*
 * A player touching this trigger loses stamina through ReduceStatStaminaPlayer(-60), and
 * moduloscomunes.SuenanLatidosPorImpacto is then called; other tags are ignored.
 */
using UnityEngine;

public class TriggerTiburon : MonoBehaviour
{
    void  OnTriggerEnter(Collider col)
    {   
        if (col.gameObject.tag=="Player")
        {            
            Debug.Log("impacto con jugador");
            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().ReduceStatStaminaPlayer(-60);
            moduloscomunes.SuenanLatidosPorImpacto();

        }
    }
}
