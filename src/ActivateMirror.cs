/*
 * Shows Objeto1 and the optional Objeto2 while the player is inside the trigger, and hides them on
 * exit. At start, with ActivadoInicialmente set, it waits for the protagonist to exist and keeps
 * them shown only when the parent is within 20 units of the player. Otherwise, and whenever the
 * flag is off, both are hidden after 1.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActivateMirror : MonoBehaviour
{

    void Start()
    {


        if (ActivadoInicialmente)
        {
            StartCoroutine(ActivaObjetos());

        }
        else
        {
            StartCoroutine(DesactivaObjetos());
        }

    }

    IEnumerator ActivaObjetos()
    {
        yield return new WaitWhile(()=> VariablesGlobales.protagonista == null);
        Debug.Log("distancia a mirror "+transform.parent.position);
        Debug.Log("distancia a mirror "+VariablesGlobales.protagonista.transform.position);
        // The distance uses the parent's position, so this component must sit on a child object.
        // For example, 25 units away leads to the delayed hide.
        float distancia = Vector3.Distance(transform.parent.position,VariablesGlobales.protagonista.transform.position);
        Debug.Log("distancia a mirror "+distancia);
        if(distancia < 20f){
            Objeto1.SetActive(true);
            if (Objeto2 != null){
                Objeto2.SetActive(true);
            }
        }
        else{
            StartCoroutine(DesactivaObjetos());
        }
    }
    IEnumerator DesactivaObjetos()
    {
        yield return new WaitForSeconds(1.5f);
        Objeto1.SetActive(false);
        if (Objeto2 != null)
        {
            Objeto2.SetActive(false);
        }
    }


    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
        {
            Objeto1.SetActive(true);
            if (Objeto2 != null)
            {
                Objeto2.SetActive(true);

            }
        }

    }



    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
        {
            if (Objeto1 != null)
            {
                Objeto1.SetActive(false);
            }
            if (Objeto2 != null)
            {
                Objeto2.SetActive(false);
            }
        }

    }

    public GameObject Objeto1;
    public GameObject Objeto2;
    public bool ActivadoInicialmente;

}
