/*
 * Sets up and drives the calendar-dependent world state, the HUD window references, and the expiry
 * and cancellation of secondary missions. The instance methods find scene objects by name or path
 * and store them in static fields of VariablesGlobales. The static methods then read and toggle
 * those cached objects. Static code starts coroutines through the moduloscomunes component on the
 * THISMODULOSCOMUNES object, because a static method has no instance of its own to call
 * StartCoroutine on. Day-of-month checks use DIAMESGAME, while mission expiry compares the running
 * day count DIAGAME with each mission's NPCDIALIMITE.
 */
using Devdog.General.UI;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using static LevelControl;
using NavMeshPlus.Components;
using NavMeshPlus.Extensions;
using Random = UnityEngine.Random;

public partial class moduloscomunes : MonoBehaviour
{

    /// <summary>
    /// Looks up the ambient sound objects, the music objects, the event container and the info
    /// windows by name. GameObject.Find only returns active objects, so this has to run while they
    /// are still enabled in the scene.
    /// </summary>
    public void InicializaEventosCalendario()
    {

        // A name with no match leaves the matching global null. Later code that calls SetActive on
        // it would then throw.
        VariablesGlobales.FXSONIDOAMBIENTEpueblo = GameObject.Find("FX sonido ambiente");
        VariablesGlobales.FXSONIDOAMBIENTEpueblonoche = GameObject.Find("FX sonido ambiente nocturno");
        VariablesGlobales.FXSONIDOAMBIENTEplaya = GameObject.Find("FX sonido ambiente playa");
        VariablesGlobales.FXSONIDOAMBIENTEdesierto = GameObject.Find("FX sonido ambiente desierto");
        VariablesGlobales.FXSONIDOAMBIENTEbosque = GameObject.Find("FX sonido ambiente bosque");
        VariablesGlobales.FXSONIDOAMBIENTEmina = GameObject.Find("FX sonido ambiente mina");
        VariablesGlobales.FXSONIDOAMBIENTEatrezzo = GameObject.Find("FX sonido ambiente atrezzo");
        // The town ambience starts as the current ambient sound, and the other ambience objects
        // are only cached here for later switching.
        VariablesGlobales.FXSONIDOAMBIENTE = VariablesGlobales.FXSONIDOAMBIENTEpueblo;
        VariablesGlobales.FXMUSICAJUEGO = GameObject.Find("FX musica juego");
        VariablesGlobales.FXMUSICAJUEGO2 = GameObject.Find("FX musica juego2");

        // The event container is found once and then disabled. Once it is disabled,
        // GameObject.Find can no longer reach it, so the null check keeps the cached reference
        // from being overwritten by a failed second lookup on a later call.
        if (VariablesGlobales.OBJETOSEVENTOS == null)
        {
            VariablesGlobales.OBJETOSEVENTOS = GameObject.Find("EVENTOS");
            VariablesGlobales.OBJETOSEVENTOS.SetActive(false);
        }

        // These paths are relative to the root "Canvas" object, so renaming or re-parenting a
        // window in the hierarchy breaks its lookup.
        VariablesGlobales.INFOWindow01 = GameObject.Find("Canvas/INFOWindow01");
        VariablesGlobales.INFOWindow01b = GameObject.Find("Canvas/INFOWindow01b");
        VariablesGlobales.INFOWindow02 = GameObject.Find("Canvas/INFOWindow02");
        VariablesGlobales.INFOWindow03 = GameObject.Find("Canvas/INFOWindow03");
        VariablesGlobales.INFOWindow04 = GameObject.Find("Canvas/INFOWindow04");
        VariablesGlobales.INFOWindow05 = GameObject.Find("Canvas/INFOWindow05");
        VariablesGlobales.INFOWindow06 = GameObject.Find("Canvas/INFOWindow06");
        VariablesGlobales.INFOWindow07 = GameObject.Find("Canvas/INFOWindow07");
        VariablesGlobales.INFOWindow08 = GameObject.Find("Canvas/INFOWindow08");
        VariablesGlobales.INFOWindow09 = GameObject.Find("Canvas/INFOWindow09");
        VariablesGlobales.INFOWindow = GameObject.Find("Canvas/INFOWindow");
        VariablesGlobales.INFOsaving = GameObject.Find("Canvas/INFOsaving");
        VariablesGlobales.INFOWindowBABY = GameObject.Find("Canvas/INFOWindowBABY");
        VariablesGlobales.INFOWindowENDdemo = GameObject.Find("Canvas/INFOWindowENDdemo");
    }
    /// <summary>
    /// Advances the season in a cycle from 1 to 4, then tells the season manager to apply it. For
    /// example, season 4 goes to 5, which is reset to 1.
    /// </summary>
    public static void CambiadeEstacion()
    {
        VariablesGlobales.ESTACIONGAME++;
        if (VariablesGlobales.ESTACIONGAME > 4)
        {
            VariablesGlobales.ESTACIONGAME = 1;
        }
        // The manager component is read from the cached GestordeEstaciones object each time, so
        // that global must already be assigned before the first season change.
        VariablesGlobales.GestordeEstaciones.GetComponent<GestordeEstaciones>().CambiardeEstacion();
        UnityEngine.Debug.Log("Cambia de estacion: " + VariablesGlobales.ESTACIONGAME);

    }

