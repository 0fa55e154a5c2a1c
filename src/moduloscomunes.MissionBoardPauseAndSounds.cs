/*
 * Generates, describes and accepts a randomly built mission-board request, and also handles
 * pausing, cursor hiding and showing, photo mode, item-pickup messages, one-shot sound effects and
 * resetting of global game state. All shared data lives in static fields of VariablesGlobales, so
 * these static methods talk to each other only through those globals. For the board,
 * ActualizaTablondeMisiones fills the NPC* globals, CreaTextoMisionTablon turns them into
 * TEXTOMISIONTABLON, and AceptarMisionTablon copies both into a free secondary-mission slot, so
 * they must run in that order. Static methods start coroutines through the moduloscomunes
 * component found on THISMODULOSCOMUNES. Most sounds come from Resources prefabs that are
 * instantiated and destroyed after a fixed number of seconds.
 */
using UnityEngine;
using Devdog.QuestSystemPro;
using UnityEngine.SceneManagement;
using System.Collections;
using Devdog.InventoryPro;
using EasyBuildSystem.Features.Scripts.Core.Base.Builder;
using EasyBuildSystem.Features.Scripts.Core.Base.Builder.Manager;
using EasyBuildSystem.Features.Scripts.Core.Base.Structurer.Manager;
using Devdog.Ecosystem;
using Devdog.Ecosystem.Demos;
using EasyBuildSystem.Features.Scripts.Core.Base.Builder.Handler;
using Devdog.General.UI;



public partial class moduloscomunes : MonoBehaviour
{

    /// <summary>
    /// Turns the pending board offer into a live secondary mission in the first null slot of
    /// MISIONESSEC. The marker is hidden, the accept sound plays, the board is updated and the
    /// new-quest window opens before the slot search. So if all MAXIMOMISIONESSECUNDARIAS slots are
    /// taken, those effects still happen but no mission is created.
    /// </summary>
    public static void AceptarMisionTablon()
    {
        OcultaInterroganteTablonMisiones();
        PlaySoundAccept();

        VariablesGlobales.TABLONDEMISIONES.GetComponent<ActualizaTablonMisiones>().TablonActivaMision();//esconde flecha quest en tablon
        // Builds the short title from NPC name, item object name and count; for example, name N,
        // item W and 15 items gives "N: Wx15".
        VariablesGlobales.NOMBREnuevamision = VariablesGlobales.NPCNOMBRE + ": " + VariablesGlobales.NPCitemaentregar.name + "x" + VariablesGlobales.NPCNUMERODEITEMS;
        VariablesGlobales.VENTANANEWQUEST.GetComponent<UIWindow>().Show();

        for (int a = 0; a < VariablesGlobales.MAXIMOMISIONESSECUNDARIAS; a++)
        {
            Debug.Log("mision secundaria indice " + a + ": " + VariablesGlobales.MISIONESSEC[a]);
            if (VariablesGlobales.MISIONESSEC[a] == null)
            {
                VariablesGlobales.MISIONESSEC[a] = Instantiate(Resources.Load("QuestSecondary")) as GameObject;
                // Every mission created from the board gets the same fixed id, 99999.
                VariablesGlobales.MISIONESSEC[a].GetComponent<MISIONSECUNDARIA>().idMISIONSECUNDARIA = 99999;
                VariablesGlobales.MISIONESSEC[a].GetComponent<MISIONSECUNDARIA>().NPCTEXTOMISION = VariablesGlobales.TEXTOMISIONTABLON;
                VariablesGlobales.MISIONESSEC[a].GetComponent<MISIONSECUNDARIA>().NPCTEXTOMISION1linea = VariablesGlobales.TEXTOMISIONTABLON1linea;
                VariablesGlobales.MISIONESSEC[a].GetComponent<MISIONSECUNDARIA>().NPCOBJETO = VariablesGlobales.NPCOBJETO;
                // Board missions carry no NPC image, even though ActualizaTablondeMisiones stores
                // one in NPCIMAGEN.
                VariablesGlobales.MISIONESSEC[a].GetComponent<MISIONSECUNDARIA>().NPCIMAGEN = null;
                VariablesGlobales.MISIONESSEC[a].GetComponent<MISIONSECUNDARIA>().NPCNOMBRE = VariablesGlobales.NPCNOMBRE;
                VariablesGlobales.MISIONESSEC[a].GetComponent<MISIONSECUNDARIA>().NPCitemaentregar = VariablesGlobales.NPCitemaentregar;
                VariablesGlobales.MISIONESSEC[a].GetComponent<MISIONSECUNDARIA>().NPCNUMERODEITEMS = VariablesGlobales.NPCNUMERODEITEMS;
                // Delivery progress starts from zero for each new mission.
                VariablesGlobales.MISIONESSEC[a].GetComponent<MISIONSECUNDARIA>().NPCNUMERODEITEMSENTREGADOS = 0;
                VariablesGlobales.MISIONESSEC[a].GetComponent<MISIONSECUNDARIA>().NPCRECOMPENSA = VariablesGlobales.NPCRECOMPENSA;
                VariablesGlobales.MISIONESSEC[a].GetComponent<MISIONSECUNDARIA>().NPCCREAAFINIDAD = VariablesGlobales.NPCCREAAFINIDAD;
                VariablesGlobales.MISIONESSEC[a].GetComponent<MISIONSECUNDARIA>().NPCDIALIMITE = VariablesGlobales.NPCDIALIMITE;
                // Stores the slot index so the mission object knows which MISIONESSEC entry holds
                // it.
                VariablesGlobales.MISIONESSEC[a].GetComponent<MISIONSECUNDARIA>().indiceMATRIZ = a;

              
                VariablesGlobales.VENTANAQUEST.GetComponent<ActualizaMenuQuestWindow>().InsertaBotonMisionSecundariaenMenuQuest(VariablesGlobales.MISIONESSEC[a].GetComponent<MISIONSECUNDARIA>());
                Debug.Log("completa proceso de creación de nueva misión secundaria");

                Debug.Log("id: " + VariablesGlobales.MISIONESSEC[a].GetComponent<MISIONSECUNDARIA>().idMISIONSECUNDARIA);


                // The NPC receives the same slot index a, which ties its active mission to this
                // entry of MISIONESSEC.
                VariablesGlobales.NPCOBJETO.GetComponent<NPC>().ActivarMision(VariablesGlobales.NPCRECOMPENSA, VariablesGlobales.NPCitemaentregar,VariablesGlobales.NPCNUMERODEITEMS, a);

                // Returning here means one acceptance fills exactly one slot, the lowest free
                // index.
                return;

                
            }
        }
    }

