/*
 * Lets the player start a chopping animation inside a tree's trigger. A left mouse press calls
 * hachando, which sets the Animator's hachar flag. Two seconds later DesbloqueaPulsaciones clears
 * the flag and hides the tools on ThirdPersonCharacter. OnGUI shows a centred prompt while GUION
 * is on; GUION is set by entering the trigger and cleared by leaving it or by starting to chop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ArbolTrigger : MonoBehaviour
{
    bool protagonistahachando = false;
    bool BLOQUEADO;
    bool GUION;
    public GameObject protagonista;


    // Use this for initialization
    void Start()
    {
        // Taken from the global when Start runs, replacing any value set in the inspector.
        protagonista = VariablesGlobales.protagonista;
    }

    void OnTriggerStay(Collider col)
    {
        if (protagonistahachando == false && col.gameObject.tag == "Player")
        {
            // GetMouseButton is true on every frame the button is held. protagonistahachando
            // blocks repeats until the 2-second coroutine resets it.
            if (Input.GetMouseButton(0))
            {
                hachando();
                GUION = false;
            }
        }
    }

    void OnGUI()
    {
        if (GUION == true)
        {
            if (protagonistahachando == true)
            {
                GUI.Box(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 50, 150, 25), "LMB Dejar de cortar arbol");
            }
            else
            {
                GUI.Box(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 50, 150, 25), "LMB Cortar arbol");
            }
        }
    }

    /// <summary>
    /// No tag check here, so any collider entering turns the prompt on.
    /// </summary>
    void OnTriggerEnter()
    {
        GUION = true;
    }

    void OnTriggerExit()
    {
        GUION = false;
    }

    public void hachando()
    {
        protagonista.GetComponent<Animator>().SetBool("hachar", true);
        protagonistahachando = true;
        BLOQUEADO = true;
        StartCoroutine(DesbloqueaPulsaciones());
    }

    public void nohachando()
    {
        protagonistahachando = false;
        protagonista.GetComponent<Animator>().SetBool("hachar", false);
        BLOQUEADO = true;
        StartCoroutine(DesbloqueaPulsaciones());
    }

    IEnumerator DesbloqueaPulsaciones()
    {
        yield return new WaitForSeconds(2);
        BLOQUEADO = false;
        protagonistahachando = false;
        protagonista.GetComponent<Animator>().SetBool("hachar", false);
        protagonista.GetComponent<ThirdPersonCharacter>().ocultarHerramientas();
    }
}
