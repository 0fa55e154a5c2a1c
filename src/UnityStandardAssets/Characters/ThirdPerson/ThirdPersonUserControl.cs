/*
 * Turns player input into character movement, vehicle driving, camera look values and menu
 * toggling for a third-person player. Input handlers named to match PlayerInput's On<Action>
 * message convention mostly store values or flags in the static VariablesGlobales class. Update,
 * FixedUpdate and other scripts then read those values and flags. Update handles the jump cooldown
 * and, while conduciendo is set, drives the current CarController and returns before any walking
 * logic runs. FixedUpdate builds a camera-relative move vector from h and v and passes it to
 * ThirdPersonCharacter.Move. The menu handlers share posicionTab and the visibility of several
 * UIWindow objects to decide which page opens or closes, and which window a cancel or jump press
 * closes first.
 */
using System;

using System.Collections;

using UnityEngine;

using UnityEngine.InputSystem;

using UnityEngine.UI;

using Devdog.General;

using Devdog.General.UI;

using UnityStandardAssets.Vehicles.Car;



// Added for New Input System



namespace UnityStandardAssets.Characters.ThirdPerson

{

    [RequireComponent(typeof (ThirdPersonCharacter))]

    public class ThirdPersonUserControl : MonoBehaviour

    {



        /// <summary>
        /// Assigned in the inspector or, if left empty, taken from this GameObject in Start. OnLook
        /// reads its currentControlScheme to detect gamepad use.
        /// </summary>
        [SerializeField] private PlayerInput playerinput;        



        



        /// <summary>
        /// Raw horizontal move input written by OnMove. FixedUpdate may zero it while the drinking
        /// or fishing animator flags are set.
        /// </summary>
        public float h;

        /// <summary>
        /// Raw vertical move input, handled the same way as h.
        /// </summary>
        public float v;

        private ThirdPersonCharacter m_Character; // A reference to the ThirdPersonCharacter on the object

        private Transform m_Cam;                  // A reference to the main camera in the scenes transform

        private Vector3 m_CamForward;             // The current forward direction of the camera

        private Vector3 m_Move;

        /// <summary>
        /// Set by OnJump, counted against the cooldown in Update and cleared by FixedUpdate after
        /// it is passed to the character.
        /// </summary>
        private bool m_Jump;



        /// <summary>
        /// While true, Update steers cocheController and returns early, and FixedUpdate skips
        /// walking entirely.
        /// </summary>
        public bool conduciendo=false;

        public CarController cocheController;



        bool SALTANDO;

        /// <summary>
        /// Seconds left before another jump can start. Update counts it down to exactly 0, and 0
        /// means a jump is allowed.
        /// </summary>
        float contadorsalto=0;

         public CarUserControl controladorcocheusuario;



        /// <summary>
        /// Debounce flag for tab navigation. It is set on a tab press and cleared 0.2 s later by
        /// DesbloqueaBoton.
        /// </summary>
        bool botonPulsado = false;

        /// <summary>
        /// Index of the selected menu tab, kept within 0..5. The values match the cases in
        /// SeleccionaTab: 0 inventory, 1 crafting, 2 calendar, 3 skills, 4 quest, 5 social.
        /// </summary>
        int posicionTab = 0;



        private HarvestDaysGeneralManager harvestDaysGeneralManager;

        private CommonManager commonManager;

        private ControllerManager controllerManager;

        private SettingsManager settingsManager;



        // Use this for initialization

        private void Start()

        {



            // get the transform of the main camera

            if (Camera.main != null)

            {

                // Without a main camera, m_Cam stays null and FixedUpdate falls back to world
                // axes.
                m_Cam = Camera.main.transform;

            }

            else

            {

                Debug.LogWarning(

                    "Warning: no main camera found. Third person character needs a Camera tagged \"MainCamera\", for camera-relative controls.", gameObject);

                // we use self-relative controls in this case, which probably isn't what the user wants, but hey, we warned them!

            }



            // get the third person character ( this should never be null due to require component )

            m_Character = GetComponent<ThirdPersonCharacter>();



            // An inspector reference takes priority. GetComponent is only a fallback, so OnLook
            // has a PlayerInput to read when one sits on this object.
            if (playerinput == null)

            {

                playerinput = GetComponent<PlayerInput>();

            }



            // FindObjectOfType returns null when no such object exists. Later handlers call these
            // managers without null checks, so each manager must be present in the scene.
            harvestDaysGeneralManager = FindObjectOfType<HarvestDaysGeneralManager>();

            commonManager = FindObjectOfType<CommonManager>();

            settingsManager = FindObjectOfType<SettingsManager>();

            controllerManager = FindObjectOfType<ControllerManager>();

        }





        /// <summary>
        /// Only raises the global action flag. Other code is expected to consume it, and OnFire1
        /// clears it.
        /// </summary>
        void OnAction1(InputValue valor){



          Debug.Log("m_Action1 pulsado");

          VariablesGlobales.m_Action1 = true;  

          



        }



        void OnScrollRueda(InputValue valor){



          // The sign is flipped, so a positive scroll input is stored as a negative value.
          // Example: an input of 1 becomes -1, the same value OnSkillBarLeft writes.
          VariablesGlobales.m_ScrollWheel = -valor.Get<float>();

          Debug.Log(VariablesGlobales.m_ScrollWheel + " " + Time.deltaTime);



        }



        void OnSkillBarLeft(InputValue valor){



          // Shares the scroll-wheel channel, so a left skill-bar press looks the same as one step
          // of scroll in the negative direction.
          VariablesGlobales.m_ScrollWheel = -1f;

          Debug.Log("skillbar left");



        }



        void OnSkillBarRight(InputValue valor){



          VariablesGlobales.m_ScrollWheel = 1f;

          Debug.Log("skillbar right");



        }