    /// <summary>
    /// Builds the board description from the NPC* globals and entries of the TEXT table, most of
    /// them trimmed of their last character by QuitaUltimoCaracter. It needs NPCitemaentregar to be
    /// set and to have a non-empty name, so ActualizaTablondeMisiones must have picked an item
    /// first.
    /// </summary>
    public static void CreaTextoMisionTablon()
    {
        string saltoDeLinea = "\n";
        string espacio = " ";
        string n = VariablesGlobales.NPCNUMERODEITEMS.ToString();
        string item = VariablesGlobales.NPCitemaentregar.name.ToString();
        int longitud = VariablesGlobales.NPCitemaentregar.name.Length;
        // Drops the final character of the item name, so "Carrots" becomes "Carrot". A name of
        // length 0 would make Substring throw.
        item = item.Substring(0, longitud - 1);

        Debug.Log("item recompensa tablon: " + item);
        string autornoticia = "(" + VariablesGlobales.NPCNOMBRE + ")";

        // Reward line: the coin amount followed by two trimmed TEXT entries, each separated by a
        // space.
        string recompensa = VariablesGlobales.NPCRECOMPENSA.ToString() + espacio + QuitaUltimoCaracter(VariablesGlobales.TEXT[118]) + espacio + QuitaUltimoCaracter(VariablesGlobales.TEXT[134]);
        // TEXT[136] is used whole here, unlike the other entries, which are trimmed.
        string limite = VariablesGlobales.NPCDIALIMITE + espacio + VariablesGlobales.TEXT[136];
        string mostrardialogomision = "";
        string dialogov0 = "";
        string dialogov1 = "";
        string dialogov2 = "";
               
        // NPCTEXTOMISION is drawn from 0 to 6 in ActualizaTablondeMisiones; any other value leaves
        // the opening phrase empty.
        switch (VariablesGlobales.NPCTEXTOMISION)
        {
            case 0: mostrardialogomision = QuitaUltimoCaracter(VariablesGlobales.TEXT[132]); break;
            case 1: mostrardialogomision = QuitaUltimoCaracter(VariablesGlobales.TEXT[158]); break;
            case 2: mostrardialogomision = QuitaUltimoCaracter(VariablesGlobales.TEXT[159]); break;
            case 3: mostrardialogomision = QuitaUltimoCaracter(VariablesGlobales.TEXT[160]); break;
            case 4: mostrardialogomision = QuitaUltimoCaracter(VariablesGlobales.TEXT[161]); break;
            case 5: mostrardialogomision = QuitaUltimoCaracter(VariablesGlobales.TEXT[162]); break;
            case 6: mostrardialogomision = QuitaUltimoCaracter(VariablesGlobales.TEXT[163]); break;
            default: break;
        }
        dialogov0 = QuitaUltimoCaracter(VariablesGlobales.TEXT[133]);
        dialogov2 = "";
        // The affinity line is added only when NPCCREAAFINIDAD is set. Otherwise dialogov2 stays
        // empty and the text has two consecutive line breaks between reward and deadline.
        if (VariablesGlobales.NPCCREAAFINIDAD)
        {
            dialogov1 = QuitaUltimoCaracter(VariablesGlobales.TEXT[135]);
            dialogov2 = saltoDeLinea + VariablesGlobales.NPCNOMBRE + " " + dialogov1;
        }

        // Layout: opening phrase, count, connector, item, blank line, reward, optional affinity
        // line, deadline. For example, 15 worms due on day 13 reads "<opening> 15 <connector>
        // worm", a blank line, then the reward, then "13 <TEXT[136]>".
        VariablesGlobales.TEXTOMISIONTABLON = mostrardialogomision + " " + n + " " + dialogov0 + " " + item + saltoDeLinea + saltoDeLinea + recompensa +saltoDeLinea+ dialogov2 + saltoDeLinea + limite;
        VariablesGlobales.TEXTOMISIONTABLON1linea = mostrardialogomision + " " + n + " " + dialogov0 + " " + item + saltoDeLinea + saltoDeLinea + recompensa + saltoDeLinea + dialogov2 + saltoDeLinea + limite;
        // The one-line variant is the same text with each newline replaced by the two characters
        // backslash and n, so "a\nb" becomes "a\\nb" and the whole text fits on one line.
        VariablesGlobales.TEXTOMISIONTABLON1linea = VariablesGlobales.TEXTOMISIONTABLON1linea.Replace("\n", "\\n");
        Debug.Log("VariablesGlobales.TEXTOMISIONTABLON1linea: " + VariablesGlobales.TEXTOMISIONTABLON1linea);
    }

