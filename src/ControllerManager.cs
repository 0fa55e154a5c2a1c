/*
 * Keeps a single persistent controller manager that decides whether the game runs in gamepad or
 * keyboard-and-mouse mode, and keeps VariablesGlobales and the CommonManager input flags in step
 * with that choice. The first Awake hides the mode selection window, runs an initial scan after
 * 0.2 seconds and subscribes to Input System device changes; any later instance only re-runs
 * OnEnable's lookups and is destroyed 0.1 seconds later. Added or reconnected devices open the
 * selection menu through CommonManager, while losing the active gamepad shows a notice and falls
 * back to keyboard mode. The classification helpers turn device names, or Gamepad.current types,
 * into the labels PC, XBOX, PLAYSTATION, SWITCH or NULL.
 */
using Devdog.General.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem.UI;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.LowLevel;
using UnityEngine.InputSystem.OnScreen;
using UnityEngine.InputSystem.Controls;
using UnityEngine.InputSystem.XInput;
using UnityEngine.InputSystem.Switch;
using UnityEngine.InputSystem.DualShock;

public class ControllerManager : MonoBehaviour
{
    /// <summary>
    /// Set only by DesactivaControllerMode, which looks up the Cursor child of ControllerManager.
    /// </summary>
    private static GameObject virtualcursorcanvas;
    /// <summary>
    /// Singleton reference set by the first Awake; that object is kept across scene loads while
    /// later copies are destroyed.
    /// </summary>
    public static ControllerManager instance;
    /// <summary>
    /// Last non-mouse device reported as Added or Reconnected.
    /// </summary>
    public InputDevice deviceglobal;

    public static event System.Action<InputDevice, InputDeviceChange> onDeviceChange;

    /// <summary>
    /// The first instance becomes the singleton and does all one-time setup. The
    /// VENTANAselectControlMode lookup must run while the menu is still active, because
    /// GameObject.Find skips inactive objects, and the menu is deactivated right after.
    /// </summary>
    void Awake()
	{
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);

            VariablesGlobales.controllermanager = gameObject;
            VariablesGlobales.VENTANAselectControlMode = GameObject.Find("SelectKeyboardOrGamepadMenu");
            VariablesGlobales.VENTANAselectControlMode.SetActive(false);

            // The 0.2 second wait in the coroutine lets OnEnable, which Unity runs right after
            // Awake, cache commonManager and VENTANAINFOgamepad before
            // CompruebaControlesConectados uses them.
            StartCoroutine(ComprobacionInicialControllers());

            // Only the singleton path subscribes, so each device change is handled once, whichever
            // scene is loaded.
            InputSystem.onDeviceChange += ComprobacionCambiosDispositivos;

