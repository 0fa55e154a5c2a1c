/*
 * Acts as the shared menu hub for the main menu and the farm scene. It tracks which menu is open
 * through a set of flags, plays interface sound effects, and offers button-highlight helpers for
 * UI events. Start finds the scene managers and registers this object in VariablesGlobales. After
 * a delay it applies controller or PC mode in the farm scene. Opening a menu raises its flag and
 * lowers the flags of the screen underneath, and closing it reverses that and hands focus back
 * through the scene manager. Which branch runs depends on isMainMenuScene and isHarvestDaysScene,
 * which the Confirma methods can also set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CommonManager : MonoBehaviour
{
    /// <summary>
    /// Flags naming the menu that currently owns input; the Activate and Deactivate methods switch
    /// them in pairs so the screen underneath stops responding while a submenu is open.
    /// </summary>
    public bool optionSelectedIsMainMenu;
    public bool optionSelectedIsCredits;
    public bool optionSelectedIsGameSlots;
    public bool optionSelectedIsAchievements;
    public bool optionSelectedIsInfo;
    public bool isLoadingScene;
    public bool optionSelectedIsSelectKeyboardOrGamepadMenu;
    public bool optionSelectedIsDeleteSavedGameMessage;
    public bool optionSelectedIsCharacterCustomizationMenu;
    public bool optionSelectedIsStoryIntro;
    public bool optionSelectedIsPlay;
    public bool optionSelectedIsSettings;
    public bool optionSelectedIsPause;
    public bool optionSelectedIsExitMessage;

    public AudioSource fxClick;
    public AudioSource fxHover;
    public AudioSource fxBack;
    public AudioSource fxSelectTab;
    public AudioSource fxError;
    public AudioSource fxFire;

    public GameObject settingsMenu;
    public GameObject AchievementsMenu;

    public GameObject selectKeyboardOrGamepadMenu;

    public GameObject settingsManager;

    /// <summary>
    /// Looked up once in Start and null in a scene without that manager, so every use below sits
    /// inside the matching scene-flag branch.
    /// </summary>
    private HarvestDaysGeneralManager harvestDaysGeneralManager;
    private MainMenuGeneralManager mainMenuGeneralManager;
    /// <summary>
    /// Scene flags set in the Inspector or by the Confirma methods; they choose which menu object,
    /// focus target and save object each method uses.
    /// </summary>
    public bool isMainMenuScene;
    public bool isHarvestDaysScene;

    public GameObject firstSelectedDeSelectKeyboardOrGamepadMenu;

    public GameObject mainCamera;
    public GameObject cameraCharacterCustomizationMenu;

    public bool playerIsUsingKeyboardAndMouse;
    public bool playerIsUsingGenericGamepad;
    public bool playerIsUsingXboxController;
    public bool playerIsUsingPlayStationController;
    public bool playerIsUsingNintendoSwitchController;

    public GameObject controlsSettingsSelectTabKeyboardAndMouse;

    public GameObject controlsSettingsSelectTabXboxController;
    public GameObject controlsSettingsSelectTabPlaystationController;
    public GameObject controlsSettingsSelectTabNintendoSwitchController;

    public GameObject controlsSettingsTabXboxController;
    public GameObject controlsSettingsTabPlaystationController;
    public GameObject controlsSettingsTabNintendoSwitchController;

    public Text TextControls;

    /// <summary>
    /// Windowed settings panel used outside the main menu scene, where settingsMenu is toggled
    /// directly instead.
    /// </summary>
    public Devdog.General.UI.UIWindow settingsMenuUIWIndow;

    /// <summary>
    /// Stays true for one second after the back sound plays, so further back presses within that
    /// second stay silent.
    /// </summary>
    public bool FXBackbloqueado = false;

    void Start()
    {
        harvestDaysGeneralManager = FindObjectOfType<HarvestDaysGeneralManager>();
        mainMenuGeneralManager = FindObjectOfType<MainMenuGeneralManager>();

        // The controller setup runs 1.5 seconds after Start, not immediately.
        StartCoroutine(InicializaVariablesControllers());

        // Publishes this object globally so other scripts can reach it without searching the
        // scene.
        VariablesGlobales.objetocommonmanager = this.gameObject;

    }



    /// <summary>
    /// Waits 1.5 seconds, then acts only in the farm scene: CONTROLLERACTIVADO true switches
    /// ControllerManager into controller mode, false into PC mode. In the main menu scene nothing
    /// happens here.
    /// </summary>
    private IEnumerator InicializaVariablesControllers()
    {
        yield return new WaitForSeconds(1.5f);

        if (isHarvestDaysScene == true)
        {
            if (VariablesGlobales.CONTROLLERACTIVADO == true)
            {
                Debug.Log("ejecuta EscogesControllerMode");

                EscogesControllerMode();
            }
            else
            {
                Debug.Log("ejecuta Escoges PC mode");

                DesactivaControllerMode();

            }
        }
    }

    /// <summary>
    /// Raises the info flag; in the farm scene it also clears the settings, pause and play flags so
    /// only the info screen responds, then asks SettingsManager to show it.
    /// </summary>
    public void ActivateInfoMenu()
    {
        optionSelectedIsInfo = true;

        if(isHarvestDaysScene == true)
        {
            optionSelectedIsSettings = false;
            optionSelectedIsPause = false;
            optionSelectedIsPlay = false;
        }

        settingsManager.GetComponent<SettingsManager>().MuestraInfoMenu();
    }

    /// <summary>
    /// In the farm scene this returns to the pause menu state, with pause true and play false; in
    /// other scenes only the info flag is cleared.
    /// </summary>
    public void DeactivateInfoMenu()
    {
        optionSelectedIsInfo = false;

        if (isHarvestDaysScene == true)
        {
            optionSelectedIsPause = true;
            optionSelectedIsPlay = false;
        }

        settingsManager.GetComponent<SettingsManager>().OcultaInfoMenu();
    }


    /// <summary>
    /// Opens settings over the current screen: in the main menu the settingsMenu object is
    /// activated, elsewhere the UIWindow is shown. In both cases SettingsManager then displays its
    /// general tab.
    /// </summary>
    public void ActivateSettingsMenu()
    {
        optionSelectedIsSettings = true;

        if(isHarvestDaysScene == true)
        {
            optionSelectedIsPause = false;
            optionSelectedIsPlay = false;
        }
        else if(isMainMenuScene == true)
        {
            optionSelectedIsMainMenu = false;
        }


        if(isMainMenuScene == true)
        {
            settingsMenu.SetActive(true);
        }
        else
        {
            settingsMenuUIWIndow.Show();
        }
        

        settingsManager.GetComponent<SettingsManager>().MuestraSettingsGeneral();
    }

    /// <summary>
    /// Marks settings as open and fixes the scene flags, so a later DeactivateSettingsMenu takes
    /// the farm scene branch.
    /// </summary>
    public void ConfirmaMenuSettingenHarvestDaysScene()
    {
        optionSelectedIsSettings = true;

        isHarvestDaysScene = true;
        isMainMenuScene = false;
    }

    /// <summary>
    /// Mirror of the method above; a later DeactivateSettingsMenu takes the main menu branch.
    /// </summary>
    public void ConfirmaMenuSettingenMainMenuScene()
    {
        optionSelectedIsSettings = true;

        isHarvestDaysScene= false;
        isMainMenuScene = true;
    }

    /// <summary>
    /// Does nothing unless settings is flagged open, so a second call returns without hiding,
    /// saving or applying anything again.
    /// </summary>
    public void DeactivateSettingsMenu()
    {
        Debug.Log("llega a DeactivateSettingsMenu " + optionSelectedIsSettings.ToString());

        if (optionSelectedIsSettings == true)
        {
            // Clears UI focus before the panel hides so no hidden control stays selected.
            EventSystem.current.SetSelectedGameObject(null);

            optionSelectedIsSettings = false;

            settingsManager.GetComponent<SettingsManager>().ReiniciaPosicionTab();

            // Volume initialisation runs only in the farm scene.
            if (isHarvestDaysScene == true)
            {
                settingsManager.GetComponent<bl_AllOptionsPro>().VolumenINITIALIZE();

                Debug.Log("aplica inicializacion de volumenes");
            }

            if (isMainMenuScene == true)
            {
                Debug.Log("oculta menu Settings");
                settingsMenu.SetActive(false);
            }
            else
            {
                Debug.Log("oculta menu Settings");
                settingsMenuUIWIndow.Hide();
            }

            // Order here: focus returns to the pause menu, global variables are written to every
            // save slot through LevelControl, then options are saved and quality and resolution
            // applied.
            if(isHarvestDaysScene == true)
            {
                optionSelectedIsPause = true;
                harvestDaysGeneralManager.FirstSelectedDePauseMenu();

                Debug.Log("guarda todas las variables globales a todas las partidas");
                // GameObject.Find returns null when no object has this name, and the GetComponent
                // call then throws, so the farm scene needs a LevelControl object.
                GameObject.Find("LevelControl").GetComponent<moduloscomunes>().GuardaVariablesGlobalesaTodaslasPartidas();

                Debug.Log("aplica los cambios en opciones gráficas en settings y guarda");
                settingsManager.GetComponent<bl_AllOptionsPro>().SaveOptions();
                settingsManager.GetComponent<bl_AllOptionsPro>().AplicaGameQuality();
                settingsManager.GetComponent<bl_AllOptionsPro>().ApplyResolution();
            }
            else if (isMainMenuScene == true)
            {
                // The main menu branch saves through the MENUPRINCIPAL object and also
                // re-evaluates controller activation from the auto-detect setting.
                optionSelectedIsMainMenu = true;
                mainMenuGeneralManager.FirstSelectedDeMainMenu();

                Debug.Log("guarda todas las variables globales a todas las partidas");
                GameObject.Find("MENUPRINCIPAL").GetComponent<moduloscomunes>().GuardaVariablesGlobalesaTodaslasPartidas();

                Debug.Log("aplica los cambios en opciones gráficas en settings y guarda");
                settingsManager.GetComponent<bl_AllOptionsPro>().SaveOptions();
                settingsManager.GetComponent<bl_AllOptionsPro>().AplicaGameQuality();
                settingsManager.GetComponent<bl_AllOptionsPro>().ApplyResolution();

                settingsManager.GetComponent<bl_AllOptionsPro>().ActivaoDesactivaControllersSegunAutoDetectController();
            }
        }
    }

    /// <summary>
    /// Shows the keyboard-or-gamepad chooser only when all four console VERSION flags are false and
    /// AUTODETECTCONTROLLER is on; otherwise it logs and returns without changing any flag.
    /// </summary>
    public void ActivateSelectKeyboardOrGamepadMenu()
    {
        Debug.Log("ActivateSelectKeyboardOrGamepadMenu se ejecuta");

        if (VariablesGlobales.VERSIONsteamdeck == false && VariablesGlobales.VERSIONps5 == false && VariablesGlobales.VERSIONxbox == false && VariablesGlobales.VERSIONswitch == false)
        {

            if (VariablesGlobales.AUTODETECTCONTROLLER == false)
            {
                Debug.Log("ignora mando conectado porque está desactivado el AutoDetectController");

                return;

            }

            Debug.Log("AutoDetectController está activado");

            optionSelectedIsSelectKeyboardOrGamepadMenu = true;

            if (isHarvestDaysScene == true)
            {
                optionSelectedIsPlay = false;
            }
            else if (isMainMenuScene == true)
            {
                optionSelectedIsMainMenu = false;
            }

            // The chooser's label is taken from the global TEXT table by index.
            TextControls.text = VariablesGlobales.TEXT[120];

            // If the Inspector reference is empty, the global VENTANAselectControlMode window is
            // adopted and cached in the field, so later calls and the deactivate method use it.
            if(selectKeyboardOrGamepadMenu != null)
            {
                selectKeyboardOrGamepadMenu.SetActive(true);
            }
            else
            {
                selectKeyboardOrGamepadMenu = VariablesGlobales.VENTANAselectControlMode;
                VariablesGlobales.VENTANAselectControlMode.SetActive(true);
            }
            

            FirstSelectedDeSelectKeyboardOrGamepadMenu();

            Debug.Log("activa el cursor");
            // The cursor is shown and unlocked so the chooser can be used with the mouse.
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
        }
        else
        {
            Debug.Log("anula el menu PC/CONTROLLER por detectar que es una version de consola");
        }

    }

    /// <summary>
    /// Void wrapper that discards the result of DeactivateSelectKeyboardOrGamepadMenu.
    /// </summary>
    public void DeactivateSelectKeyboardOrGamepadMenuNoReturn()
    {
        DeactivateSelectKeyboardOrGamepadMenu();
    }

    /// <summary>
    /// Returns true only when the chooser was open and is now closed, restoring the play flag in
    /// the farm scene or the main menu flag, and moving focus back. When the chooser flag is not
    /// set it returns false and changes nothing.
    /// </summary>
    public bool DeactivateSelectKeyboardOrGamepadMenu()
    {
        if (optionSelectedIsSelectKeyboardOrGamepadMenu == true)
        {
            EventSystem.current.SetSelectedGameObject(null);

            optionSelectedIsSelectKeyboardOrGamepadMenu = false;

            if (isHarvestDaysScene == true)
            {
                optionSelectedIsPlay = true;
                harvestDaysGeneralManager.FirstSelectedDePauseMenu();
            }
            else if (isMainMenuScene == true)
            {
                optionSelectedIsMainMenu = true;
                mainMenuGeneralManager.FirstSelectedDeMainMenu();
            }

            // Needs a non-null window; ActivateSelectKeyboardOrGamepadMenu fills the field from
            // the global window when it was empty.
            selectKeyboardOrGamepadMenu.SetActive(false);

            return true;

        }

        return false;
    }

    public void FirstSelectedDeSelectKeyboardOrGamepadMenu()
    {
        EventSystem.current.SetSelectedGameObject(firstSelectedDeSelectKeyboardOrGamepadMenu);
    }


    public void PlayFXClick()
    {
        fxClick.Play();
    }

    public void PlayFXHover()
    {
        fxHover.Play();
    }

    /// <summary>
    /// Example: presses at 0.0 s and 0.4 s give one sound, while a press at 1.1 s plays again
    /// because the coroutine cleared the lock at 1.0 s.
    /// </summary>
    public void PlayFXBack()
    {
        if(FXBackbloqueado == false)
        {
            fxBack.Play();

            FXBackbloqueado = true;
            StartCoroutine(DesbloqueaFXBackbloqueado());
        }
        
    }

    private IEnumerator DesbloqueaFXBackbloqueado()
    {
        yield return new WaitForSeconds(1.0f);

        FXBackbloqueado = false;
    }
    

    public void PlayFXSelectTab()
    {
        fxSelectTab.Play();
    }

    public void PlayFXError()
    {
        fxError.Play();
    }

    public void PlayFXFire()
    {
        fxFire.Play();
    }

    public void StopFXFire()
    {
        fxFire.Stop();
    }

    //SELECCIONAR Botones

    public void CommonSelecionarBotonEscala225(GameObject go)
    {
        // DOTween animates the transform to a uniform scale over 0.5 seconds, starting from
        // whatever scale it has when the tween starts.
        go.transform.DOScale(2.25f, 0.5f);
    }

    public void CommonSelecionarBotonEscala166(GameObject go)
    {
        go.transform.DOScale(1.33f, 0.5f);
    }

    public void CommonSelecionarBotonEscala133(GameObject go)
    {
        go.transform.DOScale(1.33f, 0.5f);
    }

    public void CommonSelecionarBotonEscala120(GameObject go)
    {
        go.transform.DOScale(1.33f, 0.5f);
    }

    //DESELECCIONAR Botones

    public void CommonDeSelecionarBotonEscalaOriginal(GameObject go)
    {
        // Brings an enlarged button back to scale 1 over the same 0.5 seconds.
        go.transform.DOScale(1.0f, 0.5f);
    }

    //Botones Texto Interior
    public void CommonColorTextoAlResaltadoAmarillo(GameObject go)
    {
        // The text colour helpers act on the first Text found on the object or its children; an
        // object with none makes GetComponentInChildren return null, and the colour assignment
        // throws.
        go.GetComponentInChildren<Text>().color = new Color32(255, 223, 70, 255);
    }

    public void CommonColorTextoAlResaltadoVerde(GameObject go)
    {
        go.GetComponentInChildren<Text>().color = new Color32(38, 180, 6, 255);
    }

    public void CommonColorTextoAlOriginalBlanco(GameObject go)
    {
        go.GetComponentInChildren<Text>().color = Color.white;
    }

    public void CommonColorTextoAlOriginalNegro(GameObject go)
    {
        go.GetComponentInChildren<Text>().color = Color.black;
    }

    //fondo resaltado
    public void CommonColorResaltadoNegro(GameObject go)
    {
        Debug.Log("Aplica CommonColorResaltadoNegro " + go.name);

        go.GetComponent<Image>().color = Color.black;
    }

    public void CommonColorResaltadoNegrosiPCsinoNegro60(GameObject go)
    {
        Debug.Log("Aplica CommonColorResaltadoNegro si PC " + go.name);

        // Full black with keyboard and mouse; with a controller active it uses the translucent
        // black of the original background, alpha 60 of 255.
        if (VariablesGlobales.CONTROLLERACTIVADO == false)
        {
            go.GetComponent<Image>().color = Color.black;
        }
        else
        {
            go.GetComponent<Image>().color = new Color32(0, 0, 0, 60);
        }
    }

    //fondo original
    public void CommonColorOriginalNegroOpacidadAl60PorCiento(GameObject go)
    {
        go.GetComponent<Image>().color = new Color32(0, 0, 0, 60);
    }

    public void CommonInputFieldResaltadoAzulAl60PorCiento(GameObject go)
    {
        go.GetComponent<Image>().color = new Color32(8, 148, 247, 60);
    }

    public void CommonInputFieldoriginalBlanco(GameObject go)
    {
        go.GetComponent<Image>().color = Color.white;
    }
    


    public void ExitGame()
    {
        // Application.Quit has no effect when running inside the Unity editor.
        Application.Quit();
    }




    public void EscogesControllerMode()
    {
        Debug.Log("escoges controller mode al mostrar menu PC/Controller");

        // Both mode switches forward to the ControllerManager held in
        // VariablesGlobales.controllermanager, which must be set by the time
        // InicializaVariablesControllers finishes its wait.
        VariablesGlobales.controllermanager.GetComponent<ControllerManager>().EscogesControllerMode();


    }

    public void DesactivaControllerMode()
    {
        Debug.Log("escoges PC mode al mostrar menu PC/Controller");

        VariablesGlobales.controllermanager.GetComponent<ControllerManager>().DesactivaControllerMode();

    }

}