    /// <summary>
    /// Returns the text without its last character, so "abc" becomes "ab". An empty string makes
    /// Substring(0, -1) throw ArgumentOutOfRangeException, and null throws NullReferenceException.
    /// </summary>
    public static string QuitaUltimoCaracter(string  texto)
    {
        string nuevostring;
       nuevostring = texto.Substring(0, texto.Length - 1);
        return nuevostring;
    }

    

    /// <summary>
    /// Rolls a new board offer: dialogue variant, a known NPC, the item and quantity, the reward
    /// and the deadline day, all written into globals. It shows the board marker only when an NPC
    /// was found; otherwise it plays the failure sound and leaves the item globals unchanged.
    /// </summary>
    public static void ActualizaTablondeMisiones()
    {
        Debug.Log("llega a tablon");

        // Random.Range with int arguments excludes the upper bound, so the result is 0 to 6,
        // matching the seven cases in CreaTextoMisionTablon.
        VariablesGlobales.NPCTEXTOMISION = Random.Range(0, 7);//elige diálogo de NPC de 0 a 6 de manera aleatoria;
        Debug.Log("dialogo 0 a 6 tipo: " + VariablesGlobales.NPCTEXTOMISION);
        // A null result means no suitable known NPC, which takes the else branch below.
        VariablesGlobales.NPCOBJETO = DevuelveNPCAleatorioConocidoParaMision(0,true);

        //DETERMINA QUE ENTREGAR Y CUANTO
        if (VariablesGlobales.NPCOBJETO != null)
        {
            VariablesGlobales.NPCIMAGEN = VariablesGlobales.NPCOBJETO.GetComponent<NPC>().imagen;
            VariablesGlobales.NPCNOMBRE = VariablesGlobales.NPCOBJETO.GetComponent<NPC>().nombre;
            Debug.Log("NPC escogido: " + VariablesGlobales.NPCNOMBRE);

            // alea is the length of the first dimension of itemsrecompensatablon on the shared
            // moduloscomunes component.
            int alea = THISMODULOSCOMUNES.GetComponent<moduloscomunes>().itemsrecompensatablon.GetLength(0);
           
            // The loop advances f together with i, so it stops at index aleaitem; with 4 items and
            // aleaitem 2 it picks entry 2. With an empty array, nothing is picked and
            // NPCitemaentregar keeps its previous value.
            int aleaitem = Random.Range(0, alea);
            int f = 0;
            for (int i = 0; i < alea; i++)
            {
                if (f == aleaitem)
                {
                    VariablesGlobales.NPCitemaentregar = THISMODULOSCOMUNES.GetComponent<moduloscomunes>().itemsrecompensatablon[i];
                    Debug.Log("item a entregar: " + VariablesGlobales.NPCitemaentregar.name);
                    break;
                }
                f++;
            }

            VariablesGlobales.NPCNUMERODEITEMSENTREGADOS = 0;
            // The raw quantity is 10 to 19 before RandomStepINT applies its step of 5.
            VariablesGlobales.NPCNUMERODEITEMS = RandomStepINT(Random.Range(10, 20), 5f);
            Debug.Log("cantidad items a entregar: " + VariablesGlobales.NPCNUMERODEITEMS);

          
            // The cast truncates the sell price before multiplying, so 15 items at a price of 3.7
            // give 2 × 15 × 3 = 90.
            VariablesGlobales.NPCRECOMPENSA = 2 * VariablesGlobales.NPCNUMERODEITEMS * (int)VariablesGlobales.NPCitemaentregar.sellPrice.amount;
            Debug.Log("precio item: " + (int)VariablesGlobales.NPCitemaentregar.sellPrice.amount);
            Debug.Log("recompensa total: " + VariablesGlobales.NPCRECOMPENSA);

            // Random.Range(3, 5) yields 3 or 4, so on day 10 the deadline is day 13 or 14.
            VariablesGlobales.NPCDIALIMITE = VariablesGlobales.DIAGAME + Random.Range(3, 5);//tiene entre tres y cuatro días tras aceptar misión
            Debug.Log("Hoy es día: " + VariablesGlobales.DIAGAME);
            Debug.Log("Lo has de completar en día: " + VariablesGlobales.NPCDIALIMITE);

            int a = Random.Range(0, 2);




                VariablesGlobales.NPCCREAAFINIDAD = true;//Crea sí o sí afinidad en misiones para seguir ganando Hacha de plata...antes se obligaba a cumplir el mandato de ampliación de granja contigua por parte del misterioso jugador.
          

            // The marker is shown only on success, which signals that a new offer is waiting on
            // the board.
            MuestraInterroganteTablonMisiones();


        }
        else
        {
            PlaySoundFailed();
            Debug.Log("no tienes ningún NPC conocido");
        }
    }

    

