/*
 * Eases the object toward destino each frame by velocidadpez times deltaTime of the remaining gap,
 * slowing as it nears, and skips paused frames.
 */
using UnityEngine;

public class IApez : MonoBehaviour
{
    public Vector3 destino;
    public float velocidadpez = 0;

    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        if (VariablesGlobales.PAUSAACTIVADA)
        {        return;        }

        transform.position = Vector3.Lerp(transform.position, destino, velocidadpez * Time.deltaTime);
    }
}
