/*
 * Removes this object at start unless the global flag says a new game is starting.
 */
using UnityEngine;

public class EliminaBolsaDineroSiCargaPartida : MonoBehaviour
{
    private void Start()
    {
        if (!VariablesGlobales.NUEVAPARTIDA)
        {
            Destroy(gameObject);
        }
    }
}