    /// <summary>
    /// Remembers the shop the player opened so CierraMenuBuydeTiendaAbierta can close its buy menu
    /// later. Passing null throws when the log reads objeto.name.
    /// </summary>
    public static void EstableceTiendaAbiertaActual(GameObject objeto)
    {
        VariablesGlobales.TIENDAABIERTA = objeto;
        Debug.Log("Actualiza tienda abierta: " + objeto.name);
    }
    /// <summary>
    /// Does nothing when no shop has been recorded; otherwise the recorded object must carry an
    /// ActualizaVendorTrigger.
    /// </summary>
    public static void CierraMenuBuydeTiendaAbierta()
    {
        if (VariablesGlobales.TIENDAABIERTA != null)
        {
            Debug.Log("cierra menu de tienda " + VariablesGlobales.TIENDAABIERTA);
            VariablesGlobales.TIENDAABIERTA.GetComponent<ActualizaVendorTrigger>().OcultaBuyTriggerObject();
        }
    }
    /// <summary>
    /// Acts only while the book window is active; it hides the window, hides the cursor again and
    /// restores the interface.
    /// </summary>
    public static void CierraVentanaBook()
    {
        if (VariablesGlobales.VENTANABOOK.activeInHierarchy)
        {
            Debug.Log("cierra ventanabook");
            VariablesGlobales.VENTANABOOK.SetActive(false);
            OcultaCursor(true);
            MuestraInterface();
        }

    }

    /// <summary>
    /// Records in cursoractivado whether the cursor was already visible before pausing, so
    /// ResumeGame can restore it. Setting timeScale to 0 also freezes WaitForSeconds, so delayed
    /// coroutines stall until resume.
    /// </summary>
    public static void PauseGame()
    {
        Debug.Log("Llega a PauseGame");
        if (VariablesGlobales.CURSOROCULTO == false)
        {
            cursoractivado = true;
            Debug.Log("el cursor estaba ya activado por otra ventana");
        }
        else
        {
            cursoractivado = false;
        }

        DetienealPersonaje();
        Time.timeScale = 0f;
        VariablesGlobales.PAUSAACTIVADA = true;
    }

    /// <summary>
    /// Does nothing if there is no protagonist.
    /// </summary>
    public static void DetienealPersonaje()//protagonista
    {
        if (VariablesGlobales.protagonista != null)
        {
            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().DetienealPersonaje();
        }
    }

    /// <summary>
    /// Time is restored before any coroutine starts, because their WaitForSeconds would otherwise
    /// never finish. With activaelcursor false, the cursor is hidden after 0.25 s regardless of its
    /// state before the pause. Otherwise it is shown after 0.1 s only if it was visible when
    /// PauseGame ran, and the flag is cleared. In every other case the cursor is left as it is.
    /// </summary>
    public static void ResumeGame(bool activaelcursor = true)
    {
        Time.timeScale = 1f;
        VariablesGlobales.PAUSAACTIVADA = false;
        if (!activaelcursor)
        {
            THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(OcultaCursorRetardo());
        }
        else if (cursoractivado == true)
        {
            cursoractivado = false;
            if (activaelcursor)
            {
                THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(MuestraCursorRetardo());
            }

        }

    }

  

    /// <summary>
    /// Toggles photo mode and with it the camera's wall-clip protection: entering photo mode turns
    /// protection off, and leaving turns it back on.
    /// </summary>
    public static void ActivaDesactivaModoFOTO()
    {
        if (VariablesGlobales.MODOFOTO)
        {
            VariablesGlobales.MODOFOTO = false;
            camaraprincipal.GetComponent<UnityStandardAssets.Cameras.ProtectCameraFromWallClip>().ACTIVO=true;
        }
        else
        {
            VariablesGlobales.MODOFOTO = true;
            camaraprincipal.GetComponentInChildren<UnityStandardAssets.Cameras.ProtectCameraFromWallClip>().ACTIVO = false;
        }

    }

    /// <summary>
    /// Instance entry point for callers holding the component; it shows the cursor after the same
    /// 0.1 s delay as the static version.
    /// </summary>
    public void MuestraCursorRetardado()
    {
        StartCoroutine(MuestraCursorConRetardo());
    }


    /// <summary>
    /// The wait uses scaled time, so it does not finish while the game is paused.
    /// </summary>
    public IEnumerator MuestraCursorConRetardo()
    {
        yield return new WaitForSeconds(.1f);

        MuestraCursor(true);

    }