        // Update is called once per frame

        private void Update()

        {

            

            // Pause and dancing both stop all per-frame work here, including the jump cooldown
            // countdown and vehicle driving.
            if (VariablesGlobales.PAUSAACTIVADA){



              return;



            }



            if (VariablesGlobales.bailando){



                return;



            }





            // Counts the cooldown down by frame time and clamps it at 0, so the exact-zero check
            // below can become true. Example: 0.8 at 0.016 s per frame reaches 0 after about 50
            // frames, and the last subtraction ends below 0 and is snapped to 0.
            if (contadorsalto>0){



                contadorsalto-=Time.deltaTime;



                if (contadorsalto<0){



                    contadorsalto=0;

                }

            }

   

            if (conduciendo){

    

                // If conduciendo is set but no controller was found, the else branch below resets
                // driving and dismounts the protagonist if a vehicle is still recorded.
                if (cocheController!=null){



                        // Vehicles in water are dismounted once they sink far enough below the
                        // river surface level. A scooter dismounts 0.3 below that level and a car
                        // dismounts 1 below it. Example: with the surface at 10, a scooter at 9.6
                        // dismounts, but a car at 9.6 keeps driving until it falls below 9.
                        if (cocheController.ENELAGUA){



                            if (cocheController.ESSCOOTER){



                                GameObject coche = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado;



                                if (coche != null && coche.transform.position.y < VariablesGlobales.posywaterriver -0.3f){



                                    // The return skips the driving input for this frame, because
                                    // the character is getting off.
                                    coche.GetComponent<CarTrigger>().BajadelCoche(VariablesGlobales.posywaterriver);

                                    Debug.Log("bajas del scooter al entrar en el agua");

                                    return;

                                }



                            } else {



                                GameObject coche = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado;





                                if (coche != null && coche.transform.position.y < VariablesGlobales.posywaterriver -1){



                                    coche.GetComponent<CarTrigger>().BajadelCoche(VariablesGlobales.posywaterriver);

                                    Debug.Log("bajas del coche al entrar en el agua");

                                    return;





                                }

                            }



                        }



                    float h1,v1,v2,vhandbrake;

                    vhandbrake = 0;

                    float controladorvelocidad;

                    // Steering multiplier. Scooters halve it, so a full stick or key input of 1
                    // steers at 0.5. Throttle and brake are not scaled.
                    controladorvelocidad=1;



                    if (cocheController.ESSCOOTER){



                        controladorvelocidad =0.5f;

                    }



                    // With a controller, accelerate and brake come from separate analog actions,
                    // and the brake is passed negated. On keyboard, the vertical axis is passed as
                    // both accelerate and brake. The handbrake argument is always 0.
                    if (VariablesGlobales.CONTROLLERACTIVADO){



                        h1 = VariablesGlobales.horizontal;

                        v1 = VariablesGlobales.vehiculoacelerar;

                        v2 = VariablesGlobales.vehiculofrenar;



                        cocheController.Move(h1*controladorvelocidad,v1,-v2,vhandbrake);

                        // Every driving path returns here, so the jump logic below only runs when
                        // the character is not in a vehicle.
                        return;



                    } else {



                        h1 = VariablesGlobales.horizontal;

                        v1 = VariablesGlobales.vertical;



                        cocheController.Move(h1*controladorvelocidad,v1,v1,vhandbrake);

                        return;

                    }



                } else {



                    conduciendo=false;



                    // The vehicle reference on ThirdPersonCharacter can outlive cocheController,
                    // so the protagonist is dismounted here to bring the two states back into
                    // line.
                    if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado != null){



                        moduloscomunes.ProtagonistaBajadelCoche();

                    }

                }     



                    

            } 

       



            // A jump is only accepted when the cooldown has run out. It costs stamina and restarts
            // the 0.8 s cooldown. A jump requested during the cooldown is discarded, so it never
            // reaches FixedUpdate.
            if (contadorsalto==0){



                if (m_Jump){



                    // Stamina is reduced here, before FixedUpdate hands m_Jump to the character.
                    m_Character.ReduceStatStaminaPlayer(VariablesGlobales.REDUCCIONSTAMINA_CAMINAR);

                    Debug.Log("saltas");



                    contadorsalto += 0.8f;

                }

            } else {



                m_Jump=false;

            }

        }

        



        void OnFire1(InputValue valor){



          Debug.Log("m_Fire1 pulsado");

          // Fire overrides a pending action, so both flags are not consumed together.
          VariablesGlobales.m_Fire1 = true;  

          if (VariablesGlobales.m_Action1){

            Debug.Log("y m_Action1 anulado");

            VariablesGlobales.m_Action1 = false;   

          }

        }



        void OnManguera(InputValue valor){



          Debug.Log("m_MangueraPulsada pulsado");

          // Set on press and cleared only by OnMangueraOFF, so the global flag follows the held
          // state of the hose input.
          VariablesGlobales.m_MangueraPulsada = true;  

        }



        void OnMangueraOFF(InputValue valor){



          Debug.Log("m_MangueraPulsadaOFF soltado");

          VariablesGlobales.m_MangueraPulsada = false;  

        }



        void OnPescando(InputValue valor){



          Debug.Log("pescando pulsado");

          // Same press/release pairing as the hose flag, with OnPescandoOFF clearing it.
          VariablesGlobales.PescandoPulsada = true;  

        }



         void OnPescandoOFF(InputValue valor){



          Debug.Log("pescandoOFF soltado");

          VariablesGlobales.PescandoPulsada = false;           



        }





        void OnBailando(InputValue valor){



          Debug.Log("bailando pulsado");

          // Besides starting the dance animation, the global flag makes Update return early until
          // OnBailandoOFF clears it.
          VariablesGlobales.bailando = true;  

          m_Character.m_Animator.SetBool("bailando",true);

        }



