/*
 * Runs a farm square's harvest, its reset after harvest, growth scaling, and the actions of the
 * player and tractors on it. OnTriggerStay sends each overlap either to a tractor branch picked by
 * the collider's name, or, on foot after a click, to an action chosen by estadoTerreno and the
 * held tool id. RecolectasItem adds the harvested item and starts ReiniciaTerrenotrasRecolectar,
 * which resets the square half a second later. ActualizaCuadradoTerreno grows weeds in state 0 and
 * calls plantaCreciendo in state 4, which rescales the plant objects. OnTriggerEnter and
 * OnTriggerExit store or clear this square and its state on the player's ThirdPersonCharacter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Devdog.InventoryPro;

public partial class CuadradoTerreno : MonoBehaviour
{
    private float aguaTerrenoMaximo=3f;
    private float fertilizanteTerrenoMaximo = 3f;

    private float distancia = 0.15f;
    /// <summary>
    /// Base growth per call of plantaCreciendo, multiplied there by fertilizanteTerreno and
    /// aguaTerreno; a harvested crop also restarts at this maturity. With 0.1, fertilizer 1 and
    /// water 1, a crop starting at 0.1 reaches a crecimientoMaximo of 1 after about nine growth
    /// calls.
    /// </summary>
    public float velocidadCrecimientoSemilla = 0.1F;
    /// <summary>
    /// Cap for madurezPlanta and divisor of both maturity percentages; a fruit tree restarts at
    /// half of it after each harvest.
    /// </summary>
    public float crecimientoMaximo = 1F;
   
    public float crecimientoMaximomalashierbas = 10F;
    /// <summary>
    /// Set to 0.2 when a crop square is reset after harvest, just before EscalaMalasHierbas runs.
    /// </summary>
    public float porcentajeescalamalashierbas = 1F;
    public float porcentajeMAXIMOescalamalashierbas = 1F;
    public int estacionfruto = 1;
    /// <summary>
    /// Copied into inactividad at the end of every reset after harvest, for trees and crops alike.
    /// </summary>
    private int diassinmalashierbas = 5;

    /// <summary>
    /// Sets listoSegar back to true one second after being started with StartCoroutine.
    /// </summary>
    IEnumerator lovuelveaponerlistoSegar()
    {
        yield return new WaitForSeconds(1F);
        listoSegar = true;
    }
    /// <summary>
    /// Puts _itemToAddToInventory in the skill bar if it fits, otherwise in the inventory, then
    /// shows the pickup message and starts the delayed reset. Returns false only when a non-null
    /// item fits in neither, and the square and counters are then left untouched. A null item
    /// returns true with nothing added or counted. The fruit and crop counters rise at once, while
    /// the reset waits half a second.
    /// </summary>
    bool RecolectasItem()
    {
        Debug.Log("llega a RecolectasItem " + _itemToAddToInventory);
        if (_itemToAddToInventory!=null)
        {
            // The skill bar is tried first, so the inventory only receives items the skill bar
            // cannot take.
            if (VariablesGlobales.COLECCIONSKILLBAR.CanAddItem(_itemToAddToInventory))
            {
                VariablesGlobales.COLECCIONSKILLBAR.AddItem(_itemToAddToInventory);
                MensajeRecolectasRecursos();
                StartCoroutine(ReiniciaTerrenotrasRecolectar());
            }
            else
            {
                if (InventoryManager.CanAddItem(_itemToAddToInventory))
                {

                    InventoryManager.AddItem(_itemToAddToInventory);
                    MensajeRecolectasRecursos();
                    StartCoroutine(ReiniciaTerrenotrasRecolectar());
                }
                else
                {
                    return false;
                }
            }
            
        }
        if (_itemToAddToInventory == null)
        {
            return true;
        }
        // Reached only with a non-null _itemToAddToInventory, which the var2 read needs.
        // var2 == 2 counts the item as fruit, anything else as a crop, each toward its own
        // achievement counter.
        if (_itemToAddToInventory.var2 == 2)
        {
            //Es fruto
            VariablesGlobales.FRUTASRECOGIDAS++;
            moduloscomunes.CompruebaACHIEVEMENTfrutas(VariablesGlobales.FRUTASRECOGIDAS);

        }
        else
        {
            //Es cultivo
            VariablesGlobales.CULTIVOSRECOGIDOS++;
            moduloscomunes.CompruebaACHIEVEMENTharvest(VariablesGlobales.CULTIVOSRECOGIDOS);

        }
        return true;
    }
    /// <summary>
    /// Stores the item and its icon in globals, shows the pickup message with the item name and an
    /// empty second argument, then clears the icon again, so iconoitemrecogido is non-null only
    /// while Show runs. Needs a non-null item; both callers check that first.
    /// </summary>
    void MensajeRecolectasRecursos()
    {
        VariablesGlobales.itemrecogido = _itemToAddToInventory;
        VariablesGlobales.iconoitemrecogido = _itemToAddToInventory.icon;
        InventoryManager.langDatabase.MensajeRecogesItem.Show(new object[] { _itemToAddToInventory.name, "" });
        VariablesGlobales.iconoitemrecogido = null;
    }

    /// <summary>
    /// After half a second, resets the square for the next cycle. A fruit tree stays in state 4:
    /// fruit maturity restarts at the last growth rate and the plant at half its maximum, so with
    /// velocidadCrecimiento 0.1 and crecimientoMaximo 1 the fruit is at 0.1, or 10 percent, and the
    /// plant at 0.5. A crop square returns to state 0 with the unwatered material, weeds shown and
    /// the plowed mesh hidden. Both cases then clear the planting, fertilizer and day counters.
    /// </summary>
    IEnumerator ReiniciaTerrenotrasRecolectar()
    {
        yield return new WaitForSeconds(0.5F);
        if (ESUNARBOLFRUTAL)
        {
            // velocidadCrecimiento holds whatever plantaCreciendo last computed, so the restart
            // value follows the square's last water and fertilizer.
            madurezFruto = velocidadCrecimiento;
            porcentajemadurezFruto=madurezFruto * 100 / crecimientoMaximo;
            madurezPlanta = crecimientoMaximo / 2;
            estadoTerreno = 4;
        }
        else
        {
            madurezPlanta = velocidadCrecimientoSemilla;
            estadoTerreno = 0;
            aradorendered.material = noregado;
            porcentajeescalamalashierbas = 0.2F;
            // This zero is replaced further down by diassinmalashierbas, which is the value that
            // remains.
            inactividad = 0F;
            estadoTerreno = 0;
            malashierbas.SetActive(true);
            // Children are enabled one by one because activating the parent does not turn back on
            // children that were individually deactivated.
            for (int i = 0; i < malashierbas.transform.childCount; i++)
            {
                (malashierbas.transform.GetChild(i)).gameObject.SetActive(true);

            }
            EscalaMalasHierbas();
            arado.SetActive(false);
            Debug.Log("Terreno vuelve a crear malas hierbas: " + this.gameObject.name);
        }
        // Runs after the branch so tree fruit is rescaled to the freshly reset madurezFruto, while
        // crop plants are destroyed.
        OcultaPlantas();
        listoSegar = false;
        fertilizanteTerreno = 1;
        fertilizanteIncrementoFruto = 0;
        fertilizanteIncrementoRetencionHumedad = 0;
        inactividad = diassinmalashierbas;
        // Keeps the player's stored estadoterreno matching the new state even if they stay on the
        // square.
        ThirdPersonCharacter.protagonista.GetComponent<ThirdPersonCharacter>().estadoterreno = estadoTerreno;
        // Growth day tracking restarts from today's game day with zero days counted.
        DIAULTIMODECRECIMIENTO = VariablesGlobales.DIAGAME;
        DIASDECRECIMIENTO=0;
        DIASNECESARIOSPARASEGAR = 0;
        DIASNECESARIOSPARAMADURARFRUTO = 0;
        DIADEPLANTACION = 0;
        tipoSemillaPlantada = 0;
    }
    /// <summary>
    /// Fruit trees keep their objects and only rescale the fruit to madurezFruto; crops destroy up
    /// to seven plant objects. Destroyed Unity objects compare equal to null afterwards, so later
    /// null checks on the vegetal fields skip them.
    /// </summary>
    void OcultaPlantas()
    {
        if (ESUNARBOLFRUTAL)
        {
            if (fruto1 != null)
                escalarfruto(fruto1);

            if (fruto2 != null)
                escalarfruto(fruto2);

            if (fruto3 != null)
                escalarfruto(fruto3);

            if (fruto4 != null)
                escalarfruto(fruto4);

            if (fruto5 != null)
                escalarfruto(fruto5);

            if (fruto6 != null)
                escalarfruto(fruto6);
        }
        else
        {
            if (vegetal1 != null)
                Destroy(vegetal1);
            if (vegetal2 != null)
                Destroy(vegetal2);
            if (vegetal3 != null)
                Destroy(vegetal3);
            if (vegetal4 != null)
                Destroy(vegetal4);
            if (vegetal5 != null)
                Destroy(vegetal5);
            if (vegetal6 != null)
                Destroy(vegetal6);
            if (vegetal7 != null)
                Destroy(vegetal7);
        }
    }
    
    /// <summary>
    /// True only when the renderer's shared material is the regado material asset itself; the
    /// comparison is by reference, not by appearance.
    /// </summary>
    public bool TerrenoEstaRegado()
    { 
        if (aradorendered.sharedMaterial == regado)
        {
            return true;
        }
        else
        {
            return false;
        }
        
    }
    /// <summary>
    /// Runs each physics step while a Player-tagged collider overlaps the square. Tractor branches
    /// are picked by a substring of the collider name and each one returns, so only the first
    /// matching name is handled. The on-foot branch needs no horse and a collider not named
    /// TriggerPlayer.
    /// </summary>
    private void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            //Pasa por encima del cuadrado de terreno con el tractor sembrador
            if (col.gameObject.name.Contains("TractorSembrador"))
            {
                // Seeds only plowed ground in state 2 with no seed type recorded yet.
                if (estadoTerreno == 2 && tipoSemillaPlantada==0)
                {
                    //Tenemos terreno aradado que puede recibir semillas y el tractor lleva semillas cargadas
                    if (col.gameObject.GetComponent<CarTrigger>().cantidadSEMILLAS > 0)
                    {
                        int idsemilla = col.gameObject.GetComponent<CarTrigger>().idSEMILLA;
                        // An idSEMILLA of -1 marks an empty tractor; the code below sets it when
                        // the count runs out.
                        if (idsemilla > -1)
                        {
                            SiembrasTerreno((uint)idsemilla);
                            Debug.Log("siembra con el tractor semilla " + idsemilla);
                            // One seed is used per square; at zero the count is clamped and the id
                            // cleared, so a tractor with 1 seed plants this square, drops to 0 and
                            // skips every later square.
                            col.gameObject.GetComponent<CarTrigger>().cantidadSEMILLAS--;
                            if (col.gameObject.GetComponent<CarTrigger>().cantidadSEMILLAS <= 0)
                            {
                                col.gameObject.GetComponent<CarTrigger>().cantidadSEMILLAS = 0;
                                col.gameObject.GetComponent<CarTrigger>().idSEMILLA = -1;
                            }
                            // The seed window is updated with the remaining count, and each square
                            // sown by tractor gives 6 farming experience.
                            VariablesGlobales.VENTANASEMILLAS.GetComponent<DropItemSemillasTractor>().RestaSemillayActualizaMenu(col.gameObject.GetComponent<CarTrigger>().cantidadSEMILLAS);
                            Debug.Log("aumenta experiencia sembrando con el tractor semilla " + idsemilla);
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FarmingStat.ChangeExperience(6F, true);

                        }
                    }
                }
                return;
            }

            //Pasa por encima del cuadrado de terreno con el tractor fertilizador
            if (col.gameObject.name.Contains("TractorFertilizador"))
            {
                // The fertilizer tractor reuses the seed count and id fields for its load.
                if (col.gameObject.GetComponent<CarTrigger>().cantidadSEMILLAS > 0)
                {
                    int idsemilla = col.gameObject.GetComponent<CarTrigger>().idSEMILLA;
                    if (idsemilla > -1)
                    {
                        // Ids 317 to 320 pick the same Fertilizas arguments as the hand-held
                        // fertilizers below; any other id leaves haferti false and spends nothing.
                        bool haferti = false;
                        if (idsemilla == 317)
                            {
                                haferti =Fertilizas(false, 0, true);
                            }
                        if (idsemilla == 318)
                        {
                            haferti = Fertilizas(true, 0, false);
                        }
                       
                        if (idsemilla == 319)
                        {
                            haferti = Fertilizas(false, 1, false);
                        }
                        if (idsemilla == 320)
                        {
                            haferti = Fertilizas(false, 3, false);
                        }
                        // A unit is spent, the menu updated and smoke shown only when Fertilizas
                        // reports it fertilized, so passes over squares it refuses cost nothing.
                        if (haferti)
                        {
                            Debug.Log("fertiliza con " + idsemilla);
                            col.gameObject.GetComponent<CarTrigger>().cantidadSEMILLAS--;
                            if (col.gameObject.GetComponent<CarTrigger>().cantidadSEMILLAS <= 0)
                            {
                                col.gameObject.GetComponent<CarTrigger>().cantidadSEMILLAS = 0;
                                col.gameObject.GetComponent<CarTrigger>().idSEMILLA = -1;
                            }
                            VariablesGlobales.VENTANAFERTILIZANTE.GetComponent<DropItemFertilizanteTractor>().RestaFertilizanteyActualizaMenu(col.gameObject.GetComponent<CarTrigger>().cantidadSEMILLAS);
                            GeneraHumaredaTerreno("Humo");
                        }

                    }
                }
                return;
            }

            
            //Pasa por encima del cuadrado de terreno con el tractor regador
            if (col.gameObject.name.Contains("TractorRegador"))
            {
                // Checked before RiegaTerreno runs, so experience depends on the material the
                // square had before this pass.
                if (aradorendered.sharedMaterial != regado)
                {
                    VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FarmingStat.ChangeExperience(6F, true);
                    Debug.Log("sube experiencia Farming al regar con tractor");
                }
                RiegaTerreno();
                return;
            }

            //Pasa por encima del cuadrado de terreno con el tractor Cosechadora
            if (col.gameObject.name.Contains("Harvester"))
            {
                //Recolectar
                if (listoSegar)
                {
                    // listoSegar is cleared at once so the overlap on the next physics steps does
                    // not harvest the same square again.
                    recolectarTerreno(false);
                    listoSegar = false;
                    Debug.Log("Harvester recolecta y inicializa el terreno para que no vuelvas a segar");
                }
                return;
            }
            //Pasa por encima del cuadrado de terreno con el tractor Arador
            if (col.gameObject.name.Contains("TractorArador"))
            {
                // A stone blocks both actions. State 1 is tested before state 0, so each pass
                // plows or clears weeds depending on the state it finds.
                if (!BLOQUEADOPORPIEDRA)
                {
                    if (estadoTerreno == 1)
                    {
                        aradoTerreno();
                        Debug.Log("sube experiencia Farming al arar con tractor");
                        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FarmingStat.ChangeExperience(6F, true);
                    }
                    if (estadoTerreno==0)
                    {
                        QuitadoDeMalasHierbas(true);

                    }
                }
                return;
            }
            //Pasa por encima del cuadrado de terreno
            if ((VariablesGlobales.protagonistamontadoacaballo == null) && (col.gameObject.name != "TriggerPlayer"))
            {
                m_Fire1 = VariablesGlobales.m_Fire1Terreno;
                if (m_Fire1)
                {
                    Debug.Log("CuadradoTerreno detecta pulsación left mouse con bloqueado: "+bloqueado);
                    // A selected chest or movable structure nearby cancels the click for the
                    // square.
                    if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER != null)
                    {
                        if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.name.Contains("chest"))
                        {
                            Debug.Log("no actua porque estás junto a un cofre");
                            m_Fire1 = false;
                        }
                        if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.GetComponent<TriggerEstructuraEBS>() != null)
                        {
                            Debug.Log("no actua porque estás junto a una estructura movible");
                            m_Fire1 = false;
                        }
                    }
                    
                }
                // The global flag is cleared as soon as the click is accepted, so one click acts
                // once even though this method keeps running; if the character cannot act, that
                // click is dropped.
                if ((m_Fire1) && (!bloqueado)&&(VariablesGlobales.CURSOROCULTO)){
                    Debug.Log("has pulsado mFire1Terreno");
                    Debug.Log("Estado Terreno "+estadoTerreno);
                    VariablesGlobales.m_Fire1Terreno = false;
                    bool puedeactuar=moduloscomunes.PersonajePuedeHacerAccion();
                    Debug.Log("puedes actuar: "+puedeactuar);
                    if (!puedeactuar)
                    {
                        return;
                    }
                    //Recolectar
                    uint idherramienta = ThirdPersonCharacter.protagonista.GetComponent<ThirdPersonCharacter>().herramientaenmano;
                    // Harvest needs state 4, listoSegar and tool id 6.
                    if (estadoTerreno == 4)
                    {
                        Debug.Log("listo para segar: "+listoSegar);
                        if (listoSegar &&(idherramienta==6))
                        {
                            recolectarTerreno(true);
                        }
                    }
                    //Regar
                    if ((estadoTerreno == 3) ||(estadoTerreno == 4))
                    {
                        // Ids 4, 422, 427, 432 and 437 all water; the same list is used for state
                        // 2.
                        switch (idherramienta)
                        {
                            case 4:
                            case 422:
                            case 427:
                            case 432:
                            case 437:
                                regarTerreno();
                                break;
                            default:
                                break;
                        }
                        //Fertilizar
                        if (idherramienta == 317)
                        {
                            // Each fertilizer id passes its own argument set: 317 gives (false, 0,
                            // true), 318 (true, 0, false), 319 (false, 1, false) and 320 (false,
                            // 3, false).
                            Debug.Log("fertiliza");
                            fertilizarTerreno(false,0,true);
                        }
                        if (idherramienta == 318)
                        {
                            Debug.Log("fertiliza con aumento de fruto");
                            fertilizarTerreno(true, 0, false);
                        }
                        if (idherramienta == 319)
                        {
                            Debug.Log("fertiliza con aumento retencion humedad");
                            fertilizarTerreno(false, 1, false);
                        }
                        if (idherramienta == 320)
                        {
                            Debug.Log("fertiliza con aumento retencion humedad");
                            fertilizarTerreno(false, 3, false);
                        }


                    }
                    //Sembrar
                    if (estadoTerreno == 2)
                    {
                        switch (idherramienta)
                        {
                            case 4:
                            case 422:
                            case 427:
                            case 432:
                            case 437:
                                regarTerreno();
                                break;
                            default:
                                break;
                        }
                        //Fertilizar
                        if ((idherramienta == 317) || (idherramienta == 318) || (idherramienta == 319) || (idherramienta == 320))
                        {
                            // A fertilizer id in hand takes precedence over sowing, so the seed in
                            // hand is ignored while one is held.
                            if (idherramienta == 317)
                            {
                                Debug.Log("fertiliza");
                                fertilizarTerreno(false, 0, true);
                            }
                            if (idherramienta == 318)
                            {
                                Debug.Log("fertiliza con aumento de fruto");
                                fertilizarTerreno(true, 0, false);
                            }
                            if (idherramienta == 319)
                            {
                                Debug.Log("fertiliza con aumento retencion humedad");
                                fertilizarTerreno(false, 1, false);
                            }
                            if (idherramienta == 320)
                            {
                                Debug.Log("fertiliza con aumento retencion humedad");
                                fertilizarTerreno(false, 3, false);
                            }
                        }
                        else
                        {

                            Debug.Log("semilla en mano "+VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().semillaenmano);
                            // A semillaenmano of 1000 means no seed is held. Stamina drops by the
                            // farming cost plus 0.1 per farming level, so level 3 costs 0.3 more;
                            // it is charged after sembrarTerreno whatever that call did.
                            if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().semillaenmano != 1000)
                            {
                                sembrarTerreno(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().semillaenmano, VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA, VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO);
                                Debug.Log("siembra semilla " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().semillaenmano);
                                VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().ReduceStatStaminaPlayer(VariablesGlobales.REDUCCIONSTAMINA_FARMING+ VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FarmingStat.currentLevelIndex * 0.1f);

                            }

                        }

                    }
                    //Arar
                    if (estadoTerreno == 1)
                    {
                        // Plow ids 3, 418, 423, 428 and 433 start ararTerreno as a coroutine.
                        switch (idherramienta)
                        {
                            case 3://Aradora
                            case 418:
                            case 423:
                            case 428:
                            case 433:

                                StartCoroutine(ararTerreno());
                                break;
                            default:
                                break;
                        }
                    }
                    //retirar malas hierbas
                    if (estadoTerreno == 0)
                    {
                        // Rake ids 2, 419, 424, 429 and 434 start quitarMalasHierbas as a
                        // coroutine.
                        switch (idherramienta)
                        {
                            case 2://Rake
                            case 419:
                            case 424:
                            case 429:
                            case 434:

                                StartCoroutine(quitarMalasHierbas());
                                break;
                            default:
                                break;
                        }
                    }

                } else
                {
                    // Logs only when the click was still set but bloqueado or a visible cursor
                    // stopped it.
                    if (m_Fire1 == true)
                    {
                        Debug.Log("has pulsado m_Fire1 pero bloqueado: " + bloqueado);
                    }
                }
                
                
            }

        }
    }
    
    /// <summary>
    /// Per-update step for the square: in state 0 the weed scale grows by 0.1 each call, a grown
    /// fruit tree is forced into state 4, and state 4 then grows the plant. Forcing state 4 first
    /// lets a grown tree grow in the same call.
    /// </summary>
    private void ActualizaCuadradoTerreno()
    {
        //actualiza las malas hierbas
        if (estadoTerreno == 0)
        {
            escalaactualmalashierbas += 0.1F;
            EscalaMalasHierbas();
            
        }
        if (ESUNARBOLFRUTAL && ARBOLFRUTALCRECIDO)
        {
            estadoTerreno = 4;
        }
        //Crece  la planta
        //Planta semillas o planta crecida
        if (estadoTerreno == 4)
        {
            plantaCreciendo();
        }
    }
    void plantaCreciendo()
    {

        // Growth stops once the square is ready to harvest, freezing maturity until it is cut.
        if (listoSegar)
        {
            return;
        }

        // The rate is the product of seed speed, fertilizer and water: 0.1 × 1 × 2 gives 0.2, so
        // maturity 0.9 becomes 1.1 and is then capped at crecimientoMaximo.
        velocidadCrecimiento = velocidadCrecimientoSemilla * fertilizanteTerreno * aguaTerreno;
        madurezPlanta += velocidadCrecimiento;
        porcentajemadurezPlanta = madurezPlanta * 100 / crecimientoMaximo;
        if (madurezPlanta > crecimientoMaximo)
        {
            madurezPlanta = crecimientoMaximo;
        }

        if (ESUNARBOLFRUTAL && ARBOLFRUTALCRECIDO)
        {
            //fruto con maxima madurez
            madurezFruto = 1;
            // A grown tree's fruit is set straight to full; with crecimientoMaximo 1 this gives
            // 100 percent.
            porcentajemadurezFruto=madurezFruto * 100 / crecimientoMaximo;
        }


        // Runs DIASCRECIDOSCONACELERADORDECRECIMIENTO + 1 times, so at least once with a zero
        // count.
        for (int i = 0; i < VariablesGlobales.DIASCRECIDOSCONACELERADORDECRECIMIENTO+1; i++)
        {
            if (vegetal1 != null)
                escalarPlanta(vegetal1);
            if (vegetal2 != null)
                escalarPlanta(vegetal2);
            if (vegetal3 != null)
                escalarPlanta(vegetal3);
            if (vegetal4 != null)
                escalarPlanta(vegetal4);
            if (vegetal5 != null)
                escalarPlanta(vegetal5);
            if (vegetal6 != null)
                escalarPlanta(vegetal6);
            if (vegetal7 != null)
                escalarPlanta(vegetal7);
        }
        
    }
    /// <summary>
    /// Scales one plant object from madurezPlanta. A grown fruit tree ignores the argument and
    /// rescales all fruit instead; a growing tree takes madurezPlanta as its scale after capping
    /// it. A vegetable gets 0.1 added, so maturity 0.5 gives a scale of 0.6 and maturity 0 still
    /// gives 0.1.
    /// </summary>
    private void escalarPlanta(GameObject fruto)
    {
        if (ESUNARBOLFRUTAL)
        {
            if (ARBOLFRUTALCRECIDO)
            {
                //Árbol con fruto crecido
                if (fruto1 != null)
                    escalarfruto(fruto1);

                if (fruto2 != null)
                    escalarfruto(fruto2);

                if (fruto3 != null)
                    escalarfruto(fruto3);

                if (fruto4 != null)
                    escalarfruto(fruto4);

                if (fruto5 != null)
                    escalarfruto(fruto5);

                if (fruto6 != null)
                    escalarfruto(fruto6);
            }
            else
            {
                //Árbol creciendo
                Vector3 auxPos1 = fruto.transform.localScale;
                if (madurezPlanta > crecimientoMaximo)
                {
                    madurezPlanta = crecimientoMaximo;
                }
                auxPos1.Set(madurezPlanta, madurezPlanta, madurezPlanta);
                fruto.transform.localScale = auxPos1;
            }
        }
        else
        {
            //hortaliza con altura proporcional a la madurez
            Vector3 auxPos1 = fruto.transform.localScale;
            float escaladeteamisrbolesbajitos = 0.1F;
            auxPos1.Set(madurezPlanta + escaladeteamisrbolesbajitos, madurezPlanta + escaladeteamisrbolesbajitos, madurezPlanta + escaladeteamisrbolesbajitos);
            fruto.transform.localScale = auxPos1;
        }
        Debug.Log("escala "+fruto+" - "+madurezPlanta+" - "+fruto.transform.localScale);
    }
    /// <summary>
    /// Sets a uniform scale equal to madurezFruto, so madurezFruto 0.1 gives a scale of (0.1, 0.1,
    /// 0.1).
    /// </summary>
    private void escalarfruto(GameObject fruto)
    {
        Vector3 auxPos1 = fruto.transform.localScale;
        auxPos1.Set(madurezFruto, madurezFruto, madurezFruto);
        fruto.transform.localScale = auxPos1;
    }

    //Solo activo cuando el personaje está parado dentro del terreno
    private void OnTriggerEnter(Collider col)
    {
        // Ignored on horseback, for the TriggerPlayer collider and while in a vehicle. Otherwise
        // clears the pending click, bloqueado and GUION, then stores this square through
        // entrasenterreno.
        if (col.gameObject.tag == "Player")
        {
            if (!VariablesGlobales.protagonistamontadoacaballo)
            {
                if (col.gameObject.name != "TriggerPlayer")
                {
                    if (!VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado)
                    {
                        VariablesGlobales.m_Fire1Terreno = false;
                        bloqueado = false;
                        GUION = false;
                        
                        StartCoroutine(entrasenterreno());
                    }
                }
            }
        }
    }
    /// <summary>
    /// Waits 0.01 seconds, then stores this square and its current state on the player's
    /// ThirdPersonCharacter.
    /// </summary>
    IEnumerator entrasenterreno()
    {
        yield return new WaitForSeconds(0.01F);
        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().estadoterreno = estadoTerreno;
        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().cuadradoterreno = this.gameObject;

    }
    /// <summary>
    /// Clears the player's square only if it is still this one, so leaving an old square after
    /// stepping onto a neighbour does not wipe the new one. 1000 is stored as the no-square state.
    /// </summary>
    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (!VariablesGlobales.protagonistamontadoacaballo)
            {
                if (col.gameObject.name != "TriggerPlayer")
                {
                    if (!VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado)
                    {
                        if (ThirdPersonCharacter.protagonista.GetComponent<ThirdPersonCharacter>().cuadradoterreno == this.gameObject)
                        {
                            GUION = false;
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().estadoterreno = 1000;
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().cuadradoterreno = null;
                        }
                        
                    }
                }
                    
            }
        }
    }
   
}
