/*
 * In Awake, collects the children of PadreCuadradosTerrenos and detaches them to the scene root.
 * Afterwards, a Player-tagged collider entering or leaving this trigger turns them active or
 * inactive. Squares whose CuadradoTerreno has OCULTO set are skipped both ways, so they keep their
 * current state, while objects without that component are always toggled. inicializado keeps the
 * trigger callbacks idle until the array is filled, and null entries such as destroyed squares are
 * skipped.
 */
using UnityEngine;

public class TriggerCuadradosTerrenos : MonoBehaviour
{
 public GameObject PadreCuadradosTerrenos;
 public GameObject[] CuadraditosTerrenos;
 public bool inicializado = false;
    public bool OCULTOALINICIO;
 void Awake()
 {
    CuadraditosTerrenos = new GameObject[PadreCuadradosTerrenos.transform.childCount];
    int x = 0;
  int o = PadreCuadradosTerrenos.transform.childCount;
  foreach (Transform child in PadreCuadradosTerrenos.transform)
  {
   CuadraditosTerrenos[x] = child.gameObject;
   x++;
  }
  // Detaching runs as a second loop because calling SetParent(null) while enumerating the parent's
  // Transform would change the child list mid-iteration and skip children.
  for (int c = 0; c < o; c++)
  {
   CuadraditosTerrenos[c].transform.SetParent(null);
  }
  inicializado = true;
        if (OCULTOALINICIO)
        {
            OcultaObjetos();
        }
    }

    private void OnTriggerEnter(Collider col)
    {
  if (inicializado && col.gameObject.tag == "Player")
  {
   Debug.Log("Muestra Cuadrados Terrenos " + this.gameObject.name);
   MuestraObjetos();
  }
    }

    private void OnTriggerExit(Collider col)
    {
        if (inicializado && col.gameObject.tag == "Player")
        {
   Debug.Log("Oculta Cuadrados Terrenos " + this.gameObject.name);
   OcultaObjetos();
        }
    }
    void MuestraObjetos()
  {
   for (int i = 0; i < CuadraditosTerrenos.Length; i++)
   {
    if (CuadraditosTerrenos[i] != null)
    {
     if (CuadraditosTerrenos[i].GetComponent<CuadradoTerreno>() != null)
     {
      if (!CuadraditosTerrenos[i].GetComponent<CuadradoTerreno>().OCULTO)
      {
       CuadraditosTerrenos[i].SetActive(true);
      }
     }
     else
     {
      CuadraditosTerrenos[i].SetActive(true);
     }
    }
   }
    }
    void OcultaObjetos()
    {
   for (int i = 0; i < CuadraditosTerrenos.Length; i++)
   {
    if (CuadraditosTerrenos[i] != null)
    {
     if (CuadraditosTerrenos[i].GetComponent<CuadradoTerreno>() != null)
     {
      if (!CuadraditosTerrenos[i].GetComponent<CuadradoTerreno>().OCULTO)
      {
       CuadraditosTerrenos[i].SetActive(false);
      }
     }
     else
     {
      CuadraditosTerrenos[i].SetActive(false);
     }
    }
   }
    }
}