        void OnBailandoOFF(InputValue valor){



          Debug.Log("bailando soltado");

          VariablesGlobales.bailando = false;           

          m_Character.m_Animator.SetBool("bailando",false);

        }









     void OnMap(InputValue valor){



          Debug.Log("pulsa OnMap");



      

            // If any page is open, the map only proceeds when that page is the map itself. Any
            // other open page blocks the key.
            if (VariablesGlobales.currentPage != null){



                if (!VariablesGlobales.VENTANAMAPA.GetComponent<UIWindow>().isVisible){



                    Debug.Log("no abre mapa porque hay ventana abierta que no es el mapa");

                    return;

                }

            }

        



            // None of the four modal windows (sign name, buy chicken, adopt pet, baby info) may be
            // visible. The key then toggles the map: it hides the map when shown and shows it
            // otherwise.
            if (!VariablesGlobales.VENTANANombreCartelWindow.GetComponent<UIWindow>().isVisible && 

                !VariablesGlobales.VENTANAcomprarGallinaWindow.GetComponent<UIWindow>().isVisible &&

                !VariablesGlobales.VENTANAadoptarMascotaWindow.GetComponent<UIWindow>().isVisible && 

                    !VariablesGlobales.INFOWindowBABY.GetComponent<UIWindow>().isVisible)

            {

                

                if (VariablesGlobales.VENTANAMAPA.GetComponent<UIWindow>().isVisible)

                {

                    Debug.Log("oculta mapa");

                    VariablesGlobales.VENTANAMAPA.GetComponent<UIWindow>().Hide();



                }

                else if (!VariablesGlobales.VENTANAMAPA.GetComponent<UIWindow>().isVisible && 

                            !VariablesGlobales.VENTANAcomprarGallinaWindow.GetComponent<UIWindow>().isVisible &&

                            !VariablesGlobales.VENTANAadoptarMascotaWindow.GetComponent<UIWindow>().isVisible)

                {

                    VariablesGlobales.VENTANAMAPA.GetComponent<UIWindow>().Show();// mostramos ventana mapa

                    Debug.Log("abres mapa");

                }

            }

        }







        /// <summary>
        /// While the settings option is selected, releasing the tab button clears the settings
        /// manager's own debounce flag. Nothing happens otherwise.
        /// </summary>
        public void OnTabLeftRelease(InputValue valor){



            if (commonManager.optionSelectedIsSettings){



                Debug.Log("Llega a ontableftrelease de SettingsManager");



                settingsManager.botonPulsado = false;





            }



        }



        public void OnTabRightRelease(InputValue valor){



            if (commonManager.optionSelectedIsSettings){



                Debug.Log("Llega a ontabrightrelease de SettingsManager");

                settingsManager.botonPulsado = false;



            }



        }        



        public void OnTabLeft(InputValue valor){



            Debug.Log("Llega a ontableft");



            // In settings, tab navigation belongs to the SettingsManager, and this script's
            // debounce and posicionTab are left untouched.
            if (commonManager.optionSelectedIsSettings){



                settingsManager.OnTabLeft();



                return;



            }





            // Presses within 0.2 s of the last accepted one are ignored. The coroutine releases
            // the lock.
            if (botonPulsado){



                return;

            }       



            botonPulsado = true;



            StartCoroutine(DesbloqueaBoton());





            // Moving left from 0 gives -1, which is clamped back to 0 without the button sound.
            // SeleccionaTab still runs, so the first tab is shown again.
            posicionTab -=1;





            if (posicionTab <0){



                Debug.Log("Valor posicionTab: " + posicionTab);

                posicionTab = 0;

            } else {



                moduloscomunes.PlaySoundButton2();



            }



           SeleccionaTab();



        }



         public void OnTabRight(InputValue valor){





            Debug.Log("Llega a ontabright");



            if (commonManager.optionSelectedIsSettings){



                settingsManager.OnTabRight();



                return;



            }



            if (botonPulsado){



                return;

            }       



            botonPulsado = true;



            StartCoroutine(DesbloqueaBoton());



            // Moving right from 5 gives 6, which is clamped back to 5 without the sound.
            // SeleccionaTab still re-shows the last tab.
            posicionTab +=1;



            if (posicionTab > 5){



              Debug.Log("Valor posicionTab: " + posicionTab);

                posicionTab = 5;



              



            } else {



                moduloscomunes.PlaySoundButton2();



            }



           SeleccionaTab();



        }





        /// <summary>
        /// Opens the page that matches posicionTab. Any value outside 0..5 opens nothing, though
        /// the unstack flag is still cleared.
        /// </summary>
        public void SeleccionaTab(){



            Debug.Log("Llega a SeleccionaTab");

            Debug.Log("Valor posicionTab: " + posicionTab);





            // Changing tab cancels any pending unstack request set by OnUnStack.
            VariablesGlobales.unstack = false;



            switch (posicionTab){



                case 0: {



                    Debug.Log("Llega a case 0");





                    moduloscomunes.MuestraInventario();





                break;}



                case 1: {



                         Debug.Log("Llega a case 1");





                    moduloscomunes.MuestraCrafting();





                break;}





                case 2: { 



                  Debug.Log("Llega a case 2");







                    moduloscomunes.MuestraCalendario();



                break;}





                case 3: {



                     Debug.Log("Llega a case 3");



                  moduloscomunes.MuestraSkills();



                break;}



                


                case 4: { 



                  Debug.Log("Llega a case 4");





                    moduloscomunes.MuestraQuest();



                break;}



                case 5: { 



                  Debug.Log("Llega a case 5");

                    moduloscomunes.MuestraSocial();



                break;}



            }







        }