    /// <summary>
    /// Static twin of MuestraCursorConRetardo, started through THISMODULOSCOMUNES because a static
    /// method has no component of its own to run coroutines on.
    /// </summary>
    public static IEnumerator MuestraCursorRetardo()
    {
        yield return new WaitForSeconds(.1f);

        MuestraCursor(true);


    }


    /// <summary>
    /// Static entry point that runs the hide-cursor coroutine on the shared component.
    /// </summary>
    public static void OcultaCursorConRetardo()
    {
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(OcultaCursorRetardo());
    }
    /// <summary>
    /// After 0.25 s it clears m_MangueraPulsada even when paused. The real cursor is locked and
    /// hidden only outside pause, and only then are CURSOROCULTO set, which PauseGame later reads,
    /// and the custom cursor hidden.
    /// </summary>
    public static IEnumerator OcultaCursorRetardo()
    {
        yield return new WaitForSeconds(.25f);
        VariablesGlobales.m_MangueraPulsada = false;

        if (VariablesGlobales.PAUSAACTIVADA)
        {
            Debug.Log("no oculto el cursor mientras la pausa está activada");
        }
        else
        {
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
            MouseClickSimulate();


            VariablesGlobales.CURSOROCULTO = true;
            Debug.Log("orden de ocultar cursor");
            OcultaCursorPAU();

        }
    }

    /// <summary>
    /// Hides the custom cursor object, clears its selected object and resets its scale to 60 on all
    /// axes. When a controller is active, it also clears the EventSystem selection. It does nothing
    /// if cursorpau is null.
    /// </summary>
    public static void OcultaCursorPAU()
    {
        if (VariablesGlobales.cursorpau != null)
        {

            Debug.Log("OcultaCursorPAUenmoduloscomunes");
            VariablesGlobales.cursorpauobjetoseleccionado = null;
            VariablesGlobales.cursorpau.SetActive(false);
            VariablesGlobales.cursorpau.transform.localScale = new Vector3(60, 60, 60);
            if (VariablesGlobales.CONTROLLERACTIVADO)
            {
                Debug.Log("desactiva seleccion objeto para navegación");
                UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
            }
        }
    }



    /// <summary>
    /// Walks the Quest System quests to find the one whose ID matches row NUMEROMISIONACTIVA of
    /// MISIONES. If column 1 of that row is 0, it assigns that quest as the board's first quest and
    /// shows the marker. Otherwise it advances NUMEROMISIONACTIVA, wrapping to 0 once it passes
    /// TOTAL. Both branches break out of the foreach, so each while pass handles at most one
    /// matching quest.
    /// </summary>
    public static void ActualizaTablondeMisionesOld()//ACTUALIZA QUEST TABLON
    {
        //Actualiza la quest del tablón de misiones para mostrar siempre la que toca.
        Debug.Log("llega a tablon");

        if (VariablesGlobales.TABLONDEMISIONES != null)
        {
            int TOTAL = VariablesGlobales.TOTALMISIONESTABLON;
            Debug.Log("total de misiones " + TOTAL);
            Debug.Log("numero de mision activa " + VariablesGlobales.NUMEROMISIONACTIVA);
            Debug.Log("llega a tablon " + VariablesGlobales.MISIONES[VariablesGlobales.NUMEROMISIONACTIVA, 0]);

            bool cambiaquest = false;
            int comprobacion = 0;//si ha llegado a mirar todas las quest y no las ha activado...


            while (cambiaquest == false)
            {
                foreach (Quest quest in QuestManager.instance.quests)
                {

                    if (quest.ID == VariablesGlobales.MISIONES[VariablesGlobales.NUMEROMISIONACTIVA, 0])
                    {
                        Debug.Log("Encuentra Quest id: " + quest.ID);
                        if (VariablesGlobales.MISIONES[VariablesGlobales.NUMEROMISIONACTIVA, 1] == 0)//si no está activo
                        {

                            Debug.Log("Intenta asignar quest id " + quest.ID);
                            VariablesGlobales.TABLONDEMISIONES.GetComponent<QuestGiver>().quests[0] = quest;
                            MuestraInterroganteTablonMisiones();
                            Debug.Log("asigna quest id " + quest.ID);
                            cambiaquest = true;
                            break;

                        }
                        else//muestra la siguiente
                        {
                            Debug.Log("Ya has completado la quest id " + quest.ID);
                            VariablesGlobales.NUMEROMISIONACTIVA++;
                            if (VariablesGlobales.NUMEROMISIONACTIVA > TOTAL)
                            {
                                VariablesGlobales.NUMEROMISIONACTIVA = 0;
                                break;
                            }
                            else
                            {
                                //comprueba la siguiente misión
                                break;
                            }

                        }
                    }
                }//FORTODO

                // Each pass is counted, so the search gives up after TOTAL passes even if no quest
                // was assigned.
                comprobacion++;
                if (comprobacion == TOTAL)
                {
                    cambiaquest = true;
                }

            }
        }


    }
    /// <summary>
    /// Marks the first row whose id matches as completed by setting column 1 to 1; only the first
    /// TOTALMISIONESTABLON rows are searched, and an unknown id changes nothing.
    /// </summary>
    public static void CompletaMatrizMisionesActivas(int idquest)
    {
        for (int i = 0; i < VariablesGlobales.TOTALMISIONESTABLON; i++)
        {
            if (VariablesGlobales.MISIONES[i, 0] == idquest)
            {
                VariablesGlobales.MISIONES[i, 1] = 1;
                return;
            }
        }
    }