    /// <summary>
    /// Coroutine that updates which market is shown for the current day. It is started by
    /// ActualizaEventosCalendario.
    /// </summary>
    public static IEnumerator OcultaoMuestraMercadillos()
    {
        // The half-second delay means the markets change after the rest of the calendar update has
        // already run in that frame.
        yield return new WaitForSeconds(0.5f);
        // Both markets are found once and cached; they are hidden every day (the flea market stays
        // shown while market recording is on) and only one is shown on its own day: the flea
        // market on day 10, the artisan market on day 24.
        if (VariablesGlobales.MERCADOMEDIEVAL == null)
        {
            VariablesGlobales.MERCADOMEDIEVAL = GameObject.Find("ARTISANMARKET");
        }
        VariablesGlobales.MERCADOMEDIEVAL.SetActive(false);

        if (VariablesGlobales.MERCADILLO == null)
        {
            VariablesGlobales.MERCADILLO = GameObject.Find("MERCADILLO");
        }
        // With the recording flag off, the flea market is hidden here and only turned back on
        // below when the day of the month is 10.
        VariablesGlobales.MERCADILLO.SetActive(VariablesGlobales.ACTIVAELEMENTOSPARAGRABARMERCADILLOS == true);
        if (VariablesGlobales.DIAMESGAME == 10)
        {
            VariablesGlobales.MERCADILLO.SetActive(true);
            UnityEngine.Debug.Log("Activa MERCADILLO en dia: " + VariablesGlobales.DIAMESGAME);
        }
        if (VariablesGlobales.DIAMESGAME == 24)
        {
            VariablesGlobales.MERCADOMEDIEVAL.SetActive(true);
            UnityEngine.Debug.Log("Activa MERCADOMEDIEVAL en dia: " + VariablesGlobales.DIAMESGAME);
        }
    }