     /// <summary>
     /// Releases the tab debounce used by OnTabLeft and OnTabRight after 0.2 s.
     /// </summary>
     IEnumerator DesbloqueaBoton(){



        yield return new WaitForSeconds (0.2f);



        botonPulsado = false;



    }





     void OnUnStack(InputValue valor){



          Debug.Log("detecta pulsación unstack");





        // Only raises the flag. SeleccionaTab clears it on any tab change.
        VariablesGlobales.unstack = true; 



        }







     void OnInventario(InputValue valor){



          Debug.Log("detecta pulsación abrir o cerrar inventario");







         // While paused, the inventory key does nothing.
         if (VariablesGlobales.PAUSAACTIVADA){



              Debug.Log("no abre inventario con pausa activada");



              return;



          }



          Debug.Log("OnInventario detecta currentPage " + VariablesGlobales.currentPage);



           // Decides by the name of the open page. On the inventory page itself, the key falls
           // through to the toggle. On the quest detail, affinity, crafting, calendar or skills
           // pages, the inventory is hidden and the handler returns. On any other open page, the
           // key is refused. With no page open, it also falls through to the toggle.
           if (VariablesGlobales.currentPage != null){



                if (!VariablesGlobales.currentPage.name.Equals("InventoryWindowPlayer")){



                    if (VariablesGlobales.currentPage.name.Equals("DetailedQuestWindow_PFB")){



                        Debug.Log("oculta inventario");



                        moduloscomunes.OcultaInventario();

                        return;

                    }



                    if (VariablesGlobales.currentPage.name.Equals("AffinityWindowPlayer")){



                        Debug.Log("oculta inventario");



                        moduloscomunes.OcultaInventario();

                        return;

                    }



                    if (VariablesGlobales.currentPage.name.Equals("CraftingWindowPlayer")){



                        Debug.Log("oculta inventario");



                        moduloscomunes.OcultaInventario();

                        return;

                    }



                    if (VariablesGlobales.currentPage.name.Equals("CalendarWindowPlayer")){



                        Debug.Log("oculta inventario");



                        moduloscomunes.OcultaInventario();

                        return;

                    }



                    if (VariablesGlobales.currentPage.name.Equals("SkillsWindowPlayer")){



                        Debug.Log("oculta inventario");



                        moduloscomunes.OcultaInventario();

                        return;

                    }







                    Debug.Log("no abre inventario con otra currentPage activa");

                    return;



                }



            }



            // The toggle runs 0.1 s later in a coroutine, not right away.
            StartCoroutine(AplicaOnInventario());





        }



      

    /// <summary>
    /// Toggles the inventory after a 0.1 s wait, but only when none of the four modal windows is
    /// visible. The visibility checks run after the wait, so they see the state at that moment.
    /// </summary>
    IEnumerator AplicaOnInventario(){



        yield return new WaitForSeconds (0.1f);



        if (!VariablesGlobales.VENTANANombreCartelWindow.GetComponent<UIWindow>().isVisible && 

                !VariablesGlobales.VENTANAcomprarGallinaWindow.GetComponent<UIWindow>().isVisible &&

                !VariablesGlobales.VENTANAadoptarMascotaWindow.GetComponent<UIWindow>().isVisible && 

                    !VariablesGlobales.INFOWindowBABY.GetComponent<UIWindow>().isVisible){



            if (VariablesGlobales.VENTANAINVENTARIO.GetComponent<UIWindow>().isVisible){



                Debug.Log("oculta inventario");



                moduloscomunes.OcultaInventario();



            } else {



                // Opening is refused in building mode, meaning any value other than "None".
                // Closing is still allowed.
                if (VariablesGlobales.modoconstruccion!="None"){

                

                 Debug.Log("no abre inventario con contruccion activada");

                    yield break;  



                }



                Debug.Log("muestra inventario");

                // Opening always resets tab navigation to the inventory tab, index 0.
                posicionTab = 0;

                moduloscomunes.MuestraInventario();

            }



        }

    }





     /// <summary>
     /// OnSocial, OnJournal, OnCrafting and OnCalendar share one pattern. Pause and visible modal
     /// windows block them. In building mode they only close an open inventory. Otherwise they act
     /// as a toggle: they close the inventory when it is visible, or open their own page when it is
     /// not.
     /// </summary>
     void OnSocial(InputValue valor){



          Debug.Log("detecta pulsación abrir o cerrar social");



            if (VariablesGlobales.PAUSAACTIVADA){



              Debug.Log("no abre social con pausa activada");

              return;



            }



            if (!VariablesGlobales.VENTANANombreCartelWindow.GetComponent<UIWindow>().isVisible && 

                !VariablesGlobales.VENTANAcomprarGallinaWindow.GetComponent<UIWindow>().isVisible &&

                !VariablesGlobales.VENTANAadoptarMascotaWindow.GetComponent<UIWindow>().isVisible && 

                !VariablesGlobales.INFOWindowBABY.GetComponent<UIWindow>().isVisible)

            {



                // Building mode: only closes an open inventory and never opens the social page.
                if (VariablesGlobales.modoconstruccion!="None") {



                if (VariablesGlobales.VENTANAINVENTARIO.GetComponent<UIWindow>().isVisible){



                Debug.Log("oculta inventario");



                moduloscomunes.OcultaInventario();



            }



            return;



            } else {



            if (!VariablesGlobales.VENTANAINVENTARIO.GetComponent<UIWindow>().isVisible){



                // With the inventory hidden, a visible cursor means some other menu is open, so
                // the key is ignored.
                if (!VariablesGlobales.CURSOROCULTO){



                Debug.Log("OnSocial no actua porque hay otro menu abierto que no es el inventario");

                return;



                }



               Debug.Log("muestra social");







               // Activates the skill bar before showing the page, then moves posicionTab to 5, so
               // tab left and right continue from the social tab.
               VariablesGlobales.VENTANASKILLBAR.SetActive(true);





               moduloscomunes.MuestraSocial();



               posicionTab = 5;



          

            } else {



            Debug.Log("oculta inventario y muestra skillbar");





            // Any open inventory page, whichever tab it shows, is closed by this key.
            moduloscomunes.OcultaInventario();



            }



            }



        }



        }