    /// <summary>
    /// Shows the board child named "exclamacion", the marker OcultaInterroganteTablonMisiones hides
    /// again.
    /// </summary>
    public static void MuestraInterroganteTablonMisiones()
    {
        GameObject EXCLAMACION = VariablesGlobales.TABLONDEMISIONES.transform.Find("exclamacion").gameObject;
        if (EXCLAMACION != null)
        {
            EXCLAMACION.SetActive(true);
        }
    }

    public static void OcultaInterroganteTablonMisiones()
    {
        GameObject EXCLAMACION = VariablesGlobales.TABLONDEMISIONES.transform.Find("exclamacion").gameObject;
        if (EXCLAMACION != null)
        {
            EXCLAMACION.SetActive(false);
        }
    }

    /// <summary>
    /// Starts the reel sound only when it is not already playing, so repeated calls do not restart
    /// the clip.
    /// </summary>
    public static void ActivaFXrebobinarsedal()
    {
        if (!VariablesGlobales.audiosourceFXrebobinarsedal.isPlaying)
        {
            VariablesGlobales.audiosourceFXrebobinarsedal.Play();
        }
    }

    public static void DesactivaFXrebobinarsedal()
    {
        VariablesGlobales.audiosourceFXrebobinarsedal.Stop();
    }



    public static void CompruebaSiRecibesGusanos()
    {
        //registro 119 es gusanos de tierra

        if (Random.Range(0, 5) == 0)//20%
        {
            //añade directamente al inventario
            bool a = VariablesGlobales.COLECCIONINVENTARIO.AddItembyID(VariablesGlobales.COLECCIONINVENTARIO, 119, 1);
            // The pickup message appears whatever AddItembyID returned; the result is only logged.
            MuestraMensajeRecogidaItembyID(119);
            Debug.Log("gusanos "+a);
          
        }

    }


    /// <summary>
    /// The item and its icon are placed in globals before the message is shown; the icon global is
    /// cleared right after the Show call.
    /// </summary>
    public static void MuestraMensajeRecogidaItem(InventoryItemBase item)
    {
        VariablesGlobales.itemrecogido = item;
        Debug.Log("coges el item " + item);
        VariablesGlobales.iconoitemrecogido = item.icon;
        Debug.Log(item.name + VariablesGlobales.iconoitemrecogido);
        InventoryManager.langDatabase.MensajeRecogesItem.Show(new object[] { item.name, "" });
        VariablesGlobales.iconoitemrecogido = null;
    }

    /// <summary>
    /// Same as MuestraMensajeRecogidaItem but looks the item up by using the id as an index into
    /// the database items array; an id past the end throws.
    /// </summary>
    public static void MuestraMensajeRecogidaItembyID(uint itemID)
    {
        InventoryItemBase item = ItemManager.database.items[(int)itemID];

        VariablesGlobales.itemrecogido = item;
        Debug.Log("coges el item " + item);
        VariablesGlobales.iconoitemrecogido = item.icon;
        Debug.Log(item.name + VariablesGlobales.iconoitemrecogido);
        InventoryManager.langDatabase.MensajeRecogesItem.Show(new object[] { item.name, "" });
        VariablesGlobales.iconoitemrecogido = null;
    }

    /// <summary>
    /// Show and hide wrappers for three UI windows stored in globals; each window must carry a
    /// UIWindow component.
    /// </summary>
    public static void MuestraVENTANAESTRUCTURAEBS()
    {
        
        VariablesGlobales.VENTANAESTRUCTURAEBS.GetComponent<UIWindow>().Show();
    }

    public static void OcultaVENTANAESTRUCTURAEBS()
    {
        VariablesGlobales.VENTANAESTRUCTURAEBS.GetComponent<UIWindow>().Hide();
    }

    public static void MuestraINFOVEHICLE()
    {   

        VariablesGlobales.VENTANAINFOVEHICLE.GetComponent<UIWindow>().Show();
    }

    public static void OcultaINFOVEHICLE()
    {
        VariablesGlobales.VENTANAINFOVEHICLE.GetComponent<UIWindow>().Hide();
    }

    public static void MuestraINFOHORSE()
    {
        VariablesGlobales.VENTANAINFOHORSE.GetComponent<UIWindow>().Show();
    }

    public static void OcultaINFOHORSE()
    {
        VariablesGlobales.VENTANAINFOHORSE.GetComponent<UIWindow>().Hide();
    }



