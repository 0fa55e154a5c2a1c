/*
 * Runs the character choice at game start. Start prepares the customization menu and camera, then
 * either waits for a button press or, when selection is switched off, spawns the saved character
 * after 0.2 s. Picking a gender either spawns the character at once or first plays the intro
 * video, which happens when selection is on and the prologue is not skipped. Skipping that video
 * starts the game through moduloscomunes. Spawning loads a prefab from Resources, stores it as the
 * global protagonist, shows the HUD, points the camera at it and begins a new day.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Devdog.General.ThirdParty.UniLinq;
using Devdog.General;
using Devdog.InventoryPro;
using Steamworks;
using UnityStandardAssets.ImageEffects;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityStandardAssets.Cameras;
using UnityEngine.Rendering.PostProcessing;


public class MenuEscogerPersonaje : MonoBehaviour
{
    private static GameObject canvaspersonaje;
    private static GameObject camaraprincipal;
    public GameObject fondo;
    public GameObject hombre;
    public GameObject mujer;
    private static GameObject video;
    private static GameObject canvasvideo;
    private static GameObject canvasvideoimagenes;
    public GameObject botonH;
    public GameObject botonM;
    public Text botonhombre;
    public Text botonmujer;
    public Text textogranja;
    public Text textoplayer;
    public static GameObject objetoplayername;
    public static GameObject objetofarmname;
    HarvestDaysGeneralManager harvestDaysGeneralManager;

    private IEnumerator OcultaCursorInicial()
    {
        yield return new WaitForSeconds(0.05f);
        moduloscomunes.MuestraCursor(true);
    }
    void Start()
    {
        harvestDaysGeneralManager=GameObject.FindObjectOfType<HarvestDaysGeneralManager>();

        StartCoroutine(OcultaCursorInicial());
        Debug.Log("ahora viene a Start de MenuEscogerPersonaje " + VariablesGlobales.DESACTIVASELECCIONDEPERSONAJE);

        // The intro canvas is looked up only when selection is on. ReproduceVideoIntro therefore
        // relies on this Start having run in that mode; with selection off the static field stays
        // unset.
        if (!VariablesGlobales.DESACTIVASELECCIONDEPERSONAJE)
        {
            canvasvideoimagenes = GameObject.Find("3DCanvasVideoIntro");
            canvasvideoimagenes.SetActive(false);
        }

        canvaspersonaje = GameObject.Find("CharacterCustomizationMenu");
        // The menu is always activated first and then turned off again when selection is disabled.
        harvestDaysGeneralManager.ActivateCharacterCustomizationMenu();
        if (VariablesGlobales.DESACTIVASELECCIONDEPERSONAJE) harvestDaysGeneralManager.DeActivateCharacterCustomizationMenu();

        camaraprincipal = GameObject.Find("FreeLookCameraRig");
        if (VariablesGlobales.DESACTIVASELECCIONDEPERSONAJE)
        {
            StartCoroutine(Creaelpersonajeya());
        }
        else
        {
            // Places the camera at a fixed spot that frames the customization menu until a
            // character is spawned.
            camaraprincipal.transform.position = new Vector3(-1.456f, 12002.23f, -1.33f);
            camaraprincipal.transform.rotation = Quaternion.Euler(14.58f, 132.92f, 0f);
        }


    }
    //si no hay menú de selección de personaje, se crea el personaje directamente
    private IEnumerator Creaelpersonajeya()
    {
        yield return new WaitForSeconds(0.2f);
        // Only a loaded game spawns here, choosing the prefab from the saved ERESHOMBRE. For a new
        // game this coroutine does nothing.
        if (!VariablesGlobales.NUEVAPARTIDA)
        {
            if (VariablesGlobales.ERESHOMBRE)
            {
                EscogeHombre();
            }
            else
            {
                EscogeMujer();
            }
        }

    }

    public void EscogeHombre()
    {
        VariablesGlobales.ERESHOMBRE = true;
        moduloscomunes.OcultaCursor(true);

        // DESACTIVAINTROVIDEO overrides the other flags. Otherwise the video plays only when
        // selection is on and the prologue is not skipped, and in that case no character is
        // spawned here.
        if (VariablesGlobales.DESACTIVAINTROVIDEO)
        {
            IniciaHombre();
            return;
        }

        if (!VariablesGlobales.DESACTIVASELECCIONDEPERSONAJE && !VariablesGlobales.OMITIRPROLOGO)
        {
            ReproduceVideoIntro();
            return;
        }

        IniciaHombre();
    }


    public void IniciaHombre()
    {
        Debug.Log("inicia hombre");
        moduloscomunes.EfectoFadeOut(0f);
        Debug.Log("inicia efecto fade");
        harvestDaysGeneralManager.DeActivateCharacterCustomizationMenu();

        VariablesGlobales.VENTANAICONOS.SetActive(true);

        // The spawned object is stored in the global first because the camera target,
        // InventoryPlayer.Init and the editor below all read it.
        VariablesGlobales.protagonista = Instantiate(Resources.Load("Protagonista"), new Vector3(2.5f, 0.8f, -13f), new Quaternion(0, 0, 0, 0)) as GameObject;


        MuestraInterface();

        VariablesGlobales.MENUINICIALENMARCHA = false;


        camaraprincipal.transform.position = new Vector3(0f, 0f, -15f);
        camaraprincipal.transform.rotation = new Quaternion(0f, 180f, 0f, 0f);
        camaraprincipal.GetComponent<FreeLookCamRancher>().SetTarget(VariablesGlobales.protagonista.transform);

        VariablesGlobales.protagonista.GetComponent<InventoryPlayer>().Init(); //iniciar player

        VariablesGlobales.REPRODUCIENDOVIDEO = false;

        GameObject.Find("LevelControl").GetComponent<moduloscomunes>().ActualizaTextoFarmName(false);

        camaraprincipal.GetComponent<ProtectCameraFromWallClip>().ACTIVO = true;

        moduloscomunes.IniciaUnNuevoDia();
        VariablesGlobales.EDITORPERSONAJEMANAGER.GetComponent<EditorPersonajeManager>().AsignaPersonajeaPersonalizar(VariablesGlobales.protagonista, true);

        // New games also apply the editor's customization and the rider's after the character has
        // been handed to the editor.
        if (VariablesGlobales.NUEVAPARTIDA)
        {
            VariablesGlobales.EDITORPERSONAJEMANAGER.GetComponent<EditorPersonajeManager>().AsignaPersonalizacion();
            moduloscomunes.AsignaPersonalizacionRider();
        }

    }

    /// <summary>
    /// Same flow as EscogeHombre, with the flag cleared.
    /// </summary>
    public void EscogeMujer()
    {
        VariablesGlobales.ERESHOMBRE = false;
        moduloscomunes.OcultaCursor(true);

        if (VariablesGlobales.DESACTIVAINTROVIDEO)
        {
            IniciaMujer();
            return;
        }

        if (!VariablesGlobales.DESACTIVASELECCIONDEPERSONAJE && !VariablesGlobales.OMITIRPROLOGO)
        {
            ReproduceVideoIntro();
            return;
        }

        IniciaMujer();
    }

    /// <summary>
    /// Mirrors IniciaHombre except for the ProtagonistaFemenina prefab and the false passed to
    /// AsignaPersonajeaPersonalizar.
    /// </summary>
    public void IniciaMujer()
    {
        Debug.Log("inicia mujer");
        moduloscomunes.EfectoFadeOut(0f);
        Debug.Log("inicia efecto fade");
        harvestDaysGeneralManager.DeActivateCharacterCustomizationMenu();

        VariablesGlobales.VENTANAICONOS.SetActive(true);

        VariablesGlobales.protagonista = Instantiate(Resources.Load("ProtagonistaFemenina"), new Vector3(2.5f, 0.8f, -13f), new Quaternion(0, 0, 0, 0)) as GameObject;


        MuestraInterface();

        VariablesGlobales.MENUINICIALENMARCHA = false;


        camaraprincipal.transform.position = new Vector3(0f, 0f, -15f);
        camaraprincipal.transform.rotation = new Quaternion(0f, 180f, 0f, 0f);
        camaraprincipal.GetComponent<FreeLookCamRancher>().SetTarget(VariablesGlobales.protagonista.transform);

        VariablesGlobales.protagonista.GetComponent<InventoryPlayer>().Init(); //iniciar player

        VariablesGlobales.REPRODUCIENDOVIDEO = false;

        GameObject.Find("LevelControl").GetComponent<moduloscomunes>().ActualizaTextoFarmName(false);

        camaraprincipal.GetComponent<ProtectCameraFromWallClip>().ACTIVO = true;

        moduloscomunes.IniciaUnNuevoDia();
        VariablesGlobales.EDITORPERSONAJEMANAGER.GetComponent<EditorPersonajeManager>().AsignaPersonajeaPersonalizar(VariablesGlobales.protagonista, false);

        if (VariablesGlobales.NUEVAPARTIDA)
        {
            VariablesGlobales.EDITORPERSONAJEMANAGER.GetComponent<EditorPersonajeManager>().AsignaPersonalizacion();
            moduloscomunes.AsignaPersonalizacionRider();
        }

    }
    /// <summary>
    /// SkillbarUI is enabled before its slot selection is initialized. The clock, icon and
    /// VENTANAALFA windows are also shown.
    /// </summary>
    public static void MuestraInterface()
    {
        VariablesGlobales.VENTANASKILLBAR.SetActive(true);
        VariablesGlobales.VENTANASKILLBAR.GetComponent<SkillbarUI>().enabled = true;
        VariablesGlobales.VENTANASKILLBAR.GetComponent<SkillbarUI>().InicializaSeleccionSlots();
        VariablesGlobales.VENTANAICONOS.SetActive(true);
        VariablesGlobales.VENTANARELOJ.SetActive(true);
        VariablesGlobales.VENTANAALFA.SetActive(true);
    }

    /// <summary>
    /// Locks and hides the cursor and sets the video flag; nothing here spawns the character.
    /// </summary>
    public static void ReproduceVideoIntro()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        VariablesGlobales.CURSOROCULTO = true;

        canvasvideoimagenes.SetActive(true);
        canvasvideoimagenes.GetComponent<ActualizaVideoIntroImagenes>().IniciaMusicaVideo();
        VariablesGlobales.REPRODUCIENDOVIDEO = true;
    }

    /// <summary>
    /// Hides the video canvas and starts the game through moduloscomunes. One delayed cursor hide
    /// is queued now, and after 1 s ResumeGame(false) runs and another hide is queued.
    /// </summary>
    public void SkipVideoIntro()
    {
        Debug.Log("skip video");
        harvestDaysGeneralManager.DeActivateCharacterCustomizationMenu();

        canvasvideoimagenes.SetActive(false);
        StartCoroutine(OcultaCursoralSkip());
        StartCoroutine(moduloscomunes.OcultaCursorRetardo());
        if (VariablesGlobales.ERESHOMBRE)
        {
            moduloscomunes.IniciaHombre();
        }
        else
        {

            moduloscomunes.IniciaMujer();
        }

    }

    private IEnumerator OcultaCursoralSkip()
    {
        yield return new WaitForSeconds(1f);
        Debug.Log("orden de ocultar el cursor al skip video");
        moduloscomunes.ResumeGame(false);
        StartCoroutine(moduloscomunes.OcultaCursorRetardo());
    }

    /// <summary>
    /// Has the signature of a VideoPlayer event handler and starts the game for the saved gender
    /// through moduloscomunes.
    /// </summary>
    static void OnMovieFinished(VideoPlayer player)
    {
        Debug.Log("Event for movie end called");

        if (VariablesGlobales.ERESHOMBRE)
        {
            moduloscomunes.IniciaHombre();
        }
        else
        {

            moduloscomunes.IniciaMujer();
        }
    }

}
