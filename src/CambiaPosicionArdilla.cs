/*
 * Registers this object with moduloscomunes on start, then moves a linked object to one randomly
 * chosen preset transform.
 */
using UnityEngine;

public class CambiaPosicionArdilla : MonoBehaviour
{
    public Transform[] posicionaleatoria;
    public GameObject objetoamover;
    void Start()
    {
        moduloscomunes.AddLuzenMatrizObjetosMovibles(gameObject);
        PosicionaAleatoriamenteObjeto();
    }

    public void PosicionaAleatoriamenteObjeto()
    {
        // Integer Random.Range excludes the upper bound, so the index runs 0 to Length-1; at least
        // one entry is needed.
        int item = Random.Range(0, posicionaleatoria.Length);
        objetoamover.transform.position = posicionaleatoria[item].position;
        objetoamover.transform.rotation = posicionaleatoria[item].rotation;
    }
}
