/*
 * Lets the player mount and dismount a vehicle through its trigger collider and a shared action
 * flag, and swaps the player's control, camera, animation and physics between walking and driving.
 * OnTriggerEnter shows a floating screen-space prompt when an object tagged Player arrives.
 * OnTriggerStay then mounts on an action press: it enables the car controller and audio and calls
 * SubealCoche, which parents the player to the vehicle, retargets the camera, sets an animator
 * boolean and starts the particles and lights. While mounted, Update handles a press only when the
 * vehicle is nearly stopped, and dismounts through a 0.3 second coroutine into BajadelCoche, which
 * reverses those changes and sets the player beside the vehicle. After every switch, BLOQUEADO
 * ignores presses for 1.5 seconds, and game-wide state moves through VariablesGlobales statics and
 * moduloscomunes calls.
 */
using UnityEngine;
using System.Collections;
using TMPro;
using UnityEngine.UI;
using Devdog.General.UI;
using Devdog.InventoryPro;
using Devdog.QuestSystemPro;
using Devdog.General.UI.Shared.Entries;
using Steamworks;
using System.Security.Cryptography;
using UnityEngine.Profiling;
using UnityStandardAssets.ImageEffects;
using EasyBuildSystem.Runtimes.Internal.Part;

using UnityStandardAssets.Cameras;
using Devdog.InventoryPro.Demo.Example08;
using static Devdog.InventoryPro.DatabaseGenerator;
using UnityStandardAssets.Vehicles.Car;
using UnityStandardAssets.Characters.ThirdPerson;

public class CarTrigger : MonoBehaviour
{
    /// <summary>
    /// Type flags set in the Inspector: ESSCOOTER and ESATV choose the animator boolean and how the
    /// player and vehicle are aligned, and the two tractor flags show or hide the seed or
    /// fertilizer window on mount and dismount.
    /// </summary>
    public bool ESVEHICULODEPLAYER = false;
    public bool ESSCOOTER = false;
    public bool ESATV = false;
    public bool ESTRACTORSEMBRADOR = false;
    public bool ESTRACTORFERTILIZADOR = false;
    public bool ESHARVESTER = false;
    public int idSEMILLA = -1;
    public int cantidadSEMILLAS = 0;
    /// <summary>
    /// Start overwrites this with the CarController on the same GameObject, so a value assigned in
    /// the Inspector is replaced.
    /// </summary>
    public UnityStandardAssets.Vehicles.Car.CarController controladorcoche = null;
    public UnityStandardAssets.Vehicles.Car.CarUserControl controladorcocheusuario = null;
    public UnityStandardAssets.Vehicles.Car.CarAudio controladorcocheaudio = null;
    /// <summary>
    /// Gates the prompt: set true on trigger entry unless the vehicle is a scooter in water, and
    /// cleared on exit, mount and dismount; ActualizaIcono rebuilds the icon only while it is true.
    /// </summary>
    bool GUION;
    public GameObject objetocamara;


    private Rigidbody rb;
    public GameObject asiento;
    public GameObject camaraposicion;
    /// <summary>
    /// True from SubealCoche to BajadelCoche; Update does nothing while it is false, and
    /// OnTriggerStay ignores this vehicle while it is true, so the mount and dismount paths never
    /// overlap.
    /// </summary>
    public bool PROTAGONISTAMONTADOENESTEVEHICULO = false;
    /// <summary>
    /// Set after each mount and dismount and cleared 1.5 seconds later by DesbloqueaPulsaciones, so
    /// the press that caused a switch can't trigger the reverse switch right away.
    /// </summary>
    private bool BLOQUEADO = false;
    /// <summary>
    /// Height above the vehicle's origin, in world units, where the prompt is projected onto the
    /// screen.
    /// </summary>
    public float distanciay;
    public Texture2D icon;
    public string textoAccion;
    public string textoAccionContraria;
    public ParticleSystem particulasvehiculo;
    public ParticleSystem particulasvehiculo2;
    public ParticleSystem particulasvehiculo3;
    public GameObject partemovible1;
    public GameObject ruedaaux1;
    public GameObject ruedaaux2;
    public GameObject luzi;
    public GameObject luzd;
    public GameObject[] objetosactivables;

