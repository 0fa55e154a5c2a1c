/*
 * Runs the farm scene each frame through shared static state in VariablesGlobales and helper calls
 * on moduloscomunes. It drains the protagonist's hunger and thirst on timers and restores stamina
 * while resting. On each dawn it runs the daily pass over crops, animals, calendar, shipping box
 * and plots, then saves. Awake hides the cursor and loads inventory and riding data, Start loads a
 * continued save, and a delayed coroutine then writes weekday, day, season and year into the HUD.
 * It also switches the cursor between locked gameplay and free UI modes, toggles the HUD and photo
 * mode, fills info panel texts from the TEXT table, and reacts to debug keys.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;


public class LevelControl : MonoBehaviour {

    /// <summary>
    /// contadorhambre and contadorsed accumulate unpaused seconds toward the 10-second hunger and
    /// thirst ticks in Update.
    /// </summary>
    float contadorhambre, contadorsed, contadorWC;
    /// <summary>
    /// Starts at 2.5 rather than 0, so the first 3-second stamina tick fires about 0.5 s after
    /// Update starts running with a protagonist. The one-time day UI refresh rides on that tick.
    /// </summary>
    float contadorStamina = 2.5f;

    /// <summary>
    /// Set by the first stamina tick after it refreshes the day UI, so that refresh happens once
    /// per component lifetime. Later refreshes come from dawn and ActualizadiaINICIO.
    /// </summary>
    bool actualizadodia;


    /// <summary>
    /// Body texts of the eight info panels. ActualizaTextosUI writes each one from a fixed TEXT
    /// index, so every reference must be assigned or that method throws.
    /// </summary>
    public Text INFO2t;
    public Text INFO3t;
    public Text INFO4t;
    public Text INFO5t;
    public Text INFO6t;
    public Text INFO7t;
    public Text INFO8t;
    public Text INFO9t;

    /// <summary>
    /// Titles paired with the INFO bodies above; they are copied from TEXT without newline
    /// conversion.
    /// </summary>
    public Text INFO2title;
    public Text INFO3title;
    public Text INFO4title;
    public Text INFO5title;
    public Text INFO6title;
    public Text INFO7title;
    public Text INFO8title;
    public Text INFO9title;

    public void DeseleccionaBotones()
    {
        Debug.Log("ejecuta DeseleccionaBotones en LevelControl.cs");
        // Clearing the EventSystem selection stops the last clicked button from staying selected
        // and receiving keyboard or gamepad submit.
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
    }








    public void ActualizaTextosUI()
    {
        // TEXT entries hold line breaks as a backslash followed by n. Replace turns each pair into
        // a real newline, so an entry reading Water, backslash, n, seeds shows on two lines.
        this.INFO2t.text = VariablesGlobales.TEXT[51].Replace("\\n", "\n");
        this.INFO2title.text = VariablesGlobales.TEXT[206];

        this.INFO3t.text = VariablesGlobales.TEXT[50].Replace("\\n", "\n");
        this.INFO3title.text = VariablesGlobales.TEXT[208];

        this.INFO4t.text = VariablesGlobales.TEXT[49].Replace("\\n", "\n");
        this.INFO4title.text = VariablesGlobales.TEXT[209];


        this.INFO5t.text = VariablesGlobales.TEXT[48].Replace("\\n", "\n");
        this.INFO5title.text = VariablesGlobales.TEXT[210];


        this.INFO6t.text = VariablesGlobales.TEXT[47].Replace("\\n", "\n");
        this.INFO6title.text = VariablesGlobales.TEXT[207];

        this.INFO7t.text = VariablesGlobales.TEXT[46].Replace("\\n", "\n"); this.INFO7title.text = VariablesGlobales.TEXT[211];
        this.INFO8t.text = VariablesGlobales.TEXT[45].Replace("\\n", "\n"); this.INFO8title.text = VariablesGlobales.TEXT[212];
        // INFO9 takes its texts from indices outside the 45–51 and 206–212 runs the other panels
        // use.
        this.INFO9t.text = VariablesGlobales.TEXT[321].Replace("\\n", "\n"); this.INFO9title.text = VariablesGlobales.TEXT[11];
    }



    /// <summary>
    /// Appends Environment.NewLine after every piece separated by a newline character. It then
    /// splits the result on that character into VariablesGlobales.linesFromfile, as a side effect.
    /// Example with NewLine equal to a single newline: a, newline, b returns a, newline, b, newline
    /// and stores a, b and an empty last entry from the trailing break. Where NewLine is carriage
    /// return plus newline, each stored line keeps a trailing carriage return.
    /// </summary>
    public string HaceSaltosdeLinea(string texto) {
        string[] words = texto.Split('\n');
        string cadenadevuelta = "";

        for (int i = 0; i < words.Length; i++)
        {
            Debug.Log(words[i]); // Uses The Word 

            // add the line and line break to new var
            cadenadevuelta += words[i] + System.Environment.NewLine;
            Debug.Log(cadenadevuelta);
        }

        //establecemos array de lineas
        VariablesGlobales.linesFromfile = cadenadevuelta.Split("\n"[0]);
        Debug.Log(""+ VariablesGlobales.linesFromfile);

        return cadenadevuelta;
    }


    // Use this for initialization
    void Awake()
    {
        Debug.Log("intenta encontrar al protagonista");
        // While the start menu is running the cursor is left as it is. Otherwise OcultaCursor
        // locks it, subject to its own open-window check.
        if (!VariablesGlobales.MENUINICIALENMARCHA)  {
            //ocultamos el cursor
            OcultaCursor();
        }

        VariablesGlobales.MENUPRINCIPALACTIVADO = false;
        // Both loads go through the moduloscomunes component on this same GameObject. Without it,
        // GetComponent returns null and these calls throw.
        GetComponent<moduloscomunes>().CargaColeccionInventario();
        GetComponent<moduloscomunes>().CargaProtagonistasACaballo();
    }





    //ESTOS DOS SON PARA CUANDO SE PONGA EN MODO CONSTRUCION
    void OnModeChanged(EasyBuildSystem.Scripts.Buildings.Enums.Builder.BuildMode mode)
    {
        // These EasyBuildSystem handlers only log their arguments and change no game state.
        Debug.Log("modo EBS cambiado a: " + mode);
    }

    void OnPieceChangedState(EasyBuildSystem.Scripts.Buildings.Internal.Part.BasePart part, EasyBuildSystem.Features.Scripts.Core.Base.Piece.Enums.StateType estado)
    {
        Debug.Log("parte EBS cambiada estado: " + part +" "+ estado);
    }

    //ESTE SE EJECUTA CUANDO UNA PARTE SE DESTRUYE
    void OnDestroyedPart(EasyBuildSystem.Scripts.Buildings.Internal.Part.BasePart part)
    {
        Debug.Log("parte EBS destruida: " + part);
    }


    //ESTE SE EJECUTA CUANDO SE CREA UNA PREVIEW
    void OnPreviewCreated(EasyBuildSystem.Scripts.Buildings.Internal.Part.BasePart part)
    {
        Debug.Log("preview EBS creada: " + part);
    }


    //ESTE SE EJECUTA CUANDO SE COLOCA PIEZA EDIFICIO EBS
    public void OnPlacedPart(EasyBuildSystem.Scripts.Buildings.Internal.Part.BasePart part, EasyBuildSystem.Scripts.Buildings.Internal.Socket.BaseSocket socket)
    {
        // part must be non-null, because its Id is read to build the log message.
        Debug.Log("parte EBS posicionada: " + part +"  -  id: "+ part.Id);

    }



    private void Start()
    {
        // After the seasons' Start has found its selector: CargaSkillBar hides the HUD while the start menu runs.
        GetComponent<moduloscomunes>().CargaSkillBar();
        // A continued slot (EligeNumerodePartida found its save) loads it as the farm starts, and shows its season.
        if (!VariablesGlobales.NUEVAPARTIDA)
        {
            // The save is loaded first, then the season manager held in VariablesGlobales switches
            // season. Both steps run only for continued games.
            moduloscomunes.CargarPartida();
            VariablesGlobales.GestordeEstaciones.GetComponent<GestordeEstaciones>().CambiardeEstacion();
        }

        // ActualizadiaINICIO waits half a second before refreshing the day UI, so the refresh
        // comes after this Start and every other Start of this frame.
        StartCoroutine(ActualizadiaINICIO());

    }


    IEnumerator ActualizadiaINICIO()
    {
        yield return new WaitForSeconds(0.5f);
        ActualizaUIDIA();

    }



    public void PiezaCambiada()
    {
        // Only logs; unlike the EBS handlers above, it receives no part or state.
        Debug.Log("parte EBS cambiada estado: " );
    }






    /// <summary>
    /// Builds two labels. DIAtext gets the weekday name plus day of month, so a weekday of Mon and
    /// DIAMESGAME 12 give Mon 12. YEARtext gets season, a comma, TEXT[26] and YEARGAME. Each label
    /// is skipped when its reference is null, so this can be called before the HUD exists.
    /// </summary>
    public void ActualizaUIDIA()
    {
        Debug.Log("AutualizaUIDIA dia semana");
        string diasemana = "";

        // DIASEMANAGAME is a number that moduloscomunes turns into the weekday text.
        diasemana = moduloscomunes.DevuelveDiadelaSemana(VariablesGlobales.DIASEMANAGAME);

        Debug.Log("AutualizaUIDIA dia mes");
        //si no es null la variable del texto del UI
        if (VariablesGlobales.DIAtext != null)
        {
            //y ponemos en la variable ui del cuadro, el texto
            VariablesGlobales.DIAtext.GetComponent<Text>().text = diasemana + " " + VariablesGlobales.DIAMESGAME;
        }

        Debug.Log("AutualizaUIDIA estacion");
        string estacion = "";
        estacion = moduloscomunes.DevuelveEstacion();

        Debug.Log("AutualizaUIDIA año");
        //si no es null la variable del texto del UI
        if (VariablesGlobales.YEARtext != null)
        {
            //y ponemos en la variable ui del cuadro, el texto
            VariablesGlobales.YEARtext.GetComponent<Text>().text = estacion + ", " + VariablesGlobales.TEXT[26] + " " + VariablesGlobales.YEARGAME;
        }

    }




    //PARA CARGAR UNA ESCENA EN CONCRETO !
    public void LoadLevel(string escena)
    {
        // Cleared before loading, so MuestraCursor refuses to unlock the cursor until this flag is
        // set true again.
        VariablesGlobales.COMPLETADACARGAESCENAPRINCIPAL = false;
        Debug.Log("desactiva el mostrado de cursor hasta que no acabe de cargar la escena harvest days");
        SceneManager.LoadScene(escena);
    }




    public void ConversandoBEGIN()
    {
        // Sets the shared CONVERSANDO flag. ConversandoEND clears it, so the two are meant to be
        // called in pairs.
        VariablesGlobales.CONVERSANDO = true;
    }


    public void ConversandoEND()
    {
        VariablesGlobales.CONVERSANDO = false;
    }

    public void OcultaCursor()
    {
        // Only logs when any of these four windows is visible, leaving the cursor untouched while
        // one is open. All four references must be set, or the GetComponent chain throws.
        if (!VariablesGlobales.VENTANANombreCartelWindow.GetComponent<Devdog.General.UI.UIWindow>().isVisible &&
            !VariablesGlobales.VENTANAcomprarGallinaWindow.GetComponent<Devdog.General.UI.UIWindow>().isVisible &&
            !VariablesGlobales.VENTANAadoptarMascotaWindow.GetComponent<Devdog.General.UI.UIWindow>().isVisible &&
            !VariablesGlobales.INFOWindowBABY.GetComponent<Devdog.General.UI.UIWindow>().isVisible)
        {
            VariablesGlobales.m_MangueraPulsada = false;
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;

            //simulamos un click para que no se abra la ventana de inventario de inmediato
            moduloscomunes.MouseClickSimulate();


            VariablesGlobales.CURSOROCULTO = true;

            if (VariablesGlobales.protagonista != null)
            {
                // Puts the character's input on the player action map. MuestraCursor switches it
                // back to the UI map.
                VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().SwitchActionMapPlayer();
            }

            // Pause is resumed only outside the start menu. Inside the menu on PC, the lock just
            // applied is undone, so the cursor stays visible and CURSOROCULTO ends up false.
            if (!VariablesGlobales.MENUINICIALENMARCHA)
            {
                //comprueba si esta activada la pausa 
                if (VariablesGlobales.PAUSAACTIVADA)
                {
                    Debug.Log("detecta que la pausa esta activada");
                    moduloscomunes.ResumeGame(false);
                    moduloscomunes.OcultaCursorConRetardo();
                    //cierra todas las ventanas info para evitar errores
                    moduloscomunes.CierraTodaslasVentanasInfo();
                    Debug.Log("cierra ventanas info");

                }
            }
            else if(VariablesGlobales.VERSIONpc)
            {
                Debug.Log("orden de ocultar el cursor anulada por modo PC y estar en el menu");
                Cursor.lockState = CursorLockMode.None;
                Cursor.visible = true;
                VariablesGlobales.CURSOROCULTO = false;
            }

            // Runs in every case that passed the window check, after the cursor flags above are
            // settled.
            moduloscomunes.OcultaCursorPAU();
        }


        Debug.Log("orden de ocultar el cursor");
    }




    /// <summary>
    /// retardo is in whole seconds. After the wait, MuestraCursor() still applies its load-complete
    /// check, so a delayed show can be refused.
    /// </summary>
    public void MuestraCursor(int retardo)
    {
        //muestra el cursor en retardo indicado
        StartCoroutine(cursorcito(retardo));
    }

    IEnumerator cursorcito(int retardo)
    {
        yield return new WaitForSeconds(retardo);
        MuestraCursor();
    }

    public void MuestraCursor()
    {

        // Refuses while the main scene is still loading (LoadLevel clears this flag), leaving lock
        // state and action map unchanged.
        if (!VariablesGlobales.COMPLETADACARGAESCENAPRINCIPAL)
        {
            Debug.Log("no muestra cursor porque no se ha completado la carga de la escena principal");
            return;
        }


        Cursor.lockState = CursorLockMode.None;
        VariablesGlobales.CURSOROCULTO = false;
        if (VariablesGlobales.protagonista != null)
        {
            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().SwitchActionMapUI();
        }


        // Past the guard the cursor is unlocked in any case, but it is made visible only without a
        // controller. With a controller it is unlocked yet not shown. DetienealPersonaje runs
        // either way.
        if (!VariablesGlobales.CONTROLLERACTIVADO)
        {

            Cursor.visible = true;
        }

        moduloscomunes.DetienealPersonaje();

        Debug.Log("orden de mostrar el cursor");
    }



    /// <summary>
    /// Sets ANOCHECE false 0.1 s after Update sees it true. Update starts another of these
    /// coroutines on every frame the flag is still true.
    /// </summary>
    IEnumerator DejadeAnochecer()
    {

        yield return new WaitForSeconds(0.1f);
        VariablesGlobales.ANOCHECE = false;
        
    }


    IEnumerator DejadeAmanecer()
    {

        yield return new WaitForSeconds(0.1f);
        // Sets AMANECE false after 0.1 s; Update itself clears that flag at once.
        VariablesGlobales.AMANECE = false;

    }





        // Update is called once per frame
        void Update()
    {

        //si esta el juego pausado
        if (VariablesGlobales.PAUSAACTIVADA)
        {
            // While paused nothing below runs. Timers, the build cooldown, dawn handling, debug
            // keys and photo mode all freeze, and a pending AMANECE waits until unpause.
            return;
        }


        //si el protagonista esta activo
        if (VariablesGlobales.protagonista != null) {

            //actualiza el retardo entre construccion
            if (VariablesGlobales.retrasoentreconstruccion > 0f)
            {
                // Counts the build cooldown toward zero. The last frame can take it slightly below
                // zero, which the greater-than-zero test treats as expired.
                VariablesGlobales.retrasoentreconstruccion -= Time.deltaTime;

            }
            

            //actualiza el contador de hambre, cada 10 segundos reducimos el hambre del personaje
            contadorhambre += Time.deltaTime;
            // Reset to 0 instead of subtracting 10, so the overshoot is dropped: 10.016 s becomes
            // 0, and the next drain comes 10 s after that frame. Each drain takes 1.38 from
            // hunger, about 8.3 per minute.
            if (contadorhambre > 10){

                contadorhambre = 0;

                //le reducimos el hambre al protagonista
                VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().AumentaStatHambrePlayer(-1.38f);
            }


            //actualiza el contador para el consumo de agua
            contadorsed += Time.deltaTime;
            // Same 10-second period as hunger, but 2.2 per tick, which is 13.2 per minute.
            if (contadorsed > 10)
            {

                contadorsed = 0;

                //le reducimos la sed al personaje
                VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().AumentaStatSedPlayer(-2.2f);

            }



            //actualiza el contador para el desgaste de stamina
            contadorStamina += Time.deltaTime;
            // Every 3 s this clears the recogerbasura Animator bool, which requires an Animator on
            // the protagonist. It adds 1 stamina while resting (20 per minute) and, on the first
            // tick only, refreshes the day UI.
            if (contadorStamina > 3)
            {

                VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("recogerbasura", false);


                contadorStamina = 0;

                //si el personaje esta descansando recupera stamina
                if (VariablesGlobales.PERSONAJEDESCANSANDO)
                {
                    VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().AumentaStatStaminaPlayer(+1.0f);
                }

                //actualiza la UI del dia una sola vez
                if (!actualizadodia)
                {
                    ActualizaUIDIA();
                    actualizadodia = true;
                }
            }

        
        
        }




        //reacciona al paso de dia
        if (VariablesGlobales.ANOCHECE)
        {



            // Dusk has no other effect here than clearing its flag through DejadeAnochecer.
            StartCoroutine(DejadeAnochecer());
        }
        if (VariablesGlobales.AMANECE)
        {

            Debug.Log("llega a AMANECE == true");

            // Cleared at once, so the dawn work below runs a single time for each time the flag is
            // raised.
            VariablesGlobales.AMANECE = false;

            VariablesGlobales.SALEOTRAVEZELSOL = true;


            //si no está el primer día iniciado de nueva partida 
            if(!VariablesGlobales.PRIMERDIADESDEELMENU)
            {
                //esto es para avanzar hasta que deja de ser de debug
                if (VariablesGlobales.DEBUGVERSION && VariablesGlobales.ACELERADORDECRECIMIENTOCULTIVOS > 0)
                {

                    Debug.Log("avanza dias: " + VariablesGlobales.ACELERADORDECRECIMIENTOCULTIVOS);

                    int numerodias = VariablesGlobales.ACELERADORDECRECIMIENTOCULTIVOS;

                    // Zeroed before looping so later dawns take the normal path.
                    VariablesGlobales.ACELERADORDECRECIMIENTOCULTIVOS = 0;

                    for (int i = 0; i < numerodias; i++)
                    {

                        moduloscomunes.SumaUnDia();
                        moduloscomunes.RiegaTodoslosCampos();
                        ActualizaCrecimientoHuertos();

                        ActualizaCrecimientoAnimales();
                        moduloscomunes.ActualizaEventosCalendario();
                        moduloscomunes.GestionaRegeneracionObjetosOcultos();
                        moduloscomunes.CompruebaCaducidadMisionTablon();
                        moduloscomunes.ActualizaPARCELAS();
                        Debug.Log("avanza a dia: " + VariablesGlobales.DIAGAME);

                    }

                    moduloscomunes.MuestraAnimalesComprados();
                    ActualizaUIDIA();
                    moduloscomunes.SumaDineroBaulEnvios();
                    moduloscomunes.GuardarPartida();
                    moduloscomunes.LiberaSlotsEstructuras();

                }
                else
                {
                    // Normal daily pass. Every update, including the shipping-box payout, runs
                    // before GuardarPartida, so the save holds the new day's state.
                    // GuardaStorageEBS, called only on this path, runs after the save.
                    Debug.Log("Inico de Guardado y actualizacion de cada dia");

                    ActualizaCrecimientoHuertos();
                    Debug.Log("Completado: ActualizaCrecimientoHuertos");

                    moduloscomunes.MuestraAnimalesComprados();
                    Debug.Log("Completado: MuestraAnimalesComprados");

                    ActualizaCrecimientoAnimales();
                    Debug.Log("Completado: ActualizaCrecimientoAnimales");

                    ActualizaUIDIA();
                    Debug.Log("Completado: ActualizaUIDIA");

                    moduloscomunes.ActualizaEventosCalendario();
                    Debug.Log("Completado: ActualizaEventosCalendario");

                    moduloscomunes.GestionaRegeneracionObjetosOcultos();
                    Debug.Log("Completado: GestionaRegeneracionObjetosOcultos");

                    moduloscomunes.CompruebaCaducidadMisionTablon();
                    Debug.Log("Completado: CompruebaCaducidadMisionTablon");

                    moduloscomunes.SumaDineroBaulEnvios();
                    Debug.Log("Completado: SumaDineroBaulEnvios");

                    moduloscomunes.ActualizaPARCELAS();
                    Debug.Log("Completado: ActualizaPARCELAS");

                    moduloscomunes.GuardarPartida();
                    Debug.Log("Completado: GuardarPartida");

                    moduloscomunes.LiberaSlotsEstructuras();
                    Debug.Log("Completado: LiberaSlotsEstructuras");

                    moduloscomunes.GuardaStorageEBS();
                    Debug.Log("Completado: GuardaStorageEBS");
                }

                // Backups are written after the main save on both the debug and normal paths.
                moduloscomunes.GuardarPartidaBackups();

            }
            else
            {
                VariablesGlobales.PRIMERDIADESDEELMENU = false;
                Debug.Log("no guarda partida al amanecer del primer dia que cargas o que inicias partida");
            }
        }





        // Debug keys: F12 toggles the HUD, F7 saves, F8 loads, and F6 adds 5000 money plus 100
        // each of four building materials.
        if (VariablesGlobales.DEBUGVERSION)
        {
            //tecla para ocultar/mostrar la interface con la barra de herramietnas, el reloj y otras.
            //F12
            if (Input.GetKeyDown(KeyCode.F12))
            {
                OcultaInterface();

            }


            //guarda la partida
            if (Input.GetKeyDown(KeyCode.F7))
            {
                moduloscomunes.GuardarPartida();

            }

            //Carga la partida
            if (Input.GetKeyDown(KeyCode.F8))
            {
                moduloscomunes.CargarPartida();

            }

            //suma dinero
            if (Input.GetKeyDown(KeyCode.F6))
            {

                moduloscomunes.SumaDineroDolares(5000f);

                moduloscomunes.SumaMadera(100);
                moduloscomunes.SumaMaderaNoble(100);
                moduloscomunes.SumaRoca(100);
                moduloscomunes.SumaArcilla(100);
            }



        }



        //MODO FOTO
        if(VariablesGlobales.MODOFOTO)
        {

            if (Input.GetKeyDown(KeyCode.F9))
            {
                // F9 toggles only the skill bar; showing it also re-enables its SkillbarUI
                // component.
                if (!VariablesGlobales.VENTANASKILLBAR.activeInHierarchy)
                {
                    VariablesGlobales.VENTANASKILLBAR.SetActive(true);
                    VariablesGlobales.VENTANASKILLBAR.GetComponent<Devdog.InventoryPro.SkillbarUI>().enabled = true;
                    
                }
                else
                {
                    VariablesGlobales.VENTANASKILLBAR.SetActive(false);
                   
                }

            }



            // This block runs only with MODOFOTO true, so F10 takes the first branch. That branch
            // leaves photo mode, reactivates the skill bar, icon, clock and ALFA windows, and
            // shows the cursor.
            if (Input.GetKeyDown(KeyCode.F10))
            {
                Debug.Log("activa/desactiva modofoto");

                if (VariablesGlobales.MODOFOTO)
                {

                    VariablesGlobales.MODOFOTO = false;

                    VariablesGlobales.VENTANASKILLBAR.SetActive(true);
                    VariablesGlobales.VENTANASKILLBAR.GetComponent<Devdog.InventoryPro.SkillbarUI>().enabled = true;

                    VariablesGlobales.VENTANAICONOS.SetActive(true);
                    VariablesGlobales.VENTANARELOJ.SetActive(true);
                    VariablesGlobales.VENTANAALFA.SetActive(true);
                        Cursor.visible = true;
                    Debug.Log("DesActiva modofoto");

                }
                else
                {

                    VariablesGlobales.MODOFOTO = true;


                    VariablesGlobales.VENTANASKILLBAR.SetActive(false);

                    VariablesGlobales.VENTANAICONOS.SetActive(false);
                    VariablesGlobales.VENTANARELOJ.SetActive(false);
                    VariablesGlobales.VENTANAALFA.SetActive(false);
                    VariablesGlobales.VENTANAINFOHORSE.GetComponent<Devdog.General.UI.UIWindow>().Hide();
                    VariablesGlobales.VENTANAINFOVEHICLE.GetComponent<Devdog.General.UI.UIWindow>().Hide();
                    VariablesGlobales.VENTANAESTRUCTURAEBS.GetComponent<Devdog.General.UI.UIWindow>().Hide();
                        Cursor.visible = false;

                    Debug.Log("Activa modofoto");

                }

            }


        }


    }//update




    /// <summary>
    /// Uses the clock window's active state as the HUD state. A hidden clock means show the four
    /// HUD windows and the cursor. Otherwise those windows are deactivated, five Devdog windows are
    /// hidden and the cursor is hidden.
    /// </summary>
    public void OcultaInterface()
    {

        if (!VariablesGlobales.VENTANARELOJ.activeInHierarchy)
        {
            VariablesGlobales.VENTANASKILLBAR.SetActive(true);
            VariablesGlobales.VENTANASKILLBAR.GetComponent<Devdog.InventoryPro.SkillbarUI>().enabled = true;
            VariablesGlobales.VENTANAICONOS.SetActive(true);
            VariablesGlobales.VENTANARELOJ.SetActive(true);
            VariablesGlobales.VENTANAALFA.SetActive(true);
                Cursor.visible = true;

            //muestra el control en el movil
            moduloscomunes.MuestraInterface();
        }
        else { 

            VariablesGlobales.VENTANASKILLBAR.SetActive(false);
            VariablesGlobales.VENTANAICONOS.SetActive(false);
            VariablesGlobales.VENTANARELOJ.SetActive(false);
            VariablesGlobales.VENTANAALFA.SetActive(false);
            VariablesGlobales.VENTANAINFOHORSE.GetComponent<Devdog.General.UI.UIWindow>().Hide();
            VariablesGlobales.VENTANAINFOVEHICLE.GetComponent<Devdog.General.UI.UIWindow>().Hide();
            VariablesGlobales.VENTANAESTRUCTURAEBS.GetComponent<Devdog.General.UI.UIWindow>().Hide();
            VariablesGlobales.VENTANAFERTILIZANTE.GetComponent<Devdog.General.UI.UIWindow>().Hide();
            VariablesGlobales.VENTANASEMILLAS.GetComponent<Devdog.General.UI.UIWindow>().Hide();

                Cursor.visible = false;

            moduloscomunes.OcultaInterface();

        }
    }








    //actualiza el crecimiento de las cosechas
    void ActualizaCrecimientoHuertos()
    {
        Debug.Log("llega a crecimiento huertos con estos cuadrados en el escenario: " + VariablesGlobales.cuadradosenescenario);

        // Walks every slot up to cuadradosterrenomaximo, not just the cuadradosenescenario count
        // logged above. Empty slots are skipped, so the array may be sparse but must be at least
        // that long, and each present object needs a CuadradoTerreno component.
        for (int i = 0; i < VariablesGlobales.cuadradosterrenomaximo; i++) {

            //comprueba que exista un objeto cuadro en i
            if (VariablesGlobales.cuadradosterreno[i] != null) {

                //si es un hibernadero, el numero del terreno deberia estar por encima de 1000
                if (i >= 1000)
                {
                    Debug.Log("intenta que crezca huerto de hibernadero: " + VariablesGlobales.cuadradosterreno[i]);
                }
                else
                {
                    Debug.Log("intenta que crezca huerto: " + VariablesGlobales.cuadradosterreno[i]);
                }


                VariablesGlobales.cuadradosterreno[i].GetComponent<CuadradoTerreno>().CreceHuerto();

            }



        }

    }//actualiza crecimiento de plantas







    //actualiza el crecimiento de los animales
    void ActualizaCrecimientoAnimales()
    {
        Debug.Log("llega a crecimiento animales con estos animales en el escenario: " + VariablesGlobales.animalesenescenario);

        // Same pattern for animals: slots up to animalesmaximos, nulls skipped, and each present
        // animal must carry a Mascota component.
        for (int i = 0; i < VariablesGlobales.animalesmaximos; i++)
        {

            //comprueba que exista un animal en i
            if (VariablesGlobales.animales[i] != null)
            {

                Debug.Log("intenta que crezca animal: " + VariablesGlobales.animales[i]);
                VariablesGlobales.animales[i].GetComponent<Mascota>().CreceMascota();

            }



        }

    }//actualiza crecimiento de animales




}