     void OnJournal(InputValue valor){



          Debug.Log("detecta pulsación abrir o cerrar journal");



            if (VariablesGlobales.PAUSAACTIVADA){



              Debug.Log("no abre inventario con pausa activada");

              return;



            }



            if (!VariablesGlobales.VENTANANombreCartelWindow.GetComponent<UIWindow>().isVisible && 

                !VariablesGlobales.VENTANAcomprarGallinaWindow.GetComponent<UIWindow>().isVisible &&

                !VariablesGlobales.VENTANAadoptarMascotaWindow.GetComponent<UIWindow>().isVisible && 

                !VariablesGlobales.INFOWindowBABY.GetComponent<UIWindow>().isVisible){



                // Building mode: only closes an open inventory.
                if (VariablesGlobales.modoconstruccion!="None") {



                if (VariablesGlobales.VENTANAINVENTARIO.GetComponent<UIWindow>().isVisible){



                Debug.Log("oculta inventario");



                moduloscomunes.OcultaInventario();



            }



            return;



            } else {



            if (!VariablesGlobales.VENTANAINVENTARIO.GetComponent<UIWindow>().isVisible){



                if (!VariablesGlobales.CURSOROCULTO){



                Debug.Log("OnJournal no actua porque hay otro menu abierto que no es el inventario");

                return;



                }



               Debug.Log("muestra journal");







               VariablesGlobales.VENTANASKILLBAR.SetActive(true);





               moduloscomunes.MuestraQuest();



               // Index 4 matches the quest case in SeleccionaTab, so tab navigation continues from
               // the journal.
               posicionTab = 4;



          

            } else {



            Debug.Log("oculta inventario y muestra skillbar");





            moduloscomunes.OcultaInventario();



            }



            }







        }



        }







     void OnCrafting(InputValue valor){



          Debug.Log("detecta pulsación abrir o cerrar crafting");





            if (VariablesGlobales.PAUSAACTIVADA){



              Debug.Log("no abre crafting con pausa activada");

              return;



            }



            if (!VariablesGlobales.VENTANANombreCartelWindow.GetComponent<UIWindow>().isVisible && 

                !VariablesGlobales.VENTANAcomprarGallinaWindow.GetComponent<UIWindow>().isVisible &&

                !VariablesGlobales.VENTANAadoptarMascotaWindow.GetComponent<UIWindow>().isVisible && 

                !VariablesGlobales.INFOWindowBABY.GetComponent<UIWindow>().isVisible){



                if (VariablesGlobales.modoconstruccion!="None") {



                if (VariablesGlobales.VENTANAINVENTARIO.GetComponent<UIWindow>().isVisible){



                Debug.Log("oculta inventario");



                moduloscomunes.OcultaInventario();



            }



            return;



            } else {



               if (!VariablesGlobales.VENTANAINVENTARIO.GetComponent<UIWindow>().isVisible){



                    if (!VariablesGlobales.CURSOROCULTO){



                Debug.Log("OnCrafting no actua porque hay otro menu abierto que no es el inventario");

                return;

                    }



                   Debug.Log("muestra inventario Y CRAFTING");





               VariablesGlobales.VENTANASKILLBAR.SetActive(true);







               moduloscomunes.MuestraCrafting();



               // Index 1 matches the crafting case in SeleccionaTab.
               posicionTab = 1;



          

            } else {



            Debug.Log("oculta inventario y muestra skillbar");





            moduloscomunes.OcultaInventario();



            }



            }



        }



        }







     void OnCalendar(InputValue valor){



          Debug.Log("detecta pulsación abrir o cerrar calendario");







            if (VariablesGlobales.PAUSAACTIVADA){



              Debug.Log("no abre calendario con pausa activada");

              return;



            }



            if (!VariablesGlobales.VENTANANombreCartelWindow.GetComponent<UIWindow>().isVisible && 

                !VariablesGlobales.VENTANAcomprarGallinaWindow.GetComponent<UIWindow>().isVisible &&

                !VariablesGlobales.VENTANAadoptarMascotaWindow.GetComponent<UIWindow>().isVisible && 

                !VariablesGlobales.INFOWindowBABY.GetComponent<UIWindow>().isVisible)

            {



                if (VariablesGlobales.modoconstruccion!="None") {



                if (VariablesGlobales.VENTANAINVENTARIO.GetComponent<UIWindow>().isVisible){



                Debug.Log("oculta inventario");



                moduloscomunes.OcultaInventario();



            }



            return;



            } else {



              if (!VariablesGlobales.VENTANAINVENTARIO.GetComponent<UIWindow>().isVisible){



                    if (!VariablesGlobales.CURSOROCULTO){



                Debug.Log("OnCalendar no actua porque hay otro menu abierto que no es el inventario");

                return;

                    }





                   Debug.Log("muestra inventario Y calendario");







               VariablesGlobales.VENTANASKILLBAR.SetActive(true);





               moduloscomunes.MuestraCalendario();



                   // Index 2 matches the calendar case in SeleccionaTab.
                   posicionTab = 2;



          

            } else {



            Debug.Log("oculta inventario y muestra skillbar");





            moduloscomunes.OcultaInventario();



            }



            }



        }



        }





        /// <summary>
        /// Hides the buy window after 0.2 s and makes the vendor window the current page again, so
        /// the vendor stays open underneath.
        /// </summary>
        IEnumerator CierraVentanaBuy(){



            yield return new WaitForSeconds (0.2f);





            VariablesGlobales.VENTANAbuy.GetComponent<UIWindow>().Hide();



            VariablesGlobales.currentPage = VariablesGlobales.VENTANAVENDOR.GetComponent<UIWindow>();



            Debug.Log("OnCancel Cierra sólo ventana buy");





        }





