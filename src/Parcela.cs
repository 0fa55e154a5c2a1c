/*
 * A Unity component for one plot of land: it fills the buy-plot menu with the data of a chosen
 * house model, takes the price and three resources when the plot is bought, and advances the plot
 * through its construction phases by switching child objects on and off.
 * ActualizarMenuconDatosCasa stores the model id, loads that model's figures with
 * DevuelveDatosModelo, and writes them into the ActualizaMenuComprarParcela window. ComprarParcela
 * reloads the same model from idmodelocasa, so the menu call has to set it first. After a
 * successful purchase it calls ConstruyeParcela, which moves ESTADO from -1 to 0, and each later
 * call advances one phase up to 8. The plot also writes the global
 * VariablesGlobales.RECIBIRCARTADEMARCUS flag, which other code shares.
 */
using UnityEngine;
using Devdog.General.ThirdParty.UniLinq;

using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;
using UnityEngine.AI;
using Devdog.InventoryPro;
//========
using Devdog.General.Internal.UlgUtils.TransitionAnimation;
//========
#pragma warning disable 0618

public class Parcela : MonoBehaviour
{
    /// <summary>
    /// Set in Start to this component's own GameObject and registered through
    /// moduloscomunes.CreaPARCELAenMatriz.
    /// </summary>
    public GameObject PARCELAobjecto;
    public String MODELOcasa;//modelo actual
    public String nombremodelo;

    /// <summary>
    /// Model id chosen in the menu. ComprarParcela reloads prices and resources from it, and phase
    /// 8 of ConstruyeParcela uses it to pick the finished house: 1 to 4 map to FASE8A to FASE8D.
    /// </summary>
    public int idmodelocasa;
    //=============================
    //======GameObjects============
    //==============================
    public GameObject ASPA;
    /// <summary>
    /// Construction visuals. ESTADO starts at -1 (not bought) and is always below 0 until
    /// ComprarParcela succeeds. ConstruyeParcela hides every object here and then shows the ones
    /// for the new ESTADO: 0 shows FASE0 plus ASPA, 1 to 7 show FASE1 to FASE7, and 8 shows the
    /// model's final house.
    /// </summary>
    public GameObject FASE0;
    public GameObject FASE1;
    public GameObject FASE2;
    public GameObject FASE3;
    public GameObject FASE4;
    public GameObject FASE5;
    public GameObject FASE6;
    public GameObject FASE7;
    public GameObject FASE8A;
    public GameObject FASE8B;
    public GameObject FASE8C;
    public GameObject FASE8D;

    //datos de parcela libre
    public int ESTADO=-1;
    
    /// <summary>
    /// Filled by DevuelveDatosModelo. precio is checked and removed as currency id 1.
    /// </summary>
    public int precio;
    public int beneficiosalquiler;
    public int capacidad;
    public int diasnecesariosparaconstruirse;

    /// <summary>
    /// Item ids for the three building resources. The menu uses them as indexes into
    /// ItemManager.database.items and reads that entry's ID, but ComprarParcela passes them
    /// directly as item IDs, so both agree only when an item's index equals its ID. In
    /// ComprarParcela a value of -1 or less makes it skip that resource.
    /// </summary>
    public int recurso1;
    public int recurso2;
    public int recurso3;

    /// <summary>
    /// Required amounts, matched with recurso1 to recurso3. Each amount is compared against the
    /// main inventory and the skillbar collection separately, never against their sum.
    /// </summary>
    public int cantidadrecurso1;
    public int cantidadrecurso2;
    public int cantidadrecurso3;
    
    //=========================
    public int diaultimopago=0;//dia en el que se ha pagado
    //descripcion
    public int iddescripcion;
    
    //imagen de casa
    public Sprite imagencasa;

    /// <summary>
    /// Colour used for text the player cannot afford. It is only set in Start, so before Start runs
    /// it holds the default Color, which is fully transparent.
    /// </summary>
    Color colored;

    void Start()
    {
        PARCELAobjecto = this.gameObject;//coge el objeto actual (parcela) y lo mete en la variable
        // If parsing failed, colored would be left at the default value.
        ColorUtility.TryParseHtmlString("#d9534f", out colored);

        moduloscomunes.CreaPARCELAenMatriz(PARCELAobjecto);//crea la parcela en la matriz

    }
    
   