    /// <summary>
    /// Recomputes the per-day event flags from the day of the month and then schedules the market
    /// visibility update. Days 10 and 24 are event days that end at hour 16, and every other day
    /// clears DIADEEVENTO.
    /// </summary>
    public static void ActualizaEventosCalendario()
    {
        // The flags and the event container are reset first, so a flag from the previous day does
        // not carry over when the new day matches no event.
        VariablesGlobales.DIADEEVENTO = false;
        if (VariablesGlobales.OBJETOSEVENTOS != null)
        {
            VariablesGlobales.OBJETOSEVENTOS.SetActive(false);
        }
        VariablesGlobales.DIADELRECICLADO = false;
        //_-_ CALENDARIO EVENTOS
        if (VariablesGlobales.DIAMESGAME == 10)
        {
            // Day 10 matches the day on which OcultaoMuestraMercadillos shows the flea market.
            VariablesGlobales.DIADEEVENTO = true;
            VariablesGlobales.DIADEEVENTOHORAFIN = 16;
        }
        if (VariablesGlobales.DIAMESGAME == 24)
        {
            VariablesGlobales.DIADEEVENTO = true;
            VariablesGlobales.DIADEEVENTOHORAFIN = 16;
        }

        // The coroutine runs on the shared component, because this method is static. Its market
        // changes take effect half a second later.
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(OcultaoMuestraMercadillos());
        // MERCADILLO is only cached by the coroutine after its delay, so on the very first call it
        // can still be null here. The null check skips this early activation in that case.
        if (VariablesGlobales.ACTIVAELEMENTOSPARAGRABARMERCADILLOS == true && VariablesGlobales.MERCADILLO != null)

        {
            VariablesGlobales.MERCADILLO.SetActive(true);
            Debug.Log("activa mercadillos");
        }
    }
    /// <summary>
    /// Caches the camera rig, the HUD, and dozens of Canvas windows in globals, fills three
    /// purchase-message labels from the TEXT table, and hides the windows that must start closed.
    /// Every GameObject.Find here needs its target active at call time, which is why some windows
    /// are found first and only then disabled.
    /// </summary>
    public void CargaSkillBar()
        {
            VariablesGlobales.FREELOCKCAMERARIG = GameObject.Find("FreeLookCameraRig");
            VariablesGlobales.PIVOT = GameObject.Find("FreeLookCameraRig/Pivot");
            VariablesGlobales.MAINCAMERA = GameObject.Find("FreeLookCameraRig/Pivot/Main Camera");
        VariablesGlobales.VENTANAcarta = GameObject.Find("Canvas/CartaWindow");
        VariablesGlobales.VENTANAsellitems = GameObject.Find("Canvas/SellWindowMercader");
        VariablesGlobales.VENTANAINFOHORSE = GameObject.Find("Canvas/INFOHorse");
        VariablesGlobales.BUZONOBJETO = GameObject.Find("BUZON");
        VariablesGlobales.BUZON = GameObject.Find("BUZON/exclamacion");
        VariablesGlobales.BUZONNUEVACARTA = GameObject.Find("BUZON/nuevacarta");
        VariablesGlobales.DIAtext = GameObject.Find("Canvas/UI/MARCADOR/background/dia/DIA");
        VariablesGlobales.YEARtext = GameObject.Find("Canvas/UI/MARCADOR/background/dia/ESTACION");
        VariablesGlobales.VENTANASKILLSDIA = GameObject.Find("Canvas/ResumenSkillsDiaWindow");
        VariablesGlobales.VENTANARESUMENDIA = GameObject.Find("Canvas/ResumenDiaWindow");
        VariablesGlobales.VENTANACLOSED = GameObject.Find("Canvas/ClosedWindow");
        VariablesGlobales.VENTANACOMPRARPARCELA = GameObject.Find("Canvas/ComprarParcelaWindow");
        VariablesGlobales.VENTANACOMPRARVEHICULO = GameObject.Find("Canvas/ComprarVehiculoWindow");
       
        VariablesGlobales.VENTANANombreCartelWindow = GameObject.Find("Canvas/NombreCartelWindow");

        VariablesGlobales.VENTANAcomprarGallinaWindow = GameObject.Find("Canvas/ComprarAnimalesRanch");
        VariablesGlobales.VENTANARanchigVenderWindow = GameObject.Find("Canvas/VenderAnimalesRanch");
        VariablesGlobales.VENTANAcomprarGallinaWindowNODINERO = GameObject.Find("Canvas/ComprarGallinasWindow/NOMONEY");
        // The labels take their strings from fixed indices 115, 114 and 113 of
        // VariablesGlobales.TEXT. That table must already be loaded and hold at least 116 entries
        // before this runs.
        VariablesGlobales.VENTANAcomprarGallinaWindowNODINERO.GetComponent<Text>().text = VariablesGlobales.TEXT[115];
        VariablesGlobales.VENTANAcomprarGallinaWindowNOESTRUCTURA = GameObject.Find("Canvas/ComprarGallinasWindow/NOESTRUCTURA");
        VariablesGlobales.VENTANAcomprarGallinaWindowNOESTRUCTURA.GetComponent<Text>().text = VariablesGlobales.TEXT[114];
        VariablesGlobales.VENTANAcomprarGallinaWindowCOMPRA = GameObject.Find("Canvas/ComprarGallinasWindow/COMPRA ACEPTADA");
        VariablesGlobales.VENTANAcomprarGallinaWindowCOMPRA.GetComponent<Text>().text = VariablesGlobales.TEXT[113];
        VariablesGlobales.VENTANAQUEST = GameObject.Find("Canvas/DetailedQuestWindow_PFB");
        VariablesGlobales.VENTANAadoptarMascotaWindow = GameObject.Find("Canvas/AdoptarMascotaWindow");
        VariablesGlobales.VENTANASKILLBAR = GameObject.Find("Canvas/Skillbar");
        VariablesGlobales.VENTANAICONOS = GameObject.Find("Canvas/PlayerInfoRancher");
        VariablesGlobales.VENTANARELOJ = GameObject.Find("Canvas/UI");
        VariablesGlobales.VENTANAALFA= GameObject.Find("Canvas/PREALFA");
        VariablesGlobales.VENTANARELOJSCRIPT = GameObject.Find("Canvas/UI/MARCADOR/Timer/TextSCRIPT");
        VariablesGlobales.VENTANANEWQUEST = GameObject.Find("Canvas/NewQuestWindow");
        VariablesGlobales.VENTANACOMPLETEDQUEST = GameObject.Find("Canvas/CompletedQuestWindow");
        VariablesGlobales.VENTANACANCELEDQUEST = GameObject.Find("Canvas/CanceledQuestWindow");
        VariablesGlobales.VENTANACOMPLETEDTASK = GameObject.Find("Canvas/CompletedTaskWindow");
        VariablesGlobales.VENTANAADDEDTASK = GameObject.Find("Canvas/AddedTaskWindow");
        VariablesGlobales.VENTANABOOK = GameObject.Find("Canvas/BookCanvas");
        // The book window is hidden only after its reference is stored. Looking it up while
        // disabled would return null.
        VariablesGlobales.VENTANABOOK.SetActive(false);
        VariablesGlobales.VENTANABacker = GameObject.Find("Canvas/EstatuaWindow");
        VariablesGlobales.VENTANABackerNOMBRE = GameObject.Find("Canvas/EstatuaWindow/BACKER");
        VariablesGlobales.VENTANABackerLEMA = GameObject.Find("Canvas/EstatuaWindow/LEMA");
        VariablesGlobales.VENTANAaceleradortiempo = GameObject.Find("Canvas/AceleradorTiempo");
        VariablesGlobales.VENTANAAceptaItemsMisionesWindow= GameObject.Find("Canvas/AceptaItemsMisionesWindow");
        VariablesGlobales.VENTANABUG = GameObject.Find("Canvas/ReportaBug");
        // The bug report window follows the same rule: it is found first, then deactivated.
        VariablesGlobales.VENTANABUG.SetActive(false);
        VariablesGlobales.VENTANAMODOFOTO = GameObject.Find("Canvas/ModoFoto");
        VariablesGlobales.VENTANAPAUSA = GameObject.Find("Canvas/Settings");
        VariablesGlobales.VENTANAESCAPE= GameObject.Find("Canvas/PauseMenu");
        VariablesGlobales.VENTANACEBODEPESCAR= GameObject.Find("Canvas/CebodePescar");
        VariablesGlobales.VENTANAPESCA= GameObject.Find("Canvas/Pesca");
        VariablesGlobales.VENTANAHASPESCADO= GameObject.Find("Canvas/HasPescado");
        VariablesGlobales.VENTANAinfoNPC = GameObject.Find("Canvas/AffinityWindowPlayer/InfoNPC");
        VariablesGlobales.VENTANAAFFINITY= GameObject.Find("Canvas/AffinityWindowPlayer");
        VariablesGlobales.VENTANAaffinityContainer= GameObject.Find("Canvas/AffinityWindowPlayer/ScrollingAreaAffinity");
        VariablesGlobales.BotonCLOSE= GameObject.Find("Canvas/InventoryWindow/Close");
        VariablesGlobales.VENTANAESTRUCTURAEBS= GameObject.Find("Canvas/INFOEstructuraEBS");
        VariablesGlobales.EMISORdelluvia = GameObject.Find("FreeLookCameraRig/FX_Rain");
        VariablesGlobales.EMISORdenieve = GameObject.Find("FreeLookCameraRig/FX_Snow");
        VariablesGlobales.TERRAIN = GameObject.Find("Terrain Grande");
        VariablesGlobales.VENTANAMAPA = GameObject.Find("Canvas/MapWindow");
        VariablesGlobales.VENTANAZONADESCUBIERTA = GameObject.Find("Canvas/ZonaDescubierta");
        VariablesGlobales.ZonaDescubiertaText = GameObject.Find("Canvas/ZonaDescubierta/Title");
        VariablesGlobales.ZonaDescubiertaTextTitle = GameObject.Find("Canvas/ZonaDescubierta/NewZone");
        VariablesGlobales.VENTANAinfoCARTAGUARDADA = GameObject.Find("Canvas/CartasGuardadasWindow");
        VariablesGlobales.VENTANACRAFTINGMACHINE = GameObject.Find("Canvas/CraftingWindowCraftMachine");
        VariablesGlobales.VENTANAdesbloqueorecetaNPC = GameObject.Find("Canvas/DesbloqueoRecetaNPC");
        VariablesGlobales.VENTANAselectControlMode = GameObject.Find("Canvas/selectControlMode");
        VariablesGlobales.ButtonInventory = GameObject.Find("Canvas/InventoryWindow/ButtonInventory");
        VariablesGlobales.ButtonJournal = GameObject.Find("Canvas/InventoryWindow/ButtonQuest");
        VariablesGlobales.cursorpau = GameObject.Find("cursorPau");
        VariablesGlobales.VENTANAINFOBOX = GameObject.Find("Canvas/InfoBox");
        VariablesGlobales.VENTANASOS = GameObject.Find("Canvas/SOSWindow");
        VariablesGlobales.VENTANAFADE = GameObject.Find("Canvas/FADE");
        VariablesGlobales.VENTANASEMILLAS = GameObject.Find("Canvas/SemillasTractor");
        VariablesGlobales.VENTANAINFOVEHICLE = GameObject.Find("Canvas/INFOVehicle");
        VariablesGlobales.VENTANAFERTILIZANTE = GameObject.Find("Canvas/FertilizanteTractor");
        VariablesGlobales.VENTANAVENDERVEHICULO = GameObject.Find("Canvas/VenderVehiculoWindow");
        VariablesGlobales.VENTANAVENDOR = GameObject.Find("Canvas/VendorWindow");
        VariablesGlobales.VENTANAcomprarmejoraestructura= GameObject.Find("Canvas/ComprarMejoraEstructura");
        VariablesGlobales.VENTANAdialogoNPC = GameObject.Find("Canvas/Dialogue_NPC");
        VariablesGlobales.VENTANAachievements = GameObject.Find("Canvas/Achievement");
        VariablesGlobales.VENTANAunstack = GameObject.Find("Canvas/ItemIntValDialog");
        VariablesGlobales.VENTANAbuy = GameObject.Find("Canvas/ItemBuySellDialog");
        // When the time accelerator feature flag is off, both the accelerator and photo mode
        // windows are hidden together.
        if (VariablesGlobales.ACTIVAACELERADORDETIEMPO==false)
        {
            VariablesGlobales.VENTANAaceleradortiempo.SetActive(false);
            VariablesGlobales.VENTANAMODOFOTO.SetActive(false);

        }
        // The skill bar's item collection is only read if the window was found. This keeps
        // COLECCIONSKILLBAR unassigned rather than throwing when the skill bar is absent.
        if (VariablesGlobales.VENTANASKILLBAR != null)
        {
            VariablesGlobales.COLECCIONSKILLBAR = VariablesGlobales.VENTANASKILLBAR.GetComponent<Devdog.InventoryPro.ItemCollectionBase>();
            UnityEngine.Debug.Log("COLECCIONSKILLBAR " + VariablesGlobales.COLECCIONSKILLBAR);
        }

        // While the start menu is running, the skill bar, icons, clock and pre-alpha banner are
        // hidden and the cursor is shown. These references must be non-null in that case.
        if (VariablesGlobales.MENUINICIALENMARCHA == true)
        {
            VariablesGlobales.VENTANASKILLBAR.SetActive(false);
            VariablesGlobales.VENTANAICONOS.SetActive(false);
            VariablesGlobales.VENTANARELOJ.SetActive(false);
            VariablesGlobales.VENTANAALFA.SetActive(false);
            Cursor.visible = true;
        }
        // Resources.Load looks up these textures by asset name inside a Resources folder, and it
        // returns null when no asset has that name.
        VariablesGlobales.iconE = Resources.Load<Texture2D>("Mouse Right");
        VariablesGlobales.iconXBOXe = Resources.Load<Texture2D>("XBOX Button a");
        VariablesGlobales.iconPS5e = Resources.Load<Texture2D>("PS4_Cross");
        VariablesGlobales.iconSWITCHe = Resources.Load<Texture2D>("SWITCH_B");
        VariablesGlobales.VENTANAINVENTARIO = GameObject.Find("Canvas/InventoryWindow"); ;
            VariablesGlobales.VENTANAINVENTARIOPLAYER = GameObject.Find("Canvas/InventoryWindowPlayer");
            VariablesGlobales.VENTANACRAFTING = GameObject.Find("Canvas/CraftingWindowPlayer");
            VariablesGlobales.VENTANACALENDARIO = GameObject.Find("Canvas/CalendarWindowPlayer");
            VariablesGlobales.VENTANASKILLS = GameObject.Find("Canvas/SkillsWindowPlayer");
        VariablesGlobales.canvas3d = GameObject.Find("3DCanvasIconosPantalla");
        
        // The info window array is cleared up to ventanasmaximas before refilling, so that slots
        // from an earlier call do not keep stale windows.
        for (var i = 0; i < VariablesGlobales.ventanasmaximas; i++)
            {
                VariablesGlobales.VENTANASINFO[i] = null;
            }
            var j = 0;
            // FindObjectsOfType returns only active objects, and in no particular order. As a
            // result, the slot that any given window lands in is not fixed from one run to the
            // next.
            foreach (var go in GameObject.FindObjectsOfType<GameObject>())
            
            {
                // The match is a substring test, so INFOWindowBABY, INFOWindowENDdemo and the
                // numbered INFOWindow01 to 09 are all collected, alongside the plain INFOWindow.
                if (go.name.Contains("INFOWindow"))
                {
                    VariablesGlobales.VENTANASINFO[j] = go;
                Debug.Log("encuentra ventana "+go);
                    j++;
                }
            }
        VariablesGlobales.TABLONDEMISIONES = GameObject.Find("TABLONDEMISIONES");

    }

