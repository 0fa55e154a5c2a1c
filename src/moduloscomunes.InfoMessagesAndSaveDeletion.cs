/*
 * Part of a MonoBehaviour that drives shared game flow through static fields on VariablesGlobales.
 * It starts a new game with the female character, and its Awake copies scene-assigned items and
 * icons into the globals, then loads shared data and the texts for the current language. It also
 * shows info windows and short popup messages, each of which sets a shared icon before showing a
 * text from the localized text table. Other helpers check seed seasons, run the same call on every
 * pet, reset the player's animator flags and delete a save slot's files and stored keys. Static
 * members start their coroutines on the component found on LevelControl, which Awake stores in
 * THISMODULOSCOMUNES, so those helpers depend on Awake having run first.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using System.Security.Cryptography;
using System.Linq;
using Devdog.InventoryPro;
using Devdog.General.UI;
using Devdog.QuestSystemPro;
using Devdog.QuestSystemPro.UI;
using DG.Tweening;
using UnityStandardAssets.Effects;
using UnityEngine.Events;
using PigeonCoopToolkit.Utillities;
using Obi;
using UnityStandardAssets.Cross.Character;
using Devdog.InventoryPro.LifeSkill;
using LoadSaveDLL;
using System.Globalization;
using UnityStandardAssets.Characters.ThirdPerson;

public partial class moduloscomunes : MonoBehaviour
{

    /// <summary>
    /// Starts a new game with the female character: it fades, closes the customization menu, spawns
    /// the character at a fixed point, aims the camera at it, starts the first day and applies the
    /// stored customization. VariablesGlobales.protagonista is assigned before any step that reads
    /// it, namely SetTarget, InventoryPlayer.Init and AsignaPersonajeaPersonalizar.
    /// </summary>
    public static void IniciaMujer()
    {
        Debug.Log("inicia mujer");
        EfectoFadeOut(0);
        GameObject.Find("HarvestDaysGeneralManager").GetComponent<HarvestDaysGeneralManager>().DeActivateCharacterCustomizationMenu();
        VariablesGlobales.VENTANAICONOS.SetActive(true);
        
       
        // Resources.Load finds the prefab by its path under a Resources folder, and the 'as' cast
        // gives null if the loaded object isn't a GameObject.
        VariablesGlobales.protagonista = Instantiate(Resources.Load("ProtagonistaFemenina"), new Vector3(2.5f, 0.8f, -13), new Quaternion(0, 0, 0, 0)) as GameObject;

        MuestraInterface();
        OcultaMenu();

        VariablesGlobales.MENUINICIALENMARCHA = false;
        camaraprincipal.transform.position = new Vector3(0, 0, -15);
        camaraprincipal.transform.rotation = new Quaternion(0, 180, 0, 0);
        // The camera rig follows the new character's transform, so this must come after the
        // Instantiate above.
        camaraprincipal.GetComponent<UnityStandardAssets.Cameras.FreeLookCamRancher>().SetTarget(VariablesGlobales.protagonista.transform);

        VariablesGlobales.protagonista.GetComponent<InventoryPlayer>().Init(); //necesario para visualizarlo todo ok

        VariablesGlobales.REPRODUCIENDOVIDEO = false;

        // Runs through the LevelControl component because this method is static. The call doesn't
        // force an update, so the labels change only if they are still empty.
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().ActualizaTextoFarmName();

        camaraprincipal.GetComponent<UnityStandardAssets.Cameras.ProtectCameraFromWallClip>().ACTIVO = true;

        IniciaUnNuevoDia();

        // The character is handed to the editor first, and the stored customization is then
        // applied to it, followed by the rider customization.
        VariablesGlobales.EDITORPERSONAJEMANAGER.GetComponent<EditorPersonajeManager>().AsignaPersonajeaPersonalizar(VariablesGlobales.protagonista, false);
        VariablesGlobales.EDITORPERSONAJEMANAGER.GetComponent<EditorPersonajeManager>().AsignaPersonalizacion();
        AsignaPersonalizacionRider();

    }
    /// <summary>
    /// Fills both event sign labels from the same text table entry, and skips any label that isn't
    /// assigned. The two placeholder tokens are swapped for the player name and a fixed village
    /// name. For example, an entry "Hi [TUNOMBRE]\\nWelcome" with the player name "Sam" becomes "Hi
    /// Sam" and then "Welcome" on a second line.
    /// </summary>
    public void ActualizaTextoCartelesEventos(int idTexto)
    {
        if (textoCARTELeventos1 != null)
        {
            string textomodificado = VariablesGlobales.TEXT[idTexto];
            // The text table stores line breaks as a backslash followed by n. This turns each of
            // them into a real newline.
            textomodificado = textomodificado.Replace("\\n", "\n");
            if (textomodificado.Contains("[TUNOMBRE]"))
            {
                textomodificado = textomodificado.Replace("[TUNOMBRE]", VariablesGlobales.PLAYERNAME);
            }
            if (textomodificado.Contains("[PUEBLO]"))
            {
                textomodificado = textomodificado.Replace("[PUEBLO]", "Duda's Village");
            }
            textoCARTELeventos1.text = textomodificado;
        }
        if (textoCARTELeventos2 != null)
        {
            string textomodificado = VariablesGlobales.TEXT[idTexto];
            textomodificado = textomodificado.Replace("\\n", "\n");
            if (textomodificado.Contains("[TUNOMBRE]"))
            {
                textomodificado = textomodificado.Replace("[TUNOMBRE]", VariablesGlobales.PLAYERNAME);
            }
            if (textomodificado.Contains("[PUEBLO]"))
            {
                textomodificado = textomodificado.Replace("[PUEBLO]", "Duda's Village");
            }
            textoCARTELeventos2.text = textomodificado;
        }
        
    }
    /// <summary>
    /// Collects the active Icono components in the scene into a global array. Each one gets its own
    /// index, so it can find its slot later, and the indices hold only until the next call rebuilds
    /// the array.
    /// </summary>
    public void RecopilaONGUIIcono()
    {

        VariablesGlobales.IconoONGUI = FindObjectsOfType<Icono>();

        for (int i = 0; i < VariablesGlobales.IconoONGUI.Length; i++)
        {
            VariablesGlobales.IconoONGUI[i].indicematrizONGUI = i; 
        }
    }
    /// <summary>
    /// Has an empty body, so calling it does nothing.
    /// </summary>
    public static void EjecutaMetodoOnGUI(int indice)
    {
    }
    /// <summary>
    /// Copies the farm name into three labels and the player name into one. This happens only while
    /// the first label is empty or when forced with true. Once filled, a later unforced call leaves
    /// old names in place even if FARMNAME has changed.
    /// </summary>
    public void ActualizaTextoFarmName(bool fuerzaaactualizar = false)
    {
        Debug.Log("llega a actualiza texto farm name "+ VariablesGlobales.FARMNAME);
        if (textoFARMname.text == "" || textoFARMname.text == null || fuerzaaactualizar)
        {
            
            Debug.Log("actualiza farm name " + VariablesGlobales.FARMNAME);
            textoFARMname.text = VariablesGlobales.FARMNAME;
            textoFARMname2.text = VariablesGlobales.FARMNAME;
            textoFARMname3.text = VariablesGlobales.FARMNAME;
            textoYOURNAME.text = VariablesGlobales.PLAYERNAME;
        }
    }
    /// <summary>
    /// Fills the first four rows of MISIONES. Column 0 takes the mission numbers in the order 2, 1,
    /// 3, 4, and column 1 is set to 0 in each row.
    /// </summary>
    public void DefineOrdendeMisiones()
    {

        VariablesGlobales.MISIONES[0, 0] = (int)2; VariablesGlobales.MISIONES[0, 1] = 0;
        VariablesGlobales.MISIONES[1, 0] = (int)1; VariablesGlobales.MISIONES[1, 1] = 0;
        VariablesGlobales.MISIONES[2, 0] = (int)3; VariablesGlobales.MISIONES[2, 1] = 0;
        VariablesGlobales.MISIONES[3, 0] = (int)4; VariablesGlobales.MISIONES[3, 1] = 0;


        Debug.Log("orden de misiones definidas");
    }
    /// <summary>
    /// Sets up the globals, copies this component's scene-assigned items and icons into them, finds
    /// the camera rig and LevelControl, and loads the data shared by all saves. Texts for the
    /// current language load last. The static helpers in this class need THISMODULOSCOMUNES, which
    /// is set here.
    /// </summary>
    public void Awake()
    {
        Debug.Log("llega a Awake en moduloscomunes");

        currentCultureName = CultureInfo.CurrentCulture.Name;
        Debug.Log("currentCultureName: " + currentCultureName);

        Debug.Log("Estas ejecutando la version: " + VariablesGlobales.VERSION);
        
        // Runs before the copies below, so the values assigned afterwards are not overwritten by
        // it.
        InicializaVariablesGlobales();

        // The items and icons set on this component in the scene are the ones the game reads from VariablesGlobales.
        VariablesGlobales.sandia = sandia;
        VariablesGlobales.zanahoria = zanahoria;
        VariablesGlobales.tomate = tomate;
        VariablesGlobales.calabaza = calabaza;
        VariablesGlobales.patata = patata;
        VariablesGlobales.rabano = rabano;
        VariablesGlobales.brocoli = brocoli;
        VariablesGlobales.pepino = pepino;
        VariablesGlobales.lechuga = lechuga;
        VariablesGlobales.calabazarallada = calabazarallada;
        VariablesGlobales.esparrago = esparrago;
        VariablesGlobales.manzana = manzana;
        VariablesGlobales.albaricoque = albaricoque;
        VariablesGlobales.naranja = naranja;
        VariablesGlobales.ciruela = ciruela;
        VariablesGlobales.guano = guano;
        VariablesGlobales.huevopajaro = huevopajaro;
        VariablesGlobales.ICONOTRANSPARENTE = ICONOTRANSPARENTE;
        VariablesGlobales.iconoexclamacion = iconoexclamacion;
        VariablesGlobales.iconoinfo = iconoinfo;
        VariablesGlobales.iconoPCdance = iconoPCdance;
        VariablesGlobales.iconoCONTROLLERdance = iconoCONTROLLERdance;
        VariablesGlobales.iconocorazon = iconocorazon;
        VariablesGlobales.iconorastrillo = iconorastrillo;
        VariablesGlobales.iconohazada = iconohazada;
        VariablesGlobales.iconoregadera = iconoregadera;
        VariablesGlobales.iconoguadaña = iconoguadaña;
        VariablesGlobales.iconohacha = iconohacha;
        VariablesGlobales.iconopico = iconopico;
        VariablesGlobales.iconocubodeagua = iconocubodeagua;
        VariablesGlobales.iconosemillaSPRING = iconosemillaSPRING;
        VariablesGlobales.iconosemillaSUMMER = iconosemillaSUMMER;
        VariablesGlobales.iconosemillaFALL = iconosemillaFALL;
        VariablesGlobales.iconosemillaWINTER = iconosemillaWINTER;
        VariablesGlobales.iconosemillaHIBERNADERO = iconosemillaHIBERNADERO;

        Debug.Log("ejecutado Awake en moduloscomunes");

        // GameObject.Find matches only active objects by name and returns null when there is none.
        camaraprincipal = GameObject.Find("FreeLookCameraRig");
        Debug.Log("Awake en moduloscomunes - encuentra camara principal");

        THISMODULOSCOMUNES = GameObject.Find("LevelControl");

        Debug.Log("Awake en moduloscomunes - encuentra LevelControl: " + THISMODULOSCOMUNES);

        if (!VariablesGlobales.MENUPRINCIPALACTIVADO)
        {
            // Runs only when the main menu isn't active. The coroutine is hosted on the
            // LevelControl component found just above.
            THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(ActivaScriptsSpaceInvaders());

        }

        Debug.Log("llega a Start en moduloscomunes - CargadoDeVariablesGlobalesTodaslasPartidas");
        // A failure here is logged with its exception, and Awake still goes on to load the texts.
        try
        {
            CargadoDeVariablesGlobalesTodaslasPartidas();
            Debug.Log("Cargado de variables de todas las partidas completado");
        }
        catch (Exception e)
        {
            Debug.Log("ERROR al cargar VariablesGlobalesaTodaslasPartidas");
            Debug.LogException(e);
        }
            
        
        // Uses VariablesGlobales.IDIOMA as it stands after the load above.
        CargarTextosporIdioma(VariablesGlobales.IDIOMA);
        
        Debug.Log("Awake en moduloscomunes - finalizado sin errores");

    }
    /// <summary>
    /// Waits five seconds of scaled game time and then deactivates the two objects, skipping any
    /// that aren't assigned.
    /// </summary>
    public IEnumerator ActivaScriptsSpaceInvaders()
    {
        yield return new WaitForSeconds(5);
        if (SpaceInvaders1 != null) SpaceInvaders1.SetActive(false);
        if (SpaceInvaders2 != null) SpaceInvaders2.SetActive(false);

        Debug.Log("desactiva scripts spaceinvaders");
    }

    /// <summary>
    /// A coroutine, so callers must start it. It waits until CURSOROCULTO is true and then shows
    /// the window for the given number. Numbers 3, 7 and 9 open fixed windows. Number 20 prepares
    /// the baby animal window, and any other number shows nothing.
    /// </summary>
    public static IEnumerator MuestraInfoWindow(int numeroinfo) {

        yield return new WaitUntil(() => VariablesGlobales.CURSOROCULTO);

        switch (numeroinfo)
        {
            case 3:
                VariablesGlobales.INFOWindow03.GetComponent<UIWindow>().Show();
                break;
            case 7:
                VariablesGlobales.INFOWindow07.GetComponent<UIWindow>().Show();
                break;
            case 9:
                VariablesGlobales.INFOWindow09.GetComponent<UIWindow>().Show();
                break;
            case 20:
                // Title and body are text table indices. They are set for every species before the
                // species switch.
                VariablesGlobales.INFOtitulo = 3125;
                VariablesGlobales.INFOtexto = 3126;
                // Picks the icon name, sex icon and colour name for the species. For example,
                // BabyEspecie 4 gives "CaballoICO", "iconomale" and "azul". A value outside 0 to
                // 14 leaves these three globals as they were, and the window is still shown.
                switch (VariablesGlobales.BabyEspecie)
                {
                    case 0: //GALLINA
                        VariablesGlobales.INFOimagen = "GallinaICO";
                        VariablesGlobales.INFOsexo = "iconofemale";
                        VariablesGlobales.colorito = "rosa";
                        break;
                    case 1: //VACA
                        VariablesGlobales.INFOimagen = "VacaICO";
                        VariablesGlobales.INFOsexo = "iconofemale";
                        VariablesGlobales.colorito = "rosa";
                        break;
                    case 2: //CABRA
                        VariablesGlobales.INFOimagen = "CabraICO";
                        VariablesGlobales.INFOsexo = "iconofemale";
                        VariablesGlobales.colorito = "rosa";
                        break;
                    case 3: //CONEJA
                        VariablesGlobales.INFOimagen = "ConejoICO";
                        VariablesGlobales.INFOsexo = "iconofemale";
                        VariablesGlobales.colorito = "rosa";
                        break;
                    case 4: //CABALLO
                        VariablesGlobales.INFOimagen = "CaballoICO";
                        VariablesGlobales.INFOsexo = "iconomale";
                        VariablesGlobales.colorito = "azul";
                        break;
                    case 5: //OVEJA
                        VariablesGlobales.INFOimagen = "OvejaICO";
                        VariablesGlobales.INFOsexo = "iconofemale";
                        VariablesGlobales.colorito = "rosa";
                        break;
                    case 6: //CERDA
                        VariablesGlobales.INFOimagen = "CerdoICO";
                        VariablesGlobales.INFOsexo = "iconofemale";
                        VariablesGlobales.colorito = "rosa";
                        break;
                    case 7: //CIERVA
                        VariablesGlobales.INFOimagen = "CiervoICO";
                        VariablesGlobales.INFOsexo = "iconofemale";
                        VariablesGlobales.colorito = "rosa";
                        break;
                    case 8: //TORO
                        VariablesGlobales.INFOimagen = "ToroICO";
                        VariablesGlobales.INFOsexo = "iconomale";
                        VariablesGlobales.colorito = "azul";
                        break;
                    case 9: //GALLO
                        VariablesGlobales.INFOimagen = "GalloICO";
                        VariablesGlobales.INFOsexo = "iconomale";
                        VariablesGlobales.colorito = "azul";
                        break;
                    case 10: //CABRON
                        VariablesGlobales.INFOimagen = "CabronICO";
                        VariablesGlobales.INFOsexo = "iconomale";
                        VariablesGlobales.colorito = "azul";
                        break;
                    case 11: //CONEJO
                        VariablesGlobales.INFOimagen = "ConejoMachoICO";
                        VariablesGlobales.INFOsexo = "iconomale";
                        VariablesGlobales.colorito = "azul";
                        break;
                    case 12: //CARNERO
                        VariablesGlobales.INFOimagen = "CarneroICO";
                        VariablesGlobales.INFOsexo = "iconomale";
                        VariablesGlobales.colorito = "azul";
                        break;
                    case 13: //CERDO
                        VariablesGlobales.INFOimagen = "CerdoMachoICO";
                        VariablesGlobales.INFOsexo = "iconomale";
                        VariablesGlobales.colorito = "azul";
                        break;
                    case 14: //CIERVO
                        VariablesGlobales.INFOimagen = "CiervoMachoICO";
                        VariablesGlobales.INFOsexo = "iconomale";
                        VariablesGlobales.colorito = "azul";
                        break;
                }
                // Static code can't start a coroutine itself, so the delayed show runs on the
                // LevelControl component.
                THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(MuestraVentanaINFOWindowBABY());
                break;
        }
        
    }
    /// <summary>
    /// Shows the baby window two seconds of scaled time after the globals above were set.
    /// </summary>
    static IEnumerator MuestraVentanaINFOWindowBABY()
    {
        yield return new WaitForSeconds(2);
        VariablesGlobales.INFOWindowBABY.GetComponent<UIWindow>().Show();
    }

    /// <summary>
    /// Shows a floating "+ amount" label at a fixed screen point and starts its fade. The alpha is
    /// reset to 1 first, so a label left faded by an earlier run is visible again. "F0" rounds to a
    /// whole number, so 12.6 shows as "+ 13".
    /// </summary>
    public void MuestraTextoStaminaIncrementada(float cantidad)
    {
        Color colorlocal = textoStaminaIncrementada.color;
        colorlocal = new Color(colorlocal.r, colorlocal.g, colorlocal.b,1);
        textoStaminaIncrementada.color = colorlocal;
        Debug.Log("colorcito " + colorlocal);
        textoStaminaIncrementada.text = "+ " + cantidad.ToString("F0");
        textoStaminaIncrementada.rectTransform.transform.position = new Vector3(1865, 367, 0);
        Debug.Log("refleja valor stamina aumentada");
        StartCoroutine(DesvaneceTexto(textoStaminaIncrementada, textoStaminaIncrementada.rectTransform.transform.position));
    }
    /// <summary>
    /// Decides from the seed item's data whether it can be planted in the current season. var1 is
    /// the seed's season code, and 0 means any season. Otherwise the code must be one that the
    /// current ESTACIONGAME accepts.
    /// </summary>
    public static bool SePuedePlantarEstaSemilla(uint tipodesemilla)
    {
        // The seed id indexes the item database directly, so it must be a valid position in that
        // array.
        InventoryItemBase ITEMquerecoger = Devdog.InventoryPro.ItemManager.database.items[tipodesemilla];
        uint ITEMtemporada = ITEMquerecoger.var1;

        Debug.Log("item " + ITEMquerecoger + " - temporada: " + ITEMtemporada + " - estacion: " + VariablesGlobales.ESTACIONGAME);

        

        if (ITEMtemporada == 0) { 
            return true;
        }
        else if (ITEMquerecoger.var3 == 28)  //LA M MARRÓN SE PUEDE PLANTAR EN CUALQUIER ÉPOCA DEL AÑO = 28
        {
            return true;
        }
        else
        {
            // Season 1 accepts codes 1 and 5, season 2 accepts 2, 5 and 6, season 3 accepts 3 and
            // 6, and season 4 accepts only 4. For example, a seed with code 6 can be planted in
            // seasons 2 and 3 but not in 1 or 4. A season value outside 1 to 4 falls through to
            // false.
            switch (VariablesGlobales.ESTACIONGAME)
            {
                
                case 1: //CALOR
                    if ((ITEMtemporada == 1) || (ITEMtemporada == 5))
                    {
                        return true;
                    }
                    break;
                case 2: //arena
                    if ((ITEMtemporada == 2) || (ITEMtemporada == 5) || (ITEMtemporada == 6))
                    {
                        return true;
                    }
                    break;
                case 3: // viento
                    if ((ITEMtemporada == 3) || (ITEMtemporada == 6))
                    {
                        return true;
                    }
                    break;
                case 4: //aurora
                    if ((ITEMtemporada == 4))
                    {
                        return true;
                    }
                    break;
            }
        }
             


        return false;
    }
    /// <summary>
    /// Walks every animal slot up to animalesmaximos and skips empty slots and animals without a
    /// Mascota component. The check for pets that weren't greeted runs on each pet that remains.
    /// </summary>
    public static void BajaAfinidadMascotasNoSaludadas()
    {
        Debug.Log("Baja afinidad a mascotas que nos has saludado");
        for (int i = 0; i < VariablesGlobales.animalesmaximos; i++)
        {
            if (VariablesGlobales.animales[i] != null)
            {
                if (VariablesGlobales.animales[i].GetComponent<Mascota>() != null)
                {
                    VariablesGlobales.animales[i].GetComponent<Mascota>().CompruebaMascotasNosaludadas();
                }

            }
        }
    }
    /// <summary>
    /// Walks the animal slots in the same way, sending each pet to sleep with true.
    /// </summary>
    public static void MascotasaResguardo()
    {
        Debug.Log("mascotas a resguardo");
        for (int i = 0; i < VariablesGlobales.animalesmaximos; i++)
        {
            if (VariablesGlobales.animales[i] != null)
            {
                if (VariablesGlobales.animales[i].GetComponent<Mascota>() != null)
                {
                    VariablesGlobales.animales[i].GetComponent<Mascota>().VesaDormir(true); //la manda a dormir y le deja una nota
                }

            }
        }

    }
    /// <summary>
    /// Walks the animal slots in the same way and wakes each pet.
    /// </summary>
    public static void MascotasSalendeResguardo()
    {
        Debug.Log("mascotas salen de resguardo");
        for (int i = 0; i < VariablesGlobales.animalesmaximos; i++)
        {
            if (VariablesGlobales.animales[i] != null)
            {
                if (VariablesGlobales.animales[i].GetComponent<Mascota>() != null)
                {
                    VariablesGlobales.animales[i].GetComponent<Mascota>().DespiertaMascota();
                }

            }
        }
    }
    /// <summary>
    /// Defers activating the task to a coroutine hosted on the LevelControl component.
    /// </summary>
    public static void ActiveTaskConRetraso(Task task)
    {
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(_ActiveTaskConRetraso(task));
    }
    /// <summary>
    /// Waits until the cursor is hidden, the player isn't fishing and isn't riding a horse. Only
    /// then does it activate the task, record it as TaskActiva and show the added task window. If
    /// those conditions never hold together, the task is never activated.
    /// </summary>
    static IEnumerator _ActiveTaskConRetraso(Task task)
    {
        
        yield return new WaitUntil(() => 
        VariablesGlobales.CURSOROCULTO
        && !VariablesGlobales.PLAYERPESCANDO 
        && VariablesGlobales.protagonistamontadoacaballo == null);

        Debug.Log("activa siguiente task");
        task.Activate();
        VariablesGlobales.TaskActiva = task;
        MuestraVENTANAADDEDTASK();
    }
    /// <summary>
    /// Sets the shared popup icon to the exclamation icon, shows text 475 with an empty second
    /// argument and plays the failure sound. The full inventory message below follows the same
    /// steps. The other message helpers here make no sound.
    /// </summary>
    public static void MuestraMensajeRecursosInsuficientes()
    {
        VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconoexclamacion;
        InventoryManager.langDatabase.MensajePersonalizadoHarvestDays.Show(VariablesGlobales.TEXT[475], "");
        PlaySoundFailed();
    }
    public static void MuestraMensajeInventoryFull()
    {
        VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconoexclamacion;
        InventoryManager.langDatabase.MensajePersonalizadoHarvestDays.Show(VariablesGlobales.TEXT[2976], "");
        PlaySoundFailed();
    }
    public static void MuestraMensajeInfoDineroInsuficiente()
    {
        VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconoexclamacion;
        InventoryManager.langDatabase.MensajePersonalizadoHarvestDays.Show(VariablesGlobales.TEXT[759], "");
    }
    /// <summary>
    /// Uses the super extra long message window instead of the regular one, which every other
    /// helper in this set uses.
    /// </summary>
    public static void MuestraMensajeInfoDevolverScooter()
    {
        VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconoexclamacion;
        InventoryManager.langDatabase.MensajePersonalizadoHarvestDaysSuperExtraLong.Show(VariablesGlobales.TEXT[1024], "");
    }
    public static void MuestraMensajeInfoAfinidadInsuficiente()
    {
        VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconoexclamacion;
        InventoryManager.langDatabase.MensajePersonalizadoHarvestDays.Show(VariablesGlobales.TEXT[1146], "");
    }
    public static void MuestraMensajeInfoEspacioInsuficienteenEstructura()
    {
        VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconoexclamacion;
        InventoryManager.langDatabase.MensajePersonalizadoHarvestDays.Show(VariablesGlobales.TEXT[1145], "");
    }
    public static void MuestraMensajeInfoSemillaFueradeTemporada()
    {
        VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconoexclamacion;
        InventoryManager.langDatabase.MensajePersonalizadoHarvestDays.Show(VariablesGlobales.TEXT[451], "");
    }
    /// <summary>
    /// Shows the part of text 970 before its first colon, in upper case, with an icon chosen by the
    /// connected input type. For example, "Dance: press X" shows as "DANCE". The entry must contain
    /// a colon, since IndexOf returns -1 otherwise and Substring rejects a negative length.
    /// </summary>
    public static void MuestraMensajeInfoBailar()
    {
        VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconoinfo;

        string idConectado = ControllerManager.DevuelveTipodeMandoConectado();
        int indexcito = VariablesGlobales.TEXT[970].IndexOf(':');
        string select = VariablesGlobales.TEXT[970].Substring(0, indexcito).ToUpper();
        // An empty id, "PC" and "NULL" get the PC dance icon. "PLAYSTATION", "SWITCH" and any
        // other id get the controller icon. The message text is the same in every case.
        switch (idConectado)
        {
            case "":
                VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconoPCdance;
                InventoryManager.langDatabase.MensajePersonalizadoHarvestDays.Show(select, "");
                break;
            case "PC":
                VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconoPCdance;
                InventoryManager.langDatabase.MensajePersonalizadoHarvestDays.Show(select, "");
                break;
            case "NULL":
                VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconoPCdance;
                InventoryManager.langDatabase.MensajePersonalizadoHarvestDays.Show(select, "");
                break;
            case "PLAYSTATION":
                Debug.Log("icono para mando PLAYSTATION");
                VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconoCONTROLLERdance;
                InventoryManager.langDatabase.MensajePersonalizadoHarvestDays.Show(select, "");
                break;
            case "SWITCH":
                Debug.Log("icono para mando SWITCH");
                VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconoCONTROLLERdance;
                InventoryManager.langDatabase.MensajePersonalizadoHarvestDays.Show(select, "");
                break;
            default: //CONTROLLERXBOX:
                Debug.Log("icono para mando XBOX");
                VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconoCONTROLLERdance;
                InventoryManager.langDatabase.MensajePersonalizadoHarvestDays.Show(select, "");
                break;
        }

        
    }
    public static void MuestraMensajeInfoItemNoVendible()
    {
        VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconoexclamacion;
        InventoryManager.langDatabase.MensajePersonalizadoHarvestDays.Show(VariablesGlobales.TEXT[1147], "");
    }
    
    /// <summary>
    /// Uses the info icon rather than the exclamation icon, unlike the warning messages above.
    /// </summary>
    public static void MuestraMensajeInfoAnochece()
    {
        VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconoinfo;
        InventoryManager.langDatabase.MensajePersonalizadoHarvestDays.Show(VariablesGlobales.TEXT[439], "");
    }
    
    /// <summary>
    /// Clears every action flag listed here on the player's Animator and leaves the Rigidbody
    /// kinematic only while the player is driving. It also resets the river water value and the
    /// in-water flag, then shows the interfaces that were hidden.
    /// </summary>
    public static void DesbloqueaAnimacionesJugador()
    {
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("sentarse", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("sentarse2", false);
        if (VariablesGlobales.protagonista.GetComponent<ThirdPersonUserControl>().conduciendo)
        {
            VariablesGlobales.protagonista.GetComponent<Rigidbody>().isKinematic = true;
        }
        else
        {
            VariablesGlobales.protagonista.GetComponent<Rigidbody>().isKinematic = false;
        }

        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("bebiendofuente", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("recogerbasura", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("regandomanguera", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("bebiendofuente", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("regalando", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("bailando", false);

        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("recolectar", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("arar", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("regar", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("malashierbas", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("sembrar", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("hachar", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("picar", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("martilleando", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("pescando", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("pescandorebobinando", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("flotando", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("lanzando", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("acariciandoPerro", false);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("acariciandoGato", false);

        VariablesGlobales.posywaterriver = 1000;
        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().dentrodeagua = false;

        MuestraInterfacesOcultos();
    }

    /// <summary>
    /// Fades a Text out while it drifts upward at 5 units per second, with x and z held at the
    /// given position. Each frame, Lerp moves the colour by a fraction 0.5*deltaTime toward
    /// transparent. At 60 fps that fraction is about 0.0083, so an alpha of 1 drops below 0.15
    /// after about 227 frames, roughly 3.8 seconds.
    /// </summary>
    IEnumerator DesvaneceTexto(Text texto, Vector3 posicion)
    {
        Color colorcito = texto.color;
        float coloralpha = colorcito.a;
        Color newColor = new Color(colorcito.r, colorcito.g, colorcito.b, 0);

        while (colorcito.a > 0.1f)
        {
            colorcito = Color.Lerp(colorcito, newColor, 0.5f * Time.deltaTime);
            texto.color = colorcito;
            texto.rectTransform.transform.position += Vector3.up * 5f * Time.deltaTime;
            texto.rectTransform.transform.position = new Vector3(posicion.x, texto.rectTransform.transform.position.y, posicion.z);
            // Snaps the alpha to 0 once it gets close, because the Lerp only shrinks it by a
            // fraction each frame and would take a long time to pass the loop's 0.1 limit. A text
            // that starts at or below 0.1 skips the loop entirely.
            if (colorcito.a < 0.15f)
            {
                colorcito.a = 0;
            }
            yield return null;
        }
        // Clears the stamina label whatever text was passed in, then restores the starting alpha
        // so the label can be reused.
        textoStaminaIncrementada.text = "";
        texto.color = new Color(colorcito.r, colorcito.g, colorcito.b, coloralpha);

    }
    /// <summary>
    /// Deletes the save slot currently selected in VariablesGlobales.
    /// </summary>
    public static void BorrarPartida() { BorraPartida(VariablesGlobales.slotpartidaseleccionado); }
    /// <summary>
    /// Removes the slot's files, inventory and skillbar keys, quest data and chest collections. It
    /// does not check the slot number and does not touch the backup files.
    /// </summary>
    public static void BorraPartidaPrincipal(int partidaaborrar)
    {
        BorraFicherosPartida(partidaaborrar);
        BorraInventarioySkillbar(partidaaborrar);
        BorraQuestSystemProMisiones(partidaaborrar);
        BorraColeccionesChest(partidaaborrar);
    }

     public static void BorraPartida(int partidaaborrar)
     {
        
        Debug.Log("Intenta borrar partida: " + partidaaborrar);
        
        // Slot numbers of 0 or below are only logged and nothing is deleted. Otherwise the backup
        // files go after the main data.
        if (partidaaborrar > 0)
        {
            
            
            BorraPartidaPrincipal(partidaaborrar);
            BorraFicherosPartidaBackup(partidaaborrar);
            Debug.Log("Finaliza borrado de partida: " + partidaaborrar);
        }
     }
    /// <summary>
    /// Picks the base camera rotation speed for mouse or controller, based on CONTROLLERACTIVADO.
    /// It multiplies that base by twice MOUSESENSITIVITY when the setting is positive. For example,
    /// a base of 3 with sensitivity 0.5 stays at 3, and with sensitivity 2 it becomes 12. Zero or a
    /// negative setting keeps the base.
    /// </summary>
    public static void AsignaSensibilidadMouse(int controlesconectados)
    {

        Debug.Log("ASIGNA SENSIBILIDAD ROTACION " + VariablesGlobales.MOUSESENSITIVITY);

        if (!VariablesGlobales.CONTROLLERACTIVADO) //mouse / teclado 
        {
            VariablesGlobales.SENSIBILIDADROTACIONCAMARA = VariablesGlobales.SENSIBILIDADMOUSEROTACIONCAMARA;
            if (VariablesGlobales.MOUSESENSITIVITY > 0)
            {
                VariablesGlobales.SENSIBILIDADROTACIONCAMARA = VariablesGlobales.SENSIBILIDADROTACIONCAMARA * (VariablesGlobales.MOUSESENSITIVITY * 2f);
                Debug.Log("SENSIBILIDADROTACIONCAMARA teclado: " + VariablesGlobales.SENSIBILIDADROTACIONCAMARA);
            }
        }
        else
        {
            VariablesGlobales.SENSIBILIDADROTACIONCAMARA = VariablesGlobales.SENSIBILIDADCONTROLLERROTACIONCAMARA;
            if (VariablesGlobales.MOUSESENSITIVITY > 0)
            {
                VariablesGlobales.SENSIBILIDADROTACIONCAMARA = VariablesGlobales.SENSIBILIDADCONTROLLERROTACIONCAMARA * (VariablesGlobales.MOUSESENSITIVITY * 2f);
                Debug.Log("SENSIBILIDADROTACIONCAMARA controller: " + VariablesGlobales.SENSIBILIDADROTACIONCAMARA);
            }

        }

        
        Debug.Log("SENSIBILIDAD: " + VariablesGlobales.SENSIBILIDADROTACIONCAMARA);

    }

    /// <summary>
    /// Spawns a new instance of the prefab half a unit above the given point on every call. Nothing
    /// here removes it.
    /// </summary>
    public static void CreaInterroganteFish(Vector3 posicion)
    {
        var interrogante = Instantiate(Resources.Load("exclamacionFISH")) as GameObject;
        interrogante.transform.position = posicion + Vector3.up * 0.5f;
    }
    /// <summary>
    /// Deletes chest collection keys for collection ids 0 to 1999 from both FBPP and PlayerPrefs.
    /// The slot number is padded to two digits, so slot 3 with id 5 gives
    /// "03-InventoryPro_Collection_03-5-chest".
    /// </summary>
    public static void BorraColeccionesChest(int numeropartida)
    {
        string Nombrepartida = "";
        // Slots 1 to 9 get a leading zero, so 3 becomes "03", while 12 stays "12".
        if (numeropartida < 10)
        {
            Nombrepartida = "0" + numeropartida.ToString();
        }
        else
        {
            Nombrepartida = numeropartida.ToString();
        }

        for (int i = 0; i < 2000; i++) //2000 es el máximono de colecciones, aunque va por ID, y por tanto, puede haber más de 2000 colecciones
        {
            string PlayerPrefsColonColecciones = Nombrepartida + "-InventoryPro_Collection_" + Nombrepartida + "-" + i.ToString() + "-chest";

            // Each store is checked on its own, so a key found in only one of them is still
            // removed.
            if (FBPP.HasKey(PlayerPrefsColonColecciones))
            {
                Debug.Log("fichero borrado de chest con PlayerPrefs FBPP: " + PlayerPrefsColonColecciones);
                FBPP.DeleteKey(PlayerPrefsColonColecciones);

            }
            if (PlayerPrefs.HasKey(PlayerPrefsColonColecciones))
            {
                Debug.Log("fichero borrado de inventario: " + PlayerPrefsColonColecciones);
                PlayerPrefs.DeleteKey(PlayerPrefsColonColecciones);

            }

            //y ahora si ha sido en con una trampa (c,t) hay que borrarlo
            PlayerPrefsColonColecciones = PlayerPrefsColonColecciones + "t";

            if (FBPP.HasKey(PlayerPrefsColonColecciones))
            {
                Debug.Log("fichero borrado de chest con PlayerPrefs FBPP: " + PlayerPrefsColonColecciones);
                FBPP.DeleteKey(PlayerPrefsColonColecciones);

            }
            if (PlayerPrefs.HasKey(PlayerPrefsColonColecciones))
            {
                Debug.Log("fichero borrado de inventario: " + PlayerPrefsColonColecciones);
                PlayerPrefs.DeleteKey(PlayerPrefsColonColecciones);

            }
        }

    }
    /// <summary>
    /// Deletes the slot's saved inventory window and skillbar collections. The slot number is
    /// padded the same way as for the chest keys, so slot 3 gives keys starting with
    /// "03-InventoryPro_Collection_".
    /// </summary>
    public static void BorraInventarioySkillbar(int numeropartida)
    {
        string Nombrepartida = "";
        if (numeropartida < 10)
        {
            Nombrepartida = "0" + numeropartida.ToString();
        }
        else
        {
            Nombrepartida = numeropartida.ToString();
        }

        string PlayerPrefsColonInventario = Nombrepartida + "-InventoryPro_Collection_inventorywindowplayer";

        Debug.Log("Intenta borrar inventario: " + PlayerPrefsColonInventario);

        Debug.Log("comprueba si tienes inventario guardado con PlayerPrefs FBPP");
        if (FBPP.HasKey(PlayerPrefsColonInventario))
        {
            Debug.Log("fichero borrado de inventario con PlayerPrefs FBPP: " + PlayerPrefsColonInventario);
            FBPP.DeleteKey(PlayerPrefsColonInventario);
            
        }
        else
        {
            Debug.Log("NO tienes inventario guardado con PlayerPrefs FBPP");
        }
        // Runs whether or not the FBPP key existed, so a copy stored only in PlayerPrefs is
        // removed as well.
        if (PlayerPrefs.HasKey(PlayerPrefsColonInventario))
        {
            Debug.Log("fichero borrado de inventario en PlayerPrefs: " + PlayerPrefsColonInventario);
            PlayerPrefs.DeleteKey(PlayerPrefsColonInventario);

        }

        // The skillbar key goes through the same two-store check as the inventory key above.
        string PlayerPrefsColonSkillbar = Nombrepartida + "-InventoryPro_Collection_skillbar";

        Debug.Log("Intenta borrar skillbar: " + PlayerPrefsColonSkillbar);
        Debug.Log("comprueba si tienes skillbar guardada con PlayerPrefs FBPP");
        if (FBPP.HasKey(PlayerPrefsColonSkillbar))
        {           
            Debug.Log("fichero borrado de skillbar con PlayerPrefs FBPP: " + PlayerPrefsColonSkillbar);
            FBPP.DeleteKey(PlayerPrefsColonSkillbar);
        }
        else
        {
            Debug.Log("NO tienes skillbar guardada con PlayerPrefs FBPP");
        }
        if (PlayerPrefs.HasKey(PlayerPrefsColonSkillbar))
        {
            Debug.Log("fichero borrado de skillbar en PlayerPrefs: " + PlayerPrefsColonSkillbar);
            PlayerPrefs.DeleteKey(PlayerPrefsColonSkillbar);
        }

    }

}