    /// <summary>
    /// Loads the model's data and then writes every field into the buy window. Resources and price
    /// are tinted black when affordable and with colored when not, so the player sees what is
    /// missing before trying ComprarParcela.
    /// </summary>
    public void ActualizarMenuconDatosCasa(int idmodel)
    {
        idmodelocasa = idmodel;
        //lee los datos de la casa
        DevuelveDatosModelo(idmodel);
        //actualiza los text 
        ActualizaMenuComprarParcela actualciudad = VariablesGlobales.VENTANACOMPRARPARCELA.GetComponent<ActualizaMenuComprarParcela>();
        actualciudad.modelonombre.text = nombremodelo;

        actualciudad.precio.text = precio.ToString();
        actualciudad.beneficiosalquiler.text = beneficiosalquiler.ToString();
        // Capacity is shown with an "x" prefix: capacidad 4 becomes "x4". The resource amounts
        // below use the same prefix.
        actualciudad.capacidad.text = "x" + capacidad.ToString();

        // The icon and name are taken from the database entry at index recurso1.
        actualciudad.recurso1.sprite = ItemManager.database.items[recurso1].icon;
        actualciudad.cantidadrecurso1.text = "x" + cantidadrecurso1.ToString();
        actualciudad.recurso2.sprite = ItemManager.database.items[recurso2].icon;
        actualciudad.cantidadrecurso2.text = "x" + cantidadrecurso2.ToString();
        actualciudad.recurso3.sprite = ItemManager.database.items[recurso3].icon;
        actualciudad.cantidadrecurso3.text = "x" + cantidadrecurso3.ToString();

        actualciudad.nombrerecurso1.text = ItemManager.database.items[recurso1].name;
        actualciudad.nombrerecurso2.text = ItemManager.database.items[recurso2].name;
        actualciudad.nombrerecurso3.text = ItemManager.database.items[recurso3].name;
        // The description text comes from the shared TEXT table at the index the model set.
        actualciudad.descripcion.text = VariablesGlobales.TEXT[iddescripcion];
        actualciudad.imagencasa.sprite = imagencasa;

        //activa encendido del item si lo posees a cantidad o mas
        if (actualciudad.recurso1 != null)
        {
            // Counts are read once from the main inventory and once from the skillbar collection.
            // Either store alone must hold the full amount: with 150 in the inventory, 100 on the
            // skillbar and 200 needed, the resource is shown as missing.
            uint item1 = InventoryManager.GetItemCount(ItemManager.database.items[recurso1].ID);
            uint item1skillbar = VariablesGlobales.COLECCIONSKILLBAR.GetItemCount(ItemManager.database.items[recurso1].ID);
            if (item1 >= cantidadrecurso1 || item1skillbar >= cantidadrecurso1)
            {
                actualciudad.cantidadrecurso1.color = Color.black;
                // The icon is white in both branches; only the amount and name text change colour.
                actualciudad.recurso1.color= Color.white;
                actualciudad.nombrerecurso1.color = Color.black;
            }
            else
            {
                actualciudad.cantidadrecurso1.color = colored;
                actualciudad.recurso1.color = Color.white;
                actualciudad.nombrerecurso1.color = colored;
            }
        }

        // Same check as for resource 1, applied to the second resource.
        if (actualciudad.recurso2 != null)
        {
            uint item2 = InventoryManager.GetItemCount(ItemManager.database.items[recurso2].ID);
            uint item2skillbar = VariablesGlobales.COLECCIONSKILLBAR.GetItemCount(ItemManager.database.items[recurso2].ID);
            if (item2 >= cantidadrecurso2 || item2skillbar >= cantidadrecurso2)
            {
                actualciudad.cantidadrecurso2.color = Color.black;
                actualciudad.recurso2.color = Color.white;
                actualciudad.nombrerecurso2.color = Color.black;
            }
            else
            {
                actualciudad.cantidadrecurso2.color = colored;
                actualciudad.recurso2.color = Color.white;
                actualciudad.nombrerecurso2.color = colored;
            }
        }

        // Same check again for the third resource.
        if (actualciudad.recurso3 != null)
        {
            uint item3 = InventoryManager.GetItemCount(ItemManager.database.items[recurso3].ID);
            uint item3skillbar = VariablesGlobales.COLECCIONSKILLBAR.GetItemCount(ItemManager.database.items[recurso3].ID);
            if (item3 >=cantidadrecurso3 || item3skillbar >= cantidadrecurso3)
            {
                actualciudad.cantidadrecurso3.color = Color.black;
                actualciudad.recurso3.color = Color.white;
                actualciudad.nombrerecurso3.color = Color.black;
            }
            else
            {
                actualciudad.cantidadrecurso3.color = colored;
                actualciudad.recurso3.color = Color.white;
                actualciudad.nombrerecurso3.color = colored;
            }
        }
        //comprueba que teneis el dinero necesario
        if (Devdog.InventoryPro.InventoryManager.CanRemoveCurrency(1,precio))
        {
            // Currency id 1 can cover the price, so the price is shown in black.
            actualciudad.precio.color = Color.black;
        }
        else
        {
            actualciudad.precio.color = colored;
        }
        
    }

