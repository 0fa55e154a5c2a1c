/*
 * While a Player-tagged collider stays in the trigger, each physics step has a 1 in posibilidad
 * chance (5000 by default) to spawn PrefabExcremento at cloaca, with a random uniform scale from
 * 0.5 to 1.
 */
using UnityEngine;
using MoreMountains.Tools;

public class CABALLOexcremento : MonoBehaviour {

    public GameObject PrefabExcremento;
    public Transform cloaca;

    public int posibilidad=5000;

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            int generanumero = Random.Range(0, posibilidad);
            if (generanumero == 0)
            {
                GameObject misexcremento= Instantiate(PrefabExcremento, cloaca.position, Quaternion.identity);
                float azar = Random.Range(0.5f, 1.0f);
                misexcremento.transform.localScale = new Vector3(azar, azar, azar);
                Debug.Log("caballo hace excremento");
            }
        }
    }





}