    private GUIStyle guiStyleGreen;
    public GUISkin guiSkin;

    public Rect BoxSize = new Rect(0, 0, 100, 100);
    private RawImage miicon;
    public bool ICONOFIJO;
    public Vector3 position;
    private TextMeshProUGUI mitexto;
    private GameObject miicono;
    /// <summary>
    /// Starts at 5, so the first ActualizaIcono3d call with ICONOFIJO false is already above the 2
    /// threshold; nothing here resets it, so every later call also runs ActualizaIcono.
    /// </summary>
    private float contadoricono = 5;

    void Start()
    {
        guiStyleGreen = new GUIStyle();
        guiStyleGreen.normal.textColor = Color.white;
        guiStyleGreen.fontSize = 18;

        // Both components must exist on this GameObject, since they are dereferenced on the next
        // lines without a null check.
        controladorcoche = this.gameObject.GetComponent<CarController>();
        controladorcocheaudio = this.gameObject.GetComponent<CarAudio>();

        // The vehicle won't respond to driving input or play engine sound until a mount enables
        // these again.
        controladorcoche.enabled = false;
        controladorcocheaudio.enabled = false;

        // The camera rig is found by name; SubealCoche and BajadelCoche need it to switch the
        // camera target.
        objetocamara = GameObject.Find("FreeLookCameraRig");

        // The child named Asiento supplies the position and rotation used by
        // PosicionaPlayerenAsiento, so every vehicle needs one.
        asiento = transform.Find("Asiento").gameObject;
        rb = this.gameObject.GetComponent<Rigidbody>();

        if (particulasvehiculo != null)
        {
            particulasvehiculo.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
        }
        if (particulasvehiculo2 != null)
        {
            particulasvehiculo2.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
        }
        if (particulasvehiculo3 != null)
        {
            particulasvehiculo3.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
        }


        // Lights and the extra objects begin switched off and come on only while mounted.
        ApagaLuces();

        StartCoroutine(Actualizaiconocontroller());
    }
    public void DetieneParticulasVehiculo()
    {
        if (particulasvehiculo != null)
        {
            particulasvehiculo.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
        }
        if (particulasvehiculo2 != null)
        {
            particulasvehiculo2.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
        }
        if (particulasvehiculo3 != null)
        {
            particulasvehiculo3.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
        }
    }
    IEnumerator Actualizaiconocontroller()
    {
        // Waiting 0.01 seconds moves the icon lookup to a later frame than the one that started
        // the coroutine.
        yield return new WaitForSeconds(0.01f);
        icon = moduloscomunes.ActualizaIconoSegunController("X");
    }

    void ApagaLuces()
    {
        if (luzi != null)
        {
            luzi.SetActive(false);
        }
        if (luzd != null)
        {
            luzd.SetActive(false);
        }
        // Every entry is switched, so the array must not hold empty slots.
        for (int i = 0; i < objetosactivables.Length; i++)
        {
            objetosactivables[i].SetActive(false);
        }
    }
    void EnciendeLuces()
    {
        if (luzi != null)
        {
            luzi.SetActive(true);
        }
        if (luzd != null)
        {
            luzd.SetActive(true);
        }
        for (int i = 0; i < objetosactivables.Length; i++)
        {
            objetosactivables[i].SetActive(true);
        }
    }


