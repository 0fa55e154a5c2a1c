/*
 * Drives the tabbed settings menu: four tab panels (General, Graphics, Sound, Controls), their
 * raised/lowered tab headers, the Info submenu and all localized labels. OnTabLeft and OnTabRight
 * move posicionTab within 0..3 behind a 0.2 s debounce, and SeleccionaTab maps that index to one
 * of the four Muestra methods. Each Muestra method shows one panel, sets the matching
 * tabSelectedIs flag, refreshes its slider percentages and, only when a controller is active,
 * moves UI selection to that panel's first element. Text comes from VariablesGlobales.TEXT by
 * fixed index, and the choice of input glyphs follows CommonManager's input flags. Start must run
 * first, because most methods use the commonManager reference it looks up.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using Devdog.General.UI;
using System.Collections;
using TMPro;
using UnityEngine.Rendering;
using Devdog.QuestSystemPro;


public class SettingsManager : MonoBehaviour
{

    /// <summary>
    /// The four content panels; each Muestra method activates exactly one of them and deactivates
    /// the other three.
    /// </summary>
    public GameObject settingsGeneral;
    public GameObject settingsGraphics;
    public GameObject settingsSound;
    public GameObject settingsControls;

    /// <summary>
    /// Tab header objects that BajarBotones and SubirBoton tween vertically to mark which tab is
    /// current.
    /// </summary>
    public GameObject pestaniaSettingsGeneral;
    public GameObject pestaniaSettingsGraphics;
    public GameObject pestaniaSettingsSound;
    public GameObject pestaniaSettingsControls;

    /// <summary>
    /// Objects handed to EventSystem.SetSelectedGameObject when a panel opens with a controller
    /// active, so gamepad navigation has a starting point.
    /// </summary>
    public GameObject firstSelectedDeGeneral;
    public GameObject firstSelectedDeGraphics;
    public GameObject firstSelectedDeSound;
    public GameObject firstSelectedGameQuality;
    public GameObject firstSelectedVSyncCount;
    public GameObject firstSelectedDeControls;

    /// <summary>
    /// Current tab index, kept in 0..3 by OnTabLeft and OnTabRight; SeleccionaTab maps 0 General, 1
    /// Graphics, 2 Sound, 3 Controls.
    /// </summary>
    public int posicionTab = 0;

    public Slider sliderGeneralRotationSensitivity;
    public Slider sliderGraphicsBrightness;
    public Slider sliderSoundMusicVolume;
    public Slider sliderSoundSoundVolume;
    public Slider sliderSoundAmbientVolume;
    public Slider sliderSoundFootstepsVolume;

    /// <summary>
    /// Debounce flag: set when a tab change is accepted and cleared by DesbloqueaBoton 0.2 s later,
    /// so repeated input inside that window is ignored.
    /// </summary>
    public bool botonPulsado = false;

    /// <summary>
    /// Mirror of posicionTab as booleans; each Muestra method sets exactly one to true, and
    /// NavegacionBotonClose reads tabSelectedIsControls.
    /// </summary>
    public bool tabSelectedIsGeneral = false;
    public bool tabSelectedIsGraphics = false;
    public bool tabSelectedIsSound = false;
    public bool tabSelectedIsControls = false;

    /// <summary>
    /// Found in Start; holds the menu state flags, the input-device flags and the controller panels
    /// that this class switches.
    /// </summary>
    CommonManager commonManager;
    public Button botonExit;

    public GameObject logoingles;
    public GameObject logochino;

    public Text botonconfirmar;
    public Text botoncancelar;
    public Text estasseguro;

    public Text TextInvertAxis, TextRotationSensitivity, TextFullscreen, TextScreenResolution,
    TextGameQuality, TextVSyncCount, TextBrightness, TextLanguage, TextMusicVolume, TextSoundVolume, TextAmbientVolume,
    TextFootstepsVolume;

    public GameObject FLAGingles;
    public GameObject FLAGchino;
    public GameObject FLAGaleman;
    public GameObject FLAGspanish;
    public GameObject FLAGcatalan;
    public GameObject FLAGfrances;
    public GameObject FLAGjapones;
    public Text TextPestanaGeneral, TextPestanaGraphics, TextPestanaSound, TextPestanaControls;
    public Text InfoEAVersion, RedeemCodes;
 
    public Text TextAutoDetectController, TextLockCamera, TextModoEpilecticos, TextDayDuration, TextDuration;
    public GameObject keyescPC, keyescPLAY, keyescXBOX, keyescSWITCH;
    public Text TkeyescPC, TkeyescPLAY, TkeyescXBOX, TkeyescSWITCH;
    public Image ImageBrightnessInGame;
    public GameObject InfoMenu, firstSelectedDeInfo;
    public Text texInfoButton1, texInfoButton2, texInfoButton3, texInfoButton4, texInfoButton5, texInfoButton6, texInfoButton7, texInfoButton8, texInfoButton9, texInfoButton10, texInfoButton11, texInfoButton12, texInfoButton13, texInfoButton14, texInfoButton15;

    public Text AreyousureQuit, botonyes, botonno;
    /// <summary>
    /// Resets the tab index and looks up the first active CommonManager; later calls into
    /// commonManager depend on this having run.
    /// </summary>
    void Start()
    {
        DOTween.Init();
        posicionTab = 0;
        commonManager = FindObjectOfType<CommonManager>();
    }

    /// <summary>
    /// Darkens the screen with a black overlay whose alpha is the inverse of the slider value: val
    /// 0.75 gives alpha 0.25, val 1 makes the overlay fully transparent and val 0 fully black.
    /// </summary>
    public void SetValueBrightnessInGame(float val)
    {
        ImageBrightnessInGame.color = new UnityEngine.Color(0, 0, 0, (1f - val));
    }

    /// <summary>
    /// Tweens all four tab headers to local y 330, keeping each one's x. SetUpdate(true) makes the
    /// tweens use unscaled time, so they still animate while timeScale is zero.
    /// </summary>
    void BajarBotones()
    {
        Debug.Log("Entra en BajarBotones");
        pestaniaSettingsGeneral.transform.DOLocalMove(new Vector3(pestaniaSettingsGeneral.transform.localPosition.x, 330, 0), 0.4f).SetUpdate(true);
        pestaniaSettingsGraphics.transform.DOLocalMove(new Vector3(pestaniaSettingsGraphics.transform.localPosition.x,330,0), 0.4f).SetUpdate(true);
        pestaniaSettingsSound.transform.DOLocalMove(new Vector3(pestaniaSettingsSound.transform.localPosition.x,330,0), 0.4f).SetUpdate(true);
        pestaniaSettingsControls.transform.DOLocalMove(new Vector3(pestaniaSettingsControls.transform.localPosition.x, 330, 0), 0.4f).SetUpdate(true);
    }
    /// <summary>
    /// Lowers every tab first and then tweens the chosen one to y 360, so the current tab ends 30
    /// units above the rest.
    /// </summary>
    void SubirBoton(GameObject go)
    {
        Debug.Log("Entra en SubirBoton");
        BajarBotones();
        go.transform.DOLocalMove(new Vector3(go.transform.localPosition.x, 360, 0), 0.4f).SetUpdate(true);
    }
    /// <summary>
    /// Writes the slider value as a whole percentage into the first Text under the slider: a value
    /// of 0.456 becomes 46 after RoundToInt and shows as "46%".
    /// </summary>
    public void SliderTextUpdate(Slider slider)
    {
        Text text = slider.GetComponentInChildren<Text>();
        text.text = Mathf.RoundToInt(slider.value*100)+"%" ;
    }

    /// <summary>
    /// Clears the UI selection before hiding the Info window, so no hidden element stays selected
    /// for gamepad input.
    /// </summary>
    public void OcultaInfoMenu()
    {
        Debug.Log("Entra en OcultaInfoMenu");
        EventSystem.current.SetSelectedGameObject(null);
        InfoMenu.GetComponent<UIWindow>().Hide();
    }
    /// <summary>
    /// Selects the Info menu's first element, refreshes its labels, then shows the window, so the
    /// labels are current by the time it appears.
    /// </summary>
    public void MuestraInfoMenu()
    {
        Debug.Log("Entra en MuestraInfoMenu");
        EventSystem.current.SetSelectedGameObject(firstSelectedDeInfo);
        ActualizaTextosMenuInfo();
        InfoMenu.GetComponent<UIWindow>().Show();

    }
    /// <summary>
    /// Fills the Info buttons with upper-cased localized strings taken from fixed TEXT indices.
    /// </summary>
    public void ActualizaTextosMenuInfo()
    {
        texInfoButton1.text = VariablesGlobales.TEXT[206].ToUpper();
        texInfoButton2.text = VariablesGlobales.TEXT[427].ToUpper();
        texInfoButton3.text = VariablesGlobales.TEXT[210].ToUpper();
        texInfoButton4.text = VariablesGlobales.TEXT[426].ToUpper();
        texInfoButton5.text = VariablesGlobales.TEXT[424].ToUpper();
        texInfoButton6.text = VariablesGlobales.TEXT[432].ToUpper();
        texInfoButton7.text = VariablesGlobales.TEXT[11].ToUpper();
        texInfoButton8.text = VariablesGlobales.TEXT[430].ToUpper();
        texInfoButton9.text = VariablesGlobales.TEXT[212].ToUpper();
        texInfoButton10.text = VariablesGlobales.TEXT[207].ToUpper();
        texInfoButton11.text = VariablesGlobales.TEXT[428].ToUpper();
        texInfoButton12.text = VariablesGlobales.TEXT[425].ToUpper();
        texInfoButton13.text = VariablesGlobales.TEXT[429].ToUpper();
        texInfoButton14.text = VariablesGlobales.TEXT[431].ToUpper();
    }

    /// <summary>
    /// Opens the General tab. The four flags are set before NavegacionBotonClose runs, which reads
    /// tabSelectedIsControls. In this file it is the only tab method that refreshes every settings
    /// label and stores the auto-detect controller value through moduloscomunes, so tab 0 is where
    /// localized text gets reapplied.
    /// </summary>
    public void MuestraSettingsGeneral()
    {
        Debug.Log("Entra en MuestraSettingsGeneral");
        SubirBoton(pestaniaSettingsGeneral);
        SliderTextUpdate(sliderGeneralRotationSensitivity);
        settingsGeneral.SetActive(true);
        settingsGraphics.SetActive(false);
        settingsSound.SetActive(false);
        settingsControls.SetActive(false);
        tabSelectedIsGeneral = true;
        tabSelectedIsGraphics = false;
        tabSelectedIsSound = false;
        tabSelectedIsControls = false;
        MuestraControlesSelectTabParaMandosUOcultalos();
        NavegacionBotonClose();
        ActualizaTextosMenuSettings();
        moduloscomunes.GuardaValorAutoDetectController();
        // Selection is moved only for controller play; with keyboard and mouse whatever selection
        // already exists is left as it is.
        if (VariablesGlobales.CONTROLLERACTIVADO)
        {
            Debug.Log("selecciona firstSelectedDeGeneral");
            EventSystem.current.SetSelectedGameObject(firstSelectedDeGeneral);
        }

    }
    
    /// <summary>
    /// Opens the Graphics tab and, as its last step, asks the bl_AllOptionsPro component on
    /// commonManager.settingsManager to refresh its quality text.
    /// </summary>
    public void MuestraSettingsGraphics()
    {
        Debug.Log("Entra en MuestraSettingsGraphics");
        SubirBoton(pestaniaSettingsGraphics);
        SliderTextUpdate(sliderGraphicsBrightness);
        settingsGeneral.SetActive(false);
        settingsGraphics.SetActive(true);
        settingsSound.SetActive(false);
        settingsControls.SetActive(false);
        tabSelectedIsGeneral = false;
        tabSelectedIsGraphics = true;
        tabSelectedIsSound = false;
        tabSelectedIsControls = false;
        MuestraControlesSelectTabParaMandosUOcultalos();
        NavegacionBotonClose();
        if (VariablesGlobales.CONTROLLERACTIVADO)
        {
            Debug.Log("selecciona firstSelected");
            EventSystem.current.SetSelectedGameObject(firstSelectedDeGraphics);
        }
        commonManager.settingsManager.GetComponent<bl_AllOptionsPro>().SetQualityText();
    }
    /// <summary>
    /// Opens the Sound tab and refreshes the percentage text on all four volume sliders before
    /// showing the panel.
    /// </summary>
    public void MuestraSettingsSound()
    {
        Debug.Log("Entra en MuestraSettingsSound");
        SubirBoton(pestaniaSettingsSound);
        SliderTextUpdate(sliderSoundMusicVolume);
        SliderTextUpdate(sliderSoundSoundVolume);
        SliderTextUpdate(sliderSoundAmbientVolume);
        SliderTextUpdate(sliderSoundFootstepsVolume);
        settingsGeneral.SetActive(false);
        settingsGraphics.SetActive(false);
        settingsSound.SetActive(true);
        settingsControls.SetActive(false);
        tabSelectedIsGeneral = false;
        tabSelectedIsGraphics = false;
        tabSelectedIsSound = true;
        tabSelectedIsControls = false;
        MuestraControlesSelectTabParaMandosUOcultalos();
        NavegacionBotonClose();
        if (VariablesGlobales.CONTROLLERACTIVADO)
        {
            Debug.Log("selecciona firstSelected");
            EventSystem.current.SetSelectedGameObject(firstSelectedDeSound);
        }
    }
    /// <summary>
    /// Opens the Controls tab. It has no slider to refresh, and the flag it sets makes
    /// NavegacionBotonClose turn off the exit button's navigation.
    /// </summary>
    public void MuestraSettingsControls()
    {
        Debug.Log("Entra en MuestraSettingsControls");
        SubirBoton(pestaniaSettingsControls);
        settingsGeneral.SetActive(false);
        settingsGraphics.SetActive(false);
        settingsSound.SetActive(false);
        settingsControls.SetActive(true);
        tabSelectedIsGeneral = false;
        tabSelectedIsGraphics = false;
        tabSelectedIsSound = false;
        tabSelectedIsControls = true;
        MuestraControlesSelectTabParaMandosUOcultalos();
        NavegacionBotonClose();
        if (VariablesGlobales.CONTROLLERACTIVADO)
        {
            Debug.Log("selecciona firstSelected");
            EventSystem.current.SetSelectedGameObject(firstSelectedDeControls);
        }
    }

    /// <summary>
    /// Navigation is a struct, so the copy is edited and then written back to botonExit; without
    /// that assignment the mode change would not apply. On the Controls tab the mode is None, so
    /// gamepad navigation cannot move onto the exit button; on every other tab it is Vertical.
    /// </summary>
    public void NavegacionBotonClose()
    {
        UnityEngine.UI.Navigation nav = botonExit.navigation;
        if (tabSelectedIsControls)
        {
            nav.mode = UnityEngine.UI.Navigation.Mode.None;
            botonExit.navigation = nav;
        }
        else
        {
            nav.mode = UnityEngine.UI.Navigation.Mode.Vertical;
            botonExit.navigation = nav;
        }
    }
    /// <summary>
    /// These colour helpers all use RGB 8,148,247 and differ only in alpha: 60 for highlighted
    /// toggles, dropdowns and PAU buttons, 100 for the general highlight, 255 for a slider's
    /// original look, and 0 (fully transparent) for the original look of the remaining kinds. Each
    /// expects an Image on the given object.
    /// </summary>
    public void CambiarColorResaltadoToggles(GameObject go)
    {
        go.GetComponent<Image>().color = new Color32(8, 148, 247, 60);
    }

    public void CambiarColorResaltado(GameObject go)
    {
        go.GetComponent<Image>().color = new Color32(8, 148, 247, 100);
    }
    public void CambiarColorOriginalSlider(GameObject go)
    {
        go.GetComponent<Image>().color = new Color32(8, 148, 247, 255);
    }
    public void CambiarColorResaltadoDropdown(GameObject go)
    {
        go.GetComponent<Image>().color = new Color32(8, 148, 247, 60);
    }

    public void CambiarColorOriginalDropdown(GameObject go)
    {
        go.GetComponent<Image>().color = new Color32(8, 148, 247, 0);
    }
    public void CambiarColorOriginal(GameObject go)
    {
        go.GetComponent<Image>().color = new Color32(8, 148, 247, 0);
    }
    public void CambiarColorOriginalButtonsPAUaResaltado(GameObject go)
    {
        go.GetComponent<Image>().color = new Color32(8, 148, 247, 60);
    }

    public void CambiarColorOriginalButtonsPAU(GameObject go)
    {
        go.GetComponent<Image>().color = new Color32(8, 148, 247, 0);
    }

    /// <summary>
    /// Moves one tab left, but only while commonManager reports that the settings option is active.
    /// At index 0 the value is clamped back to 0 and no sound plays, yet SeleccionaTab still runs
    /// and opens General again.
    /// </summary>
    public void OnTabLeft()
    {
        if (commonManager.optionSelectedIsSettings)
        {
            Debug.Log("Llega a ontableft de SettingsManager");

            // The debounce is checked before the index changes, so input during the 0.2 s window
            // neither moves the tab nor restarts the coroutine.
            if (botonPulsado) return;
            botonPulsado = true;
            StartCoroutine(DesbloqueaBoton());
            posicionTab--;
            if (posicionTab < 0)
                posicionTab = 0;
            else
                commonManager.PlayFXSelectTab();
            SeleccionaTab();

        }
        else
        {
            Debug.Log("Menu Settings no activo");
        }


    }
    /// <summary>
    /// Mirror of OnTabLeft: at index 3 a right press clamps back to 3, plays no tab sound and opens
    /// Controls again.
    /// </summary>
    public void OnTabRight()
    {
        if (commonManager.optionSelectedIsSettings)
        {
            Debug.Log("Llega a ontabright de SettingsManager");

            if (botonPulsado) return;
            botonPulsado = true;
            StartCoroutine(DesbloqueaBoton());
            posicionTab++;
            if (posicionTab > 3)
                posicionTab = 3;
            else
                commonManager.PlayFXSelectTab();
            SeleccionaTab();

        }
        else
        {
            Debug.Log("Menu Settings no activo");
        }


    }
    /// <summary>
    /// Index-to-tab dispatch; a value outside 0..3 falls to default and changes nothing.
    /// </summary>
    public void SeleccionaTab()
    {
        switch (posicionTab)
        {
            case 0:
                MuestraSettingsGeneral();
                break;
            case 1:
                MuestraSettingsGraphics();
                break;
            case 2:
                MuestraSettingsSound();
                break;
            case 3:
                MuestraSettingsControls();
                break;
            default:
                break;
        }

    }
    /// <summary>
    /// Clears the debounce flag after 0.2 s of unscaled time, so it also finishes while the game is
    /// paused with timeScale at zero.
    /// </summary>
    IEnumerator DesbloqueaBoton()
    {
        yield return new WaitForSecondsRealtime(0.2f);
        botonPulsado = false;
    }
    /// <summary>
    /// Scales the button to 1.33 over 0.5 s; DeSeleccionBoton returns it to 1. These tweens have no
    /// SetUpdate(true), so they advance with Time.timeScale.
    /// </summary>
    public void SeleccionBotonPorDefecto(GameObject go)
    {
        go.transform.DOScale(new Vector3(1.33f, 1.33f, 1.33f), 0.5f);
    }
    public void DeSeleccionBoton(GameObject go)
    {
        go.transform.DOScale(new Vector3(1,1,1), 0.5f);
    }
    /// <summary>
    /// Sets the index back to General without opening any panel; the next SeleccionaTab call or tab
    /// press works from 0.
    /// </summary>
    public void ReiniciaPosicionTab()
    {
        posicionTab = 0;
    }

    /// <summary>
    /// Shows the tab-select hint panel and the controls panel that match the current input device.
    /// Checks run in a fixed order: keyboard and mouse, then generic gamepad (which uses the Xbox
    /// panels), then Xbox, PlayStation and Switch, where each controller test also passes when the
    /// matching VERSION flag is set. The first match wins, and its ActualizaDatosMenu is called to
    /// refresh the visible panel. If no test passes, every panel keeps its previous state.
    /// </summary>
    public void MuestraControlesSelectTabParaMandosUOcultalos()
    {
        // In keyboard and mouse mode all three controller controls panels are turned off and only
        // the keyboard hint panel is shown.
        if (commonManager.playerIsUsingKeyboardAndMouse)
        {
            commonManager.controlsSettingsSelectTabKeyboardAndMouse.SetActive(true);
            commonManager.controlsSettingsSelectTabXboxController.SetActive(false);
            commonManager.controlsSettingsSelectTabPlaystationController.SetActive(false);
            commonManager.controlsSettingsSelectTabNintendoSwitchController.SetActive(false);

            commonManager.controlsSettingsTabNintendoSwitchController.SetActive(false);
            commonManager.controlsSettingsTabPlaystationController.SetActive(false);
            commonManager.controlsSettingsTabXboxController.SetActive(false);
            commonManager.controlsSettingsSelectTabKeyboardAndMouse.GetComponent<ActualizaMenuINFO01b>().ActualizaDatosMenu();
        }
        else
        {
            // A generic gamepad is checked before the Xbox flag and shows the Xbox layout.
            if (commonManager.playerIsUsingGenericGamepad)
            {
                commonManager.controlsSettingsSelectTabKeyboardAndMouse.SetActive(false);
                commonManager.controlsSettingsSelectTabXboxController.SetActive(true);
                commonManager.controlsSettingsSelectTabPlaystationController.SetActive(false);
                commonManager.controlsSettingsSelectTabNintendoSwitchController.SetActive(false);

                commonManager.controlsSettingsTabNintendoSwitchController.SetActive(false);
                commonManager.controlsSettingsTabPlaystationController.SetActive(false);
                commonManager.controlsSettingsTabXboxController.SetActive(true);
                commonManager.controlsSettingsSelectTabXboxController.GetComponent<ActualizaMenuINFO01bXBOX>().ActualizaDatosMenu();
            }
            else
            {
                if (commonManager.playerIsUsingXboxController || VariablesGlobales.VERSIONxbox)
                {
                    commonManager.controlsSettingsSelectTabKeyboardAndMouse.SetActive(false);
                    commonManager.controlsSettingsSelectTabXboxController.SetActive(true);
                    commonManager.controlsSettingsSelectTabPlaystationController.SetActive(false);
                    commonManager.controlsSettingsSelectTabNintendoSwitchController.SetActive(false);

                    commonManager.controlsSettingsTabNintendoSwitchController.SetActive(false);
                    commonManager.controlsSettingsTabPlaystationController.SetActive(false);
                    commonManager.controlsSettingsTabXboxController.SetActive(true);
                    commonManager.controlsSettingsSelectTabXboxController.GetComponent<ActualizaMenuINFO01bXBOX>().ActualizaDatosMenu();
                }
                else
                {
                    if (commonManager.playerIsUsingPlayStationController || VariablesGlobales.VERSIONps5)
                    {
                        commonManager.controlsSettingsSelectTabKeyboardAndMouse.SetActive(false);
                        commonManager.controlsSettingsSelectTabXboxController.SetActive(false);
                        commonManager.controlsSettingsSelectTabPlaystationController.SetActive(true);
                        commonManager.controlsSettingsSelectTabNintendoSwitchController.SetActive(false);

                        commonManager.controlsSettingsTabNintendoSwitchController.SetActive(false);
                        commonManager.controlsSettingsTabPlaystationController.SetActive(true);
                        commonManager.controlsSettingsTabXboxController.SetActive(false);
                        commonManager.controlsSettingsSelectTabPlaystationController.GetComponent<ActualizaMenuINFO01bPLAY>().ActualizaDatosMenu();
                    }
                    else
                    {
                        if (commonManager.playerIsUsingNintendoSwitchController || VariablesGlobales.VERSIONswitch)
                        {
                            commonManager.controlsSettingsSelectTabKeyboardAndMouse.SetActive(false);
                            commonManager.controlsSettingsSelectTabXboxController.SetActive(false);
                            commonManager.controlsSettingsSelectTabPlaystationController.SetActive(false);
                            commonManager.controlsSettingsSelectTabNintendoSwitchController.SetActive(true);

                            commonManager.controlsSettingsTabNintendoSwitchController.SetActive(true);
                            commonManager.controlsSettingsTabPlaystationController.SetActive(false);
                            commonManager.controlsSettingsTabXboxController.SetActive(false);
                            commonManager.controlsSettingsSelectTabNintendoSwitchController.GetComponent<ActualizaMenuINFO01bSWITCH>().ActualizaDatosMenu();
                        }
                    }
                }
            }
        }
     }
    

    /// <summary>
    /// Reapplies all localized labels for the settings screen, the language logo and flag, the day
    /// duration, version info and the quit dialog. Optional references are checked for null before
    /// use; the main setting labels are not checked and must be assigned.
    /// </summary>
    public void ActualizaTextosMenuSettings()
    {
        Debug.Log("ActualizaTextosMenuSettings en SettingsManager");
        if(botonconfirmar != null)
        botonconfirmar.text = VariablesGlobales.TEXT[481].ToUpper();
        if (botoncancelar != null)
        botoncancelar.text = VariablesGlobales.TEXT[483].ToUpper();
        if(estasseguro != null)
        estasseguro.text = VariablesGlobales.TEXT[2858].ToUpper();
        // IDIOMA 4 shows logochino and hides logoingles; every other value shows logoingles.
        if (VariablesGlobales.IDIOMA == 4)
        {
            if(logoingles != null)
            logoingles.SetActive(false);
            if (logochino != null)
                logochino.SetActive(true);
        }
        else
        {
            if (logoingles != null)
                logoingles.SetActive(true);
            if (logochino != null)
                logochino.SetActive(false);
        }

        // Every flag is hidden first, so only the one chosen by the switch below stays visible; an
        // IDIOMA outside 0..6 leaves no flag shown.
        if (FLAGingles  != null)
        FLAGingles.SetActive(false);
        if (FLAGchino != null)
        FLAGchino.SetActive(false);
        if (FLAGaleman != null)
        FLAGaleman.SetActive(false);
        if (FLAGspanish != null)
        FLAGspanish.SetActive(false);
        if (FLAGcatalan != null)
            FLAGcatalan.SetActive(false);
        if (FLAGfrances != null)
            FLAGfrances.SetActive(false);
        if (FLAGjapones != null)
            FLAGjapones.SetActive(false);

        Debug.Log("IDIOMA: " +  VariablesGlobales.IDIOMA);
        switch (VariablesGlobales.IDIOMA)
        {
            case 0:
                if (FLAGingles != null)
                    FLAGingles.SetActive(true);
                break;
            case 1:
                if (FLAGspanish != null)
                    FLAGspanish.SetActive(true);
                break;
            case 2:
                if (FLAGaleman != null)
                    FLAGaleman.SetActive(true);
                break;
            case 3:
                if (FLAGcatalan != null)
                    FLAGcatalan.SetActive(true);
                break;
            case 4:
                if (FLAGchino != null)
                    FLAGchino.SetActive(true);
                break;
            case 5:
                if (FLAGfrances != null)
                    FLAGfrances.SetActive(true);
                break;     
            case 6:
                if (FLAGjapones != null)
                    FLAGjapones.SetActive(true);
                break;
            default:
                break;
        }

        TextInvertAxis.text = VariablesGlobales.TEXT[957].ToUpper();
        TextRotationSensitivity.text = VariablesGlobales.TEXT[958].ToUpper();
        TextFullscreen.text = VariablesGlobales.TEXT[258].ToUpper();
        TextScreenResolution.text = VariablesGlobales.TEXT[260].ToUpper();
        TextGameQuality.text = VariablesGlobales.TEXT[259].ToUpper();
        TextVSyncCount.text = VariablesGlobales.TEXT[264].ToUpper();
        TextBrightness.text = VariablesGlobales.TEXT[272].ToUpper();
        TextMusicVolume.text = VariablesGlobales.TEXT[903].ToUpper();
        TextSoundVolume.text = VariablesGlobales.TEXT[904].ToUpper();
        TextAmbientVolume.text = VariablesGlobales.TEXT[905].ToUpper();
        TextFootstepsVolume.text = VariablesGlobales.TEXT[906].ToUpper();

        TextAutoDetectController.text = VariablesGlobales.TEXT[891].ToUpper() + " (" + VariablesGlobales.TEXT[890].ToUpper() + ")";
        TextLockCamera.text = VariablesGlobales.TEXT[3412].ToUpper();
        TextModoEpilecticos.text = VariablesGlobales.TEXT[922].ToUpper();
        TextDayDuration.text = VariablesGlobales.TEXT[3413].ToUpper();
        // Day duration shown as 30 plus ten per DURACIONDIA step: DURACIONDIA 2 gives "50"
        // followed by the unit text.
        TextDuration.text = (30 + VariablesGlobales.DURACIONDIA*10) + " " + VariablesGlobales.TEXT[3414].ToUpper();

        if(InfoEAVersion != null)
        {
            // The playtest suffix " - DEMO" takes precedence over the debug suffix " GodMode"; if
            // neither flag is set, only the version is shown.
            if (VariablesGlobales.VersionSTEAMPLAYTEST)
            {
                InfoEAVersion.text = VariablesGlobales.TEXT[2861]+"\n" + VariablesGlobales.VERSION + " - DEMO";
            }
            else
            {
                if (VariablesGlobales.DEBUGVERSION)
                {
                    InfoEAVersion.text = VariablesGlobales.TEXT[2861] + "\n" + VariablesGlobales.VERSION + " GodMode";
                }
                else
                {
                    InfoEAVersion.text = VariablesGlobales.TEXT[2861] + "\n" + VariablesGlobales.VERSION;
                }
            }

        }
            if ((RedeemCodes != null))
            RedeemCodes.text = VariablesGlobales.TEXT[857].ToUpper();

        // Refreshes the tab headers and escape-key hints last, after the main labels.
        ActualizaBotonesEscapeOptions();

        // The Yes and No buttons are written only when AreyousureQuit is assigned, and they reuse
        // the same TEXT entries as the confirm and cancel buttons.
        if (AreyousureQuit != null)
        {
            AreyousureQuit.text = VariablesGlobales.TEXT[2857];
            botonyes.text= VariablesGlobales.TEXT[481];
            botonno.text = VariablesGlobales.TEXT[483];
        }




    }
    /// <summary>
    /// Sets the tab header texts with every ':' removed, writes the same escape label into all four
    /// device-specific hints, and then shows the hint that matches the input device. Checks run in
    /// the same order as MuestraControlesSelectTabParaMandosUOcultalos.
    /// </summary>
    private void ActualizaBotonesEscapeOptions()
    {
        if (TextPestanaGeneral != null)
        {
            TextPestanaGeneral.text = VariablesGlobales.TEXT[885].ToUpper();
            TextPestanaGeneral.text = TextPestanaGeneral.text.Replace(":", "");
            TextPestanaGraphics.text = VariablesGlobales.TEXT[910].ToUpper();
            TextPestanaGraphics.text = TextPestanaGraphics.text.Replace(":", "");
            TextPestanaSound.text = VariablesGlobales.TEXT[902].ToUpper();
            TextPestanaSound.text = TextPestanaSound.text.Replace(":", "");
            TextPestanaControls.text = VariablesGlobales.TEXT[924].ToUpper();
            TextPestanaControls.text = TextPestanaControls.text.Replace(":", "");
        }

        // The whole hint block depends on TkeyescPC being assigned; when it is null the hints and
        // firstSelectedDeControls are left unchanged.
        if(TkeyescPC != null)
        {
            TkeyescPC.text = VariablesGlobales.TEXT[71].ToUpper();
            TkeyescPLAY.text = VariablesGlobales.TEXT[71].ToUpper();
            TkeyescXBOX.text = VariablesGlobales.TEXT[71].ToUpper();
            TkeyescSWITCH.text = VariablesGlobales.TEXT[71].ToUpper();

            // With keyboard and mouse, all escape hints are hidden and firstSelectedDeControls is
            // turned on. In every controller branch, only the matching hint is shown and
            // firstSelectedDeControls is turned off.
            if (commonManager.playerIsUsingKeyboardAndMouse)
            {
                firstSelectedDeControls.SetActive(true);
                keyescPC.SetActive(false);
                keyescPLAY.SetActive(false);
                keyescXBOX.SetActive(false);
                keyescSWITCH.SetActive(false);
            }
            else
            {
                // A generic gamepad shows the Xbox escape hint, the same as the Xbox branch below
                // it.
                if (commonManager.playerIsUsingGenericGamepad)
                {
                    keyescPC.SetActive(false);
                    keyescPLAY.SetActive(false);
                    keyescXBOX.SetActive(true);
                    keyescSWITCH.SetActive(false);
                    firstSelectedDeControls.SetActive(false);

                }
                else
                {
                    if (commonManager.playerIsUsingXboxController || VariablesGlobales.VERSIONxbox)
                    {
                        keyescPC.SetActive(false);
                        keyescPLAY.SetActive(false);
                        keyescXBOX.SetActive(true);
                        keyescSWITCH.SetActive(false);
                        firstSelectedDeControls.SetActive(false);

                    }
                    else
                    {
                        if (commonManager.playerIsUsingPlayStationController || VariablesGlobales.VERSIONps5)
                        {
                            keyescPC.SetActive(false);
                            keyescPLAY.SetActive(true);
                            keyescXBOX.SetActive(false);
                            keyescSWITCH.SetActive(false);
                            firstSelectedDeControls.SetActive(false);
                        }
                        else
                        {
                            if (commonManager.playerIsUsingNintendoSwitchController || VariablesGlobales.VERSIONswitch)
                            {
                                keyescPC.SetActive(false);
                                keyescPLAY.SetActive(false);
                                keyescXBOX.SetActive(false);
                                keyescSWITCH.SetActive(true);
                                firstSelectedDeControls.SetActive(false);
                            }
                        }
                    }
                }
            }
        }
    }
}