    /// <summary>
    /// Caches the inventory collection at Canvas/InventoryWindowPlayer; CompruebaSiRecibesGusanos
    /// adds items through this cache, so this must run first.
    /// </summary>
    public void CargaColeccionInventario()
    {
        VariablesGlobales.COLECCIONINVENTARIO = GameObject.Find("Canvas/InventoryWindowPlayer").GetComponent<ItemCollectionBase>();
    }

     /// <summary>
     /// Waits 6 s, or 0.5 s on game day 1, then spawns the "FX gallo" prefab and destroys it 5 s
     /// later.
     /// </summary>
     static IEnumerator CantaelGallo()//EFECTOS SONIDOOOOOOOOOOOOOOOOOOOOOOOO
    {
        float retardo = 6f;
        if (VariablesGlobales.DIAGAME == 1)
        {
            retardo = 0.5f;
        }
       
      
        yield return new WaitForSeconds(retardo);
       
            Destroy(Instantiate(Resources.Load("FX gallo")) as GameObject, 5f);//gallo a las cinco de la mañana
        
    }

    /// <summary>
    /// Runs SuenanLatidos on the shared component, so the check happens 2 s after the call.
    /// </summary>
    public static void PlaySoundEnergiaBaja()
    {
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(SuenanLatidos());
    }

    /// <summary>
    /// Plays a short 3 s heartbeat immediately, with no stamina or once-only check.
    /// </summary>
    public static void SuenanLatidosPorImpacto()
    {
        Destroy(Instantiate(Resources.Load("FX Heart beating")) as GameObject, 3f);
    }