    void Update()
    {
        // While paused, no speed check, dismount or wheel spin runs.
        if (VariablesGlobales.PAUSAACTIVADA)
        { return; }
        if (PROTAGONISTAMONTADOENESTEVEHICULO)
        {
            // Forward speed in the vehicle's local frame; driving backward at 2 m/s gives -2.
            float coche_forwardSpeed = transform.InverseTransformDirection(rb.velocity).z;
            // Only a nearly stopped vehicle lets the player get off: 0.3 passes, while 0.5 and
            // -1.5 both fail.
            if (coche_forwardSpeed < 0.5f && coche_forwardSpeed > -1)
            {
                if (!BLOQUEADO)
                {
                    moduloscomunes.MuestraINFOVEHICLE();
                    // A new icon coroutine starts on every frame spent in this speed window.
                    StartCoroutine(Actualizaiconocontroller());
                    if (VariablesGlobales.m_Action1)
                    {
                        // Clearing the shared flag consumes the press, so nothing else that reads
                        // it acts on the same input.
                        VariablesGlobales.m_Action1 = false;
                        if (!BLOQUEADO)
                        {
                            // The dismount runs 0.3 seconds later through TeBajasdelCoche, not
                            // within this frame.
                            StartCoroutine(TeBajasdelCoche());
                            GUION = false;
                            OcultaIcono3d();
                        }
                    }
                    PosicionaPlayerenAsiento();
                }
            }
            else
            {
                // Moving faster than the window hides the vehicle info panel.
                moduloscomunes.OcultaINFOVEHICLE();
            }
            if (ruedaaux1 != null)
            {
                // Degrees of spin for this frame: 4 m/s at a 0.02 s frame gives 4 * 50 * 0.02 = 4
                // degrees about the local X axis.
                float AvanceCaminatorio = coche_forwardSpeed * 50 * Time.deltaTime;
                ruedaaux1.transform.Rotate(AvanceCaminatorio, 0f, 0f, Space.Self);
                if (ruedaaux2 != null)
                {
                    ruedaaux2.transform.Rotate(AvanceCaminatorio, 0f, 0f, Space.Self);
                }
            }
        }
    }


    void OnTriggerStay(Collider col)
    {
        // Mounting is only possible while this vehicle is empty; once mounted, Update handles the
        // action press.
        if (!PROTAGONISTAMONTADOENESTEVEHICULO)
        {
            if (col.gameObject.tag == "Player")
            {
                if (VariablesGlobales.m_Action1)
                {
                    // The press is consumed before the water check, so a press next to a scooter
                    // in water is used up without effect.
                    VariablesGlobales.m_Action1 = false;
                    if (controladorcoche != null && ESSCOOTER)
                    {
                        if (controladorcoche.ENELAGUA)
                        {
                            return;
                        }
                    }


                    Debug.Log("sube al coche");
                    // Re-enables what Start and BajadelCoche disabled, so the vehicle accepts
                    // driving input and plays its sound.
                    controladorcoche.enabled = true;
                    controladorcocheaudio.enabled = true;
                    VariablesGlobales.VENTANASKILLBAR.GetComponent<SkillbarUI>().DesactivaAnimacionRegalar();
                    SubealCoche();
                    GUION = false;
                    OcultaIcono3d();
                }
            }
        }
    }

    /// <summary>
    /// Destroys any earlier prompt first, so each vehicle holds at most one prompt, then builds a
    /// new one from a Resources prefab under the 3D canvas.
    /// </summary>
    void MuestraIcono3d()
    {
        if (miicono != null)
        {
            Destroy(miicono);
        }
        miicono = Instantiate(Resources.Load("IconoEstructuraEBSHarvestDays"), Vector3.zero, Quaternion.identity) as GameObject;
        miicono.transform.SetParent(VariablesGlobales.canvas3d.transform);
        // The prefab needs children named Icono and Text; both references are used by
        // ActualizaIcono3d and ActualizaIcono.
        miicon = miicono.transform.Find("Icono").GetComponent<RawImage>();
        mitexto = miicono.transform.Find("Text").GetComponent<TextMeshProUGUI>();
        Debug.Log("creado " + miicono.name + " " + miicon.name + " " + mitexto.name);
        icon = moduloscomunes.ActualizaIconoSegunController("X");
        miicon.GetComponent<RawImage>().texture = icon;
        mitexto.text = "";

        ActualizaIcono3d();
    }
    /// <summary>
    /// Removes the prompt while the recording flag is on or the cursor is visible; otherwise it
    /// moves the prompt to the vehicle's projected screen point and refreshes its texture and text.
    /// </summary>
    public void ActualizaIcono3d()
    {
        if (miicono != null)
        {
            if (VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR)
            {
                Destroy(miicono);
                return;
            }
            if (!VariablesGlobales.CURSOROCULTO)
            {
                Destroy(miicono);
                return;
            }

            Vector3 posicionobjeto = Camera.main.WorldToScreenPoint(transform.position + Vector3.up * distanciay);

            // The position is written only when it differs from the projected point.
            if (miicono.transform.position != posicionobjeto)
            {
                miicono.transform.position = posicionobjeto;
            }
            if (!ICONOFIJO)
            {
                contadoricono += Time.deltaTime;
                if (contadoricono > 2)
                {
                    ActualizaIcono();
                }
            }
            else
            {
                miicon.enabled = true;
                miicon.GetComponent<RawImage>().texture = icon;
                mitexto.text = "";
            }
            if (icon != null)
            {
                // Any action text containing DRIVE is replaced by the localized entry at index 80
                // of the shared text table before it is displayed.
                if (textoAccion.Contains("DRIVE"))
                {
                    textoAccion = VariablesGlobales.TEXT[80];
                }
                mitexto.text = textoAccion;
            }
        }
    }