            return;
        }

        // Duplicate path: refresh the scene lookups and the input mode through OnEnable, then
        // remove this copy after 0.1 seconds.
        Debug.Log("ControllerManager Ejecuta onenable en harvest days scene para ocultar menu");
        OnEnable();

        Debug.Log("ControllerManager destruido para evitar duplicidad");
        Destroy(gameObject, 0.1f);
    }


    /// <summary>
    /// Handler for InputSystem.onDeviceChange. Virtual mouse devices only trigger the cursor
    /// visibility check. Every other device is dispatched on the kind of change: Added and
    /// Reconnected offer the mode menu, while Disconnected and Removed drop back to keyboard mode,
    /// but only when MANDOCONECTADOACTUALMENTE shows that a gamepad was in use.
    /// </summary>
    void ComprobacionCambiosDispositivos(InputDevice device, InputDeviceChange change)
    {
        if (device.name.Contains("VirtualMouse"))
        {
            if (change == InputDeviceChange.Added)
            {
                Debug.Log("VirtualMouse added");
            }
            else
            {
                Debug.Log("VirtualMouse " + change.ToString());
            }
            // Both branches make the same call, so the cursor check runs whatever
            // MENUPRINCIPALACTIVADO holds.
            if (VariablesGlobales.MENUPRINCIPALACTIVADO)
            {
                CompruebasiOcultaCursorVirtualOnEnable();
            }
            else
            {
                CompruebasiOcultaCursorVirtualOnEnable();
            }

        }
        else
        {
            switch (change)
            {
                case InputDeviceChange.Added:

                    Debug.Log("nuevo mando conectado " + device.name);

                    // A device whose name contains Mouse returns here without becoming
                    // deviceglobal or opening the menu; Contains is case-sensitive.
                    if (device.name.Contains("Mouse")) return;

                    deviceglobal = device;

                    commonManager.ActivateSelectKeyboardOrGamepadMenu();

                    break;

                case InputDeviceChange.Disconnected:

                    Debug.Log("mando desconectado " + device.name);

                    // The label is recorded before the check below, so it is set even when no
                    // gamepad was active. Within this class, the coroutine that clears it is
                    // started only inside the branch.
                    VariablesGlobales.MANDODESCONECTADO = DevuelveTipodeMandoDesconectado(device);

                    if (VariablesGlobales.MANDOCONECTADOACTUALMENTE!="")
                    {
                        StartCoroutine(InicializaMANDODESCONECTADO());

                        // Unlike the Removed case, Hide is called here even when the window is not
                        // active.
                        VariablesGlobales.VENTANAINFOgamepad.GetComponent<UIWindow>().Hide();
                        VariablesGlobales.INFOgamepad = VariablesGlobales.TEXT[866];
                        VariablesGlobales.VENTANAINFOgamepad.GetComponent<UIWindow>().Show();
                        DesactivaControllerMode();
                        VariablesGlobales.MANDOCONECTADOACTUALMENTE = "";
                        VariablesGlobales.CONTROLLERACTIVO = "";
                    }
                break;

                case InputDeviceChange.Reconnected:
                    Debug.Log("mando vuelto a conectar" + device.name);
                    Debug.Log(Gamepad.current);
                    Debug.Log(Gamepad.all);
                    // Reconnection is treated like a new device: it becomes deviceglobal and the
                    // mode menu opens, without the Mouse filter used for Added.
                    deviceglobal = device;

                    commonManager.ActivateSelectKeyboardOrGamepadMenu();

                break;

                case InputDeviceChange.Removed: //Remove device from Input System entirely; by default, Devices stay in the system once discovered

                    Debug.Log("device: " + device);
                    if (device.name.Contains("VirtualMouse")) 
                    {
                        Debug.Log("virtualmouse eliminado por cambio de escena");
                        return;
                    }

                        Debug.Log("mando eliminado " + device.name);
                   

                    // This case only reacts if a gamepad was the active input. Clearing the name
                    // first means that a further Removed or Disconnected event for the same loss
                    // finds it empty and does nothing.
                    if (VariablesGlobales.MANDOCONECTADOACTUALMENTE != "")
                    {
                        VariablesGlobales.MANDOCONECTADOACTUALMENTE = "";
                        VariablesGlobales.CONTROLLERACTIVO = "";

                        // Here the label is stored only when a gamepad was active, unlike the
                        // Disconnected case.
                        VariablesGlobales.MANDODESCONECTADO = DevuelveTipodeMandoDesconectado(device);

                        if (VariablesGlobales.VENTANAINFOgamepad.activeInHierarchy)
                        {
                            VariablesGlobales.VENTANAINFOgamepad.GetComponent<UIWindow>().Hide();
                        }
                        VariablesGlobales.INFOgamepad = VariablesGlobales.TEXT[866];
                        VariablesGlobales.VENTANAINFOgamepad.GetComponent<UIWindow>().Show();
                        DesactivaControllerMode();

                        if (VariablesGlobales.MENUPRINCIPALACTIVADO)
                        {
                            StartCoroutine(InicializaMANDODESCONECTADO());
                        }
                        else
                        {
                            StartCoroutine(InicializaMANDODESCONECTADO());
                        }
                    }

                break;

                default:
                    Debug.Log("otras situaciones del mando");
                break;
            }
        }

    }

    /// <summary>
    /// Runs once, from the singleton's Awake. Both branches call the same scan and differ only in
    /// the log text.
    /// </summary>
    IEnumerator ComprobacionInicialControllers()
    {
        yield return new WaitForSeconds(0.2f);
        if (VariablesGlobales.VERSIONsteamdeck || VariablesGlobales.VERSIONps5 || VariablesGlobales.VERSIONxbox || VariablesGlobales.VERSIONswitch)
        {
            Debug.Log("Comprueba controles conectados detectando que ES una consola");
            CompruebaControlesConectados();
        }
        else
        {
            Debug.Log("Comprueba controles conectados al detectar que no es una consola");
            CompruebaControlesConectados();
        }
    }

    /// <summary>
    /// Refreshes scene references each time the object is enabled, and is also called directly from
    /// Awake on duplicates. In the main menu it forces CURSOROCULTO to false, so later cursor
    /// checks show the pointer. Elsewhere it reapplies the stored mode through CommonManager,
    /// choosing controller mode when CONTROLLERACTIVADO is true.
    /// </summary>
    private void OnEnable()
    {
        commonManager = FindObjectOfType<CommonManager>();

        if (VariablesGlobales.MENUPRINCIPALACTIVADO) //se ejecuta al salir del juego abandonando la sala de juego, antes se ejecutaba el onenable tb en escena harvest
        {
            // The path lookup needs INFOgamepad to be an active child of an object named
            // ControllerManager.
            VariablesGlobales.VENTANAINFOgamepad = GameObject.Find("ControllerManager/INFOgamepad");
            VariablesGlobales.CURSOROCULTO = false; //para asegurar que el cursor se moestrara en el menu principal
            // Unity's == null is also true for a destroyed object, so a reference left from an
            // unloaded scene is looked up again here.
            if (VariablesGlobales.VENTANAselectControlMode==null)
            {
                VariablesGlobales.VENTANAselectControlMode = GameObject.Find("SelectKeyboardOrGamepadMenu");

                Debug.Log("OnEnable ControllerManager en escena menu principal");
            }

            return;
        }
        else //el onenable se ejecuta cuando salgo de la partida online para ejecutar este ocultamiento de la ventana de info de gamepad conectado
        {
            VariablesGlobales.VENTANAINFOgamepad = GameObject.Find("ControllerManager/INFOgamepad");
            if (VariablesGlobales.VENTANAselectControlMode == null)
            {
                VariablesGlobales.VENTANAselectControlMode = GameObject.Find("SelectKeyboardOrGamepadMenu");

                Debug.Log("OnEnable ControllerManager en escena Harvest Days");

                // The menu is deactivated right after being found, so it starts closed in this
                // scene.
                VariablesGlobales.VENTANAselectControlMode.SetActive(false);
            }

            // This replaces the type search at the top with the object named CommonManager.
            commonManager = GameObject.Find("CommonManager").GetComponent<CommonManager>();
            if (VariablesGlobales.CONTROLLERACTIVADO)
            {
                Debug.Log("ejecuta EscogesControllerMode");
                commonManager.EscogesControllerMode();
            }
            else
            {
                Debug.Log("ejecuta Escoges PC mode");
                commonManager.DesactivaControllerMode();
            }

        }

    }


    /// <summary>
    /// Keeps the MANDODESCONECTADO label readable for half a second after a controller loss, then
    /// clears it.
    /// </summary>
    IEnumerator InicializaMANDODESCONECTADO()
    {
        yield return new WaitForSeconds(0.5f);

        VariablesGlobales.MANDODESCONECTADO = "";

       
    }

    /// <summary>
    /// Cursor visibility changes only when no controller is counted or none is recorded as current;
    /// with an active gamepad it is left alone. In the main menu the cursor is always shown and
    /// unlocked. Elsewhere CURSOROCULTO chooses between visible and unlocked or hidden and locked.
    /// Example: a count of 1 with MANDOCONECTADOACTUALMENTE empty still takes the branch, since
    /// either condition is enough.
    /// </summary>
    void CompruebasiOcultaCursorVirtualOnEnable()
    {
        Debug.Log("compruebasiocultaselcursorvirtual");
        Debug.Log("numerodecontroladoresconectados " + VariablesGlobales.numerodecontroladoresconectados);
        Debug.Log("MANDOCONECTADOACTUALMENTE " + VariablesGlobales.MANDOCONECTADOACTUALMENTE);
        if (VariablesGlobales.numerodecontroladoresconectados == 0 || VariablesGlobales.MANDOCONECTADOACTUALMENTE=="")
        {
            if (VariablesGlobales.MENUPRINCIPALACTIVADO)
            {
                Debug.Log("activa el cursor");
                Cursor.visible = true;
                Cursor.lockState = CursorLockMode.None;
            }
            else
            {
                if (!VariablesGlobales.CURSOROCULTO)
                {
                    Debug.Log("activa el cursor");
                    Cursor.visible = true;
                    Cursor.lockState = CursorLockMode.None;
                }
                else
                {
                    Cursor.visible = false;
                    Cursor.lockState = CursorLockMode.Locked;
                }
            }
            Debug.Log("desactivado virtual mouse por no haber mandos o por estar en modo PC");

        }
    }

    /// <summary>
    /// Cached CommonManager. OnEnable, EscogesControllerMode and DesactivaControllerMode refresh
    /// it; ActivaControllerModeNoStatic, CompruebaControlesConectados and the device handler use
    /// whatever it holds.
    /// </summary>
    private CommonManager commonManager;

    //llamada desde ComprobacionInicialControllers en este mismo script
    public void CompruebaControlesConectados()
    {
        Debug.Log("llega a CompruebaControlesConectados en ControllerManager");
        // With autodetect off, the PC flag is forced on. The console flags still take priority
        // because they are tested first.
        if (!VariablesGlobales.AUTODETECTCONTROLLER)
        {
            Debug.Log("Autodetección de controller no está activado y activa la version PC");
            VariablesGlobales.VERSIONpc = true;
        }

        // Console flags skip detection. They are checked in the order VERSIONps5, VERSIONxbox,
        // VERSIONswitch, and each one forces controller mode with an empty controller name and
        // shows TEXT[865]. VERSIONsteamdeck is not tested here, so with none of the four flags set
        // nothing changes.
        if (VariablesGlobales.VERSIONps5)
        {
            ActivaControllerMode();
            VariablesGlobales.INFOgamepad = VariablesGlobales.TEXT[865];
            VariablesGlobales.VENTANAINFOgamepad.GetComponent<UIWindow>().Show();
        }
        else if (VariablesGlobales.VERSIONxbox)
        {
            ActivaControllerMode();
            VariablesGlobales.INFOgamepad = VariablesGlobales.TEXT[865];
            VariablesGlobales.VENTANAINFOgamepad.GetComponent<UIWindow>().Show();
        }
        else if (VariablesGlobales.VERSIONswitch)
        {
            ActivaControllerMode();
            VariablesGlobales.INFOgamepad = VariablesGlobales.TEXT[865];
            VariablesGlobales.VENTANAINFOgamepad.GetComponent<UIWindow>().Show();
        }
        else if (VariablesGlobales.VERSIONpc)
        {
            // On PC the mode is first reset to keyboard and mouse, and the menu opens only if at
            // least one controller is counted, letting the player choose. Example: a count of 0
            // stays in keyboard mode, while a count of 2 opens the menu.
            VariablesGlobales.numerodecontroladoresconectados = DetectaControlesConectados();

            DesactivaControllerMode();
            if (VariablesGlobales.numerodecontroladoresconectados == 0)
            {
                Debug.Log("no detecta mandos conectados");
            }
            else
            {
                Debug.Log("mandos conectados " + VariablesGlobales.numerodecontroladoresconectados);
                commonManager.ActivateSelectKeyboardOrGamepadMenu();
            }
        }
    }

    //llamada desde UISelectKeyboardOrGamepad.cs script, para establecer la configuracin de los inputsystem
    public void EscogesControllerMode()
    {
        // Applies the player's choice of controller mode. ActivaControllerMode("") empties
        // CONTROLLERACTIVO and sets the count to 1, so DevuelveTipodeMandoConectado below skips
        // its name-based branch and classifies Gamepad.current by type, returning NULL when there
        // is none.
        Debug.Log("Llega a EscogesControllerMode");

        // Refreshed here so the flags below are written to the CommonManager present now.
        commonManager = FindObjectOfType<CommonManager>();

        ActivaControllerMode("");

        Debug.Log("Reinicias variable controler");
        commonManager.playerIsUsingKeyboardAndMouse = false;
        commonManager.playerIsUsingGenericGamepad = false;
        commonManager.playerIsUsingXboxController = false;
        commonManager.playerIsUsingPlayStationController = false;
        commonManager.playerIsUsingNintendoSwitchController = false;

        string mandoconectado = DevuelveTipodeMandoConectado();
        // A gamepad of no known type classifies as PC, which is then treated as XBOX. Example: a
        // generic Gamepad.current gives PC, becomes XBOX, and the default case sets
        // playerIsUsingXboxController.
        if (mandoconectado == "PC" && Gamepad.current != null) mandoconectado = "XBOX";

        // Empty, PC and NULL all mean keyboard and mouse; every other label, XBOX included, falls
        // through to the Xbox flag.
        switch (mandoconectado)
        {
            case "":
                Debug.Log("mando PC");
                commonManager.playerIsUsingKeyboardAndMouse = true;
                break;
            case "PC":
                Debug.Log("mando PC");
                commonManager.playerIsUsingKeyboardAndMouse = true;
                break;
            case "NULL":
                Debug.Log("mando PC");
                commonManager.playerIsUsingKeyboardAndMouse = true;
                break;
            case "PLAYSTATION":
                Debug.Log("mando PLAYSTATION");
                commonManager.playerIsUsingPlayStationController = true;
                break;
            case "SWITCH":
                Debug.Log("mando SWITCH");
                commonManager.playerIsUsingNintendoSwitchController = true;
                break;
            default:
                Debug.Log("mando XBOX");
                commonManager.playerIsUsingXboxController = true;
                break;
        }

        VariablesGlobales.INFOgamepad = VariablesGlobales.TEXT[865];
        VariablesGlobales.VENTANAINFOgamepad.GetComponent<UIWindow>().Show();

        // Storing the gamepad's ToString in CONTROLLERACTIVO makes later
        // DevuelveTipodeMandoConectado calls classify by that text. A non-empty
        // MANDOCONECTADOACTUALMENTE is what the disconnect handlers test. With no gamepad, both
        // stay empty.
        Gamepad gamepad = Gamepad.current;
        if (gamepad != null)
        {
            Debug.Log("controller conectado: " + gamepad);
            VariablesGlobales.MANDOCONECTADOACTUALMENTE = gamepad.ToString();
            VariablesGlobales.CONTROLLERACTIVO = gamepad.ToString();
        }
    }

    //Desde CommonManager.cs "ActivateSelectKeyboardOrGamepadMenu"
    //Desde  UISelectKeyboardOrGamepad.cs al pulsar boton SelectController    .

    public void ActivaControllerModeNoStatic()
    {

        // Chooses the controller name from the build flags instead of a connected device. The ifs
        // are not exclusive: later ones overwrite mireferencia, but flags set earlier stay on.
        // With VERSIONxbox and VERSIONswitch both true, the name is Switch and both the Xbox and
        // Switch flags are true. commonManager must already be set, since it is not looked up
        // here.
        Debug.Log("LLega a ActivaControllerModeNoStatic");
        commonManager.playerIsUsingKeyboardAndMouse = false;
        commonManager.playerIsUsingGenericGamepad = false;
        commonManager.playerIsUsingXboxController = false;
        commonManager.playerIsUsingPlayStationController = false;
        commonManager.playerIsUsingNintendoSwitchController = false;
        string mireferencia = "";

        if (VariablesGlobales.VERSIONxbox || VariablesGlobales.VERSIONsteamdeck)
        {
            mireferencia = "XInput";
            commonManager.playerIsUsingXboxController = true;
        }
        if (VariablesGlobales.VERSIONps5)
        {
            mireferencia = "DualShock";
            commonManager.playerIsUsingPlayStationController = true;
        }
        if (VariablesGlobales.VERSIONswitch)
        {
            mireferencia = "Switch";
            commonManager.playerIsUsingNintendoSwitchController = true;
        }
        ActivaControllerMode(mireferencia);
     }

    //Desde ActivateSelectKeyboardOrGamepadMenu() desde CommonManager.cs
    public static void ActivaControllerMode(string mandoconectado = "")
    {
        // Being static, this touches only VariablesGlobales, mouse sensitivity and the cursor,
        // never the CommonManager player flags; callers such as EscogesControllerMode set those
        // themselves. The count is forced to 1 whatever is plugged in, and sensitivity is assigned
        // from that count.
        Debug.Log("ActivaControllerMode en ControllerManager: " + mandoconectado);

        VariablesGlobales.CONTROLLERACTIVO = mandoconectado;

        VariablesGlobales.CONTROLLERACTIVADO = true;

        VariablesGlobales.numerodecontroladoresconectados = 1;
        moduloscomunes.AsignaSensibilidadMouse(VariablesGlobales.numerodecontroladoresconectados);

        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }

    //lamada desde CommonManager.cs
    public void DesactivaControllerMode()
    {
        // Switches back to keyboard and mouse. It resets the flags in both CommonManager and
        // VariablesGlobales, applies the same cursor rules as
        // CompruebasiOcultaCursorVirtualOnEnable, and assigns mouse sensitivity with a count of 0.
        Debug.Log("LLega a DesactivaControllerMode");
        commonManager = FindObjectOfType<CommonManager>();
        commonManager.playerIsUsingKeyboardAndMouse = true;
        commonManager.playerIsUsingGenericGamepad = false;
        commonManager.playerIsUsingXboxController = false;
        commonManager.playerIsUsingPlayStationController = false;
        commonManager.playerIsUsingNintendoSwitchController = false;

        VariablesGlobales.CONTROLLERACTIVADO = false;
        VariablesGlobales.MANDOCONECTADOACTUALMENTE = "";
        VariablesGlobales.CONTROLLERACTIVO = "";
        // Cleared before Find, so a missing Cursor object leaves null rather than an earlier
        // object.
        virtualcursorcanvas = null;

        virtualcursorcanvas = GameObject.Find("ControllerManager/Cursor");

        if (VariablesGlobales.MENUPRINCIPALACTIVADO)
        {
            Debug.Log("activa el cursor");
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
        }
        else
        {
            if (!VariablesGlobales.CURSOROCULTO)
            {
                Debug.Log("activa el cursor");
                Cursor.visible = true;
                Cursor.lockState = CursorLockMode.None;
            }
            else
            {
                Cursor.visible = false;
                Cursor.lockState = CursorLockMode.Locked;
            }
        }

        Debug.Log("Desactiva controller");
        moduloscomunes.AsignaSensibilidadMouse(0);
    }

    //Obsoleto
    public static void AsignaScriptVirtualMouse()
    {                    
        // Only logs; no state changes.
        Debug.Log("Virtual Mouse desactivado");
    }

    //llamado desde este mismo script y UISelectKeyboardOrGamepad.cs
    public static int DetectaControlesConectados()
    {
        // Counts controllers through the legacy Input.GetJoystickNames, skipping empty entries,
        // which that API keeps for disconnected slots. If none is counted but the Input System has
        // a Gamepad.current, the count becomes 1. Example: the names {"", "X"} give 1, and an
        // empty array with a current gamepad also gives 1.
        string[] joystic = Input.GetJoystickNames();
        // Written straight to the global, so callers that ignore the return value still see the
        // new count.
        VariablesGlobales.numerodecontroladoresconectados = 0;
        foreach (string j in joystic)
        {
            if (j != "")
            {
                Debug.Log("mando conectado: " + j);
                VariablesGlobales.numerodecontroladoresconectados++;
            }
        }

      

        Gamepad gamepad = Gamepad.current;

        if (VariablesGlobales.numerodecontroladoresconectados == 0 && gamepad != null)
        {
            VariablesGlobales.numerodecontroladoresconectados = 1;
            Debug.Log("aunque GetJoystickNames no lo detecta, hay un gamepad conectado: " + gamepad);

        }
        Debug.Log("controles conectados: " + VariablesGlobales.numerodecontroladoresconectados);
                  

        // When moduloscomunes reports that autodetection disables controllers, the count is forced
        // to 0 after all detection. The PC branch of CompruebaControlesConectados then stays in
        // keyboard mode without opening the menu.
        if (moduloscomunes.DeshabilitaControlesConectadosporAutoDetectController())
         {
            VariablesGlobales.numerodecontroladoresconectados = 0;
            
         }
        

        return VariablesGlobales.numerodecontroladoresconectados;
    }

    //llamado desde este mismo script y UISelectKeyboardOrGamepad.cs
    public static string DevuelveTipodeMandoDesconectado(InputDevice device = null)
    {
        // Classifies a device by case-sensitive substrings of its name, in this order: DualShock;
        // then XInput, Xbox, XBOX or amepad; then Switch. Anything else is PC, and a null device
        // is NULL. A name with both DualShock and Gamepad returns PLAYSTATION, while one with
        // Switch and Gamepad returns XBOX because amepad is tested first. The fragment amepad
        // matches both Gamepad and gamepad.
        Debug.Log("gamepad desconectado: " + device?.name);

        if (device != null)
        {
            if (device.name.Contains("DualShock"))
            {
                return "PLAYSTATION";
            }
            else if (device.name.Contains("XInput") || device.name.Contains("Xbox") || device.name.Contains("XBOX")|| device.name.Contains("amepad"))
            {
                return "XBOX";
            }
            else if (device.name.Contains("Switch"))
            {
                return "SWITCH";
            }
            else
            {
                return "PC";
            }
        }
        return "NULL";
    }

    //llamado desde UISelectKeyboardOrGamepad.cs
    public static string DevuelveTipodeMandoConectado()
    {       
        // Returns a label in three stages. It gives PC when no controller is counted and no
        // gamepad exists. Otherwise, with a gamepad and a stored CONTROLLERACTIVO, the stored name
        // is classified. Otherwise Gamepad.current is classified by its runtime type. NULL remains
        // only when controllers are counted but there is no current gamepad.
        Gamepad gamepad = Gamepad.current;

        Debug.Log("gamepad: " + gamepad);

        if (VariablesGlobales.numerodecontroladoresconectados == 0 && gamepad == null)
        {
            return "PC";
        }

        if (gamepad != null&&VariablesGlobales.CONTROLLERACTIVO !="")
        {
            Debug.Log("controlleractivo " + VariablesGlobales.CONTROLLERACTIVO);

            // Here the generic amepad test comes after Switch, the reverse of
            // DevuelveTipodeMandoDesconectado, so a stored name with both Switch and Gamepad gives
            // SWITCH.
            if (VariablesGlobales.CONTROLLERACTIVO.Contains("DualShock"))
            {
                return "PLAYSTATION";
            }
            else if (VariablesGlobales.CONTROLLERACTIVO.Contains("XInput") || VariablesGlobales.CONTROLLERACTIVO.Contains("Xbox") || VariablesGlobales.CONTROLLERACTIVO.Contains("XBOX"))
            {
                return "XBOX";
            }
            else if (VariablesGlobales.CONTROLLERACTIVO.Contains("Switch"))
            {
                return "SWITCH";
            }
            else if (VariablesGlobales.CONTROLLERACTIVO.Contains("amepad"))
            {
                Debug.Log("detecta mando tipo gamepad que asimila a xbox");
                return "XBOX";
            }
            else
            {
                return "PC";
            }
        }

        if (gamepad != null)
        {
            Debug.Log("gamepad conectado: " + Gamepad.current);
            // Side effect: the global count is raised from 0 to 1 so that later count checks see
            // this gamepad.
            if (VariablesGlobales.numerodecontroladoresconectados == 0)
            {
                VariablesGlobales.numerodecontroladoresconectados = 1;
                Debug.Log("Activa un controller conectado aunque el comando Input.GetJoystickNames() no detecte ninguno");
            }

            // Type tests use the Input System classes XInputController, DualShockGamepad and
            // SwitchProControllerHID. Any other gamepad type returns PC, which
            // EscogesControllerMode then maps to XBOX.
            if (Gamepad.current is XInputController)
            {
                return "XBOX";
            }
            else if (Gamepad.current is DualShockGamepad)
            {
                return "PLAYSTATION";
            }
            else if (Gamepad.current is SwitchProControllerHID)
            {
                return "SWITCH";
            }
            else
            {
                return "PC";
            }

        }
        return "NULL";

    }
}