    /// <summary>
    /// Writes name, price, rent, capacity, build days, three resources with their amounts,
    /// description id and image for models 1 to 4. Any other id matches no case and leaves every
    /// field as the previous call left it. All four models use items 9, 66 and 8, and the amounts
    /// grow with the price: model 1 costs 10000 and needs 200/100/200, while model 4 costs 100000
    /// and needs 600/300/600.
    /// </summary>
    public void DevuelveDatosModelo(int idmodelo)
    {
        //1º DATOS POSTER COMPRAR PACELA
        switch (idmodelo)
        {
            case 1://stadar
                // Each model's name sits at an even TEXT index and its description at the next
                // one: 504 and 505 here.
                nombremodelo = VariablesGlobales.TEXT[504];//nombre
                precio = 10000;
                beneficiosalquiler = 150;
                capacidad = 1;
                diasnecesariosparaconstruirse = 8;
                //3 recursos minimo para construir casa
               
                    recurso1 = 9;//plata
                    cantidadrecurso1 = 200;//cantidad
               
                    recurso2 = 66;//papel
                    cantidadrecurso2 = 100;//cantidad
               
                    recurso3 = 8;//bronce
                    cantidadrecurso3 = 200;//cantidad
                //te muestra el  texto en la descripcion (esta en text)
                iddescripcion = 505;
                //imagen casa
                imagencasa = Resources.Load<Sprite>("House 1");
                break;
            case 2:
                nombremodelo = VariablesGlobales.TEXT[506];//nombre
                precio = 25000;
                beneficiosalquiler = 300;
                capacidad = 2;
                diasnecesariosparaconstruirse = 8;

                //3 recursos minimo para construir casa
                
                    recurso1 = 9;//plata
                    cantidadrecurso1 = 300;//cantidad
                
                
                    recurso2 = 66;//papel
                    cantidadrecurso2 = 150;//cantidad
               
               
                    recurso3 = 8;//bronce
                    cantidadrecurso3 = 300;//cantidad
                //te muestra el  texto en la descripcion (esta en text)
                iddescripcion = 507;
                //imagen casa
                imagencasa = Resources.Load<Sprite>("House 2");
                break;
            case 3:
                nombremodelo = VariablesGlobales.TEXT[508];//nombre
                precio = 50000;
                beneficiosalquiler = 600;
                capacidad = 4;
                diasnecesariosparaconstruirse = 8;

                //3 recursos minimo para construir casa
               
                    recurso1 = 9;//plata
                    cantidadrecurso1 = 400;//cantidad
                
                
                    recurso2 = 66;//papel
                    cantidadrecurso2 = 200;//cantidad
                
                
                    recurso3 = 8;//bronce
                    cantidadrecurso3 = 400;//cantidad
                //te muestra el  texto en la descripcion (esta en text)
                iddescripcion = 509;
                //imagen casa
                imagencasa = Resources.Load<Sprite>("House 3");
                break;
            case 4:
                nombremodelo = VariablesGlobales.TEXT[510];//nombre
                precio = 100000;
                beneficiosalquiler = 1500;
                capacidad = 8;
                diasnecesariosparaconstruirse = 8;

                //3 recursos minimo para construir casa
               
                    recurso1 = 9;//plata
                    cantidadrecurso1 = 600;//cantidad
                
                    recurso2 = 66;//papel
                    cantidadrecurso2 = 300;//cantidad
                
                
                    recurso3 = 8;//bronce
                    cantidadrecurso3 = 600;//cantidad
                //te muestra el  texto en la descripcion (esta en text)
                iddescripcion = 511;
                //imagen casa
                imagencasa = Resources.Load<Sprite>("House 4");
                break;

        }

    }
    