    /// <summary>
    /// After 2 s, plays a 15 s heartbeat only if stamina is below 79 and the sound has not been
    /// flagged yet. Setting MOSTRADOSLATIDOSHOY makes later calls silent while the flag stays true.
    /// </summary>
    static IEnumerator SuenanLatidos()
    {
        yield return new WaitForSeconds(2f);

        if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().StaminaStat.currentValue < 79f && VariablesGlobales.MOSTRADOSLATIDOSHOY==false )
        {
            VariablesGlobales.MOSTRADOSLATIDOSHOY = true;
          Destroy(Instantiate(Resources.Load("FX Heart beating")) as GameObject, 15f);
        }


    }

    /// <summary>
    /// The PlaySound helpers follow one pattern: instantiate a Resources prefab and schedule its
    /// destruction after a fixed number of seconds.
    /// </summary>
    public static void PlaySoundMonedas()
    {
        
       Destroy(Instantiate(Resources.Load("FX monedas")) as GameObject, 5f);
    }

    public static void PlaySoundCarta()
    {
        Destroy(Instantiate(Resources.Load("FX Carta")) as GameObject, 5f);
    }

    public static void PlaySoundRegalo()
    {
        Destroy(Instantiate(Resources.Load("FX regalo")) as GameObject, 5f);
    }

    public static void PlaySoundComer()
    {
        Destroy(Instantiate(Resources.Load("FX comer")) as GameObject, 5f);
    }

    public static void PlaySoundBeber()
    {
        Destroy(Instantiate(Resources.Load("FX beber")) as GameObject, 5f);
    }

    public static void PlaySoundPescar()
    {
        Destroy(Instantiate(Resources.Load("FX pescar")) as GameObject, 3f);
    }

    public static void PlaySoundHasPescado()
    {
        // Destruction is delayed, so moving the object after scheduling it still takes effect.
        GameObject audio = Instantiate(Resources.Load("FX pescado")) as GameObject;
        Destroy(audio, 3f);
        // Placed at the protagonist so positional audio is heard from the player.
        audio.transform.position = VariablesGlobales.protagonista.transform.position;


    }

    public static void PlaySoundAccept()
    {
        Destroy(Instantiate(Resources.Load("AUDIOaccept")) as GameObject, 3f);
    }

    public static void PlaySoundCarStart()
    {
        GameObject audio = Instantiate(Resources.Load("FX car start")) as GameObject;
        audio.transform.position = VariablesGlobales.protagonista.transform.position;
        Destroy(audio, 5f);
    }

    /// <summary>
    /// Same clip as PlaySoundCarStart, but placed at a caller-given position.
    /// </summary>
    public static void PlaySoundCarStart3D(Vector3 posicion)//por si quiero que salga del lado del coche o similar....
    {
        GameObject audio = Instantiate(Resources.Load("FX car start")) as GameObject;
        audio.transform.position = posicion;
        Destroy(audio, 5f);
    }

    /// <summary>
    /// Unlike the helpers above, this and the button sounds schedule no Destroy here.
    /// </summary>
    public static void PlaySoundPop()
    {
        Instantiate(Resources.Load("AUDIOpop"));
    }


    public static void PlaySoundButton1()
    {
        Instantiate(Resources.Load("AUDIObutton1"));
    }
    public static void PlaySoundButton2()
    {
        Instantiate(Resources.Load("AUDIObutton2"));
    }
    //LAS DOS SIGUIENTES COMPARTEN ETIQUETA CON static EN FUNCIONES ANTERIORES. NO ERÓNEAS.
    public void PlaySoundButton1ns()
    {
        Instantiate(Resources.Load("AUDIObutton1"));
    }
    public void PlaySoundButton2ns()
    {
        Instantiate(Resources.Load("AUDIObutton2"));
    }



    /// <summary>
    /// Places the chick sound at pos; no delayed Destroy is scheduled here.
    /// </summary>
    public static void PlaySoundChicks(Vector3 pos)
    {
        GameObject p = Instantiate(Resources.Load("FX chicks")) as GameObject;
        p.transform.position = pos;      
    }



    public static void PlaySoundFailed()
    {
        Destroy(Instantiate(Resources.Load("AUDIOfailed")) as GameObject, 3f);
    }

    public static void PlaySoundRegar()
    {
        Destroy(Instantiate(Resources.Load("FX regar")) as GameObject, 3f);
    }

    public static void PlaySoundHachaImpacto()
    {
        // The upper bound is excluded, so r is 0, 1 or 2; the default case covers 2, giving each
        // clip one chance in three.
        int r = Random.Range(0, 3);
        switch (r)
        {
            case 0: Instantiate(Resources.Load("FX HachaImpacto1")); break;
            case 1: Instantiate(Resources.Load("FX HachaImpacto2")); break;
            default: Instantiate(Resources.Load("FX HachaImpacto3")); break;
        }

    }

    public static void PlaySoundSlash()
    {
        // r is 0 or 1, so each slash clip has an even chance.
        int r = Random.Range(0, 2);
        if (r == 0)
        {
            Instantiate(Resources.Load("FX HachaSlash1"));
        }
        else
        {
            Instantiate(Resources.Load("FX HachaSlash2"));
        }


    }


    public static void ReiniciaVariablesGlobales()//reinicia las variables globales a las que toca... a 0 sirve mas o menos en cualquier variable excepto los nombres que se tienen que ajustar a mano aqui
    {
        // Day counters start at 0 while year and season start at 1.
        VariablesGlobales.DIAGAME = 0;
        VariablesGlobales.YEARGAME = 1;
        VariablesGlobales.DIASEMANAGAME = 0;
        VariablesGlobales.DIAMESGAME = 0;
        VariablesGlobales.ESTACIONGAME = 1;//1(slice)// 2(snake)// 3(scratch)// 4(spot)
        VariablesGlobales.idobjeto = 1;
        VariablesGlobales.HABITANTES = 10;
        VariablesGlobales.DINEROACUMULADO = 0f;
        VariablesGlobales.DINERODIARIO = 0f;//resultado dia anterior
        VariablesGlobales.NUMEROMISIONACTIVA = 0;
        VariablesGlobales.DIACARTAABIERTA = 0;
        VariablesGlobales.DIACARTAACTUALIZADA = 0;
        VariablesGlobales.NPCsCONOCIDOS = "Peter";
        VariablesGlobales.idCARTA = 0;
        VariablesGlobales.MOSTRADAINFO9 = false;
        VariablesGlobales.RECIBIRCARTADEMARCUS = 0;
        VariablesGlobales.ZONASDESCUBIERTAS = "10000000000000000000000000000000000000000000000000";//verde//slice.. ponemos el 1 para que quede la noticia y la zona activa en varios puntos de la historia.
        
        // The flag strings here hold one character per entry.
        VariablesGlobales.OBJETOSCONSTRUIDOS = "1111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111";
        VariablesGlobales.RECIBIRCARTADEMICHAEL = 0;
        VariablesGlobales.RECOMPENSAOBJETOSPERDIDOS = 0;
        VariablesGlobales.OBJETOPERDIDO = "1";//tablon de anuncios muestra galpón aprendiz
        VariablesGlobales.OBJETOSPERDIDOSDESCUBIERTOS = "00000000000000000000000000000000000000000000000000";
        VariablesGlobales.MOSTRADAINFO3 = false;
        VariablesGlobales.GENERACARTAPORSCOOTER = false;
        VariablesGlobales.GENERACARTAPORDESMAYO = 0;//aviso que desmaya y carta para tirarte de las orejas
        VariablesGlobales.OBJETOSDESTRUIBLESDETUGRANJA = "00000000000000000000000000000000000000000000000000";
        VariablesGlobales.AMPLI = "C";
        VariablesGlobales.MASCOTASADOPTADAS = "0000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000";
    }


    /// <summary>
    /// Empties every field of the all-games save array up to
    /// camposmaximosficherosavetodaslaspartidas; the array must be at least that long.
    /// </summary>
    public static void ReiniciaMatrizSaveparaTodaslasPartidas()
    {
        for (int i = 0; i < VariablesGlobales.camposmaximosficherosavetodaslaspartidas; i++)
        {
                    VariablesGlobales.datosficherosavetodaslaspartidas[i] = "";//reinicia la matriz entera
        }
    }

    /// <summary>
    /// Empties every field of the per-game save array up to camposmaximosficherosave; the array
    /// must be at least that long.
    /// </summary>
    public static void ReiniciaMatrizSave()
    {
        for(int i = 0;i< VariablesGlobales.camposmaximosficherosave; i++)
        {
            VariablesGlobales.datosficherosave[i] = "";//reinicia la matriz entera
        }
    }
}
