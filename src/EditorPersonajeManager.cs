/*
 * Runs a character creation screen. It switches between two protagonist models, shows or hides
 * style meshes by matching their names, and tints shared materials from colour tables. It also
 * drives a nine-tab panel in which tab 8 picks a pet. Each AsignaColor and AsignaEstilo setter
 * that applies a value stores its index in a field and then calls
 * ActualizaVariablesAspectoPersonaje, which packs all twelve indices into the fixed-width digit
 * string VariablesGlobales.PERSONALIZACIONJUGADOR; AsignaPersonalizacion reads that string back.
 * Input System callbacks only write values into VariablesGlobales, and Update consumes them each
 * frame to rotate the model and step through tabs. MuestraPestana is the single place that changes
 * the visible tab, and it refuses any tab except 8 while the name field is empty.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Devdog.General;
using Devdog.General.ThirdParty.UniLinq;
using UnityEngine.InputSystem;
using UnityEngine.EventSystems;

/// <summary>
/// Awake registers this GameObject in VariablesGlobales.EDITORPERSONAJEMANAGER and finds
/// CommonManager. Start finds HarvestDaysGeneralManager, which later receives gender, pet choice
/// and pet name.
/// </summary>
public class EditorPersonajeManager : MonoBehaviour
{
    /// <summary>
    /// Chooses which clothing setter runs and which male or female content each tab shows.
    /// AsignaGenero and AsignaPersonajeaPersonalizar keep it in step with objetoapersonalizar.
    /// </summary>
    public bool objetoapersonalizaresChico = true;
    /// <summary>
    /// The current tab. MuestraPestana keeps it within 1..9 whenever a change is accepted, and
    /// SelectPestanaLeft/Right step it by one.
    /// </summary>
    public int pestanaactiva = 1;

    /// <summary>
    /// Indices of the current choices. They are written as two-digit fields in this order: genero,
    /// piel, pelo estilo and color, cejas estilo and color, ojos estilo and color, vello facial
    /// estilo and color, boca, ropa. That fixed width needs every value between 0 and 99.
    /// </summary>
    public int idGenero;
    public int idColorDePiel, idEstiloDePelo, idColorDePelo, idEstiloDeCejas, idColorDeCejas, idEstiloDeOjos, idColorDeOjos, idEstiloDeVelloFacial, idColorDeVelloFacial, idEstiloDeBoca, idColorDeRopa;
    public string nombrePersonaje;

    /// <summary>
    /// The two models that AsignaGenero switches between. Start takes the initial saved facing from
    /// protagonistaChico.
    /// </summary>
    public GameObject protagonistaChico;
    public GameObject protagonistaChica;

    /// <summary>
    /// Reference objects whose names are looked up among the descendants of objetoapersonalizar. An
    /// entry's position in its array is the style id, so reordering an array changes what every
    /// saved id means.
    /// </summary>
    public GameObject[] estilosDePelo;
    public GameObject[] estilosDeCejas;
    public GameObject[] estilosDeOjos;
    public GameObject[] estilosDeVellosFaciales;
    public GameObject[] estilosDeBoca;

    /// <summary>
    /// Shared material assets tinted by the colour setters. A change reaches every renderer that
    /// uses the same material, not just the model being edited.
    /// </summary>
    public Material colorDePiel;
    public Material colorDePelo;
    public Material colorDeOjos;
    public Material colorDeCejas;
    public Material colorDeVelloFacial;
    public Material colorDeRopaMale;
    public Material colorDeRopaFemale;

    /// <summary>
    /// Colour tables indexed directly by the ids. An id past the end throws
    /// IndexOutOfRangeException.
    /// </summary>
    public Color[] coloresDePelo;
    public Color[] coloresDePiel;
    public Color[] coloresDeOjos;
    public Color[] coloresDeCejas;
    public Color[] coloresDeVelloFacial;
    public Color[] coloresDeRopaFemale;

    /// <summary>
    /// Male clothing is changed by swapping the _MainTex texture from this array, while female
    /// clothing is tinted from coloresDeRopaFemale.
    /// </summary>
    public Texture[] texturasDeRopaMale;

    /// <summary>
    /// The model being edited. Every style setter searches its hierarchy, and every rotation path
    /// turns it.
    /// </summary>
    public GameObject objetoapersonalizar;

    /// <summary>
    /// Found in Start, not Awake. It receives the gender flags, the adopted pet codes and the pet
    /// name.
    /// </summary>
    HarvestDaysGeneralManager harvestDaysGeneralManager;

    /// <summary>
    /// Panels for tabs 1 to 9. Ocultapestanas hides all of them before MuestraPestana shows one.
    /// </summary>
    public GameObject pestana1;
    public GameObject pestana2;
    public GameObject pestana3;
    public GameObject pestana4;
    public GameObject pestana5;
    public GameObject pestana6;
    public GameObject pestana7;
    public GameObject pestana8;
    public GameObject pestana9;

    /// <summary>
    /// Tab buttons whose Image colour marks the active tab. Ocultapestanas resets them to white,
    /// then MuestraPestana gives the active one the #5CB85C colour.
    /// </summary>
    public GameObject Bpestana1;
    public GameObject Bpestana2;
    public GameObject Bpestana3;
    public GameObject Bpestana4;
    public GameObject Bpestana5;
    public GameObject Bpestana6;
    public GameObject Bpestana7;
    public GameObject Bpestana8;
    public GameObject Bpestana9;

    /// <summary>
    /// Content pairs for tabs 2 to 7. MuestraPestana activates the Male or Female one according to
    /// objetoapersonalizaresChico.
    /// </summary>
    public GameObject ContenidoPestanaPelosMale;
    public GameObject ContenidoPestanaPelosFemale;
    public GameObject ContenidoPestanaOjosMale;
    public GameObject ContenidoPestanaOjosFemale;
    public GameObject ContenidoPestanaCejasMale;
    public GameObject ContenidoPestanaCejasFemale;
    public GameObject ContenidoPestanaBocasMale;
    public GameObject ContenidoPestanaBocasFemale;
    public GameObject ContenidoPestanaBarbasMale;
    public GameObject ContenidoPestanaBarbasFemale;
    public GameObject ContenidoPestanaColoresMale;
    public GameObject ContenidoPestanaColoresFemale;

    /// <summary>
    /// Objects that get EventSystem focus when each tab opens in controller mode. The a/b suffix
    /// picks the male or female variant for tabs 2 to 7.
    /// </summary>
    public GameObject selectedpestana1, selectedpestana2a, selectedpestana2b, selectedpestana3a, selectedpestana3b, selectedpestana4a, selectedpestana4b, selectedpestana5a, selectedpestana5b, selectedpestana6a, selectedpestana6b, selectedpestana7a, selectedpestana7b, selectedpestana8, selectedpestana9;

    /// <summary>
    /// Button prompts for the tab-switch inputs (L and R) and rotation hints, one set per input
    /// device. MuestraPestanasLeftandRightController picks which ones are visible.
    /// </summary>
    public GameObject infoXBOXL;
    public GameObject infoPLAYL;
    public GameObject infoSWITCHL;
    public GameObject infoXBOXR;
    public GameObject infoPLAYR;
    public GameObject infoSWITCHR;
    public GameObject rotateXBOX;
    public GameObject rotatePLAY;
    public GameObject rotateSWITCH;
    public GameObject rotatePC;

    /// <summary>
    /// Panel of the tab last shown; every case of MuestraPestana assigns it.
    /// </summary>
    public GameObject pestanaactual;

    CommonManager commonManager;

    /// <summary>
    /// Records whether controller-mode focus has been applied. Because of it, MuestraPestana is
    /// re-run only on the frame a controller becomes active, not every frame.
    /// </summary>
    private bool controlleractivo = false;

    /// <summary>
    /// Labels filled from VariablesGlobales.TEXT in Start.
    /// </summary>
    public Text textorandom, textwriteaname;

    /// <summary>
    /// Pet index in 0..26. IdMascotaMas and IdMascotaMenos wrap it, and ActualizaMascota reads it.
    /// </summary>
    public int idmascota;
    public Text textoraza;
    public Text textocaracter;
    public Image imagen;
    /// <summary>
    /// Breed codes sent to harvestDaysGeneralManager. They do not follow idmascota order: idmascota
    /// 2 gives tipoperro 7.
    /// </summary>
    public int tipoperro;
    public int tipogato;
    /// <summary>
    /// Pet name input. Its text also gates tab changes: MuestraPestana refuses every tab other than
    /// 8 while it is empty.
    /// </summary>
    public InputField textonombre;
    public Text MascotainputText;

    /// <summary>
    /// Saved facing of the model. Every rotation path updates it, and AjustaRotacionPersonaje
    /// reapplies it when the model is swapped.
    /// </summary>
    public Vector3 anguloderotacion;

    /// <summary>
    /// Holds the ActualizaVideoIntroImagenes component that the pause and jump inputs use to end
    /// the intro.
    /// </summary>
    public GameObject canvasvideoimagenes;


    /// <summary>
    /// Compared with the EventSystem selection the first time a controller is detected while tab 1
    /// is active.
    /// </summary>
    public GameObject iconmale;

    /// <summary>
    /// One-shot flag for the first-controller handling at the top of Update.
    /// </summary>
    public bool controlleractivadoprimeravez = false;

    /// <summary>
    /// Ends the intro video only while that component reports iniciado; otherwise the press does
    /// nothing here. GetComponent is looked up on every press.
    /// </summary>
    void OnPause(InputValue valor)
    {
        Debug.Log("detecta pulsación OnPause en skip intro");
        if (canvasvideoimagenes.GetComponent<ActualizaVideoIntroImagenes>().iniciado)
        {
            canvasvideoimagenes.GetComponent<ActualizaVideoIntroImagenes>().FinishVideo();
        }
    }

    /// <summary>
    /// Same handling as OnPause, so either button ends the intro.
    /// </summary>
    void OnJump(InputValue valor)
    {
        Debug.Log("detecta pulsación OnJump en skip intro");
        if (canvasvideoimagenes.GetComponent<ActualizaVideoIntroImagenes>().iniciado)
        {
            canvasvideoimagenes.GetComponent<ActualizaVideoIntroImagenes>().FinishVideo();
        }
    }

    /// <summary>
    /// Copies the movement vector into global axes; nothing in this class reads them back.
    /// </summary>
    void OnMove(InputValue valor)
    {
        Vector2 mov = valor.Get<Vector2>();
        VariablesGlobales.horizontal = mov.x;
        VariablesGlobales.vertical = mov.y;
    }

    /// <summary>
    /// Sets a one-shot tab step. With a controller active, Update sees -1, resets it to 0 and calls
    /// SelectPestanaLeft, so one press moves one tab.
    /// </summary>
    void OnSkillBarLeft(InputValue valor)
    {
        VariablesGlobales.m_ScrollWheel = -1;
        Debug.Log("skillbar left");
    }

    /// <summary>
    /// Mirror of OnSkillBarLeft: the value +1 makes Update call SelectPestanaRight.
    /// </summary>
    void OnSkillBarRight(InputValue valor)
    {
        VariablesGlobales.m_ScrollWheel = 1;
        Debug.Log("skillbar right");
    }

    /// <summary>
    /// Trigger values are stored as floats. Update turns the model one way while the accelerate
    /// value is above 0 and the other way while the brake value is.
    /// </summary>
    void OnVehiculoAcelerar(InputValue valor)
    {
        VariablesGlobales.vehiculoacelerar = valor.Get<float>();
        Debug.Log("vehiculo acelera: " + VariablesGlobales.vehiculoacelerar);
    }

    void OnVehiculoFrenar(InputValue valor)
    {
        VariablesGlobales.vehiculofrenar = valor.Get<float>();
        Debug.Log("vehiculo frena: " + VariablesGlobales.vehiculofrenar);
    }

    /// <summary>
    /// Runs every frame from Update. With the controller flag set, it re-applies the current tab
    /// once, then shows the prompts for the device CommonManager reports. It checks keyboard first,
    /// then PlayStation, Switch and Xbox; if none is reported, the prompts are left as they were.
    /// Without the flag, it hides all shoulder prompts, shows the PC rotate hint and clears
    /// controlleractivo.
    /// </summary>
    void MuestraPestanasLeftandRightController()
    {
        //PC
        if (VariablesGlobales.CONTROLLERACTIVADO)
        {
            // Runs only on the first frame of controller mode, so the focus set by MuestraPestana
            // is not reset every frame.
            if (!controlleractivo)
            {
                controlleractivo = true;
                MuestraPestana(pestanaactiva);
            }
                

            // Keyboard use wins even when the controller flag is set: the shoulder prompts are
            // hidden and the PC rotate hint is shown.
            if (commonManager.playerIsUsingKeyboardAndMouse)
            {
                infoXBOXL.SetActive(false);
                infoPLAYL.SetActive(false);
                infoSWITCHL.SetActive(false);
                infoXBOXR.SetActive(false);
                infoPLAYR.SetActive(false);
                infoSWITCHR.SetActive(false);

                rotatePC.SetActive(true);
                rotatePLAY.SetActive(false);
                rotateSWITCH.SetActive(false);
                rotateXBOX.SetActive(false);
            }
            else if (commonManager.playerIsUsingPlayStationController)
            {
                infoXBOXL.SetActive(false);
                infoPLAYL.SetActive(true);
                infoSWITCHL.SetActive(false);
                infoXBOXR.SetActive(false);
                infoPLAYR.SetActive(true);
                infoSWITCHR.SetActive(false);

                rotatePC.SetActive(false);
                rotatePLAY.SetActive(true);
                rotateSWITCH.SetActive(false);
                rotateXBOX.SetActive(false);
            }
            else if (commonManager.playerIsUsingNintendoSwitchController)
            {
                infoXBOXL.SetActive(false);
                infoPLAYL.SetActive(false);
                infoSWITCHL.SetActive(true);
                infoXBOXR.SetActive(false);
                infoPLAYR.SetActive(false);
                infoSWITCHR.SetActive(true);

                rotatePC.SetActive(false);
                rotatePLAY.SetActive(false);
                rotateSWITCH.SetActive(true);
                rotateXBOX.SetActive(false);
            }
            else if (commonManager.playerIsUsingXboxController)
            {
                infoXBOXL.SetActive(true);
                infoPLAYL.SetActive(false);
                infoSWITCHL.SetActive(false);
                infoXBOXR.SetActive(true);
                infoPLAYR.SetActive(false);
                infoSWITCHR.SetActive(false);

                rotatePC.SetActive(false);
                rotatePLAY.SetActive(false);
                rotateSWITCH.SetActive(false);
                rotateXBOX.SetActive(true);
            }
        }
        else
        {
            // Clearing this lets the next switch to controller mode re-run MuestraPestana and
            // restore focus.
            controlleractivo = false;
            infoXBOXL.SetActive(false);
            infoPLAYL.SetActive(false);
            infoSWITCHL.SetActive(false);
            infoXBOXR.SetActive(false);
            infoPLAYR.SetActive(false);
            infoSWITCHR.SetActive(false);

            rotatePC.SetActive(true);
            rotatePLAY.SetActive(false);
            rotateSWITCH.SetActive(false);
            rotateXBOX.SetActive(false);
        }
    }

    /// <summary>
    /// The newly assigned model takes the saved angle only while the initial menu is running;
    /// elsewhere it keeps its own rotation.
    /// </summary>
    void AjustaRotacionPersonaje()
    {
        //1ª vez en el esditor de personaje
        if(VariablesGlobales.MENUINICIALENMARCHA)
        {
            objetoapersonalizar.transform.eulerAngles = anguloderotacion;
            Debug.Log("rotacion " + anguloderotacion);
        }

    }

    /// <summary>
    /// Each frame runs the one-time first-controller setup, refreshes the prompts, then rotates the
    /// model and steps tabs from values the input callbacks left in VariablesGlobales. The last two
    /// only happen in controller mode.
    /// </summary>
    void Update()
    {
        // Runs once, on the first frame the controller flag is seen. On tab 1, if the gender icon
        // already holds focus, its cursor is shown before MuestraPestana(1) clears and re-sets the
        // selection.
        if (!controlleractivadoprimeravez)
        {
            if (VariablesGlobales.CONTROLLERACTIVADO)
            {
                controlleractivadoprimeravez = true;

                if (pestanaactiva == 1)
                {
                    if (EventSystem.current.currentSelectedGameObject == iconmale)
                    {
                        iconmale.GetComponent<CursorVisibleEnGameobjectSelectedInGame>().MuestraCursorEnGameobjectSelected();
                    }

                    MuestraPestana(1);
                }
            }
        }

        MuestraPestanasLeftandRightController();

        if (VariablesGlobales.CONTROLLERACTIVADO)
        {
            // The rate is 60 degrees per second whatever the trigger depth; a frame of 0.016 s
            // turns about 0.96 degrees. This turn is negative on Y and the brake's is positive, so
            // holding both triggers cancels out.
            if (VariablesGlobales.vehiculoacelerar > 0.0f)
            {
                objetoapersonalizar.transform.Rotate(0.0f, -60 * Time.deltaTime, 0.0f, Space.Self);
                Debug.Log("rota " + VariablesGlobales.vehiculoacelerar);
                // Saved after every step so that a later model swap keeps the current facing.
                anguloderotacion = objetoapersonalizar.transform.eulerAngles;
                Debug.Log("rotacion " + anguloderotacion);
            }

            if (VariablesGlobales.vehiculofrenar > 0.0f)
            {
                objetoapersonalizar.transform.Rotate(0.0f, 60 * Time.deltaTime, 0.0f, Space.Self);
                Debug.Log("rota " + VariablesGlobales.vehiculofrenar);
                anguloderotacion = objetoapersonalizar.transform.eulerAngles;
                Debug.Log("rotacion " + anguloderotacion);
            }

            // The value is cleared before switching so a press is consumed once. If the name field
            // blocks the move, the press is still spent.
            if (VariablesGlobales.m_ScrollWheel > 0.0f)
            {
                VariablesGlobales.m_ScrollWheel = 0;
                SelectPestanaRight();
            }

            if (VariablesGlobales.m_ScrollWheel < 0.0f)
            {
                VariablesGlobales.m_ScrollWheel = 0;
                SelectPestanaLeft();
            }
        }

    }

    /// <summary>
    /// Sets an absolute yaw with X and Z at 0. The value is read back from eulerAngles, so the
    /// stored angle is Unity's 0..360 form: an angle of -90 is stored as 270.
    /// </summary>
    public void RotaPersonaje(float angle)
    {
        objetoapersonalizar.transform.eulerAngles = new Vector3(0, angle, 0);
        anguloderotacion = objetoapersonalizar.transform.eulerAngles;
        Debug.Log("rotacion " + anguloderotacion);
    }

    /// <summary>
    /// Checks the current tab, not the target. Leaving tab 8 with an empty name passes here but is
    /// then refused by MuestraPestana, because the target is not 8. A refusal shakes the field's
    /// scale with DOTween for 0.5 s at strength 0.5 and plays the error sound.
    /// </summary>
    public void SelectPestanaLeft()
    {
        if((pestanaactiva != 8) && (textonombre.text.Length <= 0))
        {
            textonombre.transform.DOShakeScale(0.5f, 0.5f, 10, 90, true);
            commonManager.PlayFXError();
        }
        else
        {
            MuestraPestana(pestanaactiva - 1);
        }
    }

    /// <summary>
    /// Same checks as SelectPestanaLeft. From tab 9, the request for 10 is clamped back to 9 by
    /// MuestraPestana, so the tab stays where it is.
    /// </summary>
    public void SelectPestanaRight()
    {
        if ((pestanaactiva != 8) && (textonombre.text.Length <= 0))
        {
            textonombre.transform.DOShakeScale(0.5f, 0.5f, 10, 90, true);
            commonManager.PlayFXError();
        }
        else
        {
            MuestraPestana(pestanaactiva + 1);
        }
    }

    // Use this for initialization
    public void Awake()
    {
        // Awake runs before Start, so commonManager exists for the first MuestraPestana call;
        // harvestDaysGeneralManager is only looked up later, in Start.
        VariablesGlobales.EDITORPERSONAJEMANAGER = gameObject;

        commonManager = FindObjectOfType<CommonManager>();

        // Shows the tab set in the Inspector. If the name field is still empty at this point, the
        // guard in MuestraPestana refuses and shakes the field instead.
        MuestraPestana(pestanaactiva);
    }

    /// <summary>
    /// Resets all nine buttons and panels. MuestraPestana relies on this to leave exactly one panel
    /// active after a change.
    /// </summary>
    void Ocultapestanas()
    {
        //Desactivar color de fondo de las pestañas
        Bpestana1.GetComponent<Image>().color = Color.white;
        Bpestana2.GetComponent<Image>().color = Color.white;
        Bpestana3.GetComponent<Image>().color = Color.white;
        Bpestana4.GetComponent<Image>().color = Color.white;
        Bpestana5.GetComponent<Image>().color = Color.white;
        Bpestana6.GetComponent<Image>().color = Color.white; 
        Bpestana7.GetComponent<Image>().color = Color.white;
        Bpestana8.GetComponent<Image>().color = Color.white;
        Bpestana9.GetComponent<Image>().color = Color.white;


        pestana1.SetActive(false);
        pestana2.SetActive(false);
        pestana3.SetActive(false);
        pestana4.SetActive(false);
        pestana5.SetActive(false);
        pestana6.SetActive(false);
        pestana7.SetActive(false);
        pestana8.SetActive(false);
        pestana9.SetActive(false);
    }


    /// <summary>
    /// Single entry point for tab changes. Unless the target is 8, an empty name field refuses the
    /// change: the field shakes, the error sound plays, and pestanaactiva is unchanged. Otherwise
    /// the target is clamped to 1..9, so 0 becomes 1 and 10 becomes 9. All tabs are then hidden,
    /// and the chosen panel and its gender-specific content are shown. Its button is coloured and,
    /// in controller mode, focus moves to its first control.
    /// </summary>
    public void MuestraPestana(int numero)
    {
        Color newcolor;

        if ((numero != 8) && (textonombre.text.Length <= 0))
        {
            textonombre.transform.DOShakeScale(0.5f, 0.5f, 10, 90, true);
            commonManager.PlayFXError();
        }
        else
        {
            if (numero < 1)
            {
                numero = 1;
            }

            if (numero > 9)
            {
                numero = 9;
            }

            // Assigned only after clamping, so this method never moves pestanaactiva outside 1..9.
            pestanaactiva = numero;

            Debug.Log("cambia a pestaña " + pestanaactiva);

            //PC
            if((EventSystem.current != null) && (VariablesGlobales.CONTROLLERACTIVADO))
            {
                // Clearing first means the later SetSelectedGameObject is not skipped when the
                // same object was already selected.
                EventSystem.current.SetSelectedGameObject(null);
            }                

            Ocultapestanas();

            // After clamping, exactly one case runs, so one panel, one pestanaactual and one
            // button colour are set.
            switch (pestanaactiva)
            {
                case 1:
                    pestana1.SetActive(true);
                    pestanaactual = pestana1;

                    //PC
                    if ((EventSystem.current != null) && (VariablesGlobales.CONTROLLERACTIVADO))
                    {
                        EventSystem.current.SetSelectedGameObject(selectedpestana1);
                    }

                    // TryParseHtmlString returns false on a malformed string, which would leave
                    // the button white. The same literal is used for every tab.
                    if (ColorUtility.TryParseHtmlString("#5CB85C", out newcolor))
                    {
                        Bpestana1.GetComponent<Image>().color = newcolor;
                    }

                    break;
                case 2:
                    pestana2.SetActive(true);
                    pestanaactual = pestana2;

                    // Only the content matching the current model is active, and focus goes to the
                    // matching a or b object. The same pattern repeats for tabs 3 to 7.
                    if (objetoapersonalizaresChico)
                    {
                        ContenidoPestanaPelosMale.SetActive(true);
                        ContenidoPestanaPelosFemale.SetActive(false);

                        //PC
                        if ((EventSystem.current != null) && (VariablesGlobales.CONTROLLERACTIVADO))
                        {
                            EventSystem.current.SetSelectedGameObject(selectedpestana2a);
                        }
                    }
                    else
                    {
                        ContenidoPestanaPelosMale.SetActive(false);
                        ContenidoPestanaPelosFemale.SetActive(true);

                        //PC
                        if ((EventSystem.current != null) && (VariablesGlobales.CONTROLLERACTIVADO))
                        {
                            EventSystem.current.SetSelectedGameObject(selectedpestana2b);
                        }
                    }

                    if (ColorUtility.TryParseHtmlString("#5CB85C", out newcolor))
                    {
                        Bpestana2.GetComponent<Image>().color = newcolor;
                    }

                    break;
                case 3:
                    pestana3.SetActive(true);
                    pestanaactual = pestana3;

                    if (objetoapersonalizaresChico)
                    {
                        ContenidoPestanaOjosMale.SetActive(true);
                        ContenidoPestanaOjosFemale.SetActive(false);

                        //PC
                        if ((EventSystem.current != null) && (VariablesGlobales.CONTROLLERACTIVADO))
                        {
                            EventSystem.current.SetSelectedGameObject(selectedpestana3a);
                        }
                    }
                    else
                    {
                        ContenidoPestanaOjosMale.SetActive(false);
                        ContenidoPestanaOjosFemale.SetActive(true);

                        //PC
                        if ((EventSystem.current != null) && (VariablesGlobales.CONTROLLERACTIVADO))
                        {
                            EventSystem.current.SetSelectedGameObject(selectedpestana3b);
                        }
                    }

                    if (ColorUtility.TryParseHtmlString("#5CB85C", out newcolor))
                    {
                        Bpestana3.GetComponent<Image>().color = newcolor;
                    }

                    break;
                case 4:
                    pestana4.SetActive(true);
                    pestanaactual = pestana4;

                    if (objetoapersonalizaresChico)
                    {
                        ContenidoPestanaCejasMale.SetActive(true);
                        ContenidoPestanaCejasFemale.SetActive(false);

                        //PC
                        if ((EventSystem.current != null) && (VariablesGlobales.CONTROLLERACTIVADO))
                        {
                            EventSystem.current.SetSelectedGameObject(selectedpestana4a);
                        }
                    }
                    else
                    {
                        ContenidoPestanaCejasMale.SetActive(false);
                        ContenidoPestanaCejasFemale.SetActive(true);

                        //PC
                        if ((EventSystem.current != null) && (VariablesGlobales.CONTROLLERACTIVADO))
                        {
                            EventSystem.current.SetSelectedGameObject(selectedpestana4b);
                        }
                    }

                    if (ColorUtility.TryParseHtmlString("#5CB85C", out newcolor))
                    {
                        Bpestana4.GetComponent<Image>().color = newcolor;
                    }

                    break;
                case 5:
                    pestana5.SetActive(true);
                    pestanaactual = pestana5;

                    if (objetoapersonalizaresChico)
                    {
                        ContenidoPestanaBocasMale.SetActive(true);
                        ContenidoPestanaBocasFemale.SetActive(false);

                        //PC
                        if ((EventSystem.current != null) && (VariablesGlobales.CONTROLLERACTIVADO))
                        {
                            EventSystem.current.SetSelectedGameObject(selectedpestana5a);
                        }
                    }
                    else
                    {
                        ContenidoPestanaBocasMale.SetActive(false);
                        ContenidoPestanaBocasFemale.SetActive(true);

                        //PC
                        if ((EventSystem.current != null) && (VariablesGlobales.CONTROLLERACTIVADO))
                        {
                            EventSystem.current.SetSelectedGameObject(selectedpestana5b);
                        }
                    }

                    if (ColorUtility.TryParseHtmlString("#5CB85C", out newcolor))
                    {
                        Bpestana5.GetComponent<Image>().color = newcolor;
                    }

                    break;
                case 6:
                    pestana6.SetActive(true);
                    pestanaactual = pestana6;

                    if (objetoapersonalizaresChico)
                    {
                        ContenidoPestanaBarbasMale.SetActive(true);
                        ContenidoPestanaBarbasFemale.SetActive(false);

                        //PC
                        if ((EventSystem.current != null) && (VariablesGlobales.CONTROLLERACTIVADO))
                        {
                            EventSystem.current.SetSelectedGameObject(selectedpestana6a);
                        }
                    }
                    else
                    {
                        ContenidoPestanaBarbasMale.SetActive(false);
                        ContenidoPestanaBarbasFemale.SetActive(true);

                        //PC
                        if ((EventSystem.current != null) && (VariablesGlobales.CONTROLLERACTIVADO))
                        {
                            EventSystem.current.SetSelectedGameObject(selectedpestana6b);
                        }
                    }

                    if (ColorUtility.TryParseHtmlString("#5CB85C", out newcolor))
                    {
                        Bpestana6.GetComponent<Image>().color = newcolor;
                    }

                    break;
                // Like tabs 2 to 6, this picks content by gender only when shown. After
                // AsignaGenero the tab has to be shown again before the other gender's panel
                // appears.
                case 7:
                    pestana7.SetActive(true);
                    pestanaactual = pestana7;

                    if (objetoapersonalizaresChico)
                    {
                        ContenidoPestanaColoresMale.SetActive(true);
                        ContenidoPestanaColoresFemale.SetActive(false);

                        //PC
                        if ((EventSystem.current != null) && (VariablesGlobales.CONTROLLERACTIVADO))
                        {
                            EventSystem.current.SetSelectedGameObject(selectedpestana7a);
                        }
                    }
                    else
                    {
                        ContenidoPestanaColoresMale.SetActive(false);
                        ContenidoPestanaColoresFemale.SetActive(true);

                        //PC
                        if ((EventSystem.current != null) && (VariablesGlobales.CONTROLLERACTIVADO))
                        {
                            EventSystem.current.SetSelectedGameObject(selectedpestana7b);
                        }
                    }

                    if (ColorUtility.TryParseHtmlString("#5CB85C", out newcolor))
                    {
                        Bpestana7.GetComponent<Image>().color = newcolor;
                    }

                    break;
                case 8:
                    // Refreshes the pet card before the tab appears. It may replace an empty or
                    // default name with the species default.
                    ActualizaMascota();
                    pestana8.SetActive(true);
                    pestanaactual = pestana8;

                    //PC
                    if ((EventSystem.current != null) && (VariablesGlobales.CONTROLLERACTIVADO))
                    {
                        EventSystem.current.SetSelectedGameObject(selectedpestana8);
                    }

                    if (ColorUtility.TryParseHtmlString("#5CB85C", out newcolor))
                    {
                        Bpestana8.GetComponent<Image>().color = newcolor;
                    }                        

                    break;
                case 9:
                    // The pet name reaches the general manager only when tab 9 is shown. Edits
                    // made afterwards are not copied until tab 9 is shown again.
                    harvestDaysGeneralManager.nombremascota = textonombre.text;
                    pestana9.SetActive(true);
                    pestanaactual = pestana9;

                    //PC
                    if ((EventSystem.current != null) && (VariablesGlobales.CONTROLLERACTIVADO))
                    {
                        EventSystem.current.SetSelectedGameObject(selectedpestana9);
                    }

                    if (ColorUtility.TryParseHtmlString("#5CB85C", out newcolor))
                    {
                        Bpestana9.GetComponent<Image>().color = newcolor;
                    }

                    break;
            }
        }
    }

    // Use this for initialization
    public void Start()
    {
        // The saved angle starts from the male model's facing, whichever model is edited later.
        anguloderotacion = protagonistaChico.transform.eulerAngles;

        // Skipped when the global flag disables character selection, which leaves the materials
        // and visible styles as they were.
        if (!VariablesGlobales.DESACTIVASELECCIONDEPERSONAJE)
        {
            AsignaPersonalizacionporDefecto();
        }

        harvestDaysGeneralManager = FindObjectOfType<HarvestDaysGeneralManager>();

        // Labels are taken from the global TEXT table by fixed index.
        textorandom.text = VariablesGlobales.TEXT[1125];
        textwriteaname.text = VariablesGlobales.TEXT[97];

        // A non-empty default name lets the tab guard pass. It also equals the dog default in
        // ActualizaMascota, so pet 0 keeps it unchanged.
        textonombre.text = "DOG";
    }

    /// <summary>
    /// Points the editor at a model chosen elsewhere. Unlike AsignaGenero, it neither toggles the
    /// two models nor applies default styling.
    /// </summary>
    public void AsignaPersonajeaPersonalizar(GameObject tupersonaje, bool esunchico)
    {
        objetoapersonalizar = tupersonaje;
        objetoapersonalizaresChico = esunchico;

        //1ª vez en el esditor de personaje
        AjustaRotacionPersonaje();
    }

    /// <summary>
    /// Does nothing until objetoapersonalizar is set. The two branches are exclusive, apply fixed
    /// indices, and differ in hair, eyes and clothing setter. Each setter rewrites
    /// PERSONALIZACIONJUGADOR, so the string is final only after the last call.
    /// </summary>
    public void AsignaPersonalizacionporDefecto()
    {
        if (objetoapersonalizar != null)
        {

            if (objetoapersonalizaresChico)
            {
                AsignaEstiloDePelo(15);
                AsignaEstiloDeOjos(0);
                AsignaEstiloDeCejas(10);
                AsignaEstiloDeVelloFacial(18);
                AsignaEstiloDeBoca(10);
                AsignaColorDePiel(0);
                AsignaColorDePelo(11);
                AsignaColorDeOjos(0);
                AsignaColorDeCejas(11);
                AsignaColorDeVelloFacial(11);
                AsignaColorDeRopaMale(0);

                Debug.Log("completada personalizacion por defecto HOMBRE");
            }

            if (!objetoapersonalizaresChico)
            {
                AsignaEstiloDePelo(39);
                AsignaEstiloDeOjos(2);
                AsignaEstiloDeCejas(10);
                AsignaEstiloDeVelloFacial(18);
                AsignaEstiloDeBoca(10);
                AsignaColorDePiel(0);
                AsignaColorDePelo(11);
                AsignaColorDeOjos(0);
                AsignaColorDeCejas(11);
                AsignaColorDeVelloFacial(11);
                AsignaColorDeRopaFemale(0);

                Debug.Log("completada personalizacion por defecto MUJER");
            }
        }
    }

    /// <summary>
    /// Random.Range with ints excludes its upper bound, so Range(0, n) gives 0..n-1. Without either
    /// flag, the last three hair styles and the last clothing entry are left out; with a 44-entry
    /// hair array the range is 0..40.
    /// </summary>
    public void AsignaPersonalizacionAleatoria()
    {
        // Called before the two flags are read below.
        moduloscomunes.CompruebaDLCs();

        if (VariablesGlobales.DLCDSP || VariablesGlobales.EXCLUSIVEOUTFIT)
        {
            AsignaEstiloDePelo(UnityEngine.Random.Range(0, estilosDePelo.Length));
        }
        else
        {
            AsignaEstiloDePelo(UnityEngine.Random.Range(0, estilosDePelo.Length - 3));
        }
        AsignaEstiloDeOjos(UnityEngine.Random.Range(0, estilosDeOjos.Length));
        AsignaEstiloDeCejas(UnityEngine.Random.Range(0, estilosDeCejas.Length));
        AsignaEstiloDeVelloFacial(UnityEngine.Random.Range(0, estilosDeVellosFaciales.Length));
        AsignaEstiloDeBoca(UnityEngine.Random.Range(0, estilosDeBoca.Length));
        AsignaColorDePiel(UnityEngine.Random.Range(0, coloresDePiel.Length));
        AsignaColorDePelo(UnityEngine.Random.Range(0, coloresDePelo.Length));
        AsignaColorDeOjos(UnityEngine.Random.Range(0, coloresDeOjos.Length));
        AsignaColorDeCejas(UnityEngine.Random.Range(0, coloresDeCejas.Length));
        AsignaColorDeVelloFacial(UnityEngine.Random.Range(0, coloresDeVelloFacial.Length));

        // On the female model, facial hair is forced to index 18, the same value the defaults use,
        // overwriting the random pick above.
        if (!objetoapersonalizaresChico)
        {
            AsignaEstiloDeVelloFacial(18);

            if (VariablesGlobales.DLCDSP || VariablesGlobales.EXCLUSIVEOUTFIT)
            {
                AsignaColorDeRopaFemale(UnityEngine.Random.Range(0, coloresDeRopaFemale.Length));
            }
            else
            {
                AsignaColorDeRopaFemale(UnityEngine.Random.Range(0, coloresDeRopaFemale.Length - 1));
            }
        }
        else
        {
            if (VariablesGlobales.DLCDSP || VariablesGlobales.EXCLUSIVEOUTFIT)
            {
                // Male clothing draws from the texture array and female from the colour array,
                // matching what each setter indexes.
                AsignaColorDeRopaMale(UnityEngine.Random.Range(0, texturasDeRopaMale.Length));
            }
            else
            {
                AsignaColorDeRopaMale(UnityEngine.Random.Range(0, texturasDeRopaMale.Length - 1));
            }
        }
        Debug.Log("completada personalizacion aleatoria - CHICO: " + objetoapersonalizaresChico);
    }

    /// <summary>
    /// Rebuilds the model from the saved string. All fields are parsed into the id fields first,
    /// because every setter call below rewrites PERSONALIZACIONJUGADOR from those fields; parsing
    /// between calls would read an already rebuilt string. Each field is two characters: for
    /// "000315..." idGenero is 0, idColorDePiel 3 and idEstiloDePelo 15. int.Parse throws on
    /// non-digit text, and Substring throws if the string has fewer than 20 characters.
    /// </summary>
    public void AsignaPersonalizacion()
    {
        if (objetoapersonalizar != null)
        {

            idGenero = int.Parse(VariablesGlobales.PERSONALIZACIONJUGADOR.Substring(0, 2));
            idColorDePiel = int.Parse(VariablesGlobales.PERSONALIZACIONJUGADOR.Substring(2, 2));
            idEstiloDePelo = int.Parse(VariablesGlobales.PERSONALIZACIONJUGADOR.Substring(4, 2));
            idColorDePelo = int.Parse(VariablesGlobales.PERSONALIZACIONJUGADOR.Substring(6, 2));
            idEstiloDeCejas = int.Parse(VariablesGlobales.PERSONALIZACIONJUGADOR.Substring(8, 2));
            idColorDeCejas = int.Parse(VariablesGlobales.PERSONALIZACIONJUGADOR.Substring(10, 2));
            idEstiloDeOjos = int.Parse(VariablesGlobales.PERSONALIZACIONJUGADOR.Substring(12, 2));
            idColorDeOjos = int.Parse(VariablesGlobales.PERSONALIZACIONJUGADOR.Substring(14, 2));
            idEstiloDeVelloFacial = int.Parse(VariablesGlobales.PERSONALIZACIONJUGADOR.Substring(16, 2));
            idColorDeVelloFacial = int.Parse(VariablesGlobales.PERSONALIZACIONJUGADOR.Substring(18, 2));
            // A string of 20 or 21 characters has no mouth field, and one under 24 has no clothing
            // field; missing values fall back to 0. The string rebuilt by the setters always has
            // 24 characters.
            if (VariablesGlobales.PERSONALIZACIONJUGADOR.Length > 21)
            {
                idEstiloDeBoca = int.Parse(VariablesGlobales.PERSONALIZACIONJUGADOR.Substring(20, 2));
            }
            else
            {
                idEstiloDeBoca = 0;
            }
            if (VariablesGlobales.PERSONALIZACIONJUGADOR.Length > 23)
            {
                idColorDeRopa = int.Parse(VariablesGlobales.PERSONALIZACIONJUGADOR.Substring(22, 2));
            }
            else
            {
                idColorDeRopa = 0;
            }

            AsignaColorDePiel(idColorDePiel);
            AsignaEstiloDePelo(idEstiloDePelo);
            AsignaColorDePelo(idColorDePelo);
            AsignaEstiloDeCejas(idEstiloDeCejas);
            AsignaColorDeCejas(idColorDeCejas);
            AsignaEstiloDeOjos(idEstiloDeOjos);
            AsignaColorDeOjos(idColorDeOjos);
            AsignaEstiloDeVelloFacial(idEstiloDeVelloFacial);
            AsignaColorDeVelloFacial(idColorDeVelloFacial);
            AsignaEstiloDeBoca(idEstiloDeBoca);

            // idGenero is only stored; the clothing setter is chosen by
            // objetoapersonalizaresChico.
            if (!objetoapersonalizaresChico)
            {
                AsignaColorDeRopaFemale(idColorDeRopa);
            }
            else
            {
                AsignaColorDeRopaMale(idColorDeRopa);
            }

            Debug.Log("asigna personalizacion a " + objetoapersonalizar + " " + VariablesGlobales.PERSONALIZACIONJUGADOR);
        }
    }

    /// <summary>
    /// Hides or shows by toggling Renderer.enabled rather than SetActive, so the objects stay
    /// active and are still found by GetComponentsInChildren. That call covers the object itself as
    /// well as its descendants.
    /// </summary>
    public void SetActiveRenderer(GameObject objeto, bool activa)
    {
        if (objeto.GetComponent<Renderer>() != null)
        {
            objeto.GetComponent<Renderer>().enabled = activa;
        }

        Renderer[] renderers = objeto.GetComponentsInChildren<Renderer>();

        foreach (Renderer rend in renderers)
        {
            rend.enabled = activa;
        }
    }

    /// <summary>
    /// Only 0 and 1 are handled. Any other id is stored but leaves the active model unchanged,
    /// while the saved angle and default styling still go to whichever model is current.
    /// </summary>
    public void AsignaGenero(int id)
    {
        idGenero = id;

        //CHICO
        if (id == 0)
        {
            protagonistaChico.SetActive(true);
            protagonistaChica.SetActive(false);

            objetoapersonalizar = protagonistaChico;
            objetoapersonalizaresChico = true;

            // Both flags are written together so they stay opposite.
            harvestDaysGeneralManager.isChico = true;
            harvestDaysGeneralManager.isChica = false;
        }

        //CHICA
        if (id == 1)
        {
            protagonistaChico.SetActive(false);
            protagonistaChica.SetActive(true);

            objetoapersonalizar = protagonistaChica;
            objetoapersonalizaresChico = false;

            harvestDaysGeneralManager.isChico = false;
            harvestDaysGeneralManager.isChica = true;
        }

        // Gives the new model the saved facing, then resets its styles to the defaults for its
        // gender.
        AjustaRotacionPersonaje();
        AsignaPersonalizacionporDefecto();
    }

     /// <summary>
     /// Pattern shared by every colour setter: store the id, tint the shared material's _Color from
     /// the table, then rebuild the saved string.
     /// </summary>
     public void AsignaColorDePiel(int id)
    {
        idColorDePiel = id;
        colorDePiel.SetColor("_Color", coloresDePiel[idColorDePiel]);

        ActualizaVariablesAspectoPersonaje();
    }

    /// <summary>
    /// Index 8 requires one of the two global flags. Without them, the error sound plays and
    /// neither the material nor the saved string changes. idColorDeRopa still holds 8, because it
    /// is assigned before the check.
    /// </summary>
    public void AsignaColorDeRopaMale(int id)
    {

        idColorDeRopa = id;

        if (id == 8)
        {
            moduloscomunes.CompruebaDLCs();

            if (VariablesGlobales.DLCDSP || VariablesGlobales.EXCLUSIVEOUTFIT)
            {
                colorDeRopaMale.SetTexture("_MainTex", texturasDeRopaMale[idColorDeRopa]);
                
                ActualizaVariablesAspectoPersonaje();

                Debug.Log("DLC detectado en color de ropa");
            }
            else
            {
                Debug.Log("DLC no detectado en color de ropa");
                moduloscomunes.PlaySoundFailed();
            }
        }
        else
        {
            colorDeRopaMale.SetTexture("_MainTex", texturasDeRopaMale[idColorDeRopa]);

            ActualizaVariablesAspectoPersonaje();
        }
    }

    /// <summary>
    /// Same gate as the male version, acting on a colour rather than a texture.
    /// </summary>
    public void AsignaColorDeRopaFemale(int id)
    {
        idColorDeRopa = id;

        if (id == 8)
        {
            moduloscomunes.CompruebaDLCs();

            if (VariablesGlobales.DLCDSP || VariablesGlobales.EXCLUSIVEOUTFIT)
            {
                colorDeRopaFemale.SetColor("_Color", coloresDeRopaFemale[idColorDeRopa]);

                ActualizaVariablesAspectoPersonaje();

                Debug.Log("DLC detectado en color de ropa");
            }
            else
            {
                Debug.Log("DLC no detectado en color de ropa");
                moduloscomunes.PlaySoundFailed();
            }
        }
        else
        {
            colorDeRopaFemale.SetColor("_Color", coloresDeRopaFemale[idColorDeRopa]);

            ActualizaVariablesAspectoPersonaje();
        }
    }

    /// <summary>
    /// Hair indices 42 and 43 require one of the two flags. On refusal the method returns before
    /// storing the id, so the previous style and the saved string stay as they were.
    /// </summary>
    public void AsignaEstiloDePelo(int id)
    {
        if((id == 42) || (id == 43))
        {
            moduloscomunes.CompruebaDLCs();

            if (!VariablesGlobales.DLCDSP && !VariablesGlobales.EXCLUSIVEOUTFIT)
            {
                Debug.Log("DLC no detectado en tipo de pelo");
                moduloscomunes.PlaySoundFailed();
                return;
            }
        }


        idEstiloDePelo = id;

        int contador = 0;

        // For each reference style, finds the first active descendant of the model with the same
        // name and hides it. It shows that descendant again only when its array position equals
        // id. contador advances even when no match is found, so positions stay tied to array
        // order. For id 2, only the third entry's match stays visible; an id with no match leaves
        // every style hidden.
        foreach (GameObject estiloDePelo in estilosDePelo)
        {
            GameObject objetoapersonalizarEstiloDePelo = objetoapersonalizar.GetComponentsInChildren<Transform>()
                .FirstOrDefault(c => c.gameObject.name == estiloDePelo.name)?.gameObject;
            if (objetoapersonalizarEstiloDePelo != null)
            {
                SetActiveRenderer(objetoapersonalizarEstiloDePelo, false);
                if (contador == id)
                {
                    SetActiveRenderer(objetoapersonalizarEstiloDePelo, true);

                    Debug.Log("activa id1 " + contador + " " + objetoapersonalizarEstiloDePelo.name);
                }
            }
            contador++;
        }

        Debug.Log("AsignaEstiloDePelo:" + idEstiloDePelo);

        ActualizaVariablesAspectoPersonaje();
    }

    /// <summary>
    /// Same name-matching loop as AsignaEstiloDePelo, with no gated indices.
    /// </summary>
    public void AsignaEstiloDeBoca(int id)
    {
        idEstiloDeBoca = id;

        int contador = 0;

        foreach (GameObject estiloDeBoca in estilosDeBoca)
        {
            GameObject objetoapersonalizarEstiloDeBoca = objetoapersonalizar.GetComponentsInChildren<Transform>()
                .FirstOrDefault(c => c.gameObject.name == estiloDeBoca.name)?.gameObject;
            if (objetoapersonalizarEstiloDeBoca != null)
            {
                SetActiveRenderer(objetoapersonalizarEstiloDeBoca, false);
                if (contador == id)
                {
                    SetActiveRenderer(objetoapersonalizarEstiloDeBoca, true);
                }
            }
            contador++;
        }

        Debug.Log("AsignaEstiloDeBoca:" + idEstiloDeBoca);

        ActualizaVariablesAspectoPersonaje();
    }

    /// <summary>
    /// Throws if id is outside coloresDePelo. Callers pass default, random or parsed indices.
    /// </summary>
    public void AsignaColorDePelo(int id)
    {
        idColorDePelo = id;

        colorDePelo.SetColor("_Color", coloresDePelo[idColorDePelo]);

        Debug.Log("AsignaColorDePelo:" + idColorDePelo);

        ActualizaVariablesAspectoPersonaje();
    }

    /// <summary>
    /// Same loop over estilosDeOjos. GetComponentsInChildren skips inactive objects by default, so
    /// a style under an inactive parent is never matched.
    /// </summary>
    public void AsignaEstiloDeOjos(int id)
    {
        idEstiloDeOjos = id;

        int contador = 0;

        foreach (GameObject estiloDeOjo in estilosDeOjos)
        {
            GameObject objetoapersonalizarEstiloDeOjo = objetoapersonalizar.GetComponentsInChildren<Transform>()
                .FirstOrDefault(c => c.gameObject.name == estiloDeOjo.name)?.gameObject;
            if (objetoapersonalizarEstiloDeOjo != null)
            {
                SetActiveRenderer(objetoapersonalizarEstiloDeOjo, false);
                if (contador == id)
                {
                    SetActiveRenderer(objetoapersonalizarEstiloDeOjo, true);
                }
            }
            contador++;
        }

        ActualizaVariablesAspectoPersonaje();
    }
    
    public void AsignaColorDeOjos(int id)
    {
        idColorDeOjos = id;

        colorDeOjos.SetColor("_Color", coloresDeOjos[idColorDeOjos]);

        ActualizaVariablesAspectoPersonaje();
    }

    /// <summary>
    /// Same pattern for eyebrows; unmatched names are skipped but still count toward the position.
    /// </summary>
    public void AsignaEstiloDeCejas(int id)
    {
        idEstiloDeCejas = id;

        int contador = 0;

        foreach (GameObject estiloDeCeja in estilosDeCejas)
        {
            GameObject objetoapersonalizarEstiloDeCeja = objetoapersonalizar.GetComponentsInChildren<Transform>()
                .FirstOrDefault(c => c.gameObject.name == estiloDeCeja.name)?.gameObject;
            if (objetoapersonalizarEstiloDeCeja != null)
            {
                SetActiveRenderer(objetoapersonalizarEstiloDeCeja, false);
                if (contador == id)
                {
                    SetActiveRenderer(objetoapersonalizarEstiloDeCeja, true);
                }
            }
            contador++;
        }

        ActualizaVariablesAspectoPersonaje();
    }

    public void AsignaColorDeCejas(int id)
    {
        idColorDeCejas = id;

        colorDeCejas.SetColor("_Color", coloresDeCejas[idColorDeCejas]);

        ActualizaVariablesAspectoPersonaje();
    }

    /// <summary>
    /// Same pattern. The female model also runs it, with index 18 from the defaults and from the
    /// random path.
    /// </summary>
    public void AsignaEstiloDeVelloFacial(int id)
    {
        idEstiloDeVelloFacial = id;

        int contador = 0;

        foreach (GameObject estiloDeVelloFacial in estilosDeVellosFaciales)
        {
            GameObject objetoapersonalizarEstiloDeVelloFacial = objetoapersonalizar.GetComponentsInChildren<Transform>()
                .FirstOrDefault(c => c.gameObject.name == estiloDeVelloFacial.name)?.gameObject;
            if (objetoapersonalizarEstiloDeVelloFacial != null)
            {
                SetActiveRenderer(objetoapersonalizarEstiloDeVelloFacial, false);
                if (contador == id)
                {
                    SetActiveRenderer(objetoapersonalizarEstiloDeVelloFacial, true);
                }
            }
            contador++;
        }

        ActualizaVariablesAspectoPersonaje();
    }

    /// <summary>
    /// Same store, tint and rebuild steps as the other colour setters.
    /// </summary>
    public void AsignaColorDeVelloFacial(int id)
    {
        idColorDeVelloFacial = id;

        colorDeVelloFacial.SetColor("_Color", coloresDeVelloFacial[idColorDeVelloFacial]);

        ActualizaVariablesAspectoPersonaje();
    }

    public void AsignaNombre()
    {
    }

    /// <summary>
    /// Packs the twelve ids in the order AsignaPersonalizacion reads them. With genero 0, piel 3,
    /// pelo 15, color de pelo 11 and the rest 0, the string begins "00031511" and is 24 characters
    /// long. The global value is replaced on every setter call.
    /// </summary>
    public void ActualizaVariablesAspectoPersonaje()
    {
        string tmpPersonalizacionDelJugador = "";

        tmpPersonalizacionDelJugador = Devuelve2Digitos(idGenero) + Devuelve2Digitos(idColorDePiel) + Devuelve2Digitos(idEstiloDePelo) + Devuelve2Digitos(idColorDePelo) +
            Devuelve2Digitos(idEstiloDeCejas) + Devuelve2Digitos(idColorDeCejas) + Devuelve2Digitos(idEstiloDeOjos) + Devuelve2Digitos(idColorDeOjos) +
            Devuelve2Digitos(idEstiloDeVelloFacial) + Devuelve2Digitos(idColorDeVelloFacial) + Devuelve2Digitos(idEstiloDeBoca) + Devuelve2Digitos(idColorDeRopa);

        VariablesGlobales.PERSONALIZACIONJUGADOR = tmpPersonalizacionDelJugador;

        Debug.Log("actualizada variable de personalizacion de jugador: " + VariablesGlobales.PERSONALIZACIONJUGADOR);
    }

    /// <summary>
    /// Zero-pads values under 10, so 7 becomes "07" and 12 stays "12". A value of 100 or more gives
    /// three characters and would shift every later field.
    /// </summary>
    string Devuelve2Digitos(int cadena)
    {
        if (cadena < 10)
        {
            return ("0" + cadena.ToString());
        }
        else
        {
            return (cadena.ToString());
        }
    }

    /// <summary>
    /// Steps forward through the 27 pets, wrapping 26 to 0, then refreshes the card.
    /// </summary>
    public void IdMascotaMas()
    {
        idmascota++;

        if(idmascota > 26)
        {
            idmascota = 0;
        }

        ActualizaMascota();
    }

    /// <summary>
    /// Steps back, wrapping 0 to 26, then refreshes the card.
    /// </summary>
    public void IdMascotaMenos()
    {
        idmascota--;

        if (idmascota < 0)
        {
            idmascota = 26;
        }

        ActualizaMascota();
    }

    /// <summary>
    /// Each case shows breed text from TEXT, loads a sprite from Resources by name, and sends the
    /// breed code to the general manager with the other species set to -1. The name is replaced
    /// with the species default only when it is empty or equals the other species' default, so a
    /// typed name survives browsing. Ids outside 0..26 match no case and change nothing.
    /// </summary>
    public void ActualizaMascota()
    {
        switch (idmascota)
        {
            case 0:

                // The swap to "DOG" writes the input field, its displayed text and the global pet
                // name together, so all three agree.
                if (textonombre.text == "" || textonombre.text == "CAT")
                {
                    textonombre.text = "DOG";
                    MascotainputText.text = "DOG";
                    VariablesGlobales.NOMBREMASCOTA = "DOG";
                }

                textoraza.text = VariablesGlobales.TEXT[2916];
                textocaracter.text = VariablesGlobales.TEXT[2917];
                // Resources.Load returns null when no sprite of that name exists under a Resources
                // folder, which leaves the Image with no sprite.
                imagen.sprite = Resources.Load<Sprite>("Labrador retriever");
                // tipoperro keeps its last value when a cat is picked later; only the general
                // manager's adoptasperro is set to -1.
                tipoperro = 1;
                harvestDaysGeneralManager.adoptasperro = tipoperro;
                harvestDaysGeneralManager.adoptasgato = -1;

                break;

            case 1:

                // Cat cases mirror the dog ones: "CAT" replaces an empty name or "DOG".
                if (textonombre.text == "" || textonombre.text == "DOG")
                {
                    textonombre.text = "CAT";
                    MascotainputText.text = "CAT";
                    VariablesGlobales.NOMBREMASCOTA = "CAT";
                }

                textoraza.text = VariablesGlobales.TEXT[2938];
                textocaracter.text = VariablesGlobales.TEXT[2939];
                imagen.sprite = Resources.Load<Sprite>("Bombay cat");
                tipogato = 1;
                harvestDaysGeneralManager.adoptasperro = -1;
                harvestDaysGeneralManager.adoptasgato = tipogato;

                break;

            case 2:

                if (textonombre.text == "" || textonombre.text == "CAT")
                {
                    textonombre.text = "DOG";
                    MascotainputText.text = "DOG";
                    VariablesGlobales.NOMBREMASCOTA = "DOG";
                }

                textoraza.text = VariablesGlobales.TEXT[2922];
                textocaracter.text = VariablesGlobales.TEXT[2923];
                imagen.sprite = Resources.Load<Sprite>("Cardigan Welsh Corgi");
                tipoperro = 7;
                harvestDaysGeneralManager.adoptasperro = tipoperro;
                harvestDaysGeneralManager.adoptasgato = -1;

                break;

            case 3:

                if (textonombre.text == "" || textonombre.text == "DOG")
                {
                    textonombre.text = "CAT";
                    MascotainputText.text = "CAT";
                    VariablesGlobales.NOMBREMASCOTA = "CAT";
                }

                textoraza.text = VariablesGlobales.TEXT[2940];
                textocaracter.text = VariablesGlobales.TEXT[2941];
                imagen.sprite = Resources.Load<Sprite>("American wirehair");
                tipogato = 2;
                harvestDaysGeneralManager.adoptasperro = -1;
                harvestDaysGeneralManager.adoptasgato = tipogato;

                break;

            case 4:

                if (textonombre.text == "" || textonombre.text == "CAT")
                {
                    textonombre.text = "DOG";
                    MascotainputText.text = "DOG";
                    VariablesGlobales.NOMBREMASCOTA = "DOG";
                }

                textoraza.text = VariablesGlobales.TEXT[2924];
                textocaracter.text = VariablesGlobales.TEXT[2925];
                imagen.sprite = Resources.Load<Sprite>("Jack rusell terrier");
                tipoperro = 2;
                harvestDaysGeneralManager.adoptasperro = tipoperro;
                harvestDaysGeneralManager.adoptasgato = -1;

                break;

            case 5:

                if (textonombre.text == "" || textonombre.text == "DOG")
                {
                    textonombre.text = "CAT";
                    MascotainputText.text = "CAT";
                    VariablesGlobales.NOMBREMASCOTA = "CAT";
                }

                textoraza.text = VariablesGlobales.TEXT[2936];
                textocaracter.text = VariablesGlobales.TEXT[2937];
                imagen.sprite = Resources.Load<Sprite>("Persian cat");
                tipogato = 6;
                harvestDaysGeneralManager.adoptasperro = -1;
                harvestDaysGeneralManager.adoptasgato = tipogato;

                break;

            case 6:

                if (textonombre.text == "" || textonombre.text == "CAT")
                {
                    textonombre.text = "DOG";
                    MascotainputText.text = "DOG";
                    VariablesGlobales.NOMBREMASCOTA = "DOG";
                }

                textoraza.text = VariablesGlobales.TEXT[2926];
                textocaracter.text = VariablesGlobales.TEXT[2927];
                imagen.sprite = Resources.Load<Sprite>("Doberman");
                tipoperro = 5;
                harvestDaysGeneralManager.adoptasperro = tipoperro;
                harvestDaysGeneralManager.adoptasgato = -1;

                break;

            case 7:

                if (textonombre.text == "" || textonombre.text == "DOG")
                {
                    textonombre.text = "CAT";
                    MascotainputText.text = "CAT";
                    VariablesGlobales.NOMBREMASCOTA = "CAT";
                }

                textoraza.text = VariablesGlobales.TEXT[2934];
                textocaracter.text = VariablesGlobales.TEXT[2935];
                imagen.sprite = Resources.Load<Sprite>("Maine Coon");
                tipogato = 5;
                harvestDaysGeneralManager.adoptasperro = -1;
                harvestDaysGeneralManager.adoptasgato = tipogato;

                break;

            case 8:

                if (textonombre.text == "" || textonombre.text == "CAT")
                {
                    textonombre.text = "DOG";
                    MascotainputText.text = "DOG";
                    VariablesGlobales.NOMBREMASCOTA = "DOG";
                }

                textoraza.text = VariablesGlobales.TEXT[2920];
                textocaracter.text = VariablesGlobales.TEXT[2921];
                imagen.sprite = Resources.Load<Sprite>("Akita inu");
                tipoperro = 6;
                harvestDaysGeneralManager.adoptasperro = tipoperro;
                harvestDaysGeneralManager.adoptasgato = -1;

                break;

            case 9:

                if (textonombre.text == "" || textonombre.text == "DOG")
                {
                    textonombre.text = "CAT";
                    MascotainputText.text = "CAT";
                    VariablesGlobales.NOMBREMASCOTA = "CAT";
                }

                textoraza.text = VariablesGlobales.TEXT[2932];
                textocaracter.text = VariablesGlobales.TEXT[2933];
                imagen.sprite = Resources.Load<Sprite>("British Shorthair");
                tipogato = 4;
                harvestDaysGeneralManager.adoptasperro = -1;
                harvestDaysGeneralManager.adoptasgato = tipogato;

                break;

            case 10:

                if (textonombre.text == "" || textonombre.text == "CAT")
                {
                    textonombre.text = "DOG";
                    MascotainputText.text = "DOG";
                    VariablesGlobales.NOMBREMASCOTA = "DOG";
                }

                textoraza.text = VariablesGlobales.TEXT[2918];
                textocaracter.text = VariablesGlobales.TEXT[2919];
                imagen.sprite = Resources.Load<Sprite>("Siberian Husky");
                tipoperro = 4;
                harvestDaysGeneralManager.adoptasperro = tipoperro;
                harvestDaysGeneralManager.adoptasgato = -1;

                break;

            case 11:

                if (textonombre.text == "" || textonombre.text == "DOG")
                {
                    textonombre.text = "CAT";
                    MascotainputText.text = "CAT";
                    VariablesGlobales.NOMBREMASCOTA = "CAT";
                }

                textoraza.text = VariablesGlobales.TEXT[2930];
                textocaracter.text = VariablesGlobales.TEXT[2931];
                imagen.sprite = Resources.Load<Sprite>("Sphynx");
                tipogato = 7;
                harvestDaysGeneralManager.adoptasperro = -1;
                harvestDaysGeneralManager.adoptasgato = tipogato;

                break;

            case 12:

                if (textonombre.text == "" || textonombre.text == "CAT")
                {
                    textonombre.text = "DOG";
                    MascotainputText.text = "DOG";
                    VariablesGlobales.NOMBREMASCOTA = "DOG";
                }

                textoraza.text = VariablesGlobales.TEXT[2914];
                textocaracter.text = VariablesGlobales.TEXT[2915];
                imagen.sprite = Resources.Load<Sprite>("German Shepherd");
                tipoperro = 3;
                harvestDaysGeneralManager.adoptasperro = tipoperro;
                harvestDaysGeneralManager.adoptasgato = -1;

                break;

            case 13:

                if (textonombre.text == "" || textonombre.text == "DOG")
                {
                    textonombre.text = "CAT";
                    MascotainputText.text = "CAT";
                    VariablesGlobales.NOMBREMASCOTA = "CAT";
                }

                textoraza.text = VariablesGlobales.TEXT[2928];
                textocaracter.text = VariablesGlobales.TEXT[2929];
                imagen.sprite = Resources.Load<Sprite>("Siamese");
                tipogato = 3;
                harvestDaysGeneralManager.adoptasperro = -1;
                harvestDaysGeneralManager.adoptasgato = tipogato;

                break;

            case 14:

                if (textonombre.text == "" || textonombre.text == "CAT")
                {
                    textonombre.text = "DOG";
                    MascotainputText.text = "DOG";
                    VariablesGlobales.NOMBREMASCOTA = "DOG";
                }

                // Reuses the breed texts of case 0 with another sprite and breed code 8. Cases 15
                // to 17 reuse texts in the same way.
                textoraza.text = VariablesGlobales.TEXT[2916];
                textocaracter.text = VariablesGlobales.TEXT[2917];
                imagen.sprite = Resources.Load<Sprite>("Labrador black");
                tipoperro = 8;
                harvestDaysGeneralManager.adoptasperro = tipoperro;
                harvestDaysGeneralManager.adoptasgato = -1;

                break;

            case 15:

                if (textonombre.text == "" || textonombre.text == "CAT")
                {
                    textonombre.text = "DOG";
                    MascotainputText.text = "DOG";
                    VariablesGlobales.NOMBREMASCOTA = "DOG";
                }

                textoraza.text = VariablesGlobales.TEXT[2916];
                textocaracter.text = VariablesGlobales.TEXT[2917];
                imagen.sprite = Resources.Load<Sprite>("Labrador brown");
                tipoperro = 9;
                harvestDaysGeneralManager.adoptasperro = tipoperro;
                harvestDaysGeneralManager.adoptasgato = -1;

                break;

            case 16:

                if (textonombre.text == "" || textonombre.text == "CAT")
                {
                    textonombre.text = "DOG";
                    MascotainputText.text = "DOG";
                    VariablesGlobales.NOMBREMASCOTA = "DOG";
                }

                textoraza.text = VariablesGlobales.TEXT[2922];
                textocaracter.text = VariablesGlobales.TEXT[2923];
                imagen.sprite = Resources.Load<Sprite>("Corgi black");
                tipoperro = 10;
                harvestDaysGeneralManager.adoptasperro = tipoperro;
                harvestDaysGeneralManager.adoptasgato = -1;

                break;

            case 17:

                if (textonombre.text == "" || textonombre.text == "CAT")
                {
                    textonombre.text = "DOG";
                    MascotainputText.text = "DOG";
                    VariablesGlobales.NOMBREMASCOTA = "DOG";
                }

                textoraza.text = VariablesGlobales.TEXT[2922];
                textocaracter.text = VariablesGlobales.TEXT[2923];
                imagen.sprite = Resources.Load<Sprite>("Corgi brown");
                tipoperro = 11;
                harvestDaysGeneralManager.adoptasperro = tipoperro;
                harvestDaysGeneralManager.adoptasgato = -1;

                break;

            case 18:

                if (textonombre.text == "" || textonombre.text == "DOG")
                {
                    textonombre.text = "CAT";
                    MascotainputText.text = "CAT";
                    VariablesGlobales.NOMBREMASCOTA = "CAT";
                }

                textoraza.text = VariablesGlobales.TEXT[2940];
                textocaracter.text = VariablesGlobales.TEXT[2941];
                // Shares its texts with case 3 and differs in sprite and tipogato.
                imagen.sprite = Resources.Load<Sprite>("American_Wirehair_Grey");
                tipogato = 8;
                harvestDaysGeneralManager.adoptasperro = -1;
                harvestDaysGeneralManager.adoptasgato = tipogato;

                break;

            case 19:

                if (textonombre.text == "" || textonombre.text == "CAT")
                {
                    textonombre.text = "DOG";
                    MascotainputText.text = "DOG";
                    VariablesGlobales.NOMBREMASCOTA = "DOG";
                }

                textoraza.text = VariablesGlobales.TEXT[2924];
                textocaracter.text = VariablesGlobales.TEXT[2925];
                imagen.sprite = Resources.Load<Sprite>("Jack rusell negro");
                tipoperro = 12;
                harvestDaysGeneralManager.adoptasperro = tipoperro;
                harvestDaysGeneralManager.adoptasgato = -1;

                break;
                
            case 20:

                if (textonombre.text == "" || textonombre.text == "DOG")
                {
                    textonombre.text = "CAT";
                    MascotainputText.text = "CAT";
                    VariablesGlobales.NOMBREMASCOTA = "CAT";
                }

                textoraza.text = VariablesGlobales.TEXT[2936];
                textocaracter.text = VariablesGlobales.TEXT[2937];
                // Cases 20 and 21 both reuse the texts of case 5 and differ only in sprite and
                // tipogato.
                imagen.sprite = Resources.Load<Sprite>("Persian Cat Grey");
                tipogato = 9;
                harvestDaysGeneralManager.adoptasperro = -1;
                harvestDaysGeneralManager.adoptasgato = tipogato;

                break;

            case 21:

                if (textonombre.text == "" || textonombre.text == "DOG")
                {
                    textonombre.text = "CAT";
                    MascotainputText.text = "CAT";
                    VariablesGlobales.NOMBREMASCOTA = "CAT";
                }

                textoraza.text = VariablesGlobales.TEXT[2936];
                textocaracter.text = VariablesGlobales.TEXT[2937];
                imagen.sprite = Resources.Load<Sprite>("Persian Cat White");
                tipogato = 10;
                harvestDaysGeneralManager.adoptasperro = -1;
                harvestDaysGeneralManager.adoptasgato = tipogato;

                break;

            case 22:

                if (textonombre.text == "" || textonombre.text == "CAT")
                {
                    textonombre.text = "DOG";
                    MascotainputText.text = "DOG";
                    VariablesGlobales.NOMBREMASCOTA = "DOG";
                }

                textoraza.text = VariablesGlobales.TEXT[2926];
                textocaracter.text = VariablesGlobales.TEXT[2927];
                imagen.sprite = Resources.Load<Sprite>("Doberman brown");
                tipoperro = 13;
                harvestDaysGeneralManager.adoptasperro = tipoperro;
                harvestDaysGeneralManager.adoptasgato = -1;

                break;

            case 23:

                if (textonombre.text == "" || textonombre.text == "DOG")
                {
                    textonombre.text = "CAT";
                    MascotainputText.text = "CAT";
                    VariablesGlobales.NOMBREMASCOTA = "CAT";
                }

                textoraza.text = VariablesGlobales.TEXT[2934];
                textocaracter.text = VariablesGlobales.TEXT[2935];
                imagen.sprite = Resources.Load<Sprite>("Maine Coon Black");
                tipogato = 11;
                harvestDaysGeneralManager.adoptasperro = -1;
                harvestDaysGeneralManager.adoptasgato = tipogato;

                break;

            case 24:

                if (textonombre.text == "" || textonombre.text == "DOG")
                {
                    textonombre.text = "CAT";
                    MascotainputText.text = "CAT";
                    VariablesGlobales.NOMBREMASCOTA = "CAT";
                }

                textoraza.text = VariablesGlobales.TEXT[2932];
                textocaracter.text = VariablesGlobales.TEXT[2933];
                imagen.sprite = Resources.Load<Sprite>("Britisish_Shorthair_Beige");
                tipogato = 12;
                harvestDaysGeneralManager.adoptasperro = -1;
                harvestDaysGeneralManager.adoptasgato = tipogato;

                break;

            case 25:

                if (textonombre.text == "" || textonombre.text == "CAT")
                {
                    textonombre.text = "DOG";
                    MascotainputText.text = "DOG";
                    VariablesGlobales.NOMBREMASCOTA = "DOG";
                }

                textoraza.text = VariablesGlobales.TEXT[2918];
                textocaracter.text = VariablesGlobales.TEXT[2919];
                // Cases 25 and 26 share the texts of case 10. tipoperro reaches 15 here, the
                // highest dog code set in this switch.
                imagen.sprite = Resources.Load<Sprite>("Husky brown");
                tipoperro = 14;
                harvestDaysGeneralManager.adoptasperro = tipoperro;
                harvestDaysGeneralManager.adoptasgato = -1;

                break;

            case 26:

                if (textonombre.text == "" || textonombre.text == "CAT")
                {
                    textonombre.text = "DOG";
                    MascotainputText.text = "DOG";
                    VariablesGlobales.NOMBREMASCOTA = "DOG";
                }

                textoraza.text = VariablesGlobales.TEXT[2918];
                textocaracter.text = VariablesGlobales.TEXT[2919];
                imagen.sprite = Resources.Load<Sprite>("Husky grey");
                tipoperro = 15;
                harvestDaysGeneralManager.adoptasperro = tipoperro;
                harvestDaysGeneralManager.adoptasgato = -1;

                break;
        }
    }
}