         /// <summary>
         /// Hides the unstack window after 0.2 s and makes the player inventory the current page
         /// again.
         /// </summary>
         IEnumerator CierraVentanaUnstack(){



            yield return new WaitForSeconds (0.2f);





            VariablesGlobales.VENTANAunstack.GetComponent<UIWindow>().Hide();



            VariablesGlobales.currentPage = VariablesGlobales.VENTANAINVENTARIOPLAYER.GetComponent<UIWindow>();



            Debug.Log("OnCancel Cierra sólo ventana unstack");





        }







    /// <summary>
    /// Closes windows in priority order and stops at the first match. The order is: the one-press
    /// guard flag (controller only), then the NPC info window, the unstack window and the buy
    /// window. Only after those does it close every inventory page and the select menu.
    /// </summary>
    void OnCancel(InputValue valor){

            

          

          Debug.Log("detecta OnCancel");



            // This guard is set below when NPC info is closed. In controller mode, it swallows the
            // next cancel press and clears itself.
            if (VariablesGlobales.CONTROLLERACTIVADO && VariablesGlobales.frameretrasocierreventana){



                Debug.Log("excepcion onCancel. Cierra sólo ventana VENTANAinfoNPC");





                VariablesGlobales.frameretrasocierreventana = false;



                return;



            }



            if (VariablesGlobales.VENTANAinfoNPC.GetComponent<UIWindow>().isVisible){



                Debug.Log("excepcion onCancel. Cierra sólo ventana VENTANAinfoNPC");



                // Closing NPC info returns to the social tab through SeleccionaTab, instead of
                // closing the whole menu.
                VariablesGlobales.VENTANAinfoNPC.GetComponent<UIWindow>().Hide();



            // mostrar menú de la ficha

                posicionTab = 5;

                SeleccionaTab();

                VariablesGlobales.frameretrasocierreventana = true;

                return;



            }





            if (VariablesGlobales.VENTANAunstack.GetComponent<UIWindow>().isVisible){



                Debug.Log("excepcion onCancel. Cierra sólo ventana unstack en breve");



                // The unstack and buy windows close after a delay, and this press stops there,
                // leaving the rest of the menu open.
                StartCoroutine(CierraVentanaUnstack());



                return;



            }



            if (VariablesGlobales.VENTANAbuy.GetComponent<UIWindow>().isVisible){



                Debug.Log("excepcion onCancel. Cierra sólo ventana buy en breve");



                StartCoroutine(CierraVentanaBuy());



                return;



            }





            bool retornoboucheroUIWindow = false;



            // HideAllPages' result is logged below as whether a window was closed. Hiding the main
            // inventory window also counts as closing one.
            retornoboucheroUIWindow = VariablesGlobales.VENTANAINVENTARIO.GetComponent<UIWindow>().HideAllPages(0f);





            if (VariablesGlobales.VENTANAINVENTARIO.GetComponent<UIWindow>().isVisible){



                Debug.Log("cierra ventana inventario");



                VariablesGlobales.VENTANAINVENTARIO.GetComponent<UIWindow>().Hide();



                retornoboucheroUIWindow = true;

                

            }



            bool retornoboolean = commonManager.DeactivateSelectKeyboardOrGamepadMenu();



            // Once anything has closed, the cursor is hidden again if it was visible.
            if (retornoboucheroUIWindow || retornoboolean){



                if (!VariablesGlobales.CURSOROCULTO){



                    moduloscomunes.OcultaCursor(true);



                }



            }



            



             Debug.Log("Ha cerrado alguna UIWindow: " + retornoboucheroUIWindow);



          

        }











           /// <summary>
           /// The jump button first works as a close button. It only jumps when no window was
           /// closed and the cursor is hidden. If nothing closed and the cursor is visible, it
           /// calls PausaHarvestDaysGeneralManager with false.
           /// </summary>
           void OnJump(InputValue valor){





          Debug.Log("On Jump. Primero intenta cerrar ventanas");







            // Unlike OnCancel, this returns without clearing the guard flag, so the flag stays set
            // for the next cancel or pause press.
            if (VariablesGlobales.CONTROLLERACTIVADO && VariablesGlobales.frameretrasocierreventana){



               Debug.Log("excepcion OnJump no Cierra VENTANAaffinity");



                return;



            }



             if (VariablesGlobales.VENTANAinfoNPC.GetComponent<UIWindow>().isVisible){



                Debug.Log("excepcion OnJump. NO Cierra ventana VENTANAaffinity ni infoNPC");



                VariablesGlobales.VENTANAinfoNPC.GetComponent<UIWindow>().Hide();



                  // mostrar menú de la ficha

                posicionTab = 5;

                

                SeleccionaTab();

                return;



            }



            // With the unstack or buy window open, the press is consumed and nothing is closed or
            // jumped.
            if (VariablesGlobales.VENTANAunstack.GetComponent<UIWindow>().isVisible){



                Debug.Log("excepcion OnJump. Cierra sólo ventana unstack");



                return;



            }



            if (VariablesGlobales.VENTANAbuy.GetComponent<UIWindow>().isVisible){



                Debug.Log("excepcion OnJump. Cierra sólo ventana buy");



                return;



            }



            bool retornoboolean = false;



            // In controller mode, pages are hidden even while a modal window is visible. With
            // keyboard, the modal windows block hiding.
            if (VariablesGlobales.CONTROLLERACTIVADO){



                retornoboolean = VariablesGlobales.VENTANAINVENTARIO.GetComponent<UIWindow>().HideAllPages(0f);



            



                Debug.Log("Ha cerrado alguna UIWindow: " + retornoboolean);

            } else {



             if (!VariablesGlobales.VENTANANombreCartelWindow.GetComponent<UIWindow>().isVisible 

                && !VariablesGlobales.VENTANAcomprarGallinaWindow.GetComponent<UIWindow>().isVisible

                && !VariablesGlobales.VENTANAadoptarMascotaWindow.GetComponent<UIWindow>().isVisible

                && !VariablesGlobales.INFOWindowBABY.GetComponent<UIWindow>().isVisible){



                retornoboolean = VariablesGlobales.VENTANAINVENTARIO.GetComponent<UIWindow>().HideAllPages(0f);



                Debug.Log("Ha cerrado alguna UIWindow: " + retornoboolean);



                }

            }





           



            if (!retornoboolean){



                if (VariablesGlobales.CURSOROCULTO){



                    // Only requests the jump. Update applies the cooldown and stamina cost, and
                    // FixedUpdate sends it to the character.
                    m_Jump = true;



                Debug.Log("ejecuta salto");



                }else{



                    Debug.Log("NO ejecuta salto por cursor visible");



                    // aunque el cursor esté visible también necesito que se ejecute la accion cuando pulso escape

                    if (!VariablesGlobales.VENTANANombreCartelWindow.GetComponent<UIWindow>().isVisible 

                        && !VariablesGlobales.VENTANAcomprarGallinaWindow.GetComponent<UIWindow>().isVisible

                        && !VariablesGlobales.VENTANAadoptarMascotaWindow.GetComponent<UIWindow>().isVisible

                        && !VariablesGlobales.INFOWindowBABY.GetComponent<UIWindow>().isVisible){



                        harvestDaysGeneralManager.PausaHarvestDaysGeneralManager(false);

                        

                    }



                }



            } else {



            Debug.Log("NO ejecuta salto por cerrar ventana");



            }



        }



