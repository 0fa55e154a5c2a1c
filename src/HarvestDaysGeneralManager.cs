/*
 * Runs the menus of the main game scene by flipping the shared option flags on a CommonManager
 * found in Awake: pause, settings, exit message and character customization. When the main-menu
 * global flag is set, the UI Cancel action is enabled and wired to Pause, which toggles between
 * opening the pause menu and closing its top layer. PausaHarvestDaysGeneralManager is a broader
 * Escape handler that closes the book, summary pages and in-game windows before touching pause.
 * Character customization pins the camera with a per-frame coroutine, then the play button checks
 * the typed name, derives a localized farm name, picks the protagonist and adopts a pet.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Cameras;
using UnityEngine.EventSystems;
using Devdog.General.UI;
using DG.Tweening;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using TMPro;
using System;

public class HarvestDaysGeneralManager : MonoBehaviour
{
    /// <summary>
    /// Paired with isChica; ActualizaProtagonistaAChico and ActualizaProtagonistaAChica always set
    /// both together.
    /// </summary>
    public bool isChico = true;

    private string textPlayerName = "";
    private string playerName = "";
    private string farmName = "";

    /// <summary>
    /// Only created in Awake under MENUPRINCIPALACTIVADO; OnEnable and OnDisable read it only under
    /// the same flag.
    /// </summary>
    private PAUInputActions playerControls;

    private InputAction menu;

    public GameObject settingsMenu;
    public GameObject pauseMenu;
    public GameObject characterCustomizationMenu;
    public GameObject settingsManager;
    public GameObject exitMessage;
    public GameObject firstSelectedDePauseMenu;
    public GameObject firstSelectedDeExitMessage;
    public GameObject firstSelectedDeCharacterCustomizationMenuParaTecladoYRaton;
    public GameObject firstSelectedDeCharacterCustomizationMenuParaGamepads;
    
    private CommonManager commonManager;
    
    
    public GameObject menuTecladoParaMandosCharacterCustomizationMenu;

    public bool isChica;
    public GameObject iconoGenderMale;
    public GameObject iconoGenderFemale;
    public GameObject protagonistaChico;
    public GameObject protagonistaChica;

    public GameObject inputFieldCharacterCustomizationMenu;
    public UnityEngine.UI.Text inputfieldTextPlayerName;
    private bool botonPlayCharacterCustomizationMenuPulsado;
    /// <summary>
    /// -1 means that pet type was not chosen; PlayButtonCharacterCustomizationMenu uses the pair to
    /// decide which pet to adopt.
    /// </summary>
    public int adoptasgato = -1;
    public int adoptasperro = -1;
    public string nombremascota = "";
    private MenuEscogerPersonaje menuescogerpersonaje;

    public UIWindow UIWindowPauseMenu;
    public Text TextContinue;
    public Text TextSettings;
    public Text TextExit;

    void Awake()
    {
        // Awake runs before OnEnable, so playerControls exists by the time OnEnable reads
        // UI.Cancel under this same flag.
        if (VariablesGlobales.MENUPRINCIPALACTIVADO)
        {
            Debug.Log("Entra en awake para coger pauinputactions");
            playerControls = new PAUInputActions();
        }

        commonManager = FindObjectOfType<CommonManager>();
        menuescogerpersonaje = FindObjectOfType<MenuEscogerPersonaje>();
        commonManager.isMainMenuScene = false;
        commonManager.isHarvestDaysScene = true;
        // Sets optionSelectedIsPlay, which OnEnable checks next, so Pause is subscribed on the
        // first enable.
        PlayMode();
    }

    private void OnEnable () 
    {
        if (VariablesGlobales.MENUPRINCIPALACTIVADO)
        {
            Debug.Log("Entra en OnEnable al pulsar ESC");
            menu = playerControls.UI.Cancel;
            menu.Enable();

            if (commonManager.optionSelectedIsPlay)
            {
                // Pause is subscribed only if play mode is selected at enable time.
                menu.performed += Pause;
            }
        }

    }

    private void OnDisable ()
    {
        if (VariablesGlobales.MENUPRINCIPALACTIVADO)
        {
            menu.Disable();
        }
    }

    public void PlayMode()
    {       
        commonManager.optionSelectedIsPlay = true;
    }

    /// <summary>
    /// Toggles pause from the Cancel action: if not paused it opens the pause menu, otherwise it
    /// closes the top layer through the callback overload of CloseAllMenusOnScreen.
    /// </summary>
    public void Pause(InputAction.CallbackContext context) 
    {
        if (VariablesGlobales.MENUPRINCIPALACTIVADO)
        {
            Debug.Log("Llega a metodo Pause");
            if (!commonManager.optionSelectedIsPause)
            {
                ActivatePauseMenu();
            }
            else
            {
                if (commonManager.optionSelectedIsPause)
                {
                    CloseAllMenusOnScreen(context);   
                }
            }
        }
    }

    /// <summary>
    /// Returns true when the press was used up by closing something. Order matters: book window,
    /// then the two named summary pages, then any open in-game page, then the settings/pause
    /// toggle. With activapausa false a caller can close windows without opening pause. Opening the
    /// pause menu alone leaves the result false.
    /// </summary>
    public bool PausaHarvestDaysGeneralManager(bool activapausa=true)
    {
        Debug.Log("Llega a metodo Pause en escena principal");
        bool pausaprocesada = false;
        if(VariablesGlobales.VENTANABOOK.activeInHierarchy)
        {
            moduloscomunes.CierraVentanaBook();
            return true;
        }
        if(VariablesGlobales.currentPage!=null)
        {
            Debug.Log("CurrentPage: " + VariablesGlobales.currentPage.name);
            // Closing this page also hides the day summary window and starts a new day.
            if (VariablesGlobales.currentPage.name=="SkillsWindowPlayerResumen") 
            {
                Debug.Log("ignora pulsacion pausa " + VariablesGlobales.currentPage.name);
                
                Debug.Log("ejecuta acciones del boton close");
                VariablesGlobales.currentPage.Hide();
                VariablesGlobales.VENTANARESUMENDIA.GetComponent<UIWindow>().Hide();
                moduloscomunes.IniciaUnNuevoDia();
                pausaprocesada = true;
                return pausaprocesada;
            }

            // Closing this page returns to the day summary window instead of closing it.
            if (VariablesGlobales.currentPage.name=="ResumenSkillsDiaWindow") 
            {
                Debug.Log("ignora pulsacion pausa " + VariablesGlobales.currentPage.name);
                
                Debug.Log("ejecuta acciones del boton close");
                VariablesGlobales.currentPage.Hide();
                VariablesGlobales.VENTANARESUMENDIA.GetComponent<UIWindow>().Show();
                
                pausaprocesada = true;
                return pausaprocesada;
            }
        }

        // Only when the pause menu is not up: the inventory has its own hide routine, and any
        // other page is hidden directly; the page is then cleared and the back sound plays.
        if (VariablesGlobales.currentPage != null && !commonManager.optionSelectedIsPause)
        {
            Debug.Log("llega a intentar cerrar pantallas ingame UIWINDOW");
            if(VariablesGlobales.VENTANAINVENTARIO.GetComponent<UIWindow>().isVisible)
            {
                Debug.Log("cierra ventana Inventario");
                moduloscomunes.OcultaInventario();
                pausaprocesada = true;
            }
            else
            {
                Debug.Log("cierra ventana " + VariablesGlobales.currentPage);
                VariablesGlobales.currentPage.Hide();
                pausaprocesada = true;
            }
            VariablesGlobales.currentPage = null;
            commonManager.PlayFXBack();
        }
        else
        {
            Debug.Log("CurrentPage es nulo");
            // Reached when not paused or when settings are open: settings close first, then the
            // pause menu opens if allowed, and ActivatePauseMenu clears the settings flag as well.
            if (!commonManager.optionSelectedIsPause || commonManager.optionSelectedIsSettings)
            {
                if (commonManager.optionSelectedIsSettings)
                {
                    Debug.Log("Desactiva menu settings");
                    commonManager.DeactivateSettingsMenu();
                    pausaprocesada = true;
                }
                if (activapausa)
                {
                    ActivatePauseMenu();
                }

            }
            else
            {
                if (commonManager.optionSelectedIsPause)
                {
                    Debug.Log("Detecta menu pausa");
                    // If the exit message is open, this call only closes that message and the next
                    // line then closes the pause menu. In the plain pause case this call already
                    // closes the menu, and the next line finds the pause flag false and does
                    // nothing.
                    CloseAllMenusOnScreen();
                    DeActivatePauseMenu();
                    pausaprocesada = true;
                }
            }
        }
        return pausaprocesada;
    }

    public void ActivatePauseMenu()
    {
        Debug.Log("Llega a ActivatePauseMenu");
        commonManager.optionSelectedIsPause = true;
        commonManager.optionSelectedIsSettings = false;
        commonManager.optionSelectedIsPlay = false;
        commonManager.optionSelectedIsInfo = false;

        // Labels are re-read from the TEXT table each time the menu opens, so they follow the
        // table's current contents.
        TextContinue.text = VariablesGlobales.TEXT[2856].ToUpper();
        TextSettings.text = VariablesGlobales.TEXT[101].ToUpper();
        TextExit.text = VariablesGlobales.TEXT[103].ToUpper();

        if (pauseMenu != null)
        {
            pauseMenu.SetActive(true);
        }
        
        if (UIWindowPauseMenu != null)
            {
                UIWindowPauseMenu.Show();
            }

        // Gives gamepad and keyboard navigation a focused button before the game is paused.
        FirstSelectedDePauseMenu();
        moduloscomunes.PauseGame();
    }

    public void DeActivatePauseMenu()
    {
        Debug.Log("Llega a DeActivatePauseMenu");

        // With settings open, the pause flag is forced true so the block below still runs and
        // returns straight to play.
        if (commonManager.optionSelectedIsSettings)
        {
            Debug.Log("desactiva option settings y selecciona opción pausa");
            commonManager.optionSelectedIsPause = true;
        }

        if (commonManager.optionSelectedIsPause)
        {
            commonManager.optionSelectedIsPause = false;
            commonManager.optionSelectedIsPlay = true;
            commonManager.optionSelectedIsSettings = false;

            if (pauseMenu != null)
            {
                pauseMenu.SetActive(false);
            }
            
            moduloscomunes.ResumeGame();
            
            if (UIWindowPauseMenu != null)
            {
                UIWindowPauseMenu.Hide();
            }
            
            // Leaves no current page behind, so the next Escape goes to the pause toggle.
            moduloscomunes.OcultaCursorConRetardo();
            VariablesGlobales.currentPage = null;
        }

    }

    public void ActivateCharacterCustomizationMenu()
    {
        // This flag keeps PosicionaCamara looping; FreeLookCamRancher is disabled so it does not
        // fight the fixed pose.
        commonManager.optionSelectedIsCharacterCustomizationMenu = true;
        commonManager.optionSelectedIsPlay = false;
        //disable cam controller
        commonManager.mainCamera.GetComponent<FreeLookCamRancher>().enabled = false;
        commonManager.mainCamera.transform.position = new Vector3(-0.839f,12002.49f,-1.279f);
        commonManager.mainCamera.transform.rotation = Quaternion.Euler(new Vector3(14.61f,136.648f,0f));
        // The pose set above is reasserted every frame by this coroutine until the menu closes.
        StartCoroutine(PosicionaCamara());
        characterCustomizationMenu.SetActive(true);
        commonManager.PlayFXFire();
        GenderSelectedByDefaultCharacterCustomizationMenu();
        // Resets to the male protagonist and icon each time the menu opens, whatever was chosen
        // before.
        ActualizaProtagonistaAChico();
        IconoGenderSelectedEnNegro();
        MuestraUOcultaTecladoParaMandos();
    }

    /// <summary>
    /// Each frame while the customization flag is true it rewrites the pose and freezes the camera
    /// Rigidbody. One frame after DeActivateCharacterCustomizationMenu clears the flag, it exits
    /// and removes the constraints.
    /// </summary>
    IEnumerator PosicionaCamara()
    {
        while(commonManager.optionSelectedIsCharacterCustomizationMenu==true)
        {
            commonManager.mainCamera.transform.position = new Vector3(-0.839f,12002.49f,-1.279f);
            commonManager.mainCamera.transform.rotation = Quaternion.Euler(new Vector3(14.61f,136.648f,0f));
            commonManager.mainCamera.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezeAll;
            yield return null;
        }
        commonManager.mainCamera.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
    }

    public void DeActivateCharacterCustomizationMenu()
    {
        Debug.Log("Llega a DeActivateCharacterCustomizationMenu "+commonManager.optionSelectedIsCharacterCustomizationMenu);
        if (commonManager.optionSelectedIsCharacterCustomizationMenu==true)
        {
            Debug.Log("Entra en DeActivateCharacterCustomizationMenu");
            commonManager.optionSelectedIsCharacterCustomizationMenu = false;
            commonManager.optionSelectedIsPlay = true;
            //enable cam controller
            commonManager.mainCamera.GetComponent<FreeLookCamRancher>().enabled = true;
            // The camera is retargeted only after the protagonist exists.
            StartCoroutine(PosicionaCamaraEsperandoaPlayer());
            commonManager.StopFXFire();
            characterCustomizationMenu.SetActive(false);
            
        }
    }

    IEnumerator PosicionaCamaraEsperandoaPlayer()
    {
        // Waits until a protagonist is registered, plus 0.1 s, then places the camera, re-enables
        // the follow controller with it as target and turns on wall-clip protection.
        yield return new WaitWhile(()=>VariablesGlobales.protagonista==null);
        yield return new WaitForSeconds(0.1f);
        commonManager.mainCamera.transform.position = new Vector3(0f,0f,-15f);
        commonManager.mainCamera.transform.rotation = new Quaternion(0f,180f,0f,0f);
        commonManager.mainCamera.GetComponent<FreeLookCamRancher>().enabled = true;
        commonManager.mainCamera.GetComponent<FreeLookCamRancher>().SetTarget(VariablesGlobales.protagonista.transform);
        commonManager.mainCamera.GetComponent<ProtectCameraFromWallClip>().ACTIVO = true;

    }

    /// <summary>
    /// Keyboard and mouse hides the on-screen keyboard and focuses the form's first field; a
    /// gamepad shows it and focuses its first key.
    /// </summary>
    public void MuestraUOcultaTecladoParaMandos()
    {
        if (commonManager.playerIsUsingKeyboardAndMouse)
        {
            Debug.Log("Teclado para mandos se oculta porque estoy usando teclado y raton");
            menuTecladoParaMandosCharacterCustomizationMenu.SetActive(false);
            FirstSelectedDeCharacterCustomizationMenu();
        }
        else
        {
            Debug.Log("Teclado para mandos se muestra porque uso gamepad");
            menuTecladoParaMandosCharacterCustomizationMenu.SetActive(true);
            FirstSelectedDeTecladoParaMandos();
        }
    }

    public void GenderSelectedByDefaultCharacterCustomizationMenu()
    {
        isChico = true;
    }

    /// <summary>
    /// The selected icon is fully black and the other is black at alpha 60/255, about 24%. If both
    /// flags are false, neither icon changes.
    /// </summary>
    public void IconoGenderSelectedEnNegro()
    {
        if (isChico)
        {
            iconoGenderMale.GetComponent<Image>().color = Color.black;
            iconoGenderFemale.GetComponent<Image>().color = new Color32(0,0,0,60);
        }
        else if (isChica)
        {
            iconoGenderMale.GetComponent<Image>().color = new Color32(0,0,0,60);
            iconoGenderFemale.GetComponent<Image>().color = Color.black;
        }
    }

    public void ActualizaProtagonistaAChico()
    {
        protagonistaChico.SetActive(true);
        protagonistaChica.SetActive(false);
        isChico = true;
        isChica = false;
        IconoGenderSelectedEnNegro();
    }

    public void ActualizaProtagonistaAChica()
    {
        protagonistaChico.SetActive(false);
        protagonistaChica.SetActive(true);
        isChico = false;
        isChica = true;
        IconoGenderSelectedEnNegro();
    }

    /// <summary>
    /// An empty name is rejected with a shake and an error sound; otherwise the name and farm name
    /// are stored, the protagonist is chosen and a pet adopted.
    /// </summary>
    public void PlayButtonCharacterCustomizationMenu()
    {
        textPlayerName = inputfieldTextPlayerName.text;
        Debug.Log("nombre player en input field: "+textPlayerName);
        if(textPlayerName.Length<=0)
        {
            // Debounce: EsperaMedioSegundo clears this flag after 0.6 s, so repeated presses
            // during the 0.5 s shake are ignored.
            if(botonPlayCharacterCustomizationMenuPulsado)
            {
                return;
            }
            botonPlayCharacterCustomizationMenuPulsado = true;
            StartCoroutine(EsperaMedioSegundo());
            inputFieldCharacterCustomizationMenu.transform.DOShakeScale(.5f,.5f,10,90,true);
            commonManager.PlayFXError();
        }
        else
        {
            Debug.Log("Todo OK");
            ActualizaNombrePlayeryGranja();
            // isChico picks the man; any other state, including both flags false, picks the woman.
            if(isChico)
            {
                menuescogerpersonaje.EscogeHombre();
            }
            else
            {
                menuescogerpersonaje.EscogeMujer();
            }

            Debug.Log("adoptas mascota");

            // The two checks are independent. With cat 2 and dog -1, only the cat is adopted. With
            // both at -1, both adoption calls run with -1. With both set, neither runs.
            if(adoptasperro==-1)
            {
                Debug.Log("adoptas gato "+adoptasgato);
                VariablesGlobales.NOMBREMASCOTA = nombremascota;
                moduloscomunes.AdoptaGato(adoptasgato);
            }
            if(adoptasgato==-1)
            {
                Debug.Log("adoptas perro "+adoptasperro);
                VariablesGlobales.NOMBREMASCOTA = nombremascota;
                moduloscomunes.AdoptaPerro(adoptasperro);  
            }
        }
    }

    IEnumerator EsperaMedioSegundo()
    {
        yield return new WaitForSeconds(0.6f);
        botonPlayCharacterCustomizationMenuPulsado = false;
    }

    /// <summary>
    /// Closes only the top layer: exit message first, else settings inside pause, else the pause
    /// menu itself. Unlike the callback overload, it also clears the current page.
    /// </summary>
    public void CloseAllMenusOnScreen()
    {
        Debug.Log("Llega a CloseAllMenusOnScreen en escena principal");
        if (commonManager.optionSelectedIsExitMessage)
        {
            DeActivateExitMessage();
            FirstSelectedDePauseMenu();
            commonManager.PlayFXBack();
        }
        else if (commonManager.optionSelectedIsPause && commonManager.optionSelectedIsSettings)
        {
            commonManager.DeactivateSettingsMenu();
            FirstSelectedDePauseMenu();
            commonManager.PlayFXBack();
        }
        else if (commonManager.optionSelectedIsPause && !commonManager.optionSelectedIsSettings)
        {
            DeActivatePauseMenu();
            commonManager.PlayFXBack();
        }
        VariablesGlobales.currentPage = null;
    }
    /// <summary>
    /// Called from Pause through the Cancel action; the context is not used.
    /// </summary>
    public void CloseAllMenusOnScreen(InputAction.CallbackContext context)
    {
        Debug.Log("Llega a CloseAllMenusOnScreen en HarvestDaysGeneralManager");
        if (commonManager.optionSelectedIsExitMessage)
        {
            DeActivateExitMessage();
            FirstSelectedDePauseMenu();
            commonManager.PlayFXBack();
        }
        else if (commonManager.optionSelectedIsPause && commonManager.optionSelectedIsSettings)
        {
            commonManager.DeactivateSettingsMenu();
            FirstSelectedDePauseMenu();
            commonManager.PlayFXBack();
        }
        else if (commonManager.optionSelectedIsPause && !commonManager.optionSelectedIsSettings)
        {
            DeActivatePauseMenu();
            commonManager.PlayFXBack();
        }
    }

    /// <summary>
    /// Sets the EventSystem selection so gamepad and keyboard navigation start on a known button.
    /// </summary>
    public void FirstSelectedDePauseMenu()
    {
        EventSystem.current.SetSelectedGameObject(firstSelectedDePauseMenu);
    }

    public void FirstSelectedDeCharacterCustomizationMenu()
    {
        EventSystem.current.SetSelectedGameObject(firstSelectedDeCharacterCustomizationMenuParaTecladoYRaton);
    }
    public void FirstSelectedDeTecladoParaMandos()
    {
        EventSystem.current.SetSelectedGameObject(firstSelectedDeCharacterCustomizationMenuParaGamepads);
    }
    public void FirstSelectedDeExitMessage()
    {
        EventSystem.current.SetSelectedGameObject(firstSelectedDeExitMessage);
    }

    public void ActivateExitMessage()
    {
        commonManager.optionSelectedIsExitMessage = true;
        exitMessage.SetActive(true);
        FirstSelectedDeExitMessage();
    }

    public void DeActivateExitMessage()
    {
        // Guarded by the flag, so calling it when the message is hidden does nothing.
        if (commonManager.optionSelectedIsExitMessage)
        {
            commonManager.optionSelectedIsExitMessage = false;
            exitMessage.SetActive(false);
            FirstSelectedDePauseMenu();
        }
    }

    public void ActualizaNombrePlayeryGranja()
    {
        VariablesGlobales.PLAYERNAME = textPlayerName;
        GeneraNombreDeGranjaAPartirDeNombrePlayer();
    }

    /// <summary>
    /// Builds the farm name from the stored player name; an empty or null name returns early and
    /// leaves FARMNAME unchanged.
    /// </summary>
    public void GeneraNombreDeGranjaAPartirDeNombrePlayer()
    {
        if(VariablesGlobales.PLAYERNAME=="" || VariablesGlobales.PLAYERNAME==null)
        {
            return;
        }
        Debug.Log("Playername " + VariablesGlobales.PLAYERNAME);
        playerName = VariablesGlobales.PLAYERNAME;
        // Safe because empty names returned above. Only lowercase 's' counts, so "James" gives
        // "James' Farm", "Ana" gives "Ana's Farm" and "JAMES" gives "JAMES's Farm".
        char ultimocharacter = playerName[playerName.Length-1];

        switch (VariablesGlobales.IDIOMA)
        {
            case 0 : // english
                if(ultimocharacter=='s')
                {
                    farmName = playerName+"' Farm";
                }
                else
                {
                    farmName = playerName + "'s Farm";
                }
                
                break;
            // Cases 1 and 3 produce the same phrase. For an IDIOMA outside 0 to 6, farmName keeps
            // its previous value, which starts as an empty string.
            case 1 : // spanish
                farmName = "Granja de " + playerName;
                break;
            case 2 : // deutch
                if(ultimocharacter=='s')
                {
                    farmName = playerName+"' Bauernhof";
                }
                else
                {
                    farmName = playerName + "'s Bauernhof";
                }
                break;
            case 3 : // france
                farmName = "Granja de " + playerName;
                break;
            case 4 : // china
                farmName = playerName+"的农场";
                break;
            case 5 : // chinatr
                farmName = playerName+"的农场";
                break;
            case 6 : // japon
                // The Japanese suffix depends on ERESHOMBRE, not on this manager's isChico.
                if(VariablesGlobales.ERESHOMBRE)
                {
                    Debug.Log("nombre de granja masculino");
                    farmName = playerName+"ズファーム";
                }
                else
                {
                    Debug.Log("nombre de granja femenino");
                    farmName = playerName+"の農場";
                }
                break;
        }
        VariablesGlobales.FARMNAME = farmName;
        Debug.Log("Farm name " + VariablesGlobales.FARMNAME);
        // Requires an object named "LevelControl" with a moduloscomunes component to refresh the
        // on-screen farm name.
        GameObject.Find("LevelControl").GetComponent<moduloscomunes>().ActualizaTextoFarmName();
    }

    public void OmitirElPrologo(bool omitir)
    {
        VariablesGlobales.OMITIRPROLOGO = omitir;
    }
}
