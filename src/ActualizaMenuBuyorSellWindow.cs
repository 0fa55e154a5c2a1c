/*
 * The buy-or-sell variant of the trade window, keyed on SELECTEDTRIGGERRANGERHANDLER. It clamps
 * the vendor NPC's affinity, sets the price factors at once and derives a discount label in
 * TEXTODESCUENTO from the buy factor. It always ends by opening the buy panel.
 */
using UnityEngine;
using UnityEngine.UI;
using Devdog.InventoryPro;
using UnityEngine.EventSystems;
using Devdog.General;
using Devdog.General.UI;
using UnityEngine.SceneManagement;

public class ActualizaMenuBuyorSellWindow : MonoBehaviour
{
    public Text titulo;
    public Text textobutton1;
    public Text textobutton2;
    public Text textovendorname;
    public string vendorname;
    public GameObject objetotienda;
    public Transform miobjetotiendaBUY;

    public void ActualizaDatosMenu()
    {
        moduloscomunes.EstableceTiendaAbiertaActual(VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER);

        titulo.text = VariablesGlobales.TEXT[252];
        textobutton1.text = VariablesGlobales.TEXT[119];
        textobutton2.text = VariablesGlobales.TEXT[253];


        if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER != null)
        {
            objetotienda = VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER;
            miobjetotiendaBUY = VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.transform.Find("BuyTrigger");
            if (miobjetotiendaBUY != null)
            {
                vendorname = miobjetotiendaBUY.GetComponent<VendorTrigger>().uniqueName;

                //update afinidad y descuentos
                NPC mynpc = moduloscomunes.DevuelveNPCpornombre(vendorname);
                // Affinity stays 0 when no NPC matches, which puts the factors back to 1 and gives
                // no discount.
                float afinidad = 0;
                if (mynpc != null)
                {
                    Debug.Log("localiza a vendor NPC " + mynpc.nombre + " afinid: " + mynpc.afinidad);
                    afinidad = mynpc.afinidad;
                    if (afinidad < 0f)
                    {
                        afinidad = 0f;
                    }
                    if (afinidad > 1f)
                    {
                        afinidad = 1f;
                    }
                }
                else
                {
                    Debug.Log("NO localiza a vendor NPC");
                }

                // This runs synchronously, so the buyPriceFactor read next already holds the new
                // value.
                ActualizaFactorCompraVenta(afinidad);

                float factorcompra = miobjetotiendaBUY.GetComponent<VendorTrigger>().buyPriceFactor;
                Debug.Log("descuento: " + factorcompra);

                // The discount is 1 minus the buy factor, shown as a whole percent: factor 0.6
                // gives 40. Without a discount the text is emptied.
                if (factorcompra < 1)
                {
                    float desc = 1f - factorcompra;

                    VariablesGlobales.TEXTODESCUENTO = " (" + VariablesGlobales.TEXT[3129] + " " + (desc * 100f).ToString("F0") + "%)";
                    Debug.Log("Texto Descuento vendor name: " + VariablesGlobales.TEXTODESCUENTO);
                }
                else
                {
                    VariablesGlobales.TEXTODESCUENTO = "";
                }

            }

        }

        //abrimos por defecto el menu buy
        AbreMenuBuy();

    }
    /// <summary>
    /// Same formula as the adopt window, applied without delay: affinity 0.5 gives buy 0.75, sell
    /// 1.25 and porcentajeDeCompraNPC 1.5.
    /// </summary>
    void ActualizaFactorCompraVenta(float afin)
    {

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

    /// <summary>
    /// Also called at the end of ActualizaDatosMenu, so the window opens on the buy panel.
    /// </summary>
    public void AbreMenuBuy()
    {
        objetotienda.GetComponent<ActualizaVendorTrigger>().MuestraBuyTriggerObject();
    }

    public void AbreMenuSell()
    {
        //ocultamos primero el buy window
        objetotienda.GetComponent<ActualizaVendorTrigger>().OcultaBuyTriggerObject();
        VariablesGlobales.VENTANAsellitems.GetComponent<UIWindow>().Show();
        VariablesGlobales.VENTANAsellitems.GetComponent<UIWindow>().GetComponent<ActualizaMenuSellWindowMercader>().texto1.text = vendorname;
    }
}
