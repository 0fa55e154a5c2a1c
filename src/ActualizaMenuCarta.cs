/*
 * Drives the letter panel: it builds the list of letters from the global VariablesGlobales.CARTAS
 * array, shows one letter's text, gifts and mission buttons, and carries out taking gifts and
 * accepting missions. ActualizaListadoCartas clears and rebuilds the list. AddCartaINFO fills in
 * any letter whose sender is a placeholder with a random NPC and text, plus a gift or a delivery
 * mission depending on the placeholder, before it draws the envelope. ReflejaInfoCartaenMenu shows
 * a chosen letter and records its index in indicecartaactual. TakeAll and
 * AceptarMisionSecundariaCartaBuzon read that index, so it has to run before either of them. Gifts
 * sit in an ItemCollectionBase on the same GameObject, and TakeAll moves them into the player
 * inventory.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Devdog.InventoryPro;
using System;
using Devdog.QuestSystemPro;

//actualiza el texto de Carta
public class ActualizaMenuCarta : MonoBehaviour
{

    public Text diatext;
    public Text estacionany;
    public Text draganddrop;
    public Text cartatexto;
    public Text botontexto;
    public Text botontextosecundaria;

    public Image carta;

    public GameObject botonaceptarmision;
    public GameObject inventariocarta;
    public GameObject botonaceptarmisionsecundaria;

    private uint itemRemoved;

    /// <summary>
    /// Gift slots of the shown letter. It is fetched from this GameObject by whichever method needs
    /// it first, so it stays null until then.
    /// </summary>
    private ItemCollectionBase coleccioncarta;

    /// <summary>
    /// Raw text of the letter last shown, taken from VariablesGlobales.TEXT before tag
    /// substitution.
    /// </summary>
    private string lineas;

    /// <summary>
    /// Set true when a main or secondary mission is accepted, and reset to false each time
    /// ActualizaDatosTextParaCarta runs.
    /// </summary>
    private bool misionaceptada;

    private bool DIADEMISION;
    /// <summary>
    /// Index into VariablesGlobales.CARTAS of the letter last shown by ReflejaInfoCartaenMenu.
    /// TakeAll and AceptarMisionSecundariaCartaBuzon act on that letter.
    /// </summary>
    private int indicecartaactual;

    public GameObject CartaPrefab;
    public RectTransform containercarta;
    public ScrollRect scrollRectcarta;
    public GameObject botonclose;
    public int texttamany;

    void Awake()
    {
        // Replaces any inspector value with the font size cartatexto starts with, so later calls
        // to moduloscomunes.Escribe use that original size.
        texttamany = cartatexto.fontSize;
    }

    /// <summary>
    /// Moves each gift from the letter's slots into the player inventory, one slot at a time.
    /// </summary>
    public void TakeAll()
    {
        foreach (ICollectionItem itemgot in coleccioncarta)
        {
            if (itemgot != null && itemgot.item != null)
            {
                InventoryItemBase temporalitem;
                temporalitem = itemgot.item;
                // The slot is emptied only when the inventory accepts the item. Otherwise the item
                // stays in the letter and the letter is not marked as collected.
                if (InventoryManager.AddItem(temporalitem))
                {
                    itemgot.item = null;
                    itemgot.Repaint();
                    {
                        VariablesGlobales.itemrecogido = temporalitem;

                        Debug.Log("coges el item " + temporalitem);

                        VariablesGlobales.iconoitemrecogido = temporalitem.icon;
                        Debug.Log(temporalitem.name + VariablesGlobales.iconoitemrecogido);

                        InventoryManager.langDatabase.MensajeRecogesItem.Show(temporalitem.name, "");


                        // The icon global is set just for the Show call above and cleared again
                        // afterwards.
                        VariablesGlobales.iconoitemrecogido = null;

                        Carta cartaactiva;
                        // Runs once per item taken, and each pass writes the same values. Zeroing
                        // every gift id together with itemsrecogidos keeps ReflejaInfoCartaenMenu
                        // from refilling the gift slots on the next read.
                        cartaactiva = VariablesGlobales.CARTAS[indicecartaactual].GetComponent<Carta>();

                        cartaactiva.itemsrecogidos = true;

                        cartaactiva.iditemregalo1 = 0;
                        cartaactiva.iditemregalo2 = 0;
                        cartaactiva.iditemregalo3 = 0;
                        cartaactiva.iditemregalo4 = 0;
                        cartaactiva.LEIDA = true;
                    }
                }

            }
        }
    }


    /// <summary>
    /// Puts the panel in its empty state: it clears the date and body text, sets fixed labels,
    /// hides both accept buttons and the gift slots, and resets misionaceptada.
    /// ReflejaInfoCartaenMenu and ActualizaListadoCartas both start with it.
    /// </summary>
    public void ActualizaDatosTextParaCarta()
    {
        diatext.text = "";
        estacionany.text = "";

        cartatexto.text = "";
        draganddrop.text = VariablesGlobales.TEXT[174];
        botontexto.text = VariablesGlobales.TEXT[130];
        botontextosecundaria.text = VariablesGlobales.TEXT[130];
        //AQUI DETECTA TODOS LOS TEXTOS DE DIA DE MISION Y ADEMAS REFRESCA LA PANTALLA DE CARTA

        if (coleccioncarta == null)
        {
            coleccioncarta = gameObject.GetComponent<ItemCollectionBase>();
            Debug.Log(coleccioncarta.collectionName);
        }

        botonaceptarmision.SetActive(false);
        botonaceptarmisionsecundaria.SetActive(false);
        misionaceptada = false;
        inventariocarta.SetActive(false);
    }

    /// <summary>
    /// Reads the number of empty gift slots and the total weight of the letter's collection and
    /// logs both.
    /// </summary>
    public void CompruebaCartaLeida()
    {
        if (coleccioncarta == null)
        {
            coleccioncarta = gameObject.GetComponent<ItemCollectionBase>();
        }

        uint numeroslotsvacios;
        numeroslotsvacios = coleccioncarta.GetEmptySlotsCount();


        float peso;
        peso = coleccioncarta.GetWeight();

        Debug.Log("peso " + peso);

        Debug.Log("slotslibres " + numeroslotsvacios);

        if (peso != 0.0f)
        {


        }



    }

    //rutina especial que es para mision secundaria que ya esta en la PIZARRA DEL BUZÓN
    public void AceptarMisionSecundariaCartaBuzon()
    {
        Carta cartaactiva;
        // Uses the letter last shown by ReflejaInfoCartaenMenu.
        cartaactiva = VariablesGlobales.CARTAS[indicecartaactual].GetComponent<Carta>();
        AceptarMisionSecundariaCarta(cartaactiva);
    }


    /// <summary>
    /// Turns a letter into a secondary mission stored in the global MISIONESSEC array and registers
    /// it with the sender NPC and the quest window.
    /// </summary>
    public void AceptarMisionSecundariaCarta(Carta micarta = null)
    {
        Debug.Log("comprobando si mision secundaria ya existe...");

        // If a mission's idMISIONSECUNDARIA already matches this letter's idCARTA, the letter is
        // ignored, so accepting the same letter twice creates only one mission.
        for (int f = 0; f < VariablesGlobales.MAXIMOMISIONESSECUNDARIAS; f++)
        {
            if (VariablesGlobales.MISIONESSEC[f] != null)
            {
                if (VariablesGlobales.MISIONESSEC[f].GetComponent<MISIONSECUNDARIA>().idMISIONSECUNDARIA == micarta.idCARTA)
                {
                    Debug.Log("NO aceptas mision secundaria porque YA existe");
                    return;

                }
            }
        }

        Debug.Log("aceptas mision secundaria porque no existe");

        misionaceptada = true;


        moduloscomunes.PlaySoundAccept();




        //ACTUALIZA POPUP NEW QUEST
        VariablesGlobales.NOMBREnuevamision = micarta.remitente + ": " + micarta.NPCitemaentregar.name + "x" + micarta.NPCNUMERODEITEMS;
        // Popup title has the form "sender: itemnamexcount", built from the letter's sender, item
        // and count.
        VariablesGlobales.VENTANANEWQUEST.GetComponent<Devdog.General.UI.UIWindow>().Show();

        // Takes the first free slot of MISIONESSEC. If all MAXIMOMISIONESSECUNDARIAS slots are
        // taken, the loop ends without creating a mission, after the sound and popup have already
        // run.
        for (int i = 0; i < VariablesGlobales.MAXIMOMISIONESSECUNDARIAS; i++)
        {

            Debug.Log("mision secundaria indice " + i + ": " + VariablesGlobales.MISIONESSEC[i]);

            if (VariablesGlobales.MISIONESSEC[i] == null)
            {
                NPC npcremitente;
                npcremitente = moduloscomunes.DevuelveNPCpornombre(micarta.remitente);

                // The slot index i goes to the NPC here and into indiceMATRIZ below, so both refer
                // to the same array entry.
                npcremitente.ActivarMision(micarta.NPCRECOMPENSA, micarta.NPCitemaentregar, micarta.NPCNUMERODEITEMS, i);


                // Instantiates the QuestSecondary prefab from Resources, and its MISIONSECUNDARIA
                // component is then filled field by field.
                VariablesGlobales.MISIONESSEC[i] = Instantiate(Resources.Load("QuestSecondary")) as GameObject;

                //IDENTIFICADOR NO REPETIDO QUE CONCIERNE AL NPC
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().idMISIONSECUNDARIA = micarta.idCARTA;

                string textomision;


                // A value of -1 means there is no dedicated mission text. In that case the
                // letter's own texts, set when ReflejaInfoCartaenMenu displayed it, are copied
                // instead.
                if (micarta.idTextoMisionSecundaria != -1)
                {

                    textomision = VariablesGlobales.TEXT[micarta.idTextoMisionSecundaria];
                    Debug.Log("texto mision secundaria: " + textomision);

                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCTEXTOMISION1linea = textomision;

                    string nombreitem = "";

                    if (micarta.NPCitemaentregar != null)
                    {
                        nombreitem = micarta.NPCitemaentregar.name;
                        Debug.Log("itementrega carta: " + nombreitem);
                    }

                    string lineadetexto;
                    // Replaces tags with sender, count, item name, reward and days allowed. The
                    // item name is empty when the letter names no item.
                    lineadetexto = moduloscomunes.SustituyeEtiquetasTextoCarta(textomision,
                                                                      micarta.remitente,
                                                                      micarta.NPCNUMERODEITEMS,
                                                                      nombreitem,
                                                                      micarta.NPCRECOMPENSA,
                                                                      micarta.NPCDIASDEPLAZO);

                    Debug.Log("texto 2 mision secundaria: " + textomision);

                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCTEXTOMISION = lineadetexto;

                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().IDTextoMisionSecundaria = micarta.idTextoCarta;
                }
                else
                {
                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCTEXTOMISION = micarta.textocarta;

                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCTEXTOMISION1linea = micarta.textocarta1linea;
                }




                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCOBJETO = npcremitente.NPCobjecto;
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCIMAGEN = null;

                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCNOMBRE = micarta.remitente;

                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCitemaentregar = micarta.NPCitemaentregar;
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCNUMERODEITEMS = micarta.NPCNUMERODEITEMS;
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCNUMERODEITEMSENTREGADOS = 0;

                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCRECOMPENSA = micarta.NPCRECOMPENSA;
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCCREAAFINIDAD = micarta.NPCCREAAFINIDAD;


                // Deadline as an absolute game day: on day 12 with 3 days allowed, the limit is
                // day 15.
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCDIALIMITE = VariablesGlobales.DIAGAME + micarta.NPCDIASDEPLAZO;

                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().indiceMATRIZ = i;

                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().IDitemregaloalcumplirmision = micarta.IDitemregaloalcumplirmision;
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().cantidaditemregaloalcumplirmision = micarta.cantidaditemregaloalcumplirmision;
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().IDdialogoalcumplirmisionsecundaria = micarta.IDdialogoalcumplirmisionsecundaria;
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().IDTextoMisionSecundaria = micarta.idTextoCarta;

                Debug.Log("idTextoMisionSecundaria: " + micarta.idTextoMisionSecundaria);

                // Adds a button for the new mission to the quest window once every field is set.
                VariablesGlobales.VENTANAQUEST.GetComponent<ActualizaMenuQuestWindow>().InsertaBotonMisionSecundariaenMenuQuest(VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>());
                Debug.Log("completa proceso de creación de nueva misión secundaria");
                Debug.Log("id: " + VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().idMISIONSECUNDARIA);
                // Returns after the first free slot, so each call creates at most one mission.
                return;
            }
        }

    }


    public void AceptarMisionCarta()
    {
        // Activates the main quest whose id ReflejaInfoCartaenMenu stored in
        // VariablesGlobales.idquestcarta. Ids are 1-based, so id 1 maps to quests[0], and the id
        // is expected to lie between 1 and the number of quests.
        Debug.Log("Intenta asignar quest id " + QuestManager.instance.quests[VariablesGlobales.idquestcarta - 1].ID);

        QuestManager.instance.quests[VariablesGlobales.idquestcarta - 1].Activate(true);

        Debug.Log("asigna quest id " + QuestManager.instance.quests[VariablesGlobales.idquestcarta - 1].ID);

        misionaceptada = true;
    }

    /// <summary>
    /// Shows the letter at the given CARTAS index and applies its first-read effects, gifts and
    /// mission offers.
    /// </summary>
    public void ReflejaInfoCartaenMenu(int indicematriz)
    {
        // Resets texts, buttons and gift slots first, so each branch below only turns on what this
        // letter needs.
        ActualizaDatosTextParaCarta();
        indicecartaactual = indicematriz;

        Carta cartaactiva = VariablesGlobales.CARTAS[indicematriz].GetComponent<Carta>();

        string iniciodia = moduloscomunes.DevuelveDiadelaSemana(VariablesGlobales.DIASEMANAGAME);
        string nombreestac = moduloscomunes.DevuelveEstacion();
        diatext.text = iniciodia + " - " + cartaactiva.diarecepcion;
        estacionany.text = nombreestac + " - " + VariablesGlobales.TEXT[26] + ": " + cartaactiva.yearcarta;

        //(NUEVO) GESTIONA LA ENTRADA Y SALIDA DE LOS NPCS EN EL MAP

        if (!cartaactiva.LEIDA)
        {
            // This runs only for an unread letter from a found NPC, and MOSTRADA makes it happen
            // once. The sender gets 10 affinity points and, if hidden, appears for half a second.
            NPC npcremitente = moduloscomunes.DevuelveNPCpornombre(cartaactiva.remitente);

            if (npcremitente != null)
            {
                if (!cartaactiva.MOSTRADA)
                {
                    //LA HACE SALIR
                    if (npcremitente.gameObject.activeInHierarchy == false)
                    {


                        npcremitente.gameObject.SetActive(true);
                        StartCoroutine(OcultaNPC(npcremitente));
                    }

                    //ACTUALIZA +10 PUNTOS DE AFINIDAD
                    npcremitente.SumaPuntosdeAfinidad(10.0f);
                    Debug.Log("+10 puntos de afinidad con " + npcremitente);
                    cartaactiva.MOSTRADA = true;
                }


            }
        }

        // The letter is marked read before gifts are handled, and the gift branch below can set it
        // back to false.
        cartaactiva.LEIDA = true;

        int idtext;
        idtext = cartaactiva.idTextoCarta;
        
        lineas = VariablesGlobales.TEXT[idtext];

        // Both the raw text and the tag-substituted text are stored on the letter.
        // AceptarMisionSecundariaCarta falls back to them when no mission text id is set.
        cartaactiva.textocarta1linea = lineas;

        string nombreitem;
        nombreitem = "";
        if (cartaactiva.NPCitemaentregar != null)
            nombreitem = cartaactiva.NPCitemaentregar.name;

        //caja misteriosa
        if (idtext == 515)
        {
            // For this text id the item name comes from VariablesGlobales.OBJETOPERDIDO instead of
            // the letter's item.
            nombreitem = VariablesGlobales.OBJETOPERDIDO;

            Debug.Log("texto para carta " + nombreitem);
        }
        string lineadetexto;
        lineadetexto = moduloscomunes.SustituyeEtiquetasTextoCarta(lineas,
                                                              cartaactiva.remitente,
                                                              cartaactiva.NPCNUMERODEITEMS,
                                                              nombreitem,
                                                              cartaactiva.NPCRECOMPENSA,
                                                              cartaactiva.NPCDIASDEPLAZO);

        moduloscomunes.Escribe(cartatexto, lineadetexto, texttamany);

        cartaactiva.textocarta = lineadetexto;

        // Gift slots are refilled on every read until TakeAll marks the items collected. Gifts 2
        // to 4 are only considered when gift 1 has an id above 0.
        if (!cartaactiva.itemsrecogidos)
        {

            //CARTA CON VALOR
            if (cartaactiva.iditemregalo1 > 0)
            {
                inventariocarta.SetActive(true);

                if (coleccioncarta == null)
                {
                    coleccioncarta = gameObject.GetComponent<ItemCollectionBase>();
                }

                //Añadir los items

                coleccioncarta.Clear(true);


                Debug.Log("coleccion carta vaciada: " + coleccioncarta);

                // Clearing first keeps gifts from another letter or an earlier read from piling up
                // in the slots.
                coleccioncarta.AddItembyID(coleccioncarta, (uint)cartaactiva.iditemregalo1, (uint)cartaactiva.cantidadregalo1);

                Debug.Log("añadido regalo1");

                if (cartaactiva.iditemregalo2 > 0)
                {
                    coleccioncarta.AddItembyID(coleccioncarta, (uint)cartaactiva.iditemregalo2, (uint)cartaactiva.cantidadregalo2);

                    Debug.Log("añadido regalo2");
                }

                if (cartaactiva.iditemregalo3 > 0)
                {
                    coleccioncarta.AddItembyID(coleccioncarta, (uint)cartaactiva.iditemregalo3, (uint)cartaactiva.cantidadregalo3);

                    Debug.Log("añadido regalo3");
                }
                if (cartaactiva.iditemregalo4 > 0)
                {
                    coleccioncarta.AddItembyID(coleccioncarta, (uint)cartaactiva.iditemregalo4, (uint)cartaactiva.cantidadregalo4);

                    Debug.Log("añadido regalo4");
                }
                //DESMARCAR FLAG LEIDA PARA QUE GENERE NUEVAMENTE RECOMPENSA AL CREAR EL PLAN
                cartaactiva.LEIDA = false;
            }
            else
            {
                inventariocarta.SetActive(false);
            }
        }
        else
        {
            inventariocarta.SetActive(false);
        }

        //BOTON ACEPTAR MISION SI EL TEXTO LEIDO TIENE MISION ASOCIADA


        if (cartaactiva.idquestqueactiva > 0)
        {
            // A quest id above 0 marks a mission day. The id is stored globally for
            // AceptarMisionCarta, which runs right away for auto-acceptable letters and otherwise
            // waits for the accept button.
            DIADEMISION = true;
            VariablesGlobales.idquestcarta = cartaactiva.idquestqueactiva;

            //AUTO-ACEPTAR MISION SI LA CARTA ES AUTOACEPTABLE
            if(cartaactiva.misionautoaceptable)
            {
                AceptarMisionCarta();
            }
            else
            {
                botonaceptarmision.SetActive(true);

            }
        }
        else
        {
            DIADEMISION = false;
        }


        //BOTON ACEPTAR MISION SECUNDARIA (AUTOMATICO O A TRAVES DE CARTA)
        if (cartaactiva.creamisionsecundaria)
        {
            // misionautoaceptable also governs secondary missions. After auto-accepting,
            // creamisionsecundaria is cleared so that reading the letter again does not try to
            // create the mission again.
            if (!cartaactiva.misionautoaceptable)
            {
                botonaceptarmisionsecundaria.SetActive(true);
            }
            else
            {
                AceptarMisionSecundariaCarta(cartaactiva);
                cartaactiva.creamisionsecundaria = false;
            }
        }
    }

    /// <summary>
    /// Hides the NPC again half a second after ReflejaInfoCartaenMenu switched it on.
    /// </summary>
    IEnumerator OcultaNPC(NPC npcremitente)
    {
        yield return new WaitForSeconds(0.5f);
        npcremitente.gameObject.SetActive(false);
    }

    /// <summary>
    /// Rebuilds the letter list. With a controller the close button is selected first, so it keeps
    /// focus when no letter exists, and each entry added later takes focus in turn.
    /// </summary>
    public void ActualizaListadoCartas()
    {
        if (VariablesGlobales.CONTROLLERACTIVADO)
        {
            UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(botonclose);
        }


        CleanCartaINFO();

        ActualizaDatosTextParaCarta();

        CreaListadoCartas();


    }

    /// <summary>
    /// Passes each non-null slot with its index, so each envelope points back into
    /// VariablesGlobales.CARTAS. Each new entry is moved to the top, so higher indices end up above
    /// lower ones and the last focused entry is the top one.
    /// </summary>
    void CreaListadoCartas()
    {

        //(NUEVO) USA ARRAY CARTAS

        for (int ER = 0; ER < VariablesGlobales.MAXIMOCARTAS; ER++)
        {
            if (VariablesGlobales.CARTAS[ER] != null)
            {
                AddCartaINFO(VariablesGlobales.CARTAS[ER], ER);
            }

        }

    }




    /// <summary>
    /// Destroys every entry in the list container. Unity destroys objects at the end of the frame,
    /// so the old children still exist while the list is rebuilt in the same call.
    /// </summary>
    public void CleanCartaINFO()
    {
        foreach (Transform child in containercarta.transform)
        {
            GameObject.Destroy(child.gameObject);
        }
    }


    //crea el registro de carta en el menú de carta (en carta en tablon / panel de carta sola)
    public virtual void AddCartaINFO(GameObject CARTA, int indicematriz)
    {
        // Creates one envelope entry for a letter. Any placeholder sender is resolved into a real
        // NPC first, and the entry is positioned, focused and scrolled to match the list state.
        Debug.Log("crea registro CARTA en menu CARTA " + CARTA.name);

        // ANTES DE CREAR LA CARTA SI EL "SLIDER" (SCROLLBAR VERTICAL) SE ENCUENTRA AL 100% ES EL ULTIMO ELEMENTO
        // (EL QUE HA LLEGADO DE LA BUSQUEDA)
        //POR TANTO SI ESTÁ AL 100% SE HA DE REPOSICONAR DE NUEVO PARA QUE MUESTRE EL ULTIMO ELEMENTO
        bool reposiciona = false;
        // A vertical scrollbar value near 0 means the list is at its bottom. It is checked before
        // the new entry changes the content size.
        if ((scrollRectcarta != null) && (scrollRectcarta.verticalScrollbar != null) && (scrollRectcarta.verticalScrollbar.value < 0.05f))
        {
            reposiciona = true;

        }

        // crea la pieza en el panel de CARTAS
        GameObject CARTAInfo = Instantiate(CartaPrefab) as GameObject;
        CARTAInfo.transform.SetParent(containercarta);

        // Sibling index 0 puts the new envelope first in the container.
        CARTAInfo.transform.SetSiblingIndex(0);

        CARTAInfo.transform.localPosition = Vector3.zero;
        CARTAInfo.transform.localRotation = Quaternion.identity;
        CARTAInfo.transform.localScale = Vector3.one;


        //RESET POSITION
        RectTransform pos = GetComponent<RectTransform>();
        // This is the RectTransform of this component's own GameObject, not the new entry's, and
        // it is moved to (0, 30).
        if (pos != null)
        {
            pos.anchoredPosition = new Vector2(0.0f, 30.0f);
        }

        if (VariablesGlobales.CONTROLLERACTIVADO)
        {
            UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(CARTAInfo);
        }

        // Scrolls back to the bottom only if the list was there before the insert.
        if (reposiciona)
            scrollRectcarta.verticalNormalizedPosition = 0;

        CARTA.GetComponent<Carta>();




        // For each placeholder sender, a branch picks a random known NPC and replaces remitente
        // with its name, so a letter is filled in only the first time it reaches this method.
        if (CARTA.GetComponent<Carta>().remitente == "-")
        {
            // Random.Range with int bounds excludes the upper bound, giving text ids 175 to 184.
            CARTA.GetComponent<Carta>().idTextoCarta = UnityEngine.Random.Range(175, 185);


            GameObject npcaleatorio;


            npcaleatorio = moduloscomunes.DevuelveNPCAleatorioConocidoParaMision(VariablesGlobales.AFINIDADMINIMAcartasinregalo);

            CARTA.GetComponent<Carta>().remitente = npcaleatorio.GetComponent<NPC>().nombre;
        }

        if (CARTA.GetComponent<Carta>().remitente == "regalo")
        {
            // Text ids 185 to 194, and the gift count below is 1 or 2.
            CARTA.GetComponent<Carta>().idTextoCarta = UnityEngine.Random.Range(185, 195);


            GameObject npcaleatorio;


            npcaleatorio = moduloscomunes.DevuelveNPCAleatorioConocidoParaMision(VariablesGlobales.AFINIDADMINIMAcartaconregalo);

            CARTA.GetComponent<Carta>().remitente = npcaleatorio.GetComponent<NPC>().nombre;

            int itemregalonpc;

            itemregalonpc = moduloscomunes.DevuelveRegaloAleatorioNPC();



            CARTA.GetComponent<Carta>().iditemregalo1 = itemregalonpc;


            CARTA.GetComponent<Carta>().cantidadregalo1 = UnityEngine.Random.Range(1, 3);

            Debug.Log("crea caja con regalo id " + itemregalonpc + " de " + npcaleatorio.GetComponent<NPC>().nombre);
        }

        if (CARTA.GetComponent<Carta>().remitente == "misionsecundaria")
        {
            Debug.Log("llega a creacion de mision secundaria a traves del buzon");

            // Text ids 195 to 201, and the NPC lookup below passes true as an extra argument.
            CARTA.GetComponent<Carta>().idTextoCarta = UnityEngine.Random.Range(195, 202);


            GameObject npcaleatorio;


            npcaleatorio = moduloscomunes.DevuelveNPCAleatorioConocidoParaMision(VariablesGlobales.AFINIDADMINIMAcartaconregalo, true);

            CARTA.GetComponent<Carta>().remitente = npcaleatorio.GetComponent<NPC>().nombre;

            int max;
            max = GameObject.Find("LevelControl").GetComponent<moduloscomunes>().itemsrecompensatablon.Length;
            // The loop stops at index n, so it picks itemsrecompensatablon[n], where n is between
            // 0 and max - 1.
            int n = UnityEngine.Random.Range(0, max);

            int c;
            c = 0;

            for (int i = 0; i < max; ++i)
            {
                if (c == n)
                {
                    CARTA.GetComponent<Carta>().NPCitemaentregar = GameObject.Find("LevelControl").GetComponent<moduloscomunes>().itemsrecompensatablon[i];
                    Debug.Log("item a entregar: " + CARTA.GetComponent<Carta>().NPCitemaentregar.name);
                    break;
                }

                ++c;

            }

            CARTA.GetComponent<Carta>().NPCNUMERODEITEMS = moduloscomunes.RandomStepINT(UnityEngine.Random.Range(10, 20), 5.0f);
            // The reward is four times the count times the item's sell price: 15 items at a sell
            // price of 3 give 180.
            CARTA.GetComponent<Carta>().NPCRECOMPENSA = 4 * CARTA.GetComponent<Carta>().NPCNUMERODEITEMS * (int)CARTA.GetComponent<Carta>().NPCitemaentregar.sellPrice.amount;

            //ENTRE 3 Y 4 DIAS DE PLAZO
            CARTA.GetComponent<Carta>().NPCDIASDEPLAZO = UnityEngine.Random.Range(3, 5);

            Debug.Log("Hoy es día: " + VariablesGlobales.DIAGAME);
            Debug.Log("Lo has de completar en " + CARTA.GetComponent<Carta>().NPCDIASDEPLAZO + " días");

        }




        // The envelope gets the final sender, read flag, array index and look, after any
        // placeholder filling above.
        CARTAInfo.GetComponent<CartaSobre>().ActualizaSobreCarta(CARTA.GetComponent<Carta>().remitente, CARTA.GetComponent<Carta>().LEIDA, indicematriz, CARTA.GetComponent<Carta>().colorsobre, CARTA.GetComponent<Carta>().esunSOBRE, CARTA.GetComponent<Carta>().esunaCAJA);
    }



}
