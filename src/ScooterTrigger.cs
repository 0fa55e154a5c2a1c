/*
 * Shows an on-screen prompt above this object while the player stands in its trigger. Entering
 * builds a 3D icon from a Resources prefab under VariablesGlobales.canvas3d and registers this
 * object as the selected handler; staying repositions the icon and hides it once
 * VariablesGlobales.m_Action1 is raised, consuming that flag; leaving hides it and clears the
 * handler. The icon texture comes from moduloscomunes for the "X" input.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;using TMPro;
using UnityEngine.UI;

public class ScooterTrigger : MonoBehaviour
{
    public TextMeshPro textocartel;
    public Texture2D icon;
    public bool guiON;

    public Rect BoxSize = new Rect(0, 0, 50f, 50f);
    float contadoricono = 5;

    public float distanciay;
    public Vector3 position;
    public string textoAccion;
    public string textoAccionContraria;
    GUIStyle guiStyleGreen;

    GameObject miicono;
    RawImage miicon;
    TextMeshProUGUI mitexto;
    bool BLOQUEADO;

    void Start()
    {
        StartCoroutine(Actualizaiconocontroller());
    }

    IEnumerator Actualizaiconocontroller()
    {
        // Short delay before the first icon lookup; the lookup is repeated on each enter.
        yield return new WaitForSeconds(.01f);
        icon = moduloscomunes.ActualizaIconoSegunController("X");
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
        {
            guiON = true;
            if (guiON)
            {
                icon = moduloscomunes.ActualizaIconoSegunController("X");
                MuestraIcono3d();
                // Shared slot naming the trigger the player is currently in; exit clears it
                // unconditionally.
                VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER = this.gameObject;
                print("VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER: " + VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER);
            }
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer" )
        {
            guiON = false;
            // Hidden and deselected only when the player exits.
            OcultaIcono3d();
            VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER = null;
        }
    }

    IEnumerator Desbloquea()
    {
        yield return new WaitForSeconds(2f);
        BLOQUEADO = false;
    }

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer" )
        {
            ActualizaIcono3d();

            if (VariablesGlobales.m_Action1)
            {
                // Resetting the flag consumes the action so it is handled once, and nothing in
                // OnTriggerStay rebuilds the icon until the player re-enters.
                VariablesGlobales.m_Action1 = false;
                guiON = false;
                OcultaIcono3d();
            }
        }
    }

    void MuestraIcono3d()
    {
        if (miicono != null)
        {
            // Drops any earlier icon so only one exists per trigger.
            Destroy(miicono);
        }

        miicono = Instantiate(Resources.Load("IconoEstructuraEBSHarvestDays"), Vector3.zero, Quaternion.identity) as GameObject;
        miicono.transform.SetParent(VariablesGlobales.canvas3d.transform);
        // The prefab needs children named Icono and Text.
        miicon = miicono.transform.Find("Icono").GetComponent<RawImage>();
        mitexto = miicono.transform.Find("Text").GetComponent<TextMeshProUGUI>();
        Debug.Log("creado " + miicono.name + " " + miicon.name + " " + mitexto.name);

        miicon.GetComponent<RawImage>().texture = icon;
        mitexto.text = "";
        ActualizaIcono3d();
    }

    public void ActualizaIcono3d ()
    {
        if (miicono != null)
        {

            // While recording elements or while the cursor is visible the icon is destroyed rather
            // than hidden, so it only returns through MuestraIcono3d.
            if(VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR)
            {
                Destroy(miicono);
                return;
            }

            if (VariablesGlobales.CURSOROCULTO == false)
            {
                Destroy(miicono);
                return;
            }

            // Anchored distanciay units above this object, converted to screen coordinates for the
            // canvas.
            Vector3 pos = Camera.main.WorldToScreenPoint(this.transform.position + Vector3.up * distanciay);

            if (miicono.transform.position != pos)
            {
                miicono.transform.position = pos;
            }

            miicon.enabled = true;
            miicon.GetComponent<RawImage>().texture = icon;
            mitexto.text = "";
            if (icon != null)
            {
                if(textoAccion != "")
                {
                    // Writing back to the field makes the replacement permanent, so TEXT[70] is
                    // shown from then on.
                    if (textoAccion.Contains("OPEN"))
                    {
                        textoAccion = VariablesGlobales.TEXT[70];
                    }
                    mitexto.text = textoAccion;
                }
            }
        }
    }

    public void OcultaIcono3d()
    {
        if (miicono != null)
        {
            Destroy(miicono);
        }
    }

    public void ActualizaIcono()
    {
        // A negative z means the point is behind the camera; the icon is then cleared and hidden,
        // and stays null until another lookup sets it.
        position = Camera.main.WorldToScreenPoint(this.gameObject.transform.position + Vector3.up * distanciay);
        if(mitexto != null)
        {
            mitexto.text = "";
        }

        if (position.z < 0)
        {
            icon = null;
            guiON = true;
        }

        if (icon == null)
        {
            if (miicon != null) miicon.enabled = false;
            return;
        }

        // After the icon object is destroyed, Unity's null check reports miicon as null, so this
        // rebuilds it.
        if (guiON && miicon == null)
        {
            MuestraIcono3d();
            miicon.enabled = true;
            miicon.GetComponent<RawImage>().texture = icon;
        }
    }

    
}
