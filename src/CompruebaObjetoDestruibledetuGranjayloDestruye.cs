/*
 * Keeps the stumps and rocks already destroyed on the player's farm gone across loads, and blocks
 * the terrain squares under the ones still standing. Two seconds after Start it reads this
 * object's character in the global OBJETOSDESTRUIBLESDETUGRANJA string: "1" destroys the object,
 * and anything else marks nearby squares as blocked. ActivaTerrenosBajoPiedraTocon clears that
 * block.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class CompruebaObjetoDestruibledetuGranjayloDestruye : MonoBehaviour
{
    /// <summary>
    /// Index into OBJETOSDESTRUIBLESDETUGRANJA; it must be below the string's length, since
    /// Substring throws otherwise.
    /// </summary>
    public int idObjetoDestruible;

    void Start()
    {
        StartCoroutine(Comprueba());
    }

    private IEnumerator Comprueba()
    {


        yield return new WaitForSeconds(2f);

   
        if (VariablesGlobales.OBJETOSDESTRUIBLESDETUGRANJA.Substring(idObjetoDestruible, 1) == "1")
        {

            Debug.Log("tocon o roca de tu granja ya destruido: " + idObjetoDestruible);

            Destroy(this.gameObject);
        }
        else
        {

            // Squares are found within a 1 unit sphere around the object and filtered by
            // "CuadradoT" in their name plus a CuadradoTerreno component.
            foreach (Collider col in Physics.OverlapSphere(this.transform.position, 1f))
            {

                if (col.gameObject.name.Contains("CuadradoT") == true)
                {
                    if (col.gameObject.GetComponent<CuadradoTerreno>() != null)
                    {
                        col.gameObject.GetComponent<CuadradoTerreno>().BLOQUEADOPORPIEDRA = true;

                        Debug.Log("terreno bloqueado por tocon o roca");
                    }
                }
            }

        }

    }

    /// <summary>
    /// Same sphere search as at start-up, but it clears BLOQUEADOPORPIEDRA so the squares can be
    /// used again.
    /// </summary>
    public void ActivaTerrenosBajoPiedraTocon()
    {
        foreach (Collider col in Physics.OverlapSphere(transform.position, 1f))
        {
            Debug.Log("impacto con objeto: " + col.gameObject.name);

            if (col.gameObject.name.Contains("CuadradoT") == true)
            {
                if (col.gameObject.GetComponent<CuadradoTerreno>() != null)
                {
                    col.gameObject.GetComponent<CuadradoTerreno>().BLOQUEADOPORPIEDRA = false;
                    Debug.Log("terreno desbloqueado por tocon o roca");
                }
                else
                {
                    Debug.Log("no desbloquea terreno " + col.gameObject.name + " porque no encuentra componente CuadradoTerreno");
                }

            }
        }
    }



}