           /// <summary>
           /// Handles NPC info and the one-press guard like OnCancel. Here the guard is cleared
           /// whatever the input mode. Otherwise it closes the select menu, hides the cursor if
           /// anything closed, and then always calls PausaHarvestDaysGeneralManager with true.
           /// </summary>
           void OnPause(InputValue valor){

            

          

          Debug.Log("detecta pulsación escape OnPause");





          if (VariablesGlobales.VENTANAinfoNPC.GetComponent<UIWindow>().isVisible){



                Debug.Log("excepcion OnJump. NO Cierra ventana VENTANAaffinity ni infoNPC");



                VariablesGlobales.VENTANAinfoNPC.GetComponent<UIWindow>().Hide();

                

                  // mostrar menú de la ficha

                posicionTab = 5;



                SeleccionaTab();

                return;



          }



         if (VariablesGlobales.frameretrasocierreventana){



               Debug.Log("excepcion OnJump no Cierra VENTANAaffinity");



                VariablesGlobales.frameretrasocierreventana = false;



                return;



          }





          bool retornoboolean = commonManager.DeactivateSelectKeyboardOrGamepadMenu();



            if (retornoboolean){



              if (!VariablesGlobales.CURSOROCULTO){



                    moduloscomunes.OcultaCursor(true);



               }



            }





                harvestDaysGeneralManager.PausaHarvestDaysGeneralManager(true);



        }







        void OnVehiculoAcelerar(InputValue valor){





            // Stored as an analog value, which Update passes to the car as throttle when a
            // controller is active.
            VariablesGlobales.vehiculoacelerar = valor.Get<float>();



        }



        void OnVehiculoFrenar(InputValue valor){





            // Update negates this value before passing it to the car's Move.
            VariablesGlobales.vehiculofrenar = valor.Get<float>();



            Debug.Log("vehiculo frena: " + VariablesGlobales.vehiculofrenar);



        }