    /// <summary>
    /// Returns true only when the plot was unbought, the price and all resources were available,
    /// and everything was taken. Every failure path plays the fail sound and returns false before
    /// anything is removed.
    /// </summary>
    public bool ComprarParcela()
    {
        // An ESTADO of 0 or more means the plot has already been bought.
        if (ESTADO >= 0)
        { Debug.Log("parcela ya comprada"); moduloscomunes.PlaySoundFailed(); return false; }
        //comprueba si tienes los recursos en inventario principal o en coleccionskillbar si puede los borra
        DevuelveDatosModelo(idmodelocasa);
        // Money is checked before any resource, so a failure here leaves the inventory untouched.
        if (!InventoryManager.CanRemoveCurrency(1,precio))
        { moduloscomunes.PlaySoundFailed(); VariablesGlobales.VENTANACOMPRARPARCELA.GetComponent<ActualizaMenuComprarParcela>().MuestraMensajeDineroInsuficiente(); Debug.Log("dinero insuficiente para comprar parcela"); return false; }

        // These checks nest: resource 2 is checked only when resource 1's id is above -1, and
        // resource 3 only when resource 2's id is.
        if (recurso1 > -1)
        {
            uint item1 = InventoryManager.GetItemCount((uint)recurso1);
            uint item1skillbar = VariablesGlobales.COLECCIONSKILLBAR.GetItemCount((uint)recurso1);
            // The check passes when either store alone holds the amount. Example: inventory 50 and
            // skillbar 300 against 200 needed passes through the skillbar.
            if (item1 >= cantidadrecurso1 || item1skillbar >= cantidadrecurso1)
            {
                //siguiente
                if (recurso2 > -1)
                {
                    uint item2 = InventoryManager.GetItemCount((uint)recurso2);
                    uint item2skillbar = VariablesGlobales.COLECCIONSKILLBAR.GetItemCount((uint)recurso2);
                    if (item2 >= cantidadrecurso2 || item2skillbar >= cantidadrecurso2)
                    {
                        //siguiente
                        if (recurso3 > -1)
                        {
                            uint item3 = InventoryManager.GetItemCount((uint)recurso3);
                            uint item3skillbar = VariablesGlobales.COLECCIONSKILLBAR.GetItemCount((uint)recurso3);
                            // The empty branch just lets control fall through to the removal
                            // stage.
                            if (item3 >= cantidadrecurso3 || item3skillbar >= cantidadrecurso3)
                            {
                                //verifica que hayan las cantidades necesarias
                                //no faltara ninguno no hace falta mas comprobaciones
                            }
                            else
                            { VariablesGlobales.VENTANACOMPRARPARCELA.GetComponent<ActualizaMenuComprarParcela>().MuestraMensajeRecursosInsuficientes();moduloscomunes.PlaySoundFailed(); return false; }
                        }
                    }
                    else
                    { VariablesGlobales.VENTANACOMPRARPARCELA.GetComponent<ActualizaMenuComprarParcela>().MuestraMensajeRecursosInsuficientes(); moduloscomunes.PlaySoundFailed(); return false; }
                }
            }
            else
            { VariablesGlobales.VENTANACOMPRARPARCELA.GetComponent<ActualizaMenuComprarParcela>().MuestraMensajeRecursosInsuficientes(); moduloscomunes.PlaySoundFailed(); return false; }
        }


        //elimina los recursos si los tienes

        if (recurso1 > -1)
        {
            // Removal never splits an amount across stores. It takes everything from the main
            // inventory when that holds enough, and otherwise takes it from the skillbar
            // collection. With inventory 50, skillbar 300 and 200 needed, all 200 leave the
            // skillbar.
            uint item1 = InventoryManager.GetItemCount((uint)recurso1);
            uint item1skillbar = VariablesGlobales.COLECCIONSKILLBAR.GetItemCount((uint)recurso1);
            if (item1 >= cantidadrecurso1)
            {
                InventoryManager.RemoveItem((uint)recurso1, (uint)cantidadrecurso1, true);
            }
            else
            { VariablesGlobales.COLECCIONSKILLBAR.RemoveItem((uint)recurso1, (uint)cantidadrecurso1); }//elimina el objeto de la coleccion de items y actualiza el editorbar

        }

        // Same removal rule for the second resource.
        if (recurso2 > -1)
        {
            uint item2 = InventoryManager.GetItemCount((uint)recurso2);
            uint item2skillbar = VariablesGlobales.COLECCIONSKILLBAR.GetItemCount((uint)recurso2);
            if (item2 >= cantidadrecurso2)
            {
                InventoryManager.RemoveItem((uint)recurso2, (uint)cantidadrecurso2, true);
            }
            else
            { VariablesGlobales.COLECCIONSKILLBAR.RemoveItem((uint)recurso2, (uint)cantidadrecurso2); }//elimina el objeto de la coleccion de items y actualiza el editorbar

        }

        // Same removal rule for the third resource.
        if (recurso3 > -1)
        {
            uint item3 = InventoryManager.GetItemCount((uint)recurso3);
            uint item3skillbar = VariablesGlobales.COLECCIONSKILLBAR.GetItemCount((uint)recurso3);
            if (item3 >= cantidadrecurso3)
            {
                InventoryManager.RemoveItem((uint)recurso3, (uint)cantidadrecurso3, true);
            }
            else
            { VariablesGlobales.COLECCIONSKILLBAR.RemoveItem((uint)recurso3, (uint)cantidadrecurso3); }//elimina el objeto de la coleccion de items y actualiza el editorbar

        }

        //elimina el dinero 
        Devdog.InventoryPro.InventoryManager.RemoveCurrency(1, precio);

        //reproduce sonido de transaccion por si esta silencioso
        moduloscomunes.PlaySoundMonedas();

        //mostrar mensaje de casa comprada
        VariablesGlobales.VENTANACOMPRARPARCELA.GetComponent<ActualizaMenuComprarParcela>().MuestraMensajeComprasParcela();
        //prepara la carta recibida de marcus para recoger recompensa
        VariablesGlobales.RECIBIRCARTADEMARCUS = 1;
        //construye la parcela
        ConstruyeParcela();
        //comprueba achievement
        Debug.Log("Comprueba achievement de comprar parcela");
        // By this point ConstruyeParcela has moved ESTADO from -1 to 0, showing FASE0 and ASPA.
        moduloscomunes.CompruebaACHIEVEMENTparcela();
        // Reached only after money, resources, messages, the letter flag and the first build step
        // are all done.
        return true;
    }
    /// <summary>
    /// Each call advances exactly one phase. Once ESTADO is 8 or more, it is set to 8 and the
    /// method returns before hiding anything, so the finished house stays visible. Example: from
    /// ESTADO 6 a call hides everything, sets 7, shows FASE7 and sets RECIBIRCARTADEMARCUS to 2.
    /// </summary>
    public void ConstruyeParcela()
    {
        if(ESTADO >= 8)
        {
            ESTADO = 8;
            return;
        }


        //oculta todos los elementos
        OcultarTodoslosElementos();
        //siguiente STADO
        ESTADO = ESTADO + 1;
        //activa lo que toca
        switch (ESTADO)
        {
            // Reached only when ESTADO was below -1 before the call.
            case -1:
                FASE0.SetActive(true);
                break;
            // The state right after purchase: base visual plus ASPA.
            case 0:
                FASE0.SetActive(true);
                ASPA.SetActive(true);
                break;
            case 1:
                FASE1.SetActive(true);
                break;
            case 2:
                FASE2.SetActive(true);
                break;
            case 3:
                FASE3.SetActive(true);
                break;
            case 4:
                FASE4.SetActive(true);
                break;
            case 5:
                FASE5.SetActive(true);
                break;
            case 6:
                FASE6.SetActive(true);
                break;
            case 7:
                // The letter flag moves from the 1 set at purchase to 2 when phase 7 is reached.
                VariablesGlobales.RECIBIRCARTADEMARCUS = 2;//cuando lo consigue pasa a 0
                FASE7.SetActive(true);
                break;
            case 8:
                // The final object depends on the bought model. An id outside 1 to 4 leaves every
                // phase object hidden.
                switch (idmodelocasa)
                {
                    case 1:
                        FASE8A.SetActive(true);
                        break;
                    case 2:
                        FASE8B.SetActive(true);
                        break;
                    case 3:
                        FASE8C.SetActive(true);
                        break;
                    case 4:
                        FASE8D.SetActive(true);
                        break;

                }
                break;
        }

    }
    //apaga todos los elementos
    public void OcultarTodoslosElementos()
    {
        // Called before each new phase is shown, so only the current phase's objects remain
        // active.
        ASPA.SetActive(false);
        FASE0.SetActive(false);
        FASE1.SetActive(false);
        FASE2.SetActive(false);
        FASE3.SetActive(false);
        FASE4.SetActive(false);
        FASE5.SetActive(false);
        FASE6.SetActive(false);
        FASE7.SetActive(false);
        FASE8A.SetActive(false);
        FASE8B.SetActive(false);
        FASE8C.SetActive(false);
        FASE8D.SetActive(false);
    }
}