    public void OcultaIcono3d()
    {
        if (miicono != null)
        {
            Destroy(miicono);
        }
    }
    /// <summary>
    /// Projects the point above the vehicle; a negative z means that point lies behind the camera,
    /// so the icon is cleared and the image hidden until a new icon is assigned.
    /// </summary>
    public void ActualizaIcono()
    {
        position = Camera.main.WorldToScreenPoint(gameObject.transform.position + Vector3.up * distanciay);
        if (mitexto != null)
        {
            mitexto.text = "";
        }
        if (position.z < 0)
        {
            icon = null;
            GUION = true;
        }
        if (icon == null)
        {
            miicon.enabled = false;
            return;
        }
        else
        {
            // A destroyed prompt makes miicon compare equal to null under Unity's object equality,
            // so the prompt is rebuilt only after it was removed and only while GUION allows it.
            if (GUION && miicon == null)
            {
                MuestraIcono3d();
                miicon.enabled = true;
                miicon.GetComponent<RawImage>().texture = icon;
            }
        }
    }
    /// <summary>
    /// Entry by the player decides whether to show the prompt: a scooter in water is frozen and
    /// made kinematic with no prompt, and every other vehicle stops its particles and shows the
    /// prompt.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            StartCoroutine(Actualizaiconocontroller());

            if (controladorcoche != null && ESSCOOTER)
            {
                if (controladorcoche.ENELAGUA)
                {
                    // Freezes horizontal movement and all rotation and makes the body kinematic,
                    // so a floating scooter stays in place.
                    GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
                    GetComponent<Rigidbody>().isKinematic = true;
                    GUION = false;
                }
                else
                {
                    GUION = true;
                }
            }
            else
            {
                DetieneParticulasVehiculo();
                GUION = true;
            }

