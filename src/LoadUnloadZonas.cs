using UnityEngine;
using UnityEngine.UI;
using Devdog.InventoryPro;

/// <summary>
/// On entry by an object tagged "Player", enables every listed zone and renderer when LOAD is true
/// and disables them otherwise. Leaving the trigger does nothing, and entering again repeats the
/// same action.
/// </summary>
public class LoadUnloadZonas : MonoBehaviour
{
    //variable para cargar zonas o descargarlas
    public bool LOAD;
    //Variable para guradar referencias a los item Zonas
    public GameObject[] zonas;
    public MeshRenderer[] renderers;



    void OnTriggerEnter(Collider col)
    {

        //Comprobamos si tom collisiona y es el objeto con tag player
        if (col.gameObject.tag == "Player")
        {

            //Recorremos el Array con las zonas y activamos con carga o desactivada con descarga


            for (int a = 0; a < zonas.Length; a++)
            {

                CargaDescargaZona(zonas[a]);

            }


//Recorremos el Array con los renderers y activamos con carga o desactivamos con descarga


            for (int a = 0; a < renderers.Length; a++)
            {

                CargaDescargaRenderers(renderers[a]);

            }
        }
    }



    //Función que carga o descarga la dependiendo del valor de LOAD y de la transicion
    void CargaDescargaZona(GameObject a)
    {
        //Activar o Desactivar la zona dependiendo del booleano load
        if (LOAD)
        {

            a.SetActive(true);
            Debug.Log("Carga zona: " + a.name);
        }
        else
        {

            a.SetActive(false);
            Debug.Log("Descarga zona: " + a.name);
        }
    }

    void CargaDescargaRenderers(Renderer a)
    {
        //Activar o Desactivar la zona dependiendo del booleano load
        if (LOAD)
        {

            a.enabled = true;
            Debug.Log("Carga zona: " + a.name);
        }
        else
        {

            // Only drawing stops; the object's colliders and scripts stay active.
            a.enabled = false;
            Debug.Log("Descarga zona: " + a.name);
        }
    }
}
