/*
 * Drives the player character in a Unity scene, covering locomotion, jumping, swimming and wading,
 * tool use, skill and survival stats, and the tool models shown in the hand. Callers pass input to
 * Move on each update. Move updates timers and global flags, handles fishing casts and rewinds,
 * and runs the action for the tool or seed in hand. It then turns the input into turn and forward
 * amounts for the Animator, and OnAnimatorMove turns root motion into Rigidbody velocity. The
 * mostrar* methods all funnel through ocultarHerramientas and set herramientaenmano, which Move
 * and CompruebaImpactoRecursos switch on. State is shared heavily through the static
 * VariablesGlobales fields. Start must run before any stat method, because it fetches the IStat
 * references and schedules the delayed stat load and UI refresh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
using com.ootii.Actors;
using com.ootii.Actors.LifeCore;
using com.ootii.Cameras;
using com.ootii.Input;
using com.ootii.Demos;
using com.ootii.Geometry;
using EasyBuildSystem.Runtimes.Internal.Part.Manager;
using Devdog.InventoryPro;
using Devdog.General.UI;
using Devdog.General;
using Devdog.General.ThirdParty.UniLinq;
using Obi;
using UnityStandardAssets.Characters.ThirdPerson;

/// <summary>
/// The RequireComponent attributes make Unity add a Rigidbody, CapsuleCollider and Animator if they
/// are missing, so the GetComponent calls in Start always find all three.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(CapsuleCollider))]
[RequireComponent(typeof(Animator))]
public class ThirdPersonCharacter : MonoBehaviour
{
    /// <summary>
    /// Turn rate in degrees per second at full forward input. ApplyExtraTurnRotation blends from
    /// m_StationaryTurnSpeed to this value by m_ForwardAmount; with the defaults, forward 0.5 gives
    /// Lerp(180, 360, 0.5) = 270.
    /// </summary>
    [SerializeField] float m_MovingTurnSpeed = 360;
    /// <summary>
    /// Turn rate used when standing still. Lerp clamps its factor to 0..1, so walking backwards
    /// with negative forward also turns at this rate in the free camera mode.
    /// </summary>
    [SerializeField] float m_StationaryTurnSpeed = 180;
    /// <summary>
    /// Vertical speed written straight into the Rigidbody on a jump. HandleAirborneMovement also
    /// uses it as a cap: an upward speed above m_JumpPower + 2 (14 with the default) is cut back to
    /// 12.
    /// </summary>
    [SerializeField] float m_JumpPower = 12f;
    /// <summary>
    /// Scales gravity while airborne. HandleAirborneMovement adds gravity × (multiplier − 1) as a
    /// force, so the default 2 doubles the fall acceleration.
    /// </summary>
    [Range(1f, 4f)][SerializeField] float m_GravityMultiplier = 2f;
    [SerializeField] float m_RunCycleLegOffset = 0.2f; //specific to the character in sample assets, will need to be modified to work with others
    /// <summary>
    /// Scales the root-motion displacement in OnAnimatorMove before it becomes velocity, so 1.5
    /// makes grounded movement 50% faster than the animation alone.
    /// </summary>
    [SerializeField] float m_MoveSpeedMultiplier = 1f;
    /// <summary>
    /// Applied as Animator.speed only while grounded and moving; UpdateAnimator resets the speed to
    /// 1 otherwise.
    /// </summary>
    [SerializeField] float m_AnimSpeedMultiplier = 1f;
    /// <summary>
    /// Length of the downward ground ray beyond its start point. Jumps and falls overwrite it at
    /// runtime, and m_OrigGroundCheckDistance keeps the inspector value so it can be restored while
    /// falling.
    /// </summary>
    [SerializeField] float m_GroundCheckDistance = 0.1f;

    Rigidbody m_Rigidbody;
    public Animator m_Animator;
    /// <summary>
    /// Written by CheckGroundStatus on every locomotion pass, cleared when a jump starts, and
    /// forced back to true by tocaelsuelo. OnAnimatorMove only writes velocity while this is true.
    /// </summary>
    public bool m_IsGrounded;
    /// <summary>
    /// Copy of the inspector ground distance, taken in Start before any jump changes it.
    /// </summary>
    float m_OrigGroundCheckDistance;
    /// <summary>
    /// Halves the capsule radius for the headroom sphere casts and marks the midpoint of the run
    /// cycle for the trailing jump leg.
    /// </summary>
    const float k_Half = 0.5f;
    /// <summary>
    /// Turn angle in radians from Atan2 in Move. It drives both the Animator "Turn" parameter and
    /// the extra rotation.
    /// </summary>
    float m_TurnAmount;
    /// <summary>
    /// Local forward component of the input after projection on the ground. It is damped into the
    /// Animator and slowed to 60% by deep water or negative stamina.
    /// </summary>
    float m_ForwardAmount;
    /// <summary>
    /// Normal of the last ground hit, used to project movement onto slopes. It is reset to up
    /// whenever no ground is found.
    /// </summary>
    Vector3 m_GroundNormal;
    /// <summary>
    /// Hit point of the last ground ray. Its height places footprints and step dust at the ground
    /// rather than at the foot bone.
    /// </summary>
    Vector3 m_GroundPos;
    /// <summary>
    /// Standing capsule height and center, saved in Start so crouching can halve them and standing
    /// can restore them exactly.
    /// </summary>
    float m_CapsuleHeight;
    Vector3 m_CapsuleCenter;
    CapsuleCollider m_Capsule;
    /// <summary>
    /// True while crouched or while a ceiling blocks standing, as detected by the headroom sphere
    /// casts.
    /// </summary>
    bool m_Crouching;

    /// <summary>
    /// Hand-held tool models. The mostrar* methods call ocultarHerramientas, which deactivates the
    /// models it lists, before they activate one, so selecting a tool replaces the previous one.
    /// </summary>
    public GameObject hazada;
    public GameObject regadera;
    public GameObject rastrillo;
    public GameObject caña;
    public GameObject cana2;
    public GameObject cana3;
    public GameObject hacha;
    public GameObject guadaña;
    public GameObject pico;
    public GameObject cubo;
    public GameObject aguacubo;
    public GameObject torch;
    public GameObject fertilizante;
    public GameObject manguera;
    public GameObject regalo;
    public GameObject martillo;

    /// <summary>
    /// Level 2–5 variants of the pick. mostrarPico chooses among these and pico by the level
    /// NivelHerramienta derives from the tool id.
    /// </summary>
    public GameObject piconivel2;
    public GameObject piconivel3;
    public GameObject piconivel4;
    public GameObject piconivel5;

    public GameObject rastrillonivel2;
    public GameObject rastrillonivel3;
    public GameObject rastrillonivel4;
    public GameObject rastrillonivel5;

    public GameObject hoenivel2;
    public GameObject hoenivel3;
    public GameObject hoenivel4;
    public GameObject hoenivel5;

    public GameObject hachanivel2;
    public GameObject hachanivel3;
    public GameObject hachanivel4;
    public GameObject hachanivel5;


    public GameObject regaderanivel2;
    public GameObject regaderanivel3;
    public GameObject regaderanivel4;
    public GameObject regaderanivel5;


    /// <summary>
    /// Ball models shown in the hand by mostrarDogball and mostrarCatball. LanzarDogBall uses their
    /// positions as the launch points.
    /// </summary>
    public GameObject dogball;
    public GameObject catball;


    /// <summary>
    /// Id of the tool in hand, with 1000 meaning none; ocultarHerramientas resets it to 1000. Move
    /// switches on it to choose the action, and CompruebaImpactoRecursos switches on it to choose
    /// the target type.
    /// </summary>
    public uint herramientaenmano=1000;
    /// <summary>
    /// Id of the seed in hand, with 1000 meaning none. Move clears it once the skillbar holds none
    /// of that seed.
    /// </summary>
    public uint semillaenmano = 1000;
    /// <summary>
    /// Ground state seen by the seeding code in Move: 2 sows directly, and 1000 defers to the state
    /// stored on cuadradoterreno itself.
    /// </summary>
    public int estadoterreno = 1000;


    /// <summary>
    /// Static handle to this character, set in Start. Awake sets the separate
    /// VariablesGlobales.protagonista, which most methods here read.
    /// </summary>
    public static GameObject protagonista;
    /// <summary>
    /// Alternates the feet. CreaHumaredaGrava flips it after each dust puff, and
    /// SpawnDecalFootPrint only reads it. footsteps calls the dust first, so when the flag starts
    /// true the dust lands at the left foot, the flag becomes false, and the footprint lands at the
    /// right foot.
    /// </summary>
    bool pisaconpieizquierdo = true;
    /////////////////PLAYER STATS
    public bool desactivaslotseleccionado = false;
    /// <summary>
    /// Content value of the selected item, stored when a tool is equipped. llenalaregadera
    /// refreshes it from itemregadera before deciding whether the can is empty.
    /// </summary>
    public float contenidoitem;
    /// <summary>
    /// Inventory items whose contenido field this class reads and writes directly: watering-can
    /// water, torch fuel and bucket water.
    /// </summary>
    public InventoryItemBase itemregadera;
    public InventoryItemBase itemtorch;
    public InventoryItemBase itemcubo;
    ////////////////////////////

    public GameObject cuadradoterreno;

    /// <summary>
    /// Sound prefabs. Each play instantiates a fresh copy, and nothing in this class destroys those
    /// copies.
    /// </summary>
    public GameObject sonidoslash1;
    public GameObject sonidoslash2;


    public GameObject sonidohacha1;
    public GameObject sonidohacha2;
    public GameObject sonidohacha3;

    public GameObject sonidopico1;
    public GameObject sonidomartillo;

    public GameObject sonidowaterwalking1;
    public GameObject sonidowaterwalking2;
    public GameObject sonidowaterwalking3;
    public GameObject sonidowaterwalking4;
    public GameObject sonidowaterwalking5;
    public GameObject sonidowaterwalking6;

    public GameObject FX_WaterSplashnoAUDIO3d;
    public GameObject hojasverdes;
    public GameObject hojasnaranjas;

    public GameObject sonidowalking1;
    public GameObject sonidowalking2;
    public GameObject sonidowalking3;
    public GameObject sonidowalking4;
    /// <summary>
    /// Countdown in seconds until the next footstep may sound. UpdateAnimator resets it from the
    /// forward amount.
    /// </summary>
    float contadorstep = 0;


    public GameObject sonidowalking1w;
    public GameObject sonidowalking2w;
    public GameObject sonidowalking3w;
    public GameObject sonidowalking4w;

    public GameObject sonidowalking1c;
    public GameObject sonidowalking2c;
    public GameObject sonidowalking3c;
    public GameObject sonidowalking4c;

    public GameObject sonidowalking1p;
    public GameObject sonidowalking2p;
    public GameObject sonidowalking3p;
    public GameObject sonidowalking4p;

    /// <summary>
    /// Surface code chosen by footsteps: 0 to 3 select one of the four walking sound sets, and any
    /// other value plays nothing.
    /// </summary>
    public int WALKINGterrain;
    /// <summary>
    /// Gate for rewinding the fishing line. Casting clears it, and releasing the action button
    /// while fishing sets it. A rewind therefore needs the button released once after the cast and
    /// then pressed again.
    /// </summary>
    public bool PUEDESREBOBINAR = false;
    public GameObject FXparticulasarbol;
    public GameObject FXparticulasroca;
    /// <summary>
    /// One-shot block. While it is set, the next Move call clears it and returns before fishing,
    /// actions and locomotion. The tier and bucket equip methods also ignore a selection while it
    /// is set, so a second selection before Move runs again has no effect.
    /// </summary>
    public bool bloqueounframe= false;


    /// <summary>
    /// One spray system per watering-can level. VariablesGlobales.NIVELregadera picks which one
    /// plays or stops.
    /// </summary>
    public ParticleSystem fertilizanteparticulas;
    public ParticleSystem regaderaparticulas;
    public ParticleSystem regaderaparticulas2;
    public ParticleSystem regaderaparticulas3;
    public ParticleSystem regaderaparticulas4;
    public ParticleSystem regaderaparticulas5;


    /// <summary>
    /// Riding flag, forced false in Start.
    /// </summary>
    public bool MONTADOACABALLO = false;
    /// <summary>
    /// Rider object taken from VariablesGlobales in Start. It is given this character's pose and
    /// then deactivated.
    /// </summary>
    public GameObject protagonistaacaballo;
    public GameObject vehiculoenelquevasmontado;

    public InventoryPlayer myPlayer;
    /// <summary>
    /// Stat handles, null until InicializaPlayerStats runs in Start. Every stat method below
    /// dereferences them without checks.
    /// </summary>
    public IStat WCStat, HungerStat, ThirstStat, StaminaStat, PlayerLevelStat, FarmingStat, GatheringStat, FishingStat, MiningStat, WoodcuttingStat, CraftingStat, RecyclingStat, CookingStat, MerchantingStat;

    /// <summary>
    /// Extra ground-ray length, 3 when CheckGroundStatus is forced and 0 otherwise.
    /// </summary>
    float distanciasueloadicional = 0;

    /// <summary>
    /// Countdown to the next water ripple or splash. Its reload value is randomized so ripples do
    /// not pulse at a fixed rate.
    /// </summary>
    public float contadorondaagua = 0;
    public float contadorondaaguaintervalo = 1f;

    /// <summary>
    /// Cooldown for resource hits, reduced on each Move call. CompruebaImpactoRecursos only acts
    /// when it is below 0 and then sets it to 1, allowing at most one hit per second of Move calls.
    /// </summary>
    float contadorimpacto = 0;
    public Transform manoderecha;

    /// <summary>
    /// Foot bones whose x and z positions place the dust puffs and footprints.
    /// </summary>
    public GameObject pieizquierdo;
    public GameObject piederecho;

    public GameObject FXparticulasSteps;

    /// <summary>
    /// Picks what the watering-can action does: false starts llenalaregadera, and true only sets
    /// the global m_Fire1. It also keeps the bucket from being put away while set.
    /// </summary>
    public bool dentrodeagua;


    /// <summary>
    /// Position at the previous land-walking UpdateAnimator call. A footstep needs more than 0.1
    /// units of movement between two consecutive calls.
    /// </summary>
    Vector3 lastposition;

    /// <summary>
    /// Nearest bush, rock and tree found by the last impact check, each chosen by 2D distance from
    /// the probe point.
    /// </summary>
    Collider hitcercanoarbol;
    Collider hitcercanoroca;
    Collider hitcercanoarbusto;
    /// <summary>
    /// The rod model currently shown, set by mostrarCañaPescar.
    /// </summary>
    public GameObject canaactiva;
    /// <summary>
    /// Seconds spent airborne. It is reset on the ground, and once it passes 0.5 CheckGroundStatus
    /// lengthens the ground ray to 0.15.
    /// </summary>
    public float contadorenelaire;

    public GameObject footprintizquierdo;
    public GameObject footprintderecho;

    /// <summary>
    /// Awake runs before any Start, so other components can find the player through
    /// VariablesGlobales.protagonista and the PlayerInput from their own Start.
    /// </summary>
    void Awake()
    {

        VariablesGlobales.protagonista = gameObject;
        Debug.Log("protagonista: "+VariablesGlobales.protagonista);

        VariablesGlobales.playerInput = GetComponent<UnityEngine.InputSystem.PlayerInput>();
    }

    /// <summary>
    /// Switches only when the current action map's ToString differs from "Player", which avoids
    /// redundant SwitchCurrentActionMap calls.
    /// </summary>
    public void SwitchActionMapPlayer()
    {
        if (VariablesGlobales.playerInput.currentActionMap.ToString() != "Player")
        {
            VariablesGlobales.playerInput.SwitchCurrentActionMap("Player");
        }
    }

    /// <summary>
    /// Compares against the map's full ToString text, including the asset description, rather than
    /// the bare name "UI". Any other text triggers the switch.
    /// </summary>
    public void SwitchActionMapUI()
    {
        Debug.Log(VariablesGlobales.playerInput.currentActionMap.ToString());
        if (VariablesGlobales.playerInput.currentActionMap.ToString()!="Harvest Days InputActions (UnityEngine.InputSystem.InputActionAsset):UI")
        {
            VariablesGlobales.playerInput.SwitchCurrentActionMap("UI");
        }
    }

    /// <summary>
    /// Order matters here. The components are cached first, ocultarHerramientas needs the global
    /// protagonista set in Awake, and InicializaPlayerStats must fill the stat handles before the
    /// delayed coroutines read them.
    /// </summary>
    void Start()
    {
        protagonista = gameObject;
        m_Animator = GetComponent<Animator>();
        m_Rigidbody = GetComponent<Rigidbody>();
        m_Capsule = GetComponent<CapsuleCollider>();
        m_CapsuleHeight = m_Capsule.height;
        m_CapsuleCenter = m_Capsule.center;

        // Freezing rotation keeps the physics engine from tipping the capsule over; all turning
        // happens through transform.Rotate and root motion.
        m_Rigidbody.constraints = RigidbodyConstraints.FreezeRotation;

        m_OrigGroundCheckDistance = m_GroundCheckDistance;

        m_Animator.SetBool("regandomanguera", false);

        // Starts with nothing in hand, so herramientaenmano and semillaenmano begin at 1000 and
        // every tool model is hidden.
        ocultarHerramientas();


        MONTADOACABALLO = false;

        // Both branches assign the same global rider object and differ only in which EscogeSexo
        // method sets it up.
        if (VariablesGlobales.ERESHOMBRE)
        {
            protagonistaacaballo = VariablesGlobales.protagonistaacaballoHOMBREMUJER;
            protagonistaacaballo.GetComponent<EscogeSexo>().EscogeHombre();
        }
        else
        {
            protagonistaacaballo = VariablesGlobales.protagonistaacaballoHOMBREMUJER;
            protagonistaacaballo.GetComponent<EscogeSexo>().EscogeMujer();
        }
        // The rider copies this character's pose before being deactivated, so it appears in the
        // right place when activated.
        protagonistaacaballo.transform.position = transform.position;
        protagonistaacaballo.transform.rotation = transform.rotation;
        protagonistaacaballo.SetActive(false);
        myPlayer = VariablesGlobales.protagonista.GetComponent<InventoryPlayer>();
        VariablesGlobales.InventorioPlayer = myPlayer;
        // The stat handles are fetched synchronously. Saved values load 0.4 s later, and the UI
        // refresh at 0.5 s runs after that load.
        InicializaPlayerStats();
        StartCoroutine(InicializaStats());
        StartCoroutine(FuerzaActualizacionUI());
    }

    /// <summary>
    /// Sums the level indices of the nine skills and integer-divides by 3. For example, nine skills
    /// at index 2 give 18 / 3 = 6. The result becomes the player level (flag false) and the stamina
    /// level (flag true) and is returned.
    /// </summary>
    public int DevuelvePlayerLevel()
    {
        int mediadenivel = FarmingStat.currentLevelIndex + GatheringStat.currentLevelIndex + WoodcuttingStat.currentLevelIndex + MiningStat.currentLevelIndex + RecyclingStat.currentLevelIndex + FishingStat.currentLevelIndex + CraftingStat.currentLevelIndex + CookingStat.currentLevelIndex + MerchantingStat.currentLevelIndex;
        mediadenivel = mediadenivel / 3;

        PlayerLevelStat.SetLevel(mediadenivel, false);
        StaminaStat.SetLevel(mediadenivel, true);
        Debug.Log("Player Level: " + PlayerLevelStat.currentLevel);
        Debug.Log("Player LevelIndex: " + PlayerLevelStat.currentLevelIndex);
        Debug.Log("StaminaStat MaxVaLue: " + StaminaStat.currentMaxValue);
        Debug.Log("StaminaStat Level: " + StaminaStat.currentLevel);

        return mediadenivel;
    }

    /// <summary>
    /// Waits 0.4 s and then loads saved stats and learned recipes, but only for a continued game; a
    /// new game keeps the defaults.
    /// </summary>
    IEnumerator InicializaStats()
    {
        yield return new WaitForSeconds(0.4f);

        if (VariablesGlobales.NUEVAPARTIDA == false)
        {
            moduloscomunes.LoadStats(VariablesGlobales.IDPARTIDA);
            moduloscomunes.LoadRecetasAprendidas();
        }
        Debug.Log("completada la carga de stats y recetas aprendidas");
    }

    /// <summary>
    /// Runs 0.5 s after Start, after InicializaStats. A continued game rewrites each stat's current
    /// value onto itself with the flag set. A new game fills hunger, thirst and stamina to their
    /// maximum and sets WC to 0.
    /// </summary>
    IEnumerator FuerzaActualizacionUI()
    {
        yield return new WaitForSeconds(0.5f);
        if (VariablesGlobales.NUEVAPARTIDA == false)
        {
            HungerStat.SetCurrentValueRaw(HungerStat.currentValue, true);
            ThirstStat.SetCurrentValueRaw(ThirstStat.currentValue, true);
            WCStat.SetCurrentValueRaw(WCStat.currentValue, true);
            StaminaStat.SetCurrentValueRaw(StaminaStat.currentValue, true);
        }
        else
        {
            Debug.Log("forzada actualizacion Stats: stamina: " + StaminaStat.currentMaxValue);
            HungerStat.SetCurrentValueRaw(HungerStat.currentMaxValue, true);
            ThirstStat.SetCurrentValueRaw(ThirstStat.currentMaxValue, true);
            WCStat.SetCurrentValueRaw(0, true);
            StaminaStat.SetCurrentValueRaw(StaminaStat.currentMaxValue, true);
        }
    }
    /// <summary>
    /// Looks up each stat by category and name in the current player's StatsCollection. The strings
    /// must match the stat definitions exactly.
    /// </summary>
    void InicializaPlayerStats()
    {
        StatsCollection thisPlayerStats = ManagerBase<PlayerManager>.instance.currentPlayer.inventoryPlayer.stats;
        StaminaStat = thisPlayerStats.Get("Default", "Stamina");
        Debug.Log("stamina stat");

        WCStat = thisPlayerStats.Get("Default", "WC");
        Debug.Log("WCStat stat");

        ThirstStat = thisPlayerStats.Get("Default", "Thirst");
        Debug.Log("ThirstStat stat");

        HungerStat = thisPlayerStats.Get("Default", "Hunger");
        Debug.Log("HungerStat stat");

        Debug.Log(HungerStat.currentValue + " -------------------------------------");
        Debug.Log(HungerStat.ToString() + " -------------------------------------");
        Debug.Log(WCStat.currentValue + " -------------------------------------");
        Debug.Log(WCStat.ToString() + " -------------------------------------");

        PlayerLevelStat = thisPlayerStats.Get("Skills levels", "Player level");
        FarmingStat = thisPlayerStats.Get("Skills levels", "Farming");
        GatheringStat = thisPlayerStats.Get("Skills levels", "Gathering");
        FishingStat = thisPlayerStats.Get("Skills levels", "Fishing");
        MiningStat = thisPlayerStats.Get("Skills levels", "Mining");
        WoodcuttingStat = thisPlayerStats.Get("Skills levels", "Woodcutting");
        CraftingStat = thisPlayerStats.Get("Skills levels", "Crafting");
        RecyclingStat = thisPlayerStats.Get("Skills levels", "Recycling");
        CookingStat = thisPlayerStats.Get("Skills levels", "Cooking");
        MerchantingStat = thisPlayerStats.Get("Skills levels", "Merchanting");

    }

    /// <summary>
    /// Same pattern as the skill methods that follow. It adds valor only while the current value is
    /// below the maximum, and the check uses the value before the add, so the call that crosses the
    /// maximum still goes through.
    /// </summary>
    public void AumentaPlayerLevelStat(float valor)
    {
        if (PlayerLevelStat.currentValue < PlayerLevelStat.currentMaxValue)
        {
            PlayerLevelStat.ChangeCurrentValueRaw(valor, true);
        }
    }

    public void AumentaFarmingStat(float valor)
    {
        if (FarmingStat.currentValue < FarmingStat.currentMaxValue)
        {
            FarmingStat.ChangeCurrentValueRaw(valor, true);
        }
    }
    public void AumentaGatheringStat(float valor)
    {
        if (GatheringStat.currentValue < GatheringStat.currentMaxValue)
        {
            GatheringStat.ChangeCurrentValueRaw(valor, true);
        }
    }
    public void AumentaFishingStat(float valor)
    {
        if (FishingStat.currentValue < FishingStat.currentMaxValue)
        {
            FishingStat.ChangeCurrentValueRaw(valor, true);
        }
    }
    public void AumentaMiningStat(float valor)
    {
        if (MiningStat.currentValue < MiningStat.currentMaxValue)
        {
            MiningStat.ChangeCurrentValueRaw(valor, true);
        }
    }
    public void AumentaWoodcuttingStat(float valor)
    {
        if (WoodcuttingStat.currentValue < WoodcuttingStat.currentMaxValue)
        {
            WoodcuttingStat.ChangeCurrentValueRaw(valor, true);
        }
    }
    public void AumentaCraftingStat(float valor)
    {
        if (CraftingStat.currentValue < CraftingStat.currentMaxValue)
        {
            CraftingStat.ChangeCurrentValueRaw(valor, true);
        }
    }
    public void AumentaRecyclingStat(float valor)
    {
        if (RecyclingStat.currentValue < RecyclingStat.currentMaxValue)
        {
            RecyclingStat.ChangeCurrentValueRaw(valor, true);
        }
    }
    public void AumentaCookingStat(float valor)
    {
        if (CookingStat.currentValue < CookingStat.currentMaxValue)
        {
            CookingStat.ChangeCurrentValueRaw(valor, true);
        }
    }
    public void AumentaMerchantingStat(float valor)
    {
        if (MerchantingStat.currentValue < MerchantingStat.currentMaxValue)
        {
            MerchantingStat.ChangeCurrentValueRaw(valor, true);
        }
    }


    //-------------STATS PLAYER------------------------------

    //---THIRST--------
    public void AumentaStatSedPlayer(float valor)
    {
        // Applies valor only while thirst is above 0, so once thirst reaches 0 this method stops
        // changing it. The sign of valor decides the direction.
        if (ThirstStat.currentValue > 0)
        {
            ThirstStat.ChangeCurrentValueRaw(valor, true);
        }
    }

    /// <summary>
    /// Applies valor with no bound check.
    /// </summary>
    public void ReduceStatSedPlayer(float valor)
    {
        ThirstStat.ChangeCurrentValueRaw(valor, true);
    }

    //---HUNGER--------
    public void ReduceStatHambrePlayer(float valor)
    {
    }

    /// <summary>
    /// Same rule as thirst: no change once hunger is at or below 0.
    /// </summary>
    public void AumentaStatHambrePlayer(float valor)
    {
        if (HungerStat.currentValue > 0)
        {
            HungerStat.ChangeCurrentValueRaw(valor, true);
        }
    }

    //---WC--------
    public void ReduceStatWCPlayer(float valor)
    {
    }

    /// <summary>
    /// Applies valor only while WC is below its maximum.
    /// </summary>
    public void AumentaStatWCPlayer(float valor)
    {
        if (WCStat.currentValue < WCStat.currentMaxValue)
        {
            WCStat.ChangeCurrentValueRaw(valor, true);
        }
    }

    //---STAMINA--------
    public void ReduceStatStaminaPlayer(float valor)
    {
        // Stamina changes first, and the branches that follow read the new value. For example, a
        // stamina of -15 with valor -10 becomes -25, which is below -20, so the player faints.
        // Values from -20 up to 0 trigger nothing.
        StaminaStat.ChangeCurrentValueRaw(valor, true);
        if (StaminaStat.currentValue > 0)
        {
            if (WCStat.currentValue > 98)
            {
                valor = valor * 1.33f;
                Debug.Log("stamina WC");
            }
                    
            if (HungerStat.currentValue < 2)
            {
                valor = valor * 1.33f;
                Debug.Log("stamina hambre");
            }
                    
            if (ThirstStat.currentValue < 2)
            {
                valor = valor * 1.33f;
                Debug.Log("stamina sed");
            }                    
        }
        else if (StaminaStat.currentValue < -20)
        {
            JugadorSeDesmaya();
        }
    }

    /// <summary>
    /// Calls TeDesmayas(2), sets stamina to half its maximum (50 for a maximum of 100), and shows
    /// the day summary 2 s later.
    /// </summary>
    public void JugadorSeDesmaya()
    {
        moduloscomunes.TeDesmayas(2); //TE DESMAYAS (alarma por despertar y disparo de resumen de dia)
        float cantidad = StaminaStat.currentMaxValue * 0.5f;
        StaminaStat.SetCurrentValueRaw(cantidad, true); //al desmayarte, recuperas media barra
        StartCoroutine(ActivaMenuResumenDia());
    }

    IEnumerator ActivaMenuResumenDia()
    {
        yield return new WaitForSeconds(2f);
        Debug.Log("finaliza dia por stamina menor a -20");
        moduloscomunes.MuestraMenuResumenDia();
    }

    

    /// <summary>
    /// Only acts below the maximum. Each call shows the gain through the LevelControl object, found
    /// by name, and clears MOSTRADOSLATIDOSHOY once stamina is above 78.
    /// </summary>
    public void AumentaStatStaminaPlayer(float valor)
    {
        if (StaminaStat.currentValue < StaminaStat.currentMaxValue)
        {
            StaminaStat.ChangeCurrentValueRaw(valor, true);
            GameObject.Find("LevelControl").GetComponent<moduloscomunes>().MuestraTextoStaminaIncrementada(valor);
            Debug.Log("aumenta stamina +"+valor);
            if (StaminaStat.currentValue > 78)
            {
                VariablesGlobales.MOSTRADOSLATIDOSHOY = false;
            }
        }
    }
    public void CambiaApersonajeRidingHorse()
    {
    }
    /// <summary>
    /// Places a footprint at the foot's x and z, 0.1 above the ground hit, with the character's yaw
    /// only. Translate works in the footprint's local space after the rotation, so the shift is
    /// sideways relative to the facing: +0.04 for the left print and 0.08 to the left for the right
    /// print.
    /// </summary>
    void SpawnDecalFootPrint()
    {
        if (pisaconpieizquierdo == true)
        {
            GameObject arma = Instantiate(footprintizquierdo) as GameObject;
            arma.transform.position = new Vector3(pieizquierdo.transform.position.x,(m_GroundPos.y+ 0.1f), pieizquierdo.transform.position.z);
            arma.transform.eulerAngles = new Vector3(0, VariablesGlobales.protagonista.transform.eulerAngles.y, 0);
            arma.transform.Translate(Vector3.right * 0.04f);
        }
        else
        {
            GameObject arma = Instantiate(footprintderecho) as GameObject;
            arma.transform.position = new Vector3(piederecho.transform.position.x, (m_GroundPos.y + 0.1f), piederecho.transform.position.z);
            arma.transform.eulerAngles = new Vector3(0, VariablesGlobales.protagonista.transform.eulerAngles.y, 0);
            arma.transform.Translate(Vector3.left * 0.08f);
        }
        
    }



    /// <summary>
    /// Sounds only while grounded. A random 0–3 picks the variant and WALKINGterrain picks the set.
    /// Surfaces 0 and 3 also spawn dust and a footprint, while 1 and 2 are sound only.
    /// </summary>
    public void footsteps()
    {
        
        if (m_IsGrounded == true)
        {
            // The int overload of Random.Range excludes the upper bound, so pasurandom is 0, 1, 2
            // or 3 and one branch below always matches.
            int pasurandom = UnityEngine.Random.Range(0, 4);


            if (pasurandom == 0)
            {
                switch (WALKINGterrain)
                {
                    case 0:
                        Instantiate(sonidowalking1, transform.position, Quaternion.identity);
                        CreaHumaredaGrava();
                        SpawnDecalFootPrint();
                        break;
                    case 1:
                        Instantiate(sonidowalking1w, transform.position, Quaternion.identity);
                        break;
                    case 2:
                        Instantiate(sonidowalking1c, transform.position, Quaternion.identity);
                        break;
                    case 3:
                        Instantiate(sonidowalking1p, transform.position, Quaternion.identity);
                        CreaHumaredaGrava();
                        SpawnDecalFootPrint();
                        break;
                }
                
            }
            else if (pasurandom == 1)
            {
                switch (WALKINGterrain)
                {
                    case 0:
                        Instantiate(sonidowalking2, transform.position, Quaternion.identity);
                        CreaHumaredaGrava();
                        SpawnDecalFootPrint();
                        break;
                    case 1:
                       Instantiate(sonidowalking2w, transform.position, Quaternion.identity);
                        break;
                    case 2:
                        Instantiate(sonidowalking2c, transform.position, Quaternion.identity);
                        break;
                    case 3:
                        Instantiate(sonidowalking2p, transform.position, Quaternion.identity);
                        CreaHumaredaGrava();
                        SpawnDecalFootPrint();
                        break;
                }
            }
            else if (pasurandom == 2)
            {
                switch (WALKINGterrain)
                {
                    case 0:
                        Instantiate(sonidowalking3, transform.position, Quaternion.identity);
                        CreaHumaredaGrava();
                        SpawnDecalFootPrint();
                        break;
                    case 1:
                        Instantiate(sonidowalking3w, transform.position, Quaternion.identity);
                        break;
                    case 2:
                        Instantiate(sonidowalking3c, transform.position, Quaternion.identity);
                        break;
                    case 3:
                        Instantiate(sonidowalking3p, transform.position, Quaternion.identity);
                        CreaHumaredaGrava();
                        SpawnDecalFootPrint();
                        break;
                }


                
            }
            else if (pasurandom == 3)
            {
                switch (WALKINGterrain)
                {
                    case 0:
                        Instantiate(sonidowalking4, transform.position, Quaternion.identity);
                        CreaHumaredaGrava();
                        SpawnDecalFootPrint();
                        break;
                    case 1:
                        Instantiate(sonidowalking4w, transform.position, Quaternion.identity);
                        break;
                    case 2:
                        Instantiate(sonidowalking4c, transform.position, Quaternion.identity);
                        break;
                    case 3:
                        Instantiate(sonidowalking4p, transform.position, Quaternion.identity);
                        CreaHumaredaGrava();
                        SpawnDecalFootPrint();
                        break;
                }
                
            }


        }
    }

    

    /// <summary>
    /// Dust appears at the current foot's x and z at ground height, and the foot flag is flipped
    /// here, so every call alternates feet. The instance is destroyed after 6 s.
    /// </summary>
    public void CreaHumaredaGrava()
    {
        GameObject arma = Instantiate(FXparticulasSteps) as GameObject;
        if (pisaconpieizquierdo == true)
        {
            arma.transform.position = new Vector3(pieizquierdo.transform.position.x, m_GroundPos.y, pieizquierdo.transform.position.z);
            pisaconpieizquierdo = false;
        }
        else
        {
            arma.transform.position = new Vector3(piederecho.transform.position.x, m_GroundPos.y, piederecho.transform.position.z);
            pisaconpieizquierdo = true;
        }

        Destroy(arma, 6f);
    }



    /// <summary>
    /// Sets the line's cast counter at once and waits retardo before the sound and the actual cast.
    /// The distance is the charge time accumulated in Move.
    /// </summary>
    IEnumerator LanzaBoya(float retardo, float distanciadelanzamiento, int herramientaenmano)
    {
        VariablesGlobales.protagonista.GetComponent<hilodepescarPlayer>().contadorlanzamiento = 1f;
        yield return new WaitForSeconds(retardo);
        moduloscomunes.PlaySoundPescar();
        VariablesGlobales.protagonista.GetComponent<hilodepescarPlayer>().LanzaBoya(distanciadelanzamiento, herramientaenmano);
    }

    IEnumerator EjecutaSonidoSlash(float retardo)
    {
        yield return new WaitForSeconds(retardo);
        PlaySoundSlash();
    }
    /// <summary>
    /// The prefab is instantiated at its own stored position, with no position argument.
    /// </summary>
    public void PlaySoundSlash()
    {
       int normalk = UnityEngine.Random.Range(0, 2);

        if (normalk == 0)
        {
            Instantiate(sonidoslash1);
        }
        else
        {
            Instantiate(sonidoslash1);
        }
        
    }

   


    /// <summary>
    /// Random.Range(0, 6) yields 0–5; default covers 5, so every call plays one of the six sounds.
    /// </summary>
    public void PlaySoundWaterWalking()
    {
        switch (UnityEngine.Random.Range(0, 6))
        {
            case 0:
                Instantiate(sonidowaterwalking1, transform.position, Quaternion.identity);
                break;
            case 1:
                Instantiate(sonidowaterwalking2, transform.position, Quaternion.identity);
                break;
            case 2:
                Instantiate(sonidowaterwalking3, transform.position, Quaternion.identity);
                break;
            case 3:
                Instantiate(sonidowaterwalking4, transform.position, Quaternion.identity);
                break;
            case 4:
                Instantiate(sonidowaterwalking5, transform.position, Quaternion.identity);
                break;
            default:
                Instantiate(sonidowaterwalking6, transform.position, Quaternion.identity);
                break;

        }
        


    }

    public void PlaySoundMartilloImpacto()
    {
        Instantiate(sonidomartillo);
    }

    public void PlaySoundRocaImpacto()
    {
        

        Instantiate(sonidopico1);
    }

    /// <summary>
    /// Picks the sound from the tree's shield before this hit: below 2 plays sonidohacha3, below 3
    /// plays sonidohacha2, and anything else plays sonidohacha1. For example, 2.5 plays
    /// sonidohacha2.
    /// </summary>
    public void PlaySoundHachaImpacto(float escudoquequeda)
    {
        if (escudoquequeda < 2 )
        {
            Instantiate(sonidohacha3);
        }
        else if (escudoquequeda < 3)
        {
            Instantiate(sonidohacha2);
        }
        else
        {
            Instantiate(sonidohacha1);
        }
    }

    /// <summary>
    /// Sets the exclamation icon before showing the message, because the message reads
    /// iconoitemrecogido.
    /// </summary>
    void MensajeRegaderaVacia()
    {
        string MENSAJEHARVESTDAYS = "Your watering can is empty. Fill it!.";
        VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconoexclamacion;
        InventoryManager.langDatabase.MensajeRegaderaVacia.Show(new object[] { MENSAJEHARVESTDAYS, "" });
    }

    /// <summary>
    /// activeInHierarchy is also false when a parent of the hammer is inactive.
    /// </summary>
    public bool TieneselMartilloenlaMano()
    {
        return martillo.activeInHierarchy;
    }

    /// <summary>
    /// Zeroes the forward amount, velocity and both global and user-control input, then runs Move
    /// once with no input so the stop bookkeeping runs. If bloqueounframe is set, that Move call
    /// only clears it and skips the animator update.
    /// </summary>
    public void DetienealPersonaje()
    {
        m_ForwardAmount = 0;
        m_Animator.SetFloat("Forward", m_ForwardAmount);
        m_Rigidbody.velocity = Vector3.zero;
        VariablesGlobales.horizontal = 0;
        VariablesGlobales.vertical = 0;
        bool salto = false;
        VariablesGlobales.protagonista.GetComponent<ThirdPersonUserControl>().h = 0;
        VariablesGlobales.protagonista.GetComponent<ThirdPersonUserControl>().v = 0;
        Move(Vector3.zero, false, salto);
    }

    public void Move(Vector3 move, bool crouch, bool jump, bool fire1 = false)
    {
        // Both cooldowns only count down while Move is being called.
        contadorimpacto -= Time.deltaTime;
        VariablesGlobales.contadorbloqueoejecucionskillbar -= Time.deltaTime;

        // m_IsGrounded still holds the result of the previous call; CheckGroundStatus refreshes it
        // later in the locomotion step.
        if (m_IsGrounded)
        {
            if (jump)
            {
                Debug.Log("saltas desde el suelo");
            }
            HandleGroundedMovement(crouch, jump);
        }
        else
        {
            if (jump)
            {
                Debug.Log("saltas desde el aire");
            }
            
            HandleAirborneMovement(jump);
        }



        // Continuous movement accumulates time. Every 2 s it clears the NPC handler and sets
        // MENUPIUSEDEBECERRAR, which at 60 calls per second happens about every 120 calls.
        if (move != Vector3.zero)
        {
            VariablesGlobales.PlayerSeMueve = true;
            VariablesGlobales.contadormovimiento = VariablesGlobales.contadormovimiento + Time.deltaTime;
            if (VariablesGlobales.contadormovimiento > 2f)
            {
                VariablesGlobales.contadormovimiento = 0;
                VariablesGlobales.NPCTRIGGERRANGEHANDLER = null;
                if (VariablesGlobales.MENUPIUSEDEBECERRAR == false)
                {
                    VariablesGlobales.MENUPIUSEDEBECERRAR = true;
                }
            }
        }
        else
        {
            // On stop, the movement timer and the flags set while moving are cleared.
            VariablesGlobales.PlayerSeMueve = false;
            // Keeps the yaw and zeroes the x tilt, so the character stands upright when idle.
            transform.eulerAngles = new Vector3(0f, transform.rotation.eulerAngles.y, transform.rotation.z);
            VariablesGlobales.contadormovimiento = 0;
            VariablesGlobales.MENUPIUSEDEBECERRAR = false;
            VariablesGlobales.PLAYERDEBEBAJARDELCABALLO = false;
        }

            

        // The movement bookkeeping above has already run, but fishing, tool actions and locomotion
        // are skipped for this one call.
        if (bloqueounframe==true)
        {
            bloqueounframe = false;
            Debug.Log("bloqueado un frame y no actual");
            return;
        }
        

        // While the fishing animation runs, holding the button rewinds only when rewinding is
        // allowed, the bobber is in the water and no rewind is already playing. Releasing the
        // button allows the next rewind and stops any rewind in progress.
        if (m_Animator.GetBool("pescando") == true)
        {
            if (VariablesGlobales.m_MangueraPulsada == true)
            {
              
                if (PUEDESREBOBINAR == true)
                {
                    if (VariablesGlobales.protagonista.GetComponent<hilodepescarPlayer>().BOYAENELAGUA == true)
                    {
                        if (VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("pescandorebobinando") == false)
                        {
                            VariablesGlobales.protagonista.GetComponent<hilodepescarPlayer>().RebobinandoSedal();
                        }
                    }
                    else
                    {
                        Debug.Log("no rebobinas porque la boya todavía no está en el agua");
                    }

                    
                }
            }
            else
            {              
                if (PUEDESREBOBINAR==false)
                {
                    PUEDESREBOBINAR = true;
                }
          

                if (VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("pescandorebobinando") == true)
                {
                    VariablesGlobales.protagonista.GetComponent<hilodepescarPlayer>().DetieneelRebobinar();
                }
            }

        }
        else if (herramientaenmano == 0 || herramientaenmano == 438 || herramientaenmano == 439) //Si tienes caña de pescar en la mano 
        {           
            // With a rod in hand and the button held, charge only builds while the bobber is still
            // parented (not yet thrown), the hanging line is active and the character is not
            // floating. A charge of 1 casts automatically.
            if (VariablesGlobales.m_MangueraPulsada == true)
            {
                if (VariablesGlobales.protagonista.GetComponent<hilodepescarPlayer>().boya.transform.parent != null)
                {
                    Debug.Log("intenta lanzar boya");
                    if (VariablesGlobales.protagonista.GetComponent<hilodepescarPlayer>().hilodepescarcolgando.activeInHierarchy == true && VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("flotando") == false)
                    {

                        // The charge grows by the frame time, so holding for 0.4 s gives a
                        // distance of 0.4.
                        VariablesGlobales.DISTANCIALANZAMIENTOBOYA = VariablesGlobales.DISTANCIALANZAMIENTOBOYA + Time.deltaTime;
                        if (VariablesGlobales.DISTANCIALANZAMIENTOBOYA >= 1)
                        {
                            m_Animator.SetBool("pescando", true);
                            m_Animator.SetBool("pescandorebobinando", false); //LanzandoPesca
                            PUEDESREBOBINAR = false;
                            StartCoroutine(LanzaBoya(0.6f, VariablesGlobales.DISTANCIALANZAMIENTOBOYA, (int)herramientaenmano));
                            VariablesGlobales.DISTANCIALANZAMIENTOBOYA = 0;
                        }
                    }
                }else
                {
                    Debug.Log("no actua click porque ya has soltado el lanzamiento");
                }
            }
            else
            {
                // Releasing with any charge casts with that charge. For example, releasing after
                // 0.4 s passes 0.4 to LanzaBoya, which casts 0.6 s later.
                if (VariablesGlobales.DISTANCIALANZAMIENTOBOYA > 0) 
                {
                    m_Animator.SetBool("pescando", true);
                    m_Animator.SetBool("pescandorebobinando", false); //LanzandoPesca
                    PUEDESREBOBINAR = false;
                    StartCoroutine(LanzaBoya(0.6f, VariablesGlobales.DISTANCIALANZAMIENTOBOYA, (int)herramientaenmano));
                    VariablesGlobales.DISTANCIALANZAMIENTOBOYA = 0;
                }
            }

        }



        if (fire1==true)
        {
            Debug.Log("fire 1 "+ VariablesGlobales.contadorbloqueoejecucionskillbar);
        }
        



        // Holding the button with any tool stops forward motion. For the pick and axe ids it
        // re-fires the action each time the current clip name contains "Idle", so the swings
        // repeat as long as the button is held.
        if (herramientaenmano != 1000 && VariablesGlobales.m_MangueraPulsada == true)
        {
            m_ForwardAmount = 0;
            m_Animator.SetFloat("Forward", m_ForwardAmount, 0.1f, Time.deltaTime);
            Debug.Log("tienes pico o hacha y estás pulsando acción de forma continua");
            switch (herramientaenmano)
            {
                case 1:
                case 420:
                case 425:
                case 430:
                case 435:
                case 5:
                case 421:
                case 426:
                case 431:
                case 436:
                    if (VariablesGlobales.protagonista.GetComponent<Animator>().GetCurrentAnimatorClipInfo(0)[0].clip.name.Contains("Idle") == true)
                    {
                        fire1 = true;
                    }
                    break;
            }
        }



        // An action needs the fire input, a hidden cursor and an expired skillbar cooldown.
        if (fire1 == true && VariablesGlobales.CURSOROCULTO == true && VariablesGlobales.contadorbloqueoejecucionskillbar < 0)
        {
            Debug.Log("m_Fire1Terreno: "+ VariablesGlobales.m_Fire1Terreno);
            VariablesGlobales.m_Fire1Terreno = true;
            VariablesGlobales.m_Fire1 = false;

            if (herramientaenmano != 1000)
            {
                // A 0.5 s cooldown; at 60 Move calls per second, about 30 calls pass before the
                // next action.
                VariablesGlobales.contadorbloqueoejecucionskillbar = 0.5f;
                transform.eulerAngles = new Vector3(0f, transform.rotation.eulerAngles.y, transform.rotation.z);
                // PersonajePuedeHacerAccion gates every tool action. When it refuses, Move returns
                // here and skips both seeding and locomotion.
                bool puedesactuar = moduloscomunes.PersonajePuedeHacerAccion();
                Debug.Log("puedes actuar " + puedesactuar + " herramientaenmano " + herramientaenmano);
                if (puedesactuar == true)
                {
                    // Each case lists the base id and its four upgrade ids. Stamina cost is the
                    // base constant plus 0.1 per skill level index, so Farming index 3 adds 0.3.
                    switch (herramientaenmano)
                    {
                        case 3: //ARADO
                        case 418:
                        case 423:
                        case 428:
                        case 433:
                            ReduceStatStaminaPlayer(VariablesGlobales.REDUCCIONSTAMINA_FARMING + FarmingStat.currentLevelIndex * 0.1f);
                            m_Animator.SetBool("arar", true);
                            break;

                        case 2: //MALAS HIERBAS
                        case 419:
                        case 424:
                        case 429:
                        case 434:
                            ReduceStatStaminaPlayer(VariablesGlobales.REDUCCIONSTAMINA_FARMING + FarmingStat.currentLevelIndex * 0.1f);
                            m_Animator.SetBool("malashierbas", true);
                            break;

                        case 1: //PICAR
                        case 420:
                        case 425:
                        case 430:
                        case 435:
                            ReduceStatStaminaPlayer(VariablesGlobales.REDUCCIONSTAMINA_MINAR + MiningStat.currentLevelIndex * 0.1f);
                            m_Animator.SetBool("picar", true);
                            // Resets "picar" 1 s later in case no animation-driven stop has
                            // cleared it.
                            StartCoroutine(DesactivaPicar(1f));
                            if (VariablesGlobales.CERCADEUNAROCA != null) //ORIENTA PERSONAJE A ROCA
                            {
                                moduloscomunes.AutoOrientaaRoca();
                            }
                            break;

                        // When dentrodeagua is false, the coroutine decides between refilling and
                        // pouring from posywaterriver. When it is true, only the global m_Fire1 is
                        // raised.
                        case 4: //REGADERA
                        case 422:
                        case 427:
                        case 432:
                        case 437:
                            Debug.Log("llega a regadera "+ dentrodeagua);
                            if (dentrodeagua == false)                           
                            {
                                StartCoroutine(llenalaregadera());
                            }
                            else
                            {                             
                                VariablesGlobales.m_Fire1 = true;
                            }

                            break;

                        case 47: //CUBO
                            Debug.Log("llega a cubo de agua " + dentrodeagua);
                            VariablesGlobales.m_Fire1 = true;
                            break;       

                        // Stamina is spent on every accepted press, but a new swing, the 1.3 s
                        // reset and the turn toward the tree only start when "hachar" is not
                        // already set.
                        case 5: //HACHA
                        case 421:
                        case 426:
                        case 431:
                        case 436:
                            ReduceStatStaminaPlayer(VariablesGlobales.REDUCCIONSTAMINA_WOODCUTTING + WoodcuttingStat.currentLevelIndex * 0.1f);
                            if (m_Animator.GetBool("hachar") == false)
                            {
                                m_Animator.SetBool("hachar", true);
                                Debug.Log("golpea con el hacha");
                                StartCoroutine(DesactivaHachar(1.3f));
                                if (VariablesGlobales.CERCADEUNARBOL != null) //ORIENTA PERSONAJE A ARBOL
                                {
                                    moduloscomunes.AutoOrientaaArbol(1.5f);
                                }
                            }
                            break;

                        // Same guard as the axe. The slash sound plays 0.5 s in, and
                        // SeAseguradeSegar rechecks the square 0.3 s in.
                        case 6: //GATHERING
                            ReduceStatStaminaPlayer(VariablesGlobales.REDUCCIONSTAMINA_GATHERING + GatheringStat.currentLevelIndex * 0.1f);
                            if (m_Animator.GetBool("recolectar") == false)
                            {
                                m_Animator.SetBool("recolectar", true);
                                StartCoroutine(EjecutaSonidoSlash(0.5f));
                                if (VariablesGlobales.CERCADEUNARBUSTO != null) //ORIENTA PERSONAJE A ARBUSTO
                                {
                                    moduloscomunes.AutoOrientaaArbusto();
                                }
                                StartCoroutine(SeAseguradeSegar());                             
                            }
                            break;

                        // The fertilizer ids start the pour animation and the fertilizer
                        // particles. stopRegar stops the particles.
                        case 317: //REGAR
                        case 318:
                        case 319:
                        case 320:
                            ReduceStatStaminaPlayer(VariablesGlobales.REDUCCIONSTAMINA_FARMING + FarmingStat.currentLevelIndex * 0.1f);
                            m_Animator.SetBool("regar", true);
                            fertilizanteparticulas.Play(true);
                            break;

                        // Only starts the throw animation; LanzarDogBall later removes the ball
                        // and spawns it.
                        case 808: // DOG BALL
                        case 809: // CAT BALL
                            ReduceStatStaminaPlayer(VariablesGlobales.REDUCCIONSTAMINA_FARMING + FarmingStat.currentLevelIndex * 0.1f);
                                                        
                                m_Animator.SetBool("lanzar", true);
                                StartCoroutine(EjecutaSonidoSlash(0.5f));

                            break;
                    }
                }//si puedes actuar
                else
                {
                    return;
                }
            }
            
            //***********************ACTUACIONES PARA PLANTAR LOS SEMILLEROS SOBRE EL TERRENO EN MODO ARADO Y SEMBRADO******************
            if (semillaenmano != 1000)
            {
                // The seed path runs after any tool action in the same press and sets the same 0.5
                // s cooldown.
                VariablesGlobales.contadorbloqueoejecucionskillbar = 0.5f;
                Debug.Log("semillaenmano " + semillaenmano +" estadoterreno "+ estadoterreno + " cuadradoterreno " + cuadradoterreno);
                if (cuadradoterreno != null)
                {
                    Debug.Log("estadoTerrenoCuadrado " + cuadradoterreno.GetComponent<CuadradoTerreno>().estadoTerreno);
                }

                // Ground state 2 sows immediately, provided a square is present. With 1000 the
                // square's own state must be 2, and otherwise the failure sound plays. Any other
                // state does nothing.
                if (estadoterreno == 2)
                {
                    if (cuadradoterreno != null)
                    {
                        ReduceStatStaminaPlayer(VariablesGlobales.REDUCCIONSTAMINA_FARMING + FarmingStat.currentLevelIndex * 0.1f);
                        cuadradoterreno.GetComponent<CuadradoTerreno>().sembrarTerreno(semillaenmano, VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA, VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO);
                    }
                }
                else if (estadoterreno == 1000 && cuadradoterreno != null) //pulsas accion pero no estás encima de un cuadrado terreno
                {
                    if (cuadradoterreno.GetComponent<CuadradoTerreno>().estadoTerreno == 2) //el terreno está sembrado y plantado
                    {
                        cuadradoterreno.GetComponent<CuadradoTerreno>().sembrarTerreno(semillaenmano, VariablesGlobales.DIASNECESARIOSPARAMADURARSEMILLA, VariablesGlobales.DIASNECESARIOSPARAMADURARFRUTO);
                    }
                    else
                    {
                        Debug.Log("FALLO SEMILLA: semillaenmano: " + semillaenmano + " cuadradoterreno: " + cuadradoterreno + " estadoterreno: " + estadoterreno);
                        moduloscomunes.PlaySoundFailed();
                    }
                }

                // Checked after every attempt, so the hand empties once the skillbar count of that
                // seed reaches 0.
                if (VariablesGlobales.COLECCIONSKILLBAR.GetItemCount(semillaenmano) <= 0) // si has acabado con las semillas, las quitas de la mano
                {
                    Debug.Log("semillas tipo " + semillaenmano + " acabadas");
                    semillaenmano = 1000;
                }




            }


        }

        // Locomotion only runs while the action button is not held. While it is held, ground
        // status and animator parameters are not refreshed.
        if (VariablesGlobales.m_MangueraPulsada == false)
        {

            
       // convert the world relative moveInput vector into a local-relative
       // turn amount and forward amount required to head in the desired
       // direction.
       if (move.magnitude > 1f) move.Normalize();
        // Converts world input to local space, so z becomes forward and x becomes sideways
        // relative to the character.
        move = transform.InverseTransformDirection(move);
        // The ground check runs here, before the projection, so m_GroundNormal is current for this
        // frame.
        CheckGroundStatus();
        // Projecting onto the ground plane keeps the forward amount meaningful on slopes.
        move = Vector3.ProjectOnPlane(move, m_GroundNormal);
        // For example, local input (0.707, 0, 0.707) gives a turn of Atan2(0.707, 0.707) ≈ 0.785
        // rad and a forward amount of 0.707.
        m_TurnAmount = Mathf.Atan2(move.x, move.z);
        m_ForwardAmount = move.z;

        // In the fixed camera mode, moving backward (forward below -0.1) cancels turning, so the
        // character backs up without spinning around.
        if (VariablesGlobales.MODOCAMARAFIJA == true)
        {
            if (m_ForwardAmount<-0.1f)
            {
                m_TurnAmount = 0;
                Debug.Log("actua codigo m_ForwardAmount negativo " + m_ForwardAmount + " - m_TurnAmount "+ m_TurnAmount);
            }
            
        }

        // Turns the transform directly on top of any root rotation from the animation.
        ApplyExtraTurnRotation();

        // send input and other state parameters to the animator
        UpdateAnimator(move);
        }
        else
        {
            Debug.Log("no se mueve porque pulsas manguera");
        }
    }

    /// <summary>
    /// The two checks are independent: each visible ball removes one of its id from the skillbar
    /// and launches from its own position. Tools are hidden afterwards, because the launch passes
    /// herramientaenmano, which ocultarHerramientas resets to 1000.
    /// </summary>
    public void LanzarDogBall()
    {
        m_Animator.SetBool("lanzar", false);
        if (dogball.activeInHierarchy == true) // DOG BALL            
        {
            VariablesGlobales.COLECCIONSKILLBAR.RemoveItem(808, 1);
            LanzaUnaDogBall(dogball.transform.position);
            Debug.Log("lanzas una bola para perros");
        }
        if (catball.activeInHierarchy == true) // CAT BALL
        {
            VariablesGlobales.COLECCIONSKILLBAR.RemoveItem(809, 1);
            LanzaUnaCatBall(catball.transform.position);
            Debug.Log("lanzas una bola para gatos");
        }
        ocultarHerramientas();
        desactivaslotseleccionado = true;
    }

    /// <summary>
    /// Delayed variant of LanzarDogBall for the dog ball only; it waits 1 s before the same
    /// sequence.
    /// </summary>
    IEnumerator LanzaDogBall()
    {
        yield return new WaitForSeconds(1f);
        m_Animator.SetBool("lanzar", false);
        VariablesGlobales.COLECCIONSKILLBAR.RemoveItem(808, 1);
        LanzaUnaDogBall(dogball.transform.position);
        ocultarHerramientas();
        desactivaslotseleccionado = true;
    }
    /// <summary>
    /// Delayed cat-ball variant; it removes id 809 and launches from the dog ball's position.
    /// </summary>
    IEnumerator LanzaCatBall()
    {
        yield return new WaitForSeconds(1f);
        m_Animator.SetBool("lanzar", false);
        VariablesGlobales.COLECCIONSKILLBAR.RemoveItem(809, 1);
        LanzaUnaCatBall(dogball.transform.position);
        ocultarHerramientas();
        desactivaslotseleccionado = true;
    }

    /// <summary>
    /// The ball copies the character's rotation before the impulse, so "forward" is the facing
    /// direction. An impulse of 10 forward and 8 up gives a 1 kg body about 12.8 units/s at about
    /// 39° above horizontal.
    /// </summary>
    public void LanzaUnaDogBall(Vector3 posicion)
    {
        GameObject armapelota = Instantiate(Resources.Load("DogBall")) as GameObject;
        armapelota.transform.position = posicion;
        armapelota.transform.eulerAngles = transform.eulerAngles;
        armapelota.GetComponent<Rigidbody>().AddForce(armapelota.transform.forward * 10f + armapelota.transform.up * 8f, ForceMode.Impulse);
        moduloscomunes.LanzasBolaParaJugarConMascota(herramientaenmano, armapelota);
    }
    /// <summary>
    /// Same launch as the dog ball with the "CatBall" resource.
    /// </summary>
    public void LanzaUnaCatBall(Vector3 posicion)
    {

        GameObject armapelota = Instantiate(Resources.Load("CatBall")) as GameObject;
        armapelota.transform.position = posicion;
        armapelota.transform.eulerAngles = transform.eulerAngles;
        armapelota.GetComponent<Rigidbody>().AddForce(armapelota.transform.forward * 10f + armapelota.transform.up * 8f, ForceMode.Impulse);
        moduloscomunes.LanzasBolaParaJugarConMascota(herramientaenmano, armapelota);
    }



    /// <summary>
    /// 0.3 s after a gathering swing, if the active square still reports listoSegar, the harvest is
    /// forced with recolectarTerreno(true).
    /// </summary>
    IEnumerator SeAseguradeSegar()
    {
        yield return new WaitForSeconds(0.3f);
        if (VariablesGlobales.TERRENOactivado != null)
        {
            if (VariablesGlobales.TERRENOactivado.GetComponent<CuadradoTerreno>().listoSegar == true)
            {
                Debug.Log("detecta que estas sobre un terreno cultivable y que ha fallado la recoleccion");
                VariablesGlobales.TERRENOactivado.GetComponent<CuadradoTerreno>().recolectarTerreno(true);               
            }
        }
    }

    public void LlenarelCubo()
    {
        StartCoroutine(llenaelcubo());
    }

    /// <summary>
    /// After 0.2 s it spends stamina, starts the fill animation, tops the bucket up to
    /// contenidoMAX, shows the water after a further 0.3 s, repaints the skillbar slot and blocks
    /// the next Move. The fill flag is cleared at 1.5 s and again by llenaaguacubo 2.1 s in.
    /// </summary>
    IEnumerator llenaelcubo()
    {
        yield return new WaitForSeconds(0.2f);
        Debug.Log("ejecuta codigo cubo");
        ReduceStatStaminaPlayer(VariablesGlobales.REDUCCIONSTAMINA_FARMING + FarmingStat.currentLevelIndex * 0.1f);
        StartCoroutine(dejardellenarregadera(1.5f));
        StartCoroutine(splash());
        m_Animator.SetBool("rellenarregadera", true);
        itemcubo.contenido = itemcubo.contenidoMAX;
        StartCoroutine(llenaaguacubo());
        Debug.Log("cubo agua " + itemcubo.contenido);
        VariablesGlobales.VENTANASKILLBAR.GetComponent<SkillbarUI>().RepaintOfID(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().itemcubo.ID);
        moduloscomunes.PlaySoundAccept();
        // Blocking one Move call keeps the same press from immediately running another action.
        bloqueounframe = true;
        if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER!= null)
        {
            // Only trigger handlers whose name contains "POZO" get the pulley animation.
            if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.name.Contains("POZO"))
            {
                VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.GetComponent<WaterTriggerRiverRalentizacion>().GirandoPolea();
            }
        }
        
    }

    IEnumerator llenaaguacubo()
    {
        yield return new WaitForSeconds(0.3f);
        aguacubo.SetActive(true);
        StartCoroutine(dejardellenarregadera(1.8f));
    }
    /// <summary>
    /// Vector3.back is world −z, so the splash is offset behind in world space, not behind the
    /// character.
    /// </summary>
    void Hazsplash()
    {
        Instantiate(Resources.Load("FX_WaterSplashyAUDIO3d"), VariablesGlobales.protagonista.transform.position + Vector3.up * 0.1f + Vector3.back * 0.2f, Quaternion.identity);
    }

    IEnumerator splash()
    {
        yield return new WaitForSeconds(0.3f);
        Instantiate(Resources.Load("FX_WaterSplashyAUDIO3d"), VariablesGlobales.protagonista.transform.position + Vector3.up * 0.1f + Vector3.back * 0.2f, Quaternion.identity);
    }

    IEnumerator dejardellenarregadera(float tiempo=1.5f)
    {
        yield return new WaitForSeconds(tiempo);
        m_Animator.SetBool("rellenarregadera", false);
    }

    /// <summary>
    /// With posywaterriver not equal to 1000 the can is refilled; otherwise it is poured. Both
    /// paths require neither "regar" nor "rellenarregadera" to be set, so presses during an ongoing
    /// pour or refill do nothing.
    /// </summary>
    IEnumerator llenalaregadera()
    {
        yield return new WaitForSeconds(0.2f);
        Debug.Log("ejecuta codigo regadera");
        ReduceStatStaminaPlayer(VariablesGlobales.REDUCCIONSTAMINA_FARMING + FarmingStat.currentLevelIndex * 0.1f);
        Debug.Log("regando: " + m_Animator.GetBool("regar"));
        Debug.Log("rellenando regadera: " + m_Animator.GetBool("rellenarregadera"));


        if (VariablesGlobales.posywaterriver != 1000)
        {
            if (((m_Animator.GetBool("regar") == false) && (m_Animator.GetBool("rellenarregadera") == false)))
            {
                StartCoroutine(dejardellenarregadera(1.5f));
                StartCoroutine(splash());
                VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("rellenarregadera", true);
                // A refill always sets contenido to contenidoMAX, whatever was left in the can.
                itemregadera.contenido = itemregadera.contenidoMAX;

                Debug.Log("agua " + itemregadera.contenido);
                VariablesGlobales.VENTANASKILLBAR.GetComponent<SkillbarUI>().RepaintOfID(itemregadera.ID);
                moduloscomunes.PlaySoundAccept();
                bloqueounframe = true;
                if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER != null)
                {
                    if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.name.Contains("POZO"))
                    {
                        VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.GetComponent<WaterTriggerRiverRalentizacion>().GirandoPolea();
                    }
                }
            }

        }
        else if (((m_Animator.GetBool("regar") == false) && (m_Animator.GetBool("rellenarregadera") == false)))
        {
            contenidoitem = itemregadera.contenido;
            // An empty can still plays the pour animation, but with the failure sound and a
            // message instead of water.
            if (contenidoitem <= 0) //SI NO HAY AGUA
            {
                m_Animator.SetBool("regar", true);
                moduloscomunes.PlaySoundFailed();
                MensajeRegaderaVacia();
            }
            else //SI HAY AGUA
            {
                moduloscomunes.PlaySoundRegar();
                m_Animator.SetBool("regar", true);

                if (itemregadera != null)
                {
                    // Each pour uses exactly 1 unit; for example, 3 becomes 2 and the skillbar
                    // slot is repainted.
                    itemregadera.contenido = itemregadera.contenido - 1;

                    Debug.Log("agua " + itemregadera.contenido);
                    VariablesGlobales.VENTANASKILLBAR.GetComponent<SkillbarUI>().RepaintOfID(itemregadera.ID);
                }

                // NIVELregadera was set by mostrarRegadera. A level outside 1–5 pours without
                // particles.
                switch (VariablesGlobales.NIVELregadera)
                {
                    case 1:
                        regaderaparticulas.Play(true);
                        break;
                    case 2:
                        regaderaparticulas2.Play(true);
                        break;
                    case 3:
                        regaderaparticulas3.Play(true);
                        break;
                    case 4:
                        regaderaparticulas4.Play(true);
                        break;
                    case 5:
                        regaderaparticulas5.Play(true);
                        break;

                }
            }
        }
    }


 
  /// <summary>
  /// Shakes an object around its starting pose and then restores it. The call from
  /// RestaEscudoImpacto passes (1, 0.2): about 0.2 s at full strength, then a 0.2 s fade, then a
  /// break, so it ends near 0.4 s instead of 1.
  /// </summary>
  public static IEnumerator shakeGameObjectCOR(GameObject objectToShake, float totalShakeDuration, float decreasePoint, bool objectIs2D = false, float retraso = 0f)
    {
        yield return new WaitForSeconds(retraso);


        // A decrease point at or past the total duration exits immediately with no shake.
        if (decreasePoint >= totalShakeDuration)
            yield break;

        if(objectToShake == null)
        {
            yield break;
        }

        // The starting pose is captured once and restored at the end, so the offsets never
        // accumulate.
        var objTransform = objectToShake.transform;
        var defaultPos = objTransform.position;
        var defaultRot = objTransform.rotation;

        var counter = 0f;
        // At full strength each frame jitters the position within a 0.1-radius sphere and rotates
        // up to ±4°. The 2D variant keeps z and rotates only about the z axis.
        while (counter < totalShakeDuration)
        {
            counter += Time.deltaTime;
            var shakeAmount = 0.1f;
            var shakeAmount2 = 4f;

            if (objectIs2D)
            {
                var offsetPos = defaultPos + UnityEngine.Random.insideUnitSphere * shakeAmount;
                offsetPos.z = defaultPos.z;
                objTransform.position = offsetPos;
                objTransform.rotation = defaultRot *
                                        Quaternion.AngleAxis(UnityEngine.Random.Range(-shakeAmount2, shakeAmount2),
                                            new Vector3(0, 0, 1));
            }
            else
            {
                objTransform.position = defaultPos + UnityEngine.Random.insideUnitSphere * shakeAmount;
                objTransform.rotation = defaultRot *
                                        Quaternion.AngleAxis(UnityEngine.Random.Range(-shakeAmount2, shakeAmount2),
                                            new Vector3(1, 1, 1));
            }


            yield return null;

            //slowly stop the shake
            if (counter >= decreasePoint)
            {
                // The fade loop reuses the counter from 0, so the fade lasts decreasePoint
                // seconds.
                counter = 0f;
                while (counter <= decreasePoint)
                {
                    counter += Time.deltaTime;
                    // The amplitude falls linearly; halfway through the fade the jitter is 0.05
                    // and the angle ±2°.
                    shakeAmount = Mathf.Lerp(0.1f, 0f, counter / decreasePoint);
                    shakeAmount2 = Mathf.Lerp(4f, 0f, counter / decreasePoint);

                    if (objectIs2D)
                    {
                        var offsetPos = defaultPos + UnityEngine.Random.insideUnitSphere * shakeAmount;
                        offsetPos.z = defaultPos.z;
                        objTransform.position = offsetPos;
                        objTransform.rotation = defaultRot *
                                                Quaternion.AngleAxis(UnityEngine.Random.Range(-shakeAmount2, shakeAmount2),
                                                    new Vector3(0, 0, 1));
                    }
                    else
                    {
                        objTransform.position = defaultPos + UnityEngine.Random.insideUnitSphere * shakeAmount;
                        objTransform.rotation = defaultRot *
                                                Quaternion.AngleAxis(UnityEngine.Random.Range(-shakeAmount2, shakeAmount2),
                                                    new Vector3(1, 1, 1));
                    }


                    yield return null;
                }
                // Leaves the outer loop as soon as the fade ends, whatever the total duration.
                break;
            }
        }

        objTransform.position = defaultPos;
        objTransform.rotation = defaultRot;
    }

    /// <summary>
    /// Clearing the petting flags also re-enables turning in ApplyExtraTurnRotation, which skips
    /// rotation while any rest or petting bool is set.
    /// </summary>
    public void DesactivaAcariciarPerro()
    {
        m_Animator.SetBool("acariciandoPerro", false);
    }
    public void DesactivaAcariciarGato()
    {
        m_Animator.SetBool("acariciandoGato", false);
    }

    /// <summary>
    /// After the delay it checks the "picar" parameter and calls ResetTrigger on it if it is still
    /// true.
    /// </summary>
    IEnumerator DesactivaPicar(float retraso)
    {
        yield return new WaitForSeconds(retraso);
        if (m_Animator.GetBool("picar") == true)
        {
            m_Animator.ResetTrigger("picar");
        }       
    }

    IEnumerator DesactivaHachar(float retraso)
    {
        yield return new WaitForSeconds(retraso);
        if (m_Animator.GetBool("hachar") == true)
        {
            m_Animator.ResetTrigger("hachar");
        }
    }
    /// <summary>
    /// After the optional delay, runs at most once per second through contadorimpacto. It probes a
    /// sphere 1.2 ahead and 0.5 up, picks the nearest bush, rock and tree, and applies damage
    /// according to the tool in hand. Bushes take power as damage, while rocks and trees take the
    /// pick or axe level.
    /// </summary>
    IEnumerator CompruebaImpactoRecursos(float radius, int power, float retraso=0)
    {
        yield return new WaitForSeconds(retraso);
        
        if (contadorimpacto < 0)
        {

            contadorimpacto = 1;
            // A temporary object used only as a moved and rotated point. It is destroyed at the
            // end, including when nothing is hit.
            GameObject capsulaprotagonista = new GameObject();
            capsulaprotagonista.transform.position = transform.position;
            capsulaprotagonista.transform.rotation = transform.rotation;
            capsulaprotagonista.transform.position = capsulaprotagonista.transform.position + capsulaprotagonista.transform.forward * 1.2f;
            capsulaprotagonista.transform.position = capsulaprotagonista.transform.position + capsulaprotagonista.transform.up * 0.5f;

            // OverlapSphere includes every collider overlapping the sphere, trigger colliders
            // included by default.
            Collider[] hitColliders = Physics.OverlapSphere(capsulaprotagonista.transform.position, radius);
            int numerodecolisiones = hitColliders.Length;
            Debug.Log("numerodecolisiones "+numerodecolisiones);
            if (numerodecolisiones > 0)
            {
                hitcercanoarbol = null;
                hitcercanoroca = null;
                hitcercanoarbusto = null;
                // Starting at 1000 means any hit closer than 1000 units in 2D replaces the empty
                // choice.
                float distancecercanoarbol = 1000;
                float distancecercanoroca = 1000;
                float distancecercanoarbusto = 1000;

                foreach (var hitCollider in hitColliders)
                {
                    if (hitCollider.gameObject.tag == "ARBUSTO")
                    {
                       
                        Debug.Log("colision con arbusto "+ hitCollider.gameObject.name);
                        float thisdistance = ExtensionMetods.Distancia2d(capsulaprotagonista.transform.position, hitCollider.gameObject.transform.position);
                        if (thisdistance < distancecercanoarbusto)
                        {
                            hitcercanoarbusto = hitCollider;
                            distancecercanoarbusto = thisdistance;
                        }

                    }

                    if (hitCollider.gameObject.tag == "ROCA")
                    {

                        float thisdistance = ExtensionMetods.Distancia2d(capsulaprotagonista.transform.position, hitCollider.gameObject.transform.position);
                        if (thisdistance < distancecercanoroca)
                        {
                            hitcercanoroca = hitCollider;
                            distancecercanoroca = thisdistance;
                        }                            
                    }


                    if (hitCollider.gameObject.tag == "ARBOL")
                    {
                        float thisdistance = ExtensionMetods.Distancia2d(capsulaprotagonista.transform.position, hitCollider.gameObject.transform.position);
                        if (thisdistance < distancecercanoarbol)
                        {
                            hitcercanoarbol = hitCollider;
                            distancecercanoarbol = thisdistance;
                        }
                    }
                    


                }
            }


            if (numerodecolisiones > 0)
            {
               
                // Only the branch for the tool in hand runs, and it only uses the nearest collider
                // of the matching tag.
                if (herramientaenmano == 6) //ACTUACION SI ERES GATHERING
                {
                    if (hitcercanoarbusto != null)
                    {
                        RestaEscudoImpacto(hitcercanoarbusto, power);
                    }
                }

                if ( herramientaenmano == 1 || herramientaenmano == 420 || herramientaenmano == 425 || herramientaenmano == 430|| herramientaenmano == 435) //ACTUACION SI ERES MINERO
                {
                    if (hitcercanoroca != null)
                    {
                        PlaySoundRocaImpacto();
                        GameObject arma = Instantiate(FXparticulasroca) as GameObject;
                        arma.transform.position = capsulaprotagonista.transform.position;
                        Destroy(arma, 6f);
                        // The rock must carry an Icono, whose nivelnecesario is compared against
                        // the pick level. For example, pick level 2 against a required 3 plays the
                        // failure sound after 0.5 s and shows TEXT[293] followed by " 3".
                        int nivelnecesariopararomperlaroca = hitcercanoroca.gameObject.GetComponent<Icono>().nivelnecesario;
                        if (VariablesGlobales.NIVELpico >= nivelnecesariopararomperlaroca)
                        {
                            RestaEscudoImpacto(hitcercanoroca,VariablesGlobales.NIVELpico);
                        }
                        else
                        {
                            StartCoroutine(PlaySoundFailed());
                            string MENSAJEHARVESTDAYS = VariablesGlobales.TEXT[293] + " " + nivelnecesariopararomperlaroca;
                            Debug.Log("mensaje: " + MENSAJEHARVESTDAYS);
                            VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconoexclamacion;
                            InventoryManager.langDatabase.MensajePersonalizadoHarvestDays.Show(new object[] { MENSAJEHARVESTDAYS, "" });
                        }
                               
                    }
                }

                if (herramientaenmano == 5 || herramientaenmano == 421 || herramientaenmano == 426 || herramientaenmano == 431 || herramientaenmano == 436) //ACTUACION SI ERES LEÑADOR
                {
                    if (hitcercanoarbol != null)
                    {
                        if (hitcercanoarbol.gameObject != null)
                        {
                            if (hitcercanoarbol.gameObject.GetComponent<RompeArbol>() != null)
                            {
                                // The impact sound is chosen from the tree's shield before this
                                // hit is subtracted.
                                float escudoquequeda = hitcercanoarbol.gameObject.GetComponent<RompeArbol>().escudo;
                                PlaySoundHachaImpacto(escudoquequeda);
                                GameObject brokePez = Instantiate(FXparticulasarbol) as GameObject;
                                brokePez.transform.position = capsulaprotagonista.transform.position;
                                Destroy(brokePez, 6f);
                                // Same level rule as rocks, against the axe level.
                                int nivelnecesariopararomperelarbol = hitcercanoarbol.gameObject.GetComponent<Icono>().nivelnecesario;
                                if (VariablesGlobales.NIVELhacha >= nivelnecesariopararomperelarbol)
                                {
                                    RestaEscudoImpacto(hitcercanoarbol, VariablesGlobales.NIVELhacha);
                                }
                                else
                                {
                                    StartCoroutine(PlaySoundFailed());
                                    string MENSAJEHARVESTDAYS = VariablesGlobales.TEXT[293] + " " + nivelnecesariopararomperelarbol;
                                    Debug.Log("mensaje: " + MENSAJEHARVESTDAYS);
                                    VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconoexclamacion;
                                    VariablesGlobales.itemrecogido = null;
                                    InventoryManager.langDatabase.MensajePersonalizadoHarvestDays.Show(new object[] { MENSAJEHARVESTDAYS, "" });

                                }
                            }
                        }
                    }
                }


            }
            Destroy(capsulaprotagonista);
        }
       
    }



    /// <summary>
    /// The 0.5 s delay lets the failure sound follow the impact sound instead of overlapping it.
    /// </summary>
    IEnumerator PlaySoundFailed()
    {
        yield return new WaitForSeconds(0.5f);
        moduloscomunes.PlaySoundFailed();
    }

    /// <summary>
    /// Damages a RompeArbol on the hit object itself, or else on the root of its hierarchy. Both
    /// paths shake the hit object and spawn green and orange leaves 3 units up when the tag
    /// contains "ARBOL".
    /// </summary>
    void RestaEscudoImpacto(Collider hit,float power)
    {
        if (hit.gameObject != null)
        {
            if (hit.gameObject.GetComponent<RompeArbol>() != null)
            {
                hit.gameObject.GetComponent<RompeArbol>().RestaEscudo(power);
                if (hit.gameObject.tag.Contains("ARBOL") && hit.gameObject.isStatic == true)
                {
                    // Clears the static flag on trees before the shake moves their transform.
                    hit.gameObject.isStatic = false;
                }
                StartCoroutine(shakeGameObjectCOR(hit.GetComponent<Collider>().gameObject, 1f, 0.2f));
                if (hit.gameObject.tag.Contains("ARBOL"))
                {
                    GameObject hojasv = Instantiate(hojasverdes, hit.gameObject.transform.position + Vector3.up * 3, Quaternion.identity) as GameObject;
                    // Both leaf effects are rotated −90° about their local z axis after spawning.
                    hojasv.transform.Rotate(0, 0, -90f, Space.Self);
                    GameObject hojasn = Instantiate(hojasnaranjas, hit.gameObject.transform.position + Vector3.up * 3, Quaternion.identity) as GameObject;
                    hojasn.transform.Rotate(0, 0, -90f, Space.Self);
                }
            }
            else
            {
                // Colliders on child objects pass their damage to the RompeArbol on the hierarchy
                // root.
                GameObject arb = hit.transform.root.gameObject;
                Debug.Log(arb);
                if (arb.GetComponent<RompeArbol>() != null)
                {

                    arb.GetComponent<RompeArbol>().RestaEscudo(power);
                    StartCoroutine(shakeGameObjectCOR(hit.GetComponent<Collider>().gameObject, 1f, 0.2f));
                    if (arb.tag.Contains("ARBOL"))
                    {
                        GameObject hojasv = Instantiate(hojasverdes, hit.gameObject.transform.position + Vector3.up * 3, Quaternion.identity) as GameObject;
                        hojasv.transform.Rotate(0, 0, -90f, Space.Self);
                        GameObject hojasn = Instantiate(hojasnaranjas, hit.gameObject.transform.position + Vector3.up * 3, Quaternion.identity) as GameObject;
                        hojasn.transform.Rotate(0, 0, -90f, Space.Self);
                    }
                }


            }
        }
    }
    
    
    /// <summary>
    /// Crouching halves the capsule height and center once. Standing restores the saved size only
    /// if an upward sphere cast finds no ceiling; otherwise the character stays crouched.
    /// </summary>
    void ScaleCapsuleForCrouching(bool crouch)
    {
        if (m_IsGrounded && crouch)
        {
            if (m_Crouching) return;
            m_Capsule.height = m_Capsule.height / 2f;
            m_Capsule.center = m_Capsule.center / 2f;
            m_Crouching = true;
        }
        else
        {
            // With a radius of 0.3, the cast starts 0.15 above the base with a 0.15 sphere and
            // reaches m_CapsuleHeight − 0.15, which is 1.65 for a height of 1.8.
            Ray crouchRay = new Ray(m_Rigidbody.position + Vector3.up * m_Capsule.radius * k_Half, Vector3.up);
            float crouchRayLength = m_CapsuleHeight - m_Capsule.radius * k_Half;
            // ~0 tests every layer, and triggers are ignored, so only solid geometry keeps the
            // character crouched.
            if (Physics.SphereCast(crouchRay, m_Capsule.radius * k_Half, crouchRayLength, ~0, QueryTriggerInteraction.Ignore))
            {
                m_Crouching = true;
                return;
            }
            m_Capsule.height = m_CapsuleHeight;
            m_Capsule.center = m_CapsuleCenter;
            m_Crouching = false;
        }
    }

    void PreventStandingInLowHeadroom()
    {
        // prevent standing up in crouch-only zones
        if (!m_Crouching)
        {
            // Same headroom cast as ScaleCapsuleForCrouching, but it only sets the flag and never
            // resizes the capsule.
            Ray crouchRay = new Ray(m_Rigidbody.position + Vector3.up * m_Capsule.radius * k_Half, Vector3.up);
            float crouchRayLength = m_CapsuleHeight - m_Capsule.radius * k_Half;
            if (Physics.SphereCast(crouchRay, m_Capsule.radius * k_Half, crouchRayLength, ~0, QueryTriggerInteraction.Ignore))
            {
                m_Crouching = true;
            }
        }
    }

    /// <summary>
    /// Three modes. While floating, velocity is set directly and the depth is clamped. Wading slows
    /// the character and spawns splashes. On land, footsteps are timed and the Animator parameters
    /// are updated. The floating branch never writes the Animator parameters.
    /// </summary>
    void UpdateAnimator(Vector3 move)
    {
        if(m_Animator.GetBool("flotando") == true) //NADAS
        {
            // Speed scales with the frame time: at deltaTime 1/60 and forward 1 it is 70/60 ≈ 1.17
            // units/s.
            m_Rigidbody.velocity = transform.forward * m_ForwardAmount * Time.deltaTime * 70;
            // Keeps the swimmer no deeper than 1.5 below the real water surface.
            if (transform.position.y < (VariablesGlobales.posywaterriverREAL - 1.5f))
            {
                transform.position = new Vector3(transform.position.x, VariablesGlobales.posywaterriverREAL - 1.5f, transform.position.z);
            }
            contadorondaagua -= Time.deltaTime;
            if (contadorondaagua < 0)
            {
                // Ripples come every 0.8 to 1.2 s, and the water-walking sound only plays while
                // moving forward.
                contadorondaaguaintervalo = 1 + UnityEngine.Random.Range(-0.2f, 0.2f);
                contadorondaagua = contadorondaaguaintervalo;
                Instantiate(FX_WaterSplashnoAUDIO3d, new Vector3(transform.position.x, VariablesGlobales.posywaterriver, transform.position.z) + Vector3.up * 1.1f + Vector3.back * 0.2f, Quaternion.identity);
                if (m_ForwardAmount > 0)
                {
                    PlaySoundWaterWalking();                   
                }
            }

        }
       
        else
        {
            // A posywaterriver other than 1000 means a water level is in effect. Being more than
            // 0.3 below it slows forward movement to 60%.
            if (VariablesGlobales.posywaterriver != 1000) 
            {
                if (transform.position.y < VariablesGlobales.posywaterriver - 0.3f)
                {
                    m_ForwardAmount = m_ForwardAmount * 0.6f;
                }
                
                // Splashes only happen when no trigger handler is selected, roughly every 1.8 to
                // 2.2 s while moving forward.
                if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER == null) //caminando por agua
                {
                    contadorondaagua -= Time.deltaTime;
                    if (contadorondaagua < 0)
                    {
                        contadorondaaguaintervalo = 2 + UnityEngine.Random.Range(-0.2f, 0.2f);
                        contadorondaagua = contadorondaaguaintervalo;
                        if (m_ForwardAmount > 0)
                        {
                            Hazsplash();
                        }
                    }
                }
            }
            else //caminando por tierra
            {
                // Negative stamina slows walking to 60% of the input forward amount.
                if (StaminaStat.currentValue < 0) //SI EL STAMINA ES NEGATIVO, EL PERSONAJE CO ANDA
                {
                    m_ForwardAmount = m_ForwardAmount * 0.6f;
                }

                contadorstep -= Time.deltaTime;

                if (contadorstep < 0)
                {

                    // lastposition is refreshed on every land call, so this needs more than 0.1
                    // units of movement since the previous call.
                    if ((transform.position - lastposition).magnitude > 0.1f)
                    {
                        // The step interval shrinks with speed: forward 1 gives 0.3 s, and 0.5
                        // gives 0.65 s. Each step also clears the action flags.
                        contadorstep = 1 - Mathf.Abs(m_ForwardAmount) * 0.7f;

                        footsteps();
                        VariablesGlobales.m_Fire1Terreno = false;
                        VariablesGlobales.m_Fire1 = false;
                        VariablesGlobales.m_Action1 = false;
                    }
                }

                lastposition = transform.position;
            }

            


            // A damping time of 0.1 s smooths the parameters over several frames instead of
            // snapping them.
            m_Animator.SetFloat("Forward", m_ForwardAmount, 0.1f, Time.deltaTime);
            m_Animator.SetFloat("Turn", m_TurnAmount, 0.1f, Time.deltaTime);
           
            m_Animator.SetBool("Crouch", m_Crouching);
            m_Animator.SetBool("OnGround", m_IsGrounded);
            if (!m_IsGrounded)
            {
                m_Animator.SetFloat("Jump", m_Rigidbody.velocity.y);
            }

            // calculate which leg is behind, so as to leave that leg trailing in the jump animation
            // (This code is reliant on the specific run cycle offset in our animations,
            // and assumes one leg passes the other at the normalized clip times of 0.0 and 0.5)
            float runCycle =
                Mathf.Repeat(
                    m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime + m_RunCycleLegOffset, 1);
            // Leg sign from the run-cycle phase. For example, normalizedTime 0.4 plus the 0.2
            // offset gives 0.6, which is at least 0.5, so jumpLeg = −forward.
            float jumpLeg = (runCycle < k_Half ? 1 : -1) * m_ForwardAmount;
            if (m_IsGrounded)
            {
                // JumpLeg is only updated on the ground, so the trailing leg stays fixed for the
                // whole jump.
                m_Animator.SetFloat("JumpLeg", jumpLeg);
            }

            // the anim speed multiplier allows the overall speed of walking/running to be tweaked in the inspector,
            // which affects the movement speed because of the root motion.
            if (m_IsGrounded && move.magnitude > 0)
            {
                // Root motion makes this multiplier change ground speed as well as animation pace.
                m_Animator.speed = m_AnimSpeedMultiplier;
            }
            else
            {
                // don't use that while airborne
                m_Animator.speed = 1;
            }
        }
    }

    /// <summary>
    /// Accumulates air time, applies extra gravity and sets the ground-ray length by direction. A
    /// jump request here sets the vertical speed to m_JumpPower just as a ground jump does.
    /// </summary>
    void HandleAirborneMovement(bool jump)
    {
        contadorenelaire = contadorenelaire + Time.deltaTime;

        if (jump == true)
        {
            m_Rigidbody.velocity = new Vector3(m_Rigidbody.velocity.x, m_JumpPower, m_Rigidbody.velocity.z);
            m_IsGrounded = false;
            m_Animator.applyRootMotion = false;
            m_GroundCheckDistance = 0.15f;
        }
        Debug.Log("Saltas detectando que estás en el aire");
        // apply extra gravity from multiplier:
        Vector3 extraGravityForce = (Physics.gravity * m_GravityMultiplier) - Physics.gravity;
        // With the default multiplier 2, the added force equals one extra gravity, so the body
        // accelerates at twice Physics.gravity.
        m_Rigidbody.AddForce(extraGravityForce);

        // While rising the ray shrinks to 0.01 so takeoff is not read as ground; while falling the
        // inspector length returns.
        m_GroundCheckDistance = m_Rigidbody.velocity.y < 0 ? m_OrigGroundCheckDistance : 0.01f;

        // para el salto si el personaje está subiendo en patinete o moto
        if (m_Rigidbody.velocity.y > (m_JumpPower + 2))
        {
            // Any upward speed above m_JumpPower + 2 is cut back to m_JumpPower.
            m_Rigidbody.velocity = new Vector3(m_Rigidbody.velocity.x, m_JumpPower, m_Rigidbody.velocity.z);
            Debug.Log("detectado salto por fisicas patinete");
        }


    }

    /// <summary>
    /// Resets the air timer on each grounded call. A jump needs no crouch and the base layer in the
    /// "Grounded" state.
    /// </summary>
    void HandleGroundedMovement(bool crouch, bool jump)
    {
        contadorenelaire = 0;
        // check whether conditions are right to allow a jump:
        if (jump && !crouch)
        {
            // Clearing m_IsGrounded also stops OnAnimatorMove from overwriting the jump velocity
            // with root motion.
            if (m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Grounded"))
            {
                Debug.Log("saltas desde el suelo con jumppower "+ m_JumpPower);
                // jump!
                m_Rigidbody.velocity = new Vector3(m_Rigidbody.velocity.x, m_JumpPower, m_Rigidbody.velocity.z);
                m_IsGrounded = false;
                m_Animator.applyRootMotion = false;
                m_GroundCheckDistance = 0.1f;
                return;
            }
        }   
        if (jump)
        {
            Debug.Log("NO saltas desde el suelo " + m_Animator.GetCurrentAnimatorStateInfo(0).IsName("Grounded")+" crouch " + crouch);
        }
    }

    /// <summary>
    /// Skipped while sitting, sleeping or petting, and PERSONAJEDESCANSANDO records which case
    /// applies. In the free camera mode a turn of 0.785 rad at forward 0.5 rotates 0.785 × 270 / 60
    /// ≈ 3.5° per 60 Hz frame.
    /// </summary>
    void ApplyExtraTurnRotation()
    {
        // help the character turn faster (this is in addition to root rotation in the animation)

        if ((m_Animator.GetBool("sentarse") == false) && (m_Animator.GetBool("sentarse2") == false) && (m_Animator.GetBool("durmiendo") == false) && (m_Animator.GetBool("acariciandoPerro") == false) && (m_Animator.GetBool("acariciandoGato") == false))
        {
            VariablesGlobales.PERSONAJEDESCANSANDO = false;
            float turnSpeed = 0;
            if (VariablesGlobales.MODOCAMARAFIJA==false)
            {
                 turnSpeed = Mathf.Lerp(m_StationaryTurnSpeed, m_MovingTurnSpeed, m_ForwardAmount);
                transform.Rotate(0, m_TurnAmount * turnSpeed * Time.deltaTime, 0);
            }
            else
            {
                // The fixed camera scales turning by the global sensitivity, using a speed of 1.5
                // with a controller and 40 with keyboard and mouse.
                if (m_TurnAmount != 0)
                {
                    float direccionrotacion;
                    if (VariablesGlobales.CONTROLLERACTIVADO == true)
                    {
                        turnSpeed = 1.5f;
                        direccionrotacion = m_TurnAmount * VariablesGlobales.SENSIBILIDADROTACIONCAMARA * turnSpeed * Time.deltaTime;
                        transform.Rotate(0, direccionrotacion, 0);
                        Debug.Log("m_TurnAmount C: " + direccionrotacion +"/"  + VariablesGlobales.SENSIBILIDADROTACIONCAMARA);
                    }
                    else
                    {
                        turnSpeed = 40;
                        direccionrotacion = m_TurnAmount* VariablesGlobales.SENSIBILIDADROTACIONCAMARA * turnSpeed * Time.deltaTime;
                        transform.Rotate(0, direccionrotacion, 0);
                        Debug.Log("m_TurnAmount PC: " + direccionrotacion + "/" + VariablesGlobales.SENSIBILIDADROTACIONCAMARA);
                    }

                }
            }
            
        }
        else
        {
            VariablesGlobales.PERSONAJEDESCANSANDO = true;
        }
        
    }

    /// <summary>
    /// Defining OnAnimatorMove means Unity hands root motion to this method instead of moving the
    /// transform itself.
    /// </summary>
    public void OnAnimatorMove()
    {
        // we implement this function to override the default root motion.
        // this allows us to modify the positional speed before it's applied.
        if (m_IsGrounded && Time.deltaTime > 0)
        {
            // Converts the per-frame root displacement to velocity: 0.05 units in 1/60 s with
            // multiplier 1 gives 3 units/s.
            Vector3 v = (m_Animator.deltaPosition * m_MoveSpeedMultiplier) / Time.deltaTime;

            // we preserve the existing y part of the current velocity.
            v.y = m_Rigidbody.velocity.y;
            // The vertical speed is kept so gravity and jumps still act on the body.
            m_Rigidbody.velocity = v;
        }

    }


    public void CheckGroundStatus(bool fuerzatocasuelo=false)
    {
        if (fuerzatocasuelo == true)
        {
            distanciasueloadicional = 3;
        }
        else
        {
            distanciasueloadicional = 0;
        }
        RaycastHit hitInfo;
        float desviox = UnityEngine.Random.Range(-0.1f, 0.1f);
        float desvioz = UnityEngine.Random.Range(-0.1f, 0.1f);
        if (contadorenelaire >0.5f)
        {
            m_GroundCheckDistance = 0.15f;
        }

        // The ray starts 0.1 above the pivot, jittered up to ±0.1 in x and z. With a length of 0.1
        // it reaches the pivot height, and 0.15 reaches 0.05 below it. Forcing counts as ground
        // even when nothing is hit.
        if (Physics.Raycast(transform.position + Vector3.up * 0.1f + Vector3.left * desviox + Vector3.forward * desvioz, Vector3.down, out hitInfo, m_GroundCheckDistance + distanciasueloadicional) || fuerzatocasuelo == true)
        {

             // Landing removes any tilt picked up in the air, keeping only the yaw.
             if (m_IsGrounded == false)
             {
                 transform.eulerAngles = new Vector3(0, transform.rotation.eulerAngles.y, transform.rotation.z);
             }

            m_GroundPos = hitInfo.point;
            m_GroundNormal = hitInfo.normal;
            m_IsGrounded = true;
            m_Animator.applyRootMotion = true;
        }
        else
        {
            m_IsGrounded = false;
            m_GroundNormal = Vector3.up;
            m_Animator.applyRootMotion = false;
            // While not grounded, the character also drifts forward at 0.8 units/s.
            transform.position = transform.position + transform.forward *0.8f* Time.deltaTime;
        }
    }


    /// <summary>
    /// After 0.8 s, if the character is still not grounded and not rising, it is marked grounded.
    /// </summary>
    IEnumerator tocaelsuelo()
    {
        yield return new WaitForSeconds(0.8f);
        Debug.Log("m_IsGrounded: "+m_IsGrounded);
        Debug.Log("physics: "+m_Rigidbody.velocity);
        if (m_IsGrounded == false)
        {
            if (m_Rigidbody.velocity.y <= 0)
            {
                m_IsGrounded = true;
                Debug.Log("fuerza que toques el suelo");
            }
        }
    }

    /// <summary>
    /// Resets both hand ids to 1000, deactivates the listed tool models, and stops and clears the
    /// spray and fertilizer particles. It then levels the character, disables the fishing-line
    /// component and hides the bait window. Every referenced object must be assigned.
    /// </summary>
    public void ocultarHerramientas()
    {       
            semillaenmano = 1000;
            herramientaenmano = 1000;        
            hazada.SetActive(false);
        hoenivel2.SetActive(false);
        hoenivel3.SetActive(false);
        hoenivel4.SetActive(false);
        hoenivel5.SetActive(false);

        regaderaparticulas.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
        regaderaparticulas2.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
        regaderaparticulas3.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
        regaderaparticulas4.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
        regaderaparticulas5.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
        fertilizanteparticulas.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
        regadera.SetActive(false);
        regaderanivel2.SetActive(false);
        regaderanivel3.SetActive(false);
        regaderanivel4.SetActive(false);
        regaderanivel5.SetActive(false);
        rastrillo.SetActive(false);
        rastrillonivel2.SetActive(false);
        rastrillonivel3.SetActive(false);
        rastrillonivel4.SetActive(false);
        rastrillonivel5.SetActive(false);
        caña.SetActive(false);
        cana2.SetActive(false);
        cana3.SetActive(false);
        hacha.SetActive(false);
        hachanivel2.SetActive(false);
        hachanivel3.SetActive(false);
        hachanivel4.SetActive(false);
        hachanivel5.SetActive(false);
        guadaña.SetActive(false);
        pico.SetActive(false);
        piconivel2.SetActive(false);
        piconivel3.SetActive(false);
        piconivel4.SetActive(false);
        piconivel5.SetActive(false);
        cubo.SetActive(false);
        torch.SetActive(false);
        fertilizante.SetActive(false);
        manguera.SetActive(false);
        martillo.SetActive(false);
        dogball.SetActive(false);
        catball.SetActive(false);

        transform.eulerAngles = new Vector3(0, transform.rotation.eulerAngles.y, transform.rotation.z);
        VariablesGlobales.protagonista.GetComponent<hilodepescarPlayer>().enabled = false;
        VariablesGlobales.VENTANACEBODEPESCAR.GetComponent<UIWindow>().Hide();
    }



    /// <summary>
    /// Ids 0, 438 and 439 map to the three rods. Selecting a hidden rod equips it, and selecting
    /// the one already shown puts it away. Nothing changes while driving.
    /// </summary>
    public void mostrarCañaPescar(InventoryItemBase itemcana, uint idherramienta, float contenido)
    {

        if (VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("driving") == true)
        {
            return;
        }


        switch (idherramienta)
        {
            case 0:
                if (caña.activeSelf == false)
                {
                    ocultarHerramientas();
                    caña.SetActive(true);
                    canaactiva = caña;
                    herramientaenmano = idherramienta;
                    // The fishing component is enabled after ocultarHerramientas, which disables
                    // it.
                    VariablesGlobales.protagonista.GetComponent<hilodepescarPlayer>().enabled = true;
                    VariablesGlobales.protagonista.GetComponent<hilodepescarPlayer>().ActivaHilodePescarYa();
                    VariablesGlobales.VENTANACEBODEPESCAR.GetComponent<UIWindow>().Show();
                    contenidoitem = contenido;
                    Debug.Log("muestra caña de pescar");
                }
                else
                {
                    ocultarHerramientas();
                    desactivaslotseleccionado = true;
                }
                break;
            case 438:
                if (cana2.activeSelf == false)
                {
                    ocultarHerramientas();
                    cana2.SetActive(true);
                    canaactiva = cana2;
                    herramientaenmano = idherramienta;
                    VariablesGlobales.protagonista.GetComponent<hilodepescarPlayer>().enabled = true;
                    VariablesGlobales.protagonista.GetComponent<hilodepescarPlayer>().ActivaHilodePescarYa();
                    VariablesGlobales.VENTANACEBODEPESCAR.GetComponent<UIWindow>().Show();
                    contenidoitem = contenido;
                    Debug.Log("muestra caña de pescar");
                }
                else
                {
                    ocultarHerramientas();
                    desactivaslotseleccionado = true;
                }
                break;
            case 439:
                if (cana3.activeSelf == false)
                {
                    ocultarHerramientas();
                    cana3.SetActive(true);
                    canaactiva = cana3;
                    herramientaenmano = idherramienta;
                    VariablesGlobales.protagonista.GetComponent<hilodepescarPlayer>().enabled = true;
                    VariablesGlobales.protagonista.GetComponent<hilodepescarPlayer>().ActivaHilodePescarYa();
                    VariablesGlobales.VENTANACEBODEPESCAR.GetComponent<UIWindow>().Show();
                    contenidoitem = contenido;
                    Debug.Log("muestra caña de pescar");
                }
                else
                {
                    ocultarHerramientas();
                    desactivaslotseleccionado = true;
                }
                break;
        }

    }

    /// <summary>
    /// A plain toggle with no one-frame block, so repeated calls in one frame alternate between
    /// shown and hidden.
    /// </summary>
    public void mostrarGuadaña(uint idherramienta)
    {

        if (VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("driving") == true)
        {
            return;
        }
        if (guadaña.activeSelf == false)
        {

            ocultarHerramientas();
            guadaña.SetActive(true);
            herramientaenmano = idherramienta;
        }
        else
        {
            ocultarHerramientas();
            desactivaslotseleccionado = true;
        }


    }


    /// <summary>
    /// Guarded by the one-frame block. Stopping the particles when equipping keeps leftover spray
    /// from showing.
    /// </summary>
    public void mostrarFertilizante(uint idherramienta)
    {
        Debug.Log("mostrarFertilizante " + idherramienta);
        if (VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("driving") == true)
        {
            return;
        }
        if (bloqueounframe == false)
        {
            bloqueounframe = true;
            if (fertilizante.activeSelf == false)
            {
                ocultarHerramientas();
                fertilizante.SetActive(true);
                herramientaenmano = idherramienta;
                fertilizanteparticulas.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);

            }
            else
            {
                ocultarHerramientas();
                desactivaslotseleccionado = true;
            }
        }
    }


    /// <summary>
    /// Rake ids 2, 419, 424, 429 and 434 give levels 1 to 5. For example, 424 → (424 − 418) / 5 + 2
    /// = 3. A level above 5 matches no case and shows nothing.
    /// </summary>
    public void mostrarRastrillo(uint idherramienta)
    {
        if (VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("driving") == true)
        {
            return;
        }
        VariablesGlobales.NIVELrastrillo = NivelHerramienta(idherramienta);
        switch (VariablesGlobales.NIVELrastrillo)
        {
            case 1:
                mostrarHerramientaNivelSeleccionado(rastrillo, idherramienta);
                break;
            case 2:
                mostrarHerramientaNivelSeleccionado(rastrillonivel2, idherramienta);
                break;
            case 3:
                mostrarHerramientaNivelSeleccionado(rastrillonivel3, idherramienta);
                break;
            case 4:
                mostrarHerramientaNivelSeleccionado(rastrillonivel4, idherramienta);
                break;
            case 5:
                mostrarHerramientaNivelSeleccionado(rastrillonivel5, idherramienta);
                break;
        }
    }

    /// <summary>
    /// Hoe ids 3, 418, 423, 428 and 433 give levels 1 to 5. For example, 418 gives 2 and 433 gives
    /// 15 / 5 + 2 = 5.
    /// </summary>
    public void mostrarHazada(uint idherramienta)
    {
        if (VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("driving") == true)
        {
            return;
        }
        VariablesGlobales.NIVELhazada = NivelHerramienta(idherramienta);
        switch (VariablesGlobales.NIVELhazada)
        {
            case 1:
                mostrarHerramientaNivelSeleccionado(hazada, idherramienta);
                break;
            case 2:
                mostrarHerramientaNivelSeleccionado(hoenivel2, idherramienta);
                break;
            case 3:
                mostrarHerramientaNivelSeleccionado(hoenivel3, idherramienta);
                break;
            case 4:
                mostrarHerramientaNivelSeleccionado(hoenivel4, idherramienta);
                break;
            case 5:
                mostrarHerramientaNivelSeleccionado(hoenivel5, idherramienta);
                break;



        }
    }

    /// <summary>
    /// At the water, reselecting the shown bucket returns early, and the dentrodeagua check also
    /// keeps the bucket in hand, so it is not put away there. Equipping shows the water model only
    /// when the content is above 0.
    /// </summary>
    public void mostrarCubo(InventoryItemBase itemcub, uint idherramienta, float contenido)
    {

        Debug.Log("muestra cubo");
        // Returns before the one-frame block is touched, so this case leaves bloqueounframe
        // unchanged.
        if (VariablesGlobales.posywaterriver != 1000 && cubo.activeSelf == true)
        {
            return;
        }
        if (VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("driving") == true)
        {
            return;
        }

        if (bloqueounframe == false)
        {
            bloqueounframe = true;
            if (cubo.activeSelf == false)
            {

                ocultarHerramientas();
                cubo.SetActive(true);
                herramientaenmano = idherramienta;
                contenidoitem = contenido;

                itemcubo = itemcub;
                if (contenidoitem > 0)
                {
                    aguacubo.SetActive(true);
                }
                else
                {
                    aguacubo.SetActive(false);
                }
            }
            else if (dentrodeagua != true)
            {
                ocultarHerramientas();
                desactivaslotseleccionado = true;
            }
        }
    }

    /// <summary>
    /// Watering-can ids 4, 422, 427, 432 and 437 give levels 1 to 5. For example, 437 → 19 / 5 + 2
    /// = 5. NIVELregadera also selects the spray in llenalaregadera and stopRegar.
    /// </summary>
    public void mostrarRegadera(InventoryItemBase itemregader, uint idherramienta, float contenido)
    {
        if (VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("driving") == true)
        {
            return;
        }
        // The item and its contents are stored before tier selection.
        contenidoitem = contenido;
        itemregadera = itemregader;
        VariablesGlobales.NIVELregadera = NivelHerramienta(idherramienta);
        switch (VariablesGlobales.NIVELregadera)
        {
            case 1:
                mostrarHerramientaNivelSeleccionado(regadera, idherramienta);
                regaderaparticulas.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
                break;
            case 2:
                mostrarHerramientaNivelSeleccionado(regaderanivel2, idherramienta);
                regaderaparticulas2.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
                break;
            case 3:
                mostrarHerramientaNivelSeleccionado(regaderanivel3, idherramienta);
                regaderaparticulas3.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
                break;
            case 4:
                mostrarHerramientaNivelSeleccionado(regaderanivel4, idherramienta);
                regaderaparticulas4.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
                break;
            case 5:
                mostrarHerramientaNivelSeleccionado(regaderanivel5, idherramienta);
                regaderaparticulas5.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
                break;
        }
    }


    /// <summary>
    /// Always equips, never toggles, and bypasses the one-frame block. The item is stored in the
    /// itemregadera field before the pets are notified of the ball id.
    /// </summary>
    public void mostrarDogball(InventoryItemBase itemregader, uint idherramienta)
    {
        if (VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("driving") == true)
        {
            return;
        }
        itemregadera = itemregader;
        Debug.Log("llega a mostrar Dogball");
        ocultarHerramientas();
        dogball.SetActive(true);
        herramientaenmano = idherramienta;
        moduloscomunes.CompruebaMascotasQueJuegan(idherramienta);
    }


    /// <summary>
    /// Same as mostrarDogball for the cat ball.
    /// </summary>
    public void mostrarCatball(InventoryItemBase itemregader, uint idherramienta)
    {
        if (VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("driving") == true)
        {
            return;
        }
        itemregadera = itemregader;
        ocultarHerramientas();
        catball.SetActive(true);
        herramientaenmano = idherramienta;
        moduloscomunes.CompruebaMascotasQueJuegan(idherramienta);
    }

    /// <summary>
    /// A toggle with no one-frame block, like the scythe.
    /// </summary>
    public void mostrarMartillo(uint idherramienta)
    {
        if (VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("driving") == true)
        {
            return;
        }
        if (martillo.activeSelf == false)
        {
            ocultarHerramientas();
            martillo.SetActive(true);
            herramientaenmano = idherramienta;
        }
        else
        {
            ocultarHerramientas();
            desactivaslotseleccionado = true;
        }
    }


    /// <summary>
    /// Axe ids 5, 421, 426, 431 and 436 give levels 1 to 5. For example, 426 gives 3. NIVELhacha
    /// later decides which trees can be cut and how much damage a hit does.
    /// </summary>
    public void mostrarHacha(uint idherramienta)
    {
        if (VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("driving") == true)
        {
            return;
        }
        VariablesGlobales.NIVELhacha = NivelHerramienta(idherramienta);
        switch (VariablesGlobales.NIVELhacha)
        {
            case 1:
                mostrarHerramientaNivelSeleccionado(hacha, idherramienta);
                break;
            case 2:
                mostrarHerramientaNivelSeleccionado(hachanivel2, idherramienta);
                break;
            case 3:
                mostrarHerramientaNivelSeleccionado(hachanivel3, idherramienta);
                break;
            case 4:
                mostrarHerramientaNivelSeleccionado(hachanivel4, idherramienta);
                break;
            case 5:
                mostrarHerramientaNivelSeleccionado(hachanivel5, idherramienta);
                break;
        }
    }

    // The level of the tool in hand from its id: the base tools (1-5) are level 1, the upgrades 418-437 levels 2-5,
    // five ids a level (hoe, rake, pick, axe, watering can).
    static int NivelHerramienta(uint idherramienta)
    {
        // For example, 427 → 9 / 5 + 2 = 3. Ids above 437 give 6 or more, which no tier switch
        // handles.
        return idherramienta < 418 ? 1 : (int)(idherramienta - 418) / 5 + 2;
    }

    /// <summary>
    /// The shared toggle for the tiered tools. The block is set whether the tool was shown or
    /// hidden, so a second call before the next Move does nothing.
    /// </summary>
    public void mostrarHerramientaNivelSeleccionado(GameObject herramient, uint idherramienta)
    {
        Debug.Log("herramienta a mostrar " + herramient.name + " " + herramient.activeSelf);
        if (bloqueounframe == false)
        {

            if (herramient.activeSelf == false)
            {

                ocultarHerramientas();
                herramient.SetActive(true);
                herramientaenmano = idherramienta;
            }
            else
            {
                ocultarHerramientas();
                desactivaslotseleccionado = true;
            }

            bloqueounframe = true;
        }
    }

    /// <summary>
    /// Pick ids 1, 420, 425, 430 and 435 give levels 1 to 5. For example, 435 gives 5. NIVELpico is
    /// both the rock-level check and the damage a rock hit deals.
    /// </summary>
    public void mostrarPico(uint idherramienta)
    {
        if (VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("driving") == true)
        {
            return;
        }
        VariablesGlobales.NIVELpico = NivelHerramienta(idherramienta);
        switch (VariablesGlobales.NIVELpico)
        {
            case 1:
                mostrarHerramientaNivelSeleccionado(pico, idherramienta);
                break;
            case 2:
                mostrarHerramientaNivelSeleccionado(piconivel2, idherramienta);
                break;
            case 3:
                mostrarHerramientaNivelSeleccionado(piconivel3, idherramienta);
                break;
            case 4:
                mostrarHerramientaNivelSeleccionado(piconivel4, idherramienta);
                break;
            case 5:
                mostrarHerramientaNivelSeleccionado(piconivel5, idherramienta);
                break;
        }
    }

    /// <summary>
    /// Equipping stores the torch item and starts burning its fuel; reselecting the lit torch puts
    /// it away.
    /// </summary>
    public void mostrarTorch(InventoryItemBase itemantorcha, uint idherramienta, float contenido)
    {
        if (VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("driving") == true)
        {
            return;
        }
        if (torch.activeSelf == false)
        {

            contenidoitem = contenido;
            itemtorch = itemantorcha;
            ocultarHerramientas();
            torch.SetActive(true);
            herramientaenmano = idherramienta;
            StartCoroutine(ConsumeAntorcha());
        }
        else
        {
            ocultarHerramientas();
            desactivaslotseleccionado = true;
        }
    }

    /// <summary>
    /// Burns 0.1 fuel per second while the torch is active, so 6 units last 60 s. At 0 the torch is
    /// removed and hidden, which ends the loop. The coroutine then waits until the torch is active
    /// again before logging and finishing.
    /// </summary>
    IEnumerator ConsumeAntorcha()
    {
        while (torch.activeInHierarchy == true)
        {
            itemtorch.contenido -= Time.deltaTime * 0.1f;
            if (itemtorch.contenido <= 0)
            {
                VariablesGlobales.COLECCIONSKILLBAR.RemoveItem(itemtorch);
                ocultarHerramientas();
                desactivaslotseleccionado = true;
            }
            yield return null;
        }
        yield return new WaitWhile(() => torch.activeInHierarchy == false);
        Debug.Log("antorcha guardada");
    }

     /// <summary>
     /// Resets the plowing trigger.
     /// </summary>
     void stopArar()
    {
        gameObject.GetComponent<Animator>().ResetTrigger("arar");
    }
    void stopMalasHierbas()
    {
        gameObject.GetComponent<Animator>().ResetTrigger("malashierbas");
    }
    /// <summary>
    /// Resets the pour trigger and stops the spray for the current can level along with the
    /// fertilizer particles.
    /// </summary>
    void stopRegar()
    {
        gameObject.GetComponent<Animator>().ResetTrigger("regar");
        switch (VariablesGlobales.NIVELregadera)
        {
            case 1:
                regaderaparticulas.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
                break;
            case 2:
                regaderaparticulas2.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
                break;
            case 3:
                regaderaparticulas3.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
                break;
            case 4:
                regaderaparticulas4.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
                break;
            case 5:
                regaderaparticulas5.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
                break;
        }
        fertilizanteparticulas.Stop(true, ParticleSystemStopBehavior.StopEmittingAndClear);
    }

    /// <summary>
    /// Public so callers can start it; it resets the sowing trigger after 0.5 s.
    /// </summary>
    public IEnumerator DesactivaAnimatorSembrar()
    {
        yield return new WaitForSeconds(0.5f);
        stopSembrar();
    }

    void stopSembrar()
    {
        gameObject.GetComponent<Animator>().ResetTrigger("sembrar");
    }


    /// <summary>
    /// Runs the bush hit check immediately (radius 1.5, power 1) and resets "recolectar" 0.5 s
    /// later.
    /// </summary>
    void stopRecolectar()
    {

        StartCoroutine(DesactivaAnimatorRecoleccion());
        StartCoroutine(CompruebaImpactoRecursos(1.5f, 1));
    }


    IEnumerator DesactivaAnimatorRecoleccion()
    {
        yield return new WaitForSeconds(0.5f);
        gameObject.GetComponent<Animator>().ResetTrigger("recolectar");
    }

    /// <summary>
    /// Resets the axe trigger and runs a hit check of radius 0.9. The power of 1 is not used for
    /// trees, which take the axe level instead.
    /// </summary>
    void stopHachar()
    {
        gameObject.GetComponent<Animator>().ResetTrigger("hachar");
        StartCoroutine(CompruebaImpactoRecursos(0.9f, 1));
    }

    void stopPescar()
    {
        Debug.Log("intenta detener pescar");
    }

    /// <summary>
    /// Resets the pick trigger and checks for rocks within 0.9, passing the pick level as the
    /// power.
    /// </summary>
    void stopPicar()
    {
        gameObject.GetComponent<Animator>().ResetTrigger("picar");
        int i = VariablesGlobales.NIVELpico;
        StartCoroutine(CompruebaImpactoRecursos(0.9f, i));
    }

    void stopllenarRegadera()
    {
        gameObject.GetComponent<Animator>().ResetTrigger("llenarRegadera");
    }

    /// <summary>
    /// Holds "alimentarse" for 0.5 s, then DesbloqueaAlimentandose clears it.
    /// </summary>
    public void sealimenta()
    {
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("alimentarse", true);
        StartCoroutine(DesbloqueaAlimentandose());
    }

    IEnumerator DesbloqueaAlimentandose()
    {
        yield return new WaitForSeconds(0.5f);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("alimentarse", false);
    }

}
