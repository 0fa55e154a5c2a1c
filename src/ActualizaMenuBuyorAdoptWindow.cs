/*
 * A trade window with buy, sell and adopt options. ActualizaDatosMenu registers the open shop and
 * sets the captions. It then finds the "BuyTrigger" child of the active trigger object, reads its
 * vendor name and looks up that NPC's affinity, and 0.2 seconds later it adjusts the vendor's
 * price factors. The buttons either show the buy panel through ActualizaVendorTrigger, or hide it
 * and open the global sell or adopt windows.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using Devdog.InventoryPro;
using UnityEngine.EventSystems;
using Devdog.General;
using Devdog.General.UI;
using UnityEngine.SceneManagement;

public class ActualizaMenuBuyorAdoptWindow : MonoBehaviour
{
    public Text titulo;
    public Text textobutton1;
    public Text textobutton2;
    public Text textovendorname;
    public string vendorname;
    public GameObject objetotienda;
    public Transform miobjetotiendaBUY;
    public Button buttonBUY;


    public void ActualizaDatosMenu()
    {
        moduloscomunes.EstableceTiendaAbiertaActual(VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER);

        titulo.text = VariablesGlobales.TEXT[252]; //comerciar
        textobutton1.text = VariablesGlobales.TEXT[119]; //comprar
        textobutton2.text = VariablesGlobales.TEXT[576]; //adoptar


        if (VariablesGlobales.ActivaTriggerGameObject != null)
        {
            objetotienda = VariablesGlobales.ActivaTriggerGameObject;
            miobjetotiendaBUY = VariablesGlobales.ActivaTriggerGameObject.transform.Find("BuyTrigger");
            if (miobjetotiendaBUY != null)
            {
                vendorname = miobjetotiendaBUY.GetComponent<VendorTrigger>().uniqueName;
                textovendorname.text = vendorname;
                //update afinidad y descuentos

                NPC mynpc = moduloscomunes.DevuelveNPCpornombre(vendorname);
                // mynpc is null when no NPC has this vendor name; affinity then stays at 0.
                float afinidad = 0f;
                if (mynpc != null)
                {
                    Debug.Log("localiza a vendor NPC " + mynpc.nombre + " afinid: " + mynpc.afinidad);
                    afinidad = mynpc.afinidad;
                }

                // Clamping affinity to 0..1 keeps the factors set later between 0.5 and 1.5.
                if (afinidad < 0f)
                {
                    afinidad = 0f;
                }
                if (afinidad > 1f)
                {
                    afinidad = 1f;
                }

                StartCoroutine(ActualizaFactorCompraVenta(afinidad));

            }

        }



    }
    IEnumerator ActualizaFactorCompraVenta(float afin)
    {
        // Waits 0.2 seconds, then reads miobjetotiendaBUY, so the factors go to whatever vendor
        // the field holds at that moment.
        yield return new WaitForSeconds(0.2f);

        // Above 0.3, the buy factor falls and the sell factor rises by half the affinity: 0.8
        // gives buy 0.6, sell 1.4 and porcentajeDeCompraNPC 1.8. At 0.3 or less all three reset to
        // 1.
        if (afin > 0.3f)
        {

            miobjetotiendaBUY.GetComponent<VendorTrigger>().buyPriceFactor = 1f - (afin * 0.5f);
            miobjetotiendaBUY.GetComponent<VendorTrigger>().sellPriceFactor = 1f + (afin * 0.5f);

            VariablesGlobales.porcentajeDeCompraNPC = 1f + (afin);

        }
        else
        {
            miobjetotiendaBUY.GetComponent<VendorTrigger>().buyPriceFactor = 1f;
            miobjetotiendaBUY.GetComponent<VendorTrigger>().sellPriceFactor = 1f;

            VariablesGlobales.porcentajeDeCompraNPC = 1f;
        }


    }

    public void AbreMenuBuy()
    {
        objetotienda.GetComponent<ActualizaVendorTrigger>().MuestraBuyTriggerObject();
    }

    public void AbreMenuSell()
    {
        //ocultamos primero el buy window
        objetotienda.GetComponent<ActualizaVendorTrigger>().OcultaBuyTriggerObject();
        VariablesGlobales.VENTANAsellitems.GetComponent<UIWindow>().Show();
        // The sell window shows the vendor name stored by ActualizaDatosMenu, so that method must
        // run first.
        VariablesGlobales.VENTANAsellitems.GetComponent<UIWindow>().GetComponent<ActualizaMenuSellWindowMercader>().texto1.text = vendorname;
    }

    public void AbreMenuAdopt()
    {
        //ocultamos primero el buy window
        objetotienda.GetComponent<ActualizaVendorTrigger>().OcultaBuyTriggerObject();
        VariablesGlobales.VENTANAadoptarMascotaWindow.GetComponent<UIWindow>().Show();
    }



    /// <summary>
    /// Focus moves only under controller input, so the current selection is left alone otherwise.
    /// </summary>
    public void SeleccionaBotonSiController(GameObject boton)
    {
        if (VariablesGlobales.CONTROLLERACTIVADO)
        {
            EventSystem.current.SetSelectedGameObject(boton);
        }
    }
    /// <summary>
    /// Clears UI focus from whatever control holds it.
    /// </summary>
    public void DeseleccionaBotonBUY()
    {
        EventSystem.current.SetSelectedGameObject(null);

    }
}