            if (GUION)
            {
                MuestraIcono3d();
                // The prompt text is set right after MuestraIcono3d, which created the text
                // component assigned here.
                textoAccion = VariablesGlobales.TEXT[80];
                mitexto.text = textoAccion;
            }
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            // Leaving the trigger removes the prompt and stops ActualizaIcono from rebuilding it.
            GUION = false;
            OcultaIcono3d();
        }
    }
    /// <summary>
    /// A scooter is moved to the player, while any other vehicle moves the player onto the seat;
    /// both cases copy the seat's rotation onto the player.
    /// </summary>
    public void PosicionaPlayerenAsiento()
    {
        if (ESSCOOTER)
        {
            transform.position = VariablesGlobales.protagonista.transform.position;
        }
        else
        {
            VariablesGlobales.protagonista.transform.position = asiento.transform.position;
        }

        VariablesGlobales.protagonista.transform.rotation = asiento.transform.rotation;
    }
    /// <summary>
    /// Reverses the parked state left by BajadelCoche: constraints are lifted, spin is cleared, the
    /// inertia tensor is recomputed and gravity is turned back on.
    /// </summary>
    public void SubealCoche()
    {
        rb.constraints = RigidbodyConstraints.None;
        rb.angularVelocity = new Vector3(0, 0, 0);
        rb.ResetInertiaTensor();
        rb.useGravity = true;
        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().ocultarHerramientas();
        VariablesGlobales.protagonista.GetComponent<ThirdPersonUserControl>().subirVehiculo();

        PosicionaPlayerenAsiento();

        // Parenting makes the player follow the vehicle; its capsule collider is disabled and its
        // body made kinematic while it rides.
        VariablesGlobales.protagonista.transform.parent = transform;
        VariablesGlobales.protagonista.GetComponent<CapsuleCollider>().enabled = false;
        VariablesGlobales.protagonista.GetComponent<Rigidbody>().isKinematic = true;



        // The free-look camera follows the vehicle until BajadelCoche points it back at the
        // player.
        objetocamara.GetComponent<FreeLookCamRancher>().SetTarget(this.gameObject.transform);


        // ESSCOOTER is checked before ESATV, so a vehicle with both flags uses the scooter
        // animation; BajadelCoche clears the same boolean in the same order.
        if (ESSCOOTER)
        {
            VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("scooter", true);
            moduloscomunes.DesactivaScooterdeZonadeCarga(this.gameObject);
        }
        else if (ESATV)
        {
            VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("drivingATV", true);
        }
        else
        {
            VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("driving", true);
        }

        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado = this.gameObject;
        PROTAGONISTAMONTADOENESTEVEHICULO = true;
        // Blocks the dismount press in Update until DesbloqueaPulsaciones clears it 1.5 seconds
        // later.
        BLOQUEADO = true;

        StartCoroutine(DesbloqueaPulsaciones());
        // While mounted, the vehicle carries the Player tag, so the tag checks in other vehicles'
        // triggers react to it as they would to the player.
        this.gameObject.tag = "Player";


        if (particulasvehiculo != null)
        {
            particulasvehiculo.Play(true);
        }
        if (particulasvehiculo2 != null)
        {
            particulasvehiculo2.Play(true);
        }
        if (particulasvehiculo3 != null)
        {
            particulasvehiculo3.Play(true);
        }
        EnciendeLuces();


        //PARCHE DESACTIVA CUADRO VERDE
        if (VariablesGlobales.TERRENOactivado != null)
        {
            Debug.Log("intenta desactivar cuadrado de terreno resaltado");
            VariablesGlobales.TERRENOactivado.GetComponent<OutlineActivator>().DesactivaTerreno();
        }

        if (partemovible1 != null)
        {
            // The moving part spins only while someone rides; BajadelCoche disables it again.
            partemovible1.GetComponent<RotateGameObject>().enabled = true;
        }

        if (ESTRACTORSEMBRADOR)
        {
            VariablesGlobales.VENTANASEMILLAS.GetComponent<UIWindow>().Show();
        }
        if (ESTRACTORFERTILIZADOR)
        {
            VariablesGlobales.VENTANAFERTILIZANTE.GetComponent<UIWindow>().Show();
        }


        // The vehicle's HUD sprite comes from substrings of its GameObject name; the checks are
        // independent, so when several match, the last one wins.
        string vehiculoNOM = this.gameObject.name;
        if (vehiculoNOM.Contains("Pickup") || vehiculoNOM.Contains("PickUp"))
        {
            VariablesGlobales.SpriteVehiculo = Resources.Load<Sprite>("PickupICO");
        }
        if (vehiculoNOM.Contains("Arador"))
        {
            VariablesGlobales.SpriteVehiculo = Resources.Load<Sprite>("TractorICO");
            // Larger vehicles turn off wall-clip protection and move the camera back to local z
            // -10, or -12 for Harvester; BajadelCoche restores -4 and protection.
            moduloscomunes.camaraprincipal.GetComponentInChildren<ProtectCameraFromWallClip>().ACTIVO = false;
            Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y, -10);
            VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconoinfo;
            InventoryManager.langDatabase.MensajePersonalizadoHarvestDaysSuperExtraLongBLACK.Show(VariablesGlobales.TEXT[2869], "");
        }
        if (vehiculoNOM.Contains("Harvester"))
        {
            VariablesGlobales.SpriteVehiculo = Resources.Load<Sprite>("HarvesterICO");
            moduloscomunes.camaraprincipal.GetComponentInChildren<ProtectCameraFromWallClip>().ACTIVO = false;
            Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y, -12);
            VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconoinfo;
            InventoryManager.langDatabase.MensajePersonalizadoHarvestDaysSuperExtraLongBLACK.Show(VariablesGlobales.TEXT[2873], "");
        }
        if (vehiculoNOM.Contains("Sembrador"))
        {
            VariablesGlobales.SpriteVehiculo = Resources.Load<Sprite>("TractorSembradorICO");
            moduloscomunes.camaraprincipal.GetComponentInChildren<ProtectCameraFromWallClip>().ACTIVO = false;
            Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y, -10);
            VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconoinfo;
            InventoryManager.langDatabase.MensajePersonalizadoHarvestDaysSuperExtraLongBLACK.Show(VariablesGlobales.TEXT[2870], "");
        }

        if (vehiculoNOM.Contains("Regador"))
        {
            VariablesGlobales.SpriteVehiculo = Resources.Load<Sprite>("TractorRegadorICO");
            moduloscomunes.camaraprincipal.GetComponentInChildren<ProtectCameraFromWallClip>().ACTIVO = false;
            Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y, -10);
            VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconoinfo;
            InventoryManager.langDatabase.MensajePersonalizadoHarvestDaysSuperExtraLongBLACK.Show(VariablesGlobales.TEXT[2871], "");
        }

        if (vehiculoNOM.Contains("Fertilizador"))
        {
            VariablesGlobales.SpriteVehiculo = Resources.Load<Sprite>("TractorFertilizadorICO");
            moduloscomunes.camaraprincipal.GetComponentInChildren<ProtectCameraFromWallClip>().ACTIVO = false;
            Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y, -10);
            VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconoinfo;
            InventoryManager.langDatabase.MensajePersonalizadoHarvestDaysSuperExtraLongBLACK.Show(VariablesGlobales.TEXT[2872], "");
        }

        if (vehiculoNOM.Contains("Four-wheel"))
        {
            VariablesGlobales.SpriteVehiculo = Resources.Load<Sprite>("Four-wheelICO");
        }
        if (vehiculoNOM.Contains("Scooter"))
        {
            VariablesGlobales.SpriteVehiculo = Resources.Load<Sprite>("ScooterICO");
        }
        if (vehiculoNOM.Contains("ATV_02Green") || vehiculoNOM.Contains("QuadG"))
        {
            VariablesGlobales.SpriteVehiculo = Resources.Load<Sprite>("QuadGreenICO");
        }
        if (vehiculoNOM.Contains("ATV_02Rosa") || vehiculoNOM.Contains("QuadP"))
        {
            VariablesGlobales.SpriteVehiculo = Resources.Load<Sprite>("QuadPinkICO");
        }
        if (vehiculoNOM.Contains("CyberCar"))
        {
            VariablesGlobales.SpriteVehiculo = Resources.Load<Sprite>("CyberCarICO");
        }

        // The info panel is shown and every 3D prompt is removed once mounting is complete.
        moduloscomunes.MuestraINFOVEHICLE();
        moduloscomunes.DestruyeTodosLosIconos3d();
    }

    /// <summary>
    /// Clears BLOQUEADO 1.5 seconds after a mount or dismount.
    /// </summary>
    IEnumerator DesbloqueaPulsaciones()
    {
        yield return new WaitForSeconds(1.5f);
        BLOQUEADO = false;
    }

    /// <summary>
    /// Runs the dismount 0.3 seconds after the press and clears the prompt flag afterwards.
    /// </summary>
    IEnumerator TeBajasdelCoche()
    {
        yield return new WaitForSeconds(0.3f);
        BajadelCoche();
        GUION = false;
    }

    /// <summary>
    /// The default of -1000 means "no water height"; any higher value, for example 2.5, snaps the
    /// player's Y to 2.5 after the sideways placement.
    /// </summary>
    public void BajadelCoche(float posyagua = -1000f)
    {
        Debug.Log("bajas del coche");
        if (controladorcoche != null)
        {
            // Engine torque is stopped before the controller is disabled.
            controladorcoche.DetieneMotorTorque();
            controladorcoche.enabled = false;
        }

        if (controladorcocheaudio != null)
        {
            controladorcocheaudio.StopSound();
            controladorcocheaudio.enabled = false;
        }
        // Freezes the parked vehicle; the scooter branch lifts these constraints again.
        rb.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;

        // The player is unparented first, so the placement below uses world positions only.
        VariablesGlobales.protagonista.transform.parent = null;
        if (ESSCOOTER)
        {
            // A scooter drops the player 0.5 units to its left.
            VariablesGlobales.protagonista.transform.position = this.gameObject.transform.position + -transform.right * 0.5f;
            rb.constraints = RigidbodyConstraints.None;
        }
        else
        {
            // Other vehicles stay frozen and lose gravity, and SubealCoche restores both on the
            // next mount.
            rb.useGravity = false;
            Debug.Log("Comprueba si hay obstaculo junto a puerta izquierda");
            float range = 0.1f;
            // A sphere of radius 0.1, placed 1.5 units to the left and 1 unit up, tests whether
            // the left door is blocked.
            Collider[] hitColliders = Physics.OverlapSphere(this.gameObject.transform.position + -transform.right * 1.5f + transform.up * 1, range);
            int i = 0;
            foreach (Collider h in hitColliders)
            {
                Debug.Log("choca con " + h.gameObject.name);
                i++;
            }
            // With no colliders found, the player goes 1.7 units to the left; with any hit, the
            // player goes 1.7 units to the right, and that side isn't tested.
            if (i == 0)
            {
                VariablesGlobales.protagonista.transform.position = this.gameObject.transform.position + -transform.right * 1.7f;
            }
            else
            {
                VariablesGlobales.protagonista.transform.position = this.gameObject.transform.position + transform.right * 1.7f;
            }
        }
        VariablesGlobales.protagonista.GetComponent<CapsuleCollider>().enabled = true;
        VariablesGlobales.protagonista.GetComponent<Rigidbody>().isKinematic = false;
        if (ESSCOOTER)
        {
            VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("scooter", false);
        }
        else if (ESATV)
        {
            VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("drivingATV", false);
        }
        else
        {
            VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("driving", false);
        }
        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado = null;



        // The camera follows the player again, returns to local z -4 and has its wall-clip
        // protection turned back on.
        objetocamara.GetComponent<FreeLookCamRancher>().SetTarget(VariablesGlobales.protagonista.transform);
        Camera.main.transform.localPosition = new Vector3(Camera.main.transform.localPosition.x, Camera.main.transform.localPosition.y, -4);
        moduloscomunes.camaraprincipal.GetComponentInChildren<ProtectCameraFromWallClip>().ACTIVO = true;
        VariablesGlobales.protagonista.GetComponent<ThirdPersonUserControl>().bajarVehiculo();
        PROTAGONISTAMONTADOENESTEVEHICULO = false;
        // Blocks a new mount press in Update for 1.5 seconds, and the vehicle's tag returns to
        // Vehiculo.
        BLOQUEADO = true;

        StartCoroutine(DesbloqueaPulsaciones());
        this.gameObject.tag = "Vehiculo";


        if (particulasvehiculo != null)
        {
            particulasvehiculo.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
        }
        if (particulasvehiculo2 != null)
        {
            particulasvehiculo2.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
        }
        if (particulasvehiculo3 != null)
        {
            particulasvehiculo3.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
        }
        ApagaLuces();

        if (partemovible1 != null)
        {
            // The moving part and the lights, particles and tractor windows are shut off in the
            // same way SubealCoche turned them on.
            partemovible1.GetComponent<RotateGameObject>().enabled = false;
        }


        if (ESTRACTORSEMBRADOR)
        {
            VariablesGlobales.VENTANASEMILLAS.GetComponent<UIWindow>().Hide();
        }
        if (ESTRACTORFERTILIZADOR)
        {
            VariablesGlobales.VENTANAFERTILIZANTE.GetComponent<UIWindow>().Hide();
        }





        moduloscomunes.OcultaINFOVEHICLE();
        // The shared pivot returns to 2 units above its parent.
        VariablesGlobales.PIVOT.transform.localPosition = new Vector3(0, 2, 0);


        if (posyagua > -1000)
        {
            Debug.Log("te bajas porque entraste al agua en posicion y: " + posyagua);
            VariablesGlobales.protagonista.transform.position = new Vector3(VariablesGlobales.protagonista.transform.position.x, posyagua, VariablesGlobales.protagonista.transform.position.z);
        }
        // The skillbar reselects its slot after the player is back on foot.
        VariablesGlobales.COLECCIONSKILLBAR.GetComponent<SkillbarUI>().SelectSlot();
    }

}