        void OnLook(InputValue valor) {



        



            // Each look delta is scaled by frame time and a sensitivity setting into
            // VariablesGlobales.Lx and Ly, then clamped to plus or minus TOPEROTACIONCAMARA.
            Vector2 velocity = valor.Get<Vector2>();







            if (!VariablesGlobales.EJEXINVERTIDO){



                

                if (!VariablesGlobales.CONTROLLERACTIVADO){

                

                  // The controller mode is off, but the active scheme is Gamepad. With autodetect
                  // on, the value is scaled by controller sensitivity and controller mode is
                  // switched on. With autodetect off, mouse sensitivity is used.
                  if (playerinput.currentControlScheme == "Gamepad"){



                        if (VariablesGlobales.AUTODETECTCONTROLLER){



                            VariablesGlobales.Lx = velocity.x*VariablesGlobales.SENSIBILIDADCONTROLLERROTACIONCAMARA*Time.deltaTime;



                            controllerManager.EscogesControllerMode();



                        } else {



                           VariablesGlobales.Lx = velocity.x*VariablesGlobales.SENSIBILIDADROTACIONCAMARA*Time.deltaTime;



                        }

                      



                  } else {



                     VariablesGlobales.Lx = velocity.x*VariablesGlobales.SENSIBILIDADROTACIONCAMARA*Time.deltaTime;



                  }



                } else {



                    VariablesGlobales.Lx = velocity.x*VariablesGlobales.SENSIBILIDADROTACIONCAMARA*Time.deltaTime;



                }



            }else{



                if (!VariablesGlobales.CONTROLLERACTIVADO){



                    // Inverted X without a controller is not multiplied by any sensitivity, only
                    // by frame time.
                    VariablesGlobales.Lx = -velocity.x*Time.deltaTime;



                }else{



                    VariablesGlobales.Lx = -velocity.x*Time.deltaTime*VariablesGlobales.SENSIBILIDADCONTROLLERROTACIONCAMARA*0.5f;



                }



                }







            if (!VariablesGlobales.EJEYINVERTIDO){



                  

                  if (!VariablesGlobales.CONTROLLERACTIVADO){



                    if (playerinput.currentControlScheme == "Gamepad"){



                      if (VariablesGlobales.AUTODETECTCONTROLLER){



                        // Gamepad vertical look uses half the controller sensitivity. Non-gamepad
                        // vertical look uses frame time alone.
                        VariablesGlobales.Ly = velocity.y*Time.deltaTime*VariablesGlobales.SENSIBILIDADCONTROLLERROTACIONCAMARA*0.5f;



                        controllerManager.EscogesControllerMode();



                        } else {



                       VariablesGlobales.Ly = velocity.y*Time.deltaTime;



                        }



                    } else {



                       VariablesGlobales.Ly = velocity.y*Time.deltaTime;

                    }



                  } else {



                    VariablesGlobales.Ly = velocity.y*Time.deltaTime*VariablesGlobales.SENSIBILIDADCONTROLLERROTACIONCAMARA*0.5f;

                  }



                } else {



                    if (!VariablesGlobales.CONTROLLERACTIVADO){



                        VariablesGlobales.Ly = -velocity.y*Time.deltaTime;



                    }else{



                        VariablesGlobales.Ly = -velocity.y*Time.deltaTime*VariablesGlobales.SENSIBILIDADCONTROLLERROTACIONCAMARA*0.5f;



                    }



                }







            // Clamps both axes symmetrically. Example: with a limit of 5, an Ly of 7 becomes 5 and
            // an Lx of -9 becomes -5.
            if (VariablesGlobales.Ly>VariablesGlobales.TOPEROTACIONCAMARA){



                VariablesGlobales.Ly=VariablesGlobales.TOPEROTACIONCAMARA;



            }





            if (VariablesGlobales.Ly<-VariablesGlobales.TOPEROTACIONCAMARA){



                VariablesGlobales.Ly=-VariablesGlobales.TOPEROTACIONCAMARA;



            }



            if (VariablesGlobales.Lx>VariablesGlobales.TOPEROTACIONCAMARA){



                VariablesGlobales.Lx=VariablesGlobales.TOPEROTACIONCAMARA;



            }





            if (VariablesGlobales.Lx<-VariablesGlobales.TOPEROTACIONCAMARA){



                VariablesGlobales.Lx=-VariablesGlobales.TOPEROTACIONCAMARA;



            }



        }





     void OnMove(InputValue valor){



        

         Vector2 Movimiento = valor.Get<Vector2>();



         // Both the local fields and the globals receive the raw stick or key values. The globals
         // are what Update uses for vehicle steering.
         h = Movimiento.x;



         v = Movimiento.y;

         VariablesGlobales.horizontal = h;



         VariablesGlobales.vertical = v;



         // In controller mode, a visible cursor means a menu is in use, so the stick is zeroed to
         // stop it from also moving the character.
         if (VariablesGlobales.CONTROLLERACTIVADO){



            // testeamos si el cursor está visible

            if (!VariablesGlobales.CURSOROCULTO){



                h=0;



                v=0;



                VariablesGlobales.horizontal = h;



                VariablesGlobales.vertical = v;

                }

            }



        }





        // Fixed update is called in sync with physics

        private void FixedUpdate()

        {



            if (conduciendo){



            return;



            }





            // While the drinking or fishing animator flags are set, only the local h and v are
            // zeroed. The global values used for driving keep their input.
            if (VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("bebiendofuente")){



                h = 0;

                v = 0;

            }





            if (VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("pescando")){



                h = 0;

                v = 0;

            }



            // Crouch is always false.
            bool crouch = false;



            



            // calculate move direction to pass to character



            if (m_Cam != null)



            {



                // calculate camera relative direction to move:



                m_CamForward = Vector3.Scale(m_Cam.forward, new Vector3(1, 0, 1)).normalized;



                // The camera forward is flattened onto the ground plane and renormalized, so
                // looking up or down does not slow movement. Example: a forward of
                // (0,-0.707,0.707) becomes (0,0,1), and v = 1 moves at full speed along z.
                m_Move = v*m_CamForward + h*m_Cam.right;



            }



            else



            {



                // we use world-relative directions in the case of no main camera



                m_Move = v*Vector3.forward + h*Vector3.right;

            

            }







            // pass all parameters to the character control script



            m_Character.Move(m_Move, crouch, m_Jump,VariablesGlobales.m_Fire1);



            // Clearing the flag after Move makes each jump request reach the character at most
            // once.
            m_Jump = false;

            

        

        }





        /// <summary>
        /// Mounting is deferred by 0.2 s through CapturaControlador.
        /// </summary>
        public void subirVehiculo(){



            StartCoroutine(CapturaControlador());





        }



        /// <summary>
        /// Sets conduciendo even when no vehicle is recorded. In that case cocheController may stay
        /// null, and Update then clears driving on its next frame.
        /// </summary>
        IEnumerator CapturaControlador(){



        yield return new WaitForSeconds (0.2f);





            conduciendo=true;







            GameObject carget = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado;





            if (carget!=null){



                cocheController = carget.GetComponent<CarController>();

                // The protagonist is snapped to the vehicle's seat position and rotation.
                GameObject asientoscooter = carget.GetComponent<CarTrigger>().asiento;



                VariablesGlobales.protagonista.transform.position = asientoscooter.transform.position;

                VariablesGlobales.protagonista.transform.rotation = asientoscooter.transform.rotation;





            }







        }



        public void bajarVehiculo(){



            conduciendo=false;



            cocheController = null;



            // Keeps the current yaw and clears the pitch, so the character stands upright after
            // dismounting.
            transform.eulerAngles = new Vector3(0,transform.rotation.eulerAngles.y,transform.rotation.z);

        }



    }

}