    /// <summary>
    /// Shows the new-quest popup, schedules it to hide after 10 seconds, and then refreshes its
    /// contents. The other three Muestra methods follow the same steps for their own windows.
    /// </summary>
    public static void MuestraVENTANANEWQUEST()
    {
        VariablesGlobales.VENTANANEWQUEST.SetActive(true);
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(OcultaVentana(10, VariablesGlobales.VENTANANEWQUEST));
        // The menu refresh runs after activation, so the window's components are active when
        // ActualizaDatosMenu updates them.
        VariablesGlobales.VENTANANEWQUEST.GetComponent<ActualizaMenuNewQuest>().ActualizaDatosMenu();
    }
    public static void MuestraVENTANACOMPLETEDQUEST()
    {
        VariablesGlobales.VENTANACOMPLETEDQUEST.SetActive(true);
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(OcultaVentana(10, VariablesGlobales.VENTANACOMPLETEDQUEST));
        VariablesGlobales.VENTANACOMPLETEDQUEST.GetComponent<ActualizaMenuCompletedQuest>().ActualizaDatosMenu();
    }
    public static void MuestraVENTANACANCELEDQUEST()
    {
        VariablesGlobales.VENTANACANCELEDQUEST.SetActive(true);
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(OcultaVentana(10, VariablesGlobales.VENTANACANCELEDQUEST));
        VariablesGlobales.VENTANACANCELEDQUEST.GetComponent<ActualizaMenuCanceledQuest>().ActualizaDatosMenu();
    }
    public static void MuestraVENTANACOMPLETEDTASK()
    {
        VariablesGlobales.VENTANACOMPLETEDTASK.SetActive(true);
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(OcultaVentana(10, VariablesGlobales.VENTANACOMPLETEDTASK));
        VariablesGlobales.VENTANACOMPLETEDTASK.GetComponent<ActualizaMenuCompletedTask>().ActualizaDatosMenu();
    }

    /// <summary>
    /// This is a static entry point that only starts the delayed version, since the wait needs a
    /// coroutine on the shared component.
    /// </summary>
    public static void MuestraVENTANAADDEDTASK()
    {
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(MuestraVENTANAADDEDTASKconretraso());

    }

    /// <summary>
    /// Unlike the other popups, the added-task window waits until the cursor is hidden, the player
    /// is not fishing, and no horse is mounted. The 10-second hide timer starts only once the
    /// window actually appears.
    /// </summary>
    public static IEnumerator MuestraVENTANAADDEDTASKconretraso()
    {
        // Espera hasta que el cursor esté oculto, no se esté pescando y no se vaya a caballo
        yield return new WaitUntil(() => VariablesGlobales.CURSOROCULTO == true && VariablesGlobales.PLAYERPESCANDO == false && VariablesGlobales.protagonistamontadoacaballo == null);

        // Después de que se cumpla la condición, se mostrará la ventana
        VariablesGlobales.VENTANAADDEDTASK.SetActive(true);

        // Ocultar la ventana después del tiempo especificado
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(OcultaVentana(10, VariablesGlobales.VENTANAADDEDTASK));

        // Actualizar los datos del menú
        VariablesGlobales.VENTANAADDEDTASK.GetComponent<ActualizaMenuAddedTask>().ActualizaDatosMenu();
    }
    /// <summary>
    /// Hides the given window after the delay. Every popup above uses it with a delay of 10
    /// seconds.
    /// </summary>
    private static IEnumerator OcultaVentana(float tiempo, GameObject ventana)
    {
        // WaitForSeconds counts scaled time, so with Time.timeScale at 0 the window stays visible
        // until time resumes.
        yield return new WaitForSeconds(tiempo);
        ventana.SetActive(false);
    }
    /// <summary>
    /// Destroys every child of the cached 3D icon canvas, whose reference CargaSkillBar sets.
    /// </summary>
    public static void DestruyeTodosLosIconos3d()
    {
        //elimina CANVAS 3D HOLOGRAFICO
        for (int i = 0; i < VariablesGlobales.canvas3d.transform.childCount; i++)
        {
            Debug.Log("destruye icono " + VariablesGlobales.canvas3d.transform.GetChild(i).name);
            // Destroy takes effect at the end of the frame. Because of that, childCount and the
            // child indices stay the same while the loop runs, and each child is visited once.
            Destroy(VariablesGlobales.canvas3d.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Reads the UI scale slider, stores the value in FactorEscalaCanvas, and applies it to the
    /// main canvas's CanvasScaler. Both SLIDERcanvas and VENTANAcanvas must already be assigned.
    /// </summary>
    public void EscalaCanvas()
    {
        VariablesGlobales.FactorEscalaCanvas = VariablesGlobales.SLIDERcanvas.value;
        // scaleFactor scales the whole canvas uniformly. For example, a slider value of 1.25 draws
        // every UI element 25% larger.
        VariablesGlobales.VENTANAcanvas.GetComponent<CanvasScaler>().scaleFactor = VariablesGlobales.FactorEscalaCanvas;
        VariablesGlobales.VENTANAcanvas.GetComponent<CanvasScaler>().scaleFactor = VariablesGlobales.FactorEscalaCanvas;
        UnityEngine.Debug.Log("escala canvas " + VariablesGlobales.FactorEscalaCanvas);

    }
    public static void CargaEscalaCanvas()
    {
        
    }
    public void GuardaEscalaCanvas()
    {
    }

    /// <summary>
    /// Sets the label to plain red. Its black counterpart below works the same way.
    /// </summary>
    public void CambiaColorLetrasRojas(Text text)
    {
        text.color = Color.red;
    }

    public void CambiaColorLetrasNegras(Text text)
    {
        text.color = Color.black;
    }

    /// <summary>
    /// Turns the label a green given as a hex colour string.
    /// </summary>
    public void CambiaColorLetrasVerdes(Text text)
    {
        Color color;
        // TryParseHtmlString returns false on a malformed string, and in that case the label keeps
        // its current colour.
        if (ColorUtility.TryParseHtmlString("#5CB85C", out color))
        {
            text.color = color;
        }
    }

    /// <summary>
    /// Rounds value toward zero to a multiple of step, with step rounded to the nearest integer
    /// first. For example, 17 with step 5 gives 17 - 2 = 15, and -17 gives -17 - (-2) = -15,
    /// because the C# remainder keeps the sign of the dividend.
    /// </summary>
    public static int RandomStepINT(int value, float step)
    {
        // A step of zero would make the modulo below divide by zero, so the value is returned
        // unchanged.
        if (step == 0)
            return value;
        value -= (value % (int)Math.Round(step));
        return value;
    }
    /// <summary>
    /// Refreshes the day and season texts through the LevelControl component on the shared
    /// THISMODULOSCOMUNES object.
    /// </summary>
    public void ActualizaTextosUIDiaEstacion()
    {
        THISMODULOSCOMUNES.GetComponent<LevelControl>().ActualizaUIDIA();
    }

    public static void CompruebaCaducidadMisionTablon()
    {
    }
    /// <summary>
    /// Fails the mission taken from the mission board. It completes the current NPC's mission,
    /// shows the board's question mark, plays the fail sound, updates the board, and opens the
    /// canceled-quest window.
    /// </summary>
    public static void CancelarMisionTablon()
    {
        // Acts on the global NPCOBJETO, so that global must point to the NPC that owns the board
        // mission when this runs.
        VariablesGlobales.NPCOBJETO.GetComponent<NPC>().CompletarMision();
        MuestraInterroganteTablonMisiones();
        PlaySoundFailed();
        VariablesGlobales.TABLONDEMISIONES.GetComponent<ActualizaTablonMisiones>().TablonCompletaMision();
        VariablesGlobales.VENTANACANCELEDQUEST.GetComponent<UIWindow>().Show();
        UnityEngine.Debug.Log("completa proceso de caducidad TABLON de misión secundaria");
        //cancela misiones secundarias
        CancelarMisionSecundaria(99999);
    }
    public static void DosdelaMadrugada()
    {
    }

    /// <summary>
    /// Checks the secondary missions for expiry and fails at most one per call: the first slot, in
    /// array order, whose limit day has passed. Other expired missions are left for later calls.
    /// </summary>
    public static void CompruebaCaducidadMisionesSecundarias()
    {
        // The count of occupied slots is only written to the log and does not affect what happens
        // next.
        int nonulas = 0;
        for (var i = 0; i < VariablesGlobales.MAXIMOMISIONESSECUNDARIAS; i++)
        {
            if (VariablesGlobales.MISIONESSEC[i] != null)
            {
                nonulas++;
            }
        }
        UnityEngine.Debug.Log("nonulas "+ nonulas);
        // para cada una
        for (var i = 0; i < VariablesGlobales.MAXIMOMISIONESSECUNDARIAS; i++)
        {
            if (VariablesGlobales.MISIONESSEC[i]!=null)
            {
                UnityEngine.Debug.Log("comprueba caducidad dia limite" + VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCDIALIMITE);
                // Strictly greater means a mission is still valid on its limit day. For example,
                // with a limit of 12, it expires once DIAGAME reaches 13.
                if (VariablesGlobales.DIAGAME > VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCDIALIMITE)
                {

                    VariablesGlobales.VENTANAQUEST.GetComponent<ActualizaMenuQuestWindow>().EliminaBotonMisionSecundariaenMenuQuest(VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>());
                    // The item, amount and NPC name are copied into globals before the mission
                    // object is destroyed, so they stay readable after CancelarMisionSecundaria
                    // removes it.
                    VariablesGlobales.NPCitemaentregar = VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCitemaentregar;
                    VariablesGlobales.NPCNUMERODEITEMS = VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCNUMERODEITEMS;
                    VariablesGlobales.NPCNOMBRE = VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCNOMBRE;
                    CancelarMisionSecundaria(VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().idMISIONSECUNDARIA);
                    VariablesGlobales.VENTANACANCELEDQUEST.GetComponent<UIWindow>().Show();
                    UnityEngine.Debug.Log("completa proceso de caducidad CARTA de misión secundaria");
                    // Returning here stops the loop after the first expiry, so only one
                    // canceled-quest window opens per call.
                    return;
                }
            }
        }

    }

    /// <summary>
    /// Cancels, without showing any window, the first secondary mission whose requested item has
    /// the given ID. If no mission asks for that item, nothing happens.
    /// </summary>
    public static void CancelarMisionSecundariaPorItemaEntregar(int iditemaentregar)
    {
        for (var i = 0; i < VariablesGlobales.MAXIMOMISIONESSECUNDARIAS; i++)
        {
            if (VariablesGlobales.MISIONESSEC[i] != null)
            {
                // Each occupied slot's NPCitemaentregar is dereferenced here, so every active
                // mission needs a non-null item.
                if (VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCitemaentregar.ID == iditemaentregar)
                {
                    UnityEngine.Debug.Log("detecta que tienes mision secundaria para entregar el item " + iditemaentregar);

                    CancelarMisionSecundaria(VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().idMISIONSECUNDARIA);
                    UnityEngine.Debug.Log("Cancela en silencio mision secundaria iditem: " + iditemaentregar);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Finds the secondary mission whose id equals indice, removes its quest-menu button, completes
    /// it on its NPC, destroys its object and frees its array slot. If no id matches, the call only
    /// logs.
    /// </summary>
    public static void CancelarMisionSecundaria(int indice)
    {
        UnityEngine.Debug.Log("llega a CancelarMisionSecundaria "+indice);
        // para cada una
        for (var i = 0; i < VariablesGlobales.MAXIMOMISIONESSECUNDARIAS; i++)
        {
            if (VariablesGlobales.MISIONESSEC[i] != null)
            {
                UnityEngine.Debug.Log("Intenta cancelar mision secundaria indice "+ i +" indice "+ indice);
                if (VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().idMISIONSECUNDARIA == indice)
                {
                    UnityEngine.Debug.Log("Intenta cancelar mision secundaria id: " + indice);
                    // metodo que borra el botón de la misión secundaria y mostrar fallada
                    VariablesGlobales.VENTANAQUEST.GetComponent<ActualizaMenuQuestWindow>().EliminaBotonMisionSecundariaenMenuQuest(VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>());

                    // Setting the id to -1 right away keeps this entry from matching another
                    // search by id while Destroy is still pending until the end of the frame.
                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().idMISIONSECUNDARIA = -1;
                    // The mission's own NPC is told to complete it, as opposed to the global
                    // NPCOBJETO used by CancelarMisionTablon.
                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCOBJETO.GetComponent<NPC>().CompletarMision();
                    if (VariablesGlobales.MISIONESSEC[i] != null)
                    {
                        // The slot is cleared to null after Destroy, so the loops above treat it
                        // as free from now on.
                        Destroy(VariablesGlobales.MISIONESSEC[i]);
                        VariablesGlobales.MISIONESSEC[i] = null;
                    }
                    UnityEngine.Debug.Log("completa proceso de cancelación de misión secundaria id: " + indice);
                    // Ids are expected to be unique, so the search stops at the first match.
                    return;
                }
            }
        }
    }
}
