/*
 * Simulates one animal, either farm livestock or a companion pet, as a Unity component. Update
 * checks the global pause, menu, build-mode and GUI flags, then ActualizaMascota sends the animal
 * to bed after hour 18, and MovimientoMascota runs a per-frame state machine keyed by estado (and,
 * for pets, estadoMASCOTADECOMPAÑIA). A daily step, CreceMascota, grows the animal or advances a
 * pregnancy, then AlimentayBebeMascotasyDespierta feeds and waters it from its coop's feeder and
 * drinker and wakes it. Case 3 of DejadeComeroBeberoDormir can then drop guano, eggs, young or
 * other products. Affinity, kept between 0 and 1 and raised by eating, drinking, greeting and
 * petting, picks the quality tier in GeneraHuevo and GeneraCria. The animal shares state with
 * other objects through the static VariablesGlobales fields, the coop's Gallinero and Alimentador
 * components, and the pareja and madre links on other Mascota instances.
 */
using UnityEngine;
using System.IO;
using UnityEngine.AI;
using System.Collections;
using Devdog.InventoryPro;

public class Mascota : MonoBehaviour {

	#region Population Variables

	/// <summary>
	/// Awake fills this from a menuanimal on the same object when there is one; otherwise it keeps
	/// the Inspector value.
	/// </summary>
	public menuanimal menuanimalscript;
	/// <summary>
	/// Name used in logs. Young hatched by GeneraCria take this name plus an underscore and an
	/// index.
	/// </summary>
	public string NOMBREMASCOTA;

	/// <summary>
	/// Growth percentage from 0 to 100. A young animal below crecimientohastaelquesiguesamadre
	/// trails its mother and refuses sleep and work orders. CalculaEdad copies this value into edad
	/// while the animal is not adult. Pet acceleration is scaled by crecimientobase/100 before
	/// adulthood.
	/// </summary>
	[Space(10)]
	[Header("0% recien nacido - 100% adulto crecido")]
	[Tooltip("0% recien nacido - 100% adulto crecido")]
	[Range(0, 100)]
	public float crecimientobase = 100;
	/// <summary>
	/// Distance under which a destination counts as reached. VesaDormir doubles it for the trip to
	/// the coop (5 becomes 10), and DespiertaMascota puts back the value saved in Start.
	/// </summary>
	public float radiodellegadaadestino = 5f;
	public float distanciay;
	/// <summary>
	/// True for an animal restored from a save, and Start takes the load path for it. Start also
	/// sets it to true once a new animal has been named and sized.
	/// </summary>
	public bool CARGADO;
	/// <summary>
	/// Marks a companion pet. It selects the pet limits in Start, the estadoMASCOTADECOMPAÑIA
	/// sub-states in MovimientoMascota, sitting rather than the eating pose when idle, and petting
	/// in OnTriggerStay.
	/// </summary>
	public bool ESMASCOTADECOMPAÑIA;
	/// <summary>
	/// Kennel animal. Start detaches it from its parent and gives it the kennel box, OnTriggerEnter
	/// never opens its GUI, and guano on waking drops at 1 in 10 instead of 1 in 2.
	/// </summary>
	public bool ESTAENPERRERA;

	[Header("especie animal y género")]
    public Material MaterialAdulto;
    public GameObject ModeloQueCrece;
    /// <summary>
    /// Gates dying of age in CalculaEdad and the 0.7 old-age factor in CalculaVelocidad.
    /// </summary>
    public bool VejezyMuerte;
	/// <summary>
	/// Compared as exact strings to choose the egg, offspring and product paths. EsunPerro and
	/// EsunGato test substrings instead, and BuscaPareja looks for it inside object names.
	/// </summary>
	public string especie = "GALLINA";
	/// <summary>
	/// Base, second-quality and third-quality products. GeneraHuevo and GeneraCria choose among
	/// them by affinity and days of growth, and each one is saved through
	/// SaveItemCrafteadoenCraftMachine.
	/// </summary>
	public GameObject RecursoQueGeneraPrefab;
	public GameObject RecursoQueGeneraPrefabCalidad2;
	public GameObject RecursoQueGeneraPrefabCalidad3;
	/// <summary>
	/// Must be set for the mammal species before the wake-up in DejadeComeroBeberoDormir starts
	/// GeneraCria. GeneraCria itself spawns from the quality prefabs, or from a Resources chick for
	/// GALLINA.
	/// </summary>
	public GameObject RecursoQueCria;
	/// <summary>
	/// Set for adult females when they eat and by CalculaProduccionGallina. A GALLINA lays on its
	/// morning wake-up only while this is true.
	/// </summary>
	public bool GeneraHuevosHoy;
	/// <summary>
	/// Game day of the last laid egg. GeneraHuevo stores DIAGAME here, and the wake-up check skips
	/// a hen already marked for the current day.
	/// </summary>
	private int HuevosGeneradosendia;
	/// <summary>
	/// Coop (Gallinero) the animal belongs to. Feeding, sleeping, incubating and product drops go
	/// through it, and most of them return early when it is null. migallineroname is the object
	/// name used to find it again.
	/// </summary>
	public GameObject migallinero;
	public string migallineroname;
	/// <summary>
	/// Sleeping or incubating slot handed out by the coop's BuscaSitioDondeDormir. It is freed on
	/// waking with the same ecrias flag it was requested with.
	/// </summary>
	private Transform midormitorio;
    /// <summary>
    /// While true, VesaDormir reuses midormitorio instead of asking the coop for a new slot.
    /// DespiertaMascota clears it.
    /// </summary>
    public bool tienesdormitorio;
	/// <summary>
	/// Feeder or drinker slot from BuscaSlotLibre. The animal walks to it, faces it, and releases
	/// it when DejadeComeroBeberoDormir finishes.
	/// </summary>
	private Transform mialimentador;
	/// <summary>
	/// When true, MovimientoMascota does not fetch the NavMeshAgent itself.
	/// </summary>
	public bool SEMUEVESINNAVIGATION;

	/// <summary>
	/// Adult scale. Start reads it from the transform's y scale before any growth step rescales the
	/// object, and CreceMascota grows the animal from 40% to 100% of it.
	/// </summary>
	public float escalafinalbase;
	public float escalabase;
	public bool EdadAdulta;
	/// <summary>
	/// DIASDECRECIMIENTO counts CreceMascota calls. The animal becomes adult on the call where it
	/// equals DIASNECESARIOSPARALLEGARAEDADADULTA. Chicks from GeneraCria start at day 2 of 8.
	/// </summary>
	public int DIASNECESARIOSPARALLEGARAEDADADULTA;
	public int DIASDECRECIMIENTO;
	/// <summary>
	/// Young animals with this flag have their child collider off and a NavMesh radius of 1 until
	/// PasasaEdadAdulta restores the radius saved in Start.
	/// </summary>
	public bool NOCOLISIONESsisoncrias;

	private float GradodeMadurez;
	private float GradodeDescomposicion;
    private string sexoletras = "macho";

    /// <summary>
    /// Females (1) are the only ones that can conceive or be flagged for eggs. Start hides the
    /// partefemenina objects on males.
    /// </summary>
    [Tooltip("sexo: 0 macho - 1 hembra")]
    public int sexo;
	public GameObject partefemenina1;
	public GameObject partefemenina2;
	/// <summary>
	/// Pregnancy state advanced by CreceMascota. horasdeembarazo rises by one per daily step, and
	/// Parto runs once it passes horasdeembarazoparaparir, so on step 31 with the default of 30.
	/// </summary>
	public bool embarazada;
	[Range(0, 100)]
	public int horasdeembarazo = 100;
	public int horasdeembarazoparaparir = 30;
	/// <summary>
	/// Partner animal. BuscaPareja sets it on both sides and Muerte clears it on both. A female
	/// with a partner keeps her spot in CalculaPuntodeDestino and DecideSiCambiaTrayectoria, and
	/// the male moves her destination along with his own.
	/// </summary>
	public GameObject pareja;
	/// <summary>
	/// Mother object. While crecimientobase is below crecimientohastaelquesiguesamadre,
	/// MovimientoMascota makes the young trail her, and the sleep and work orders return at once.
	/// PasasaEdadAdulta clears it.
	/// </summary>
	public GameObject madre;
	public int crecimientohastaelquesiguesamadre = 60;
	/// <summary>
	/// Redrawn from 1 to 3 (integer Range(1, 4)) at conception.
	/// </summary>
	public int numerodecriasporparto = 1;
	/// <summary>
	/// Prefabs Parto chooses between at 50/50 for each baby.
	/// </summary>
	public GameObject bebemacho;
	public GameObject bebehembra;
	public GameObject objectoalmorir;

	/// <summary>
	/// vida is reduced by RestaEscudo and checked only when a stun ends in MovimientoMascota. At
	/// zero or below, the animal drops meat and is removed.
	/// </summary>
	[Header("características")]
	public float vida = 20f;
	/// <summary>
	/// edad mirrors crecimientobase while the animal is young. Once adult, CalculaEdad adds one
	/// every 3 seconds, turns vejez on past three quarters of expectativadevida, and calls Muerte
	/// when edad reaches it.
	/// </summary>
	public float edad;
	public int expectativadevida;
	public bool vejez;
	/// <summary>
	/// Lower bound for a new young animal's crecimientobase in Start, which is drawn from
	/// tamanocria up to tamanocria + 5.
	/// </summary>
	public float tamanocria = 20f;
	/// <summary>
	/// Parto sets this on newborns, and Start then resets DIASDECRECIMIENTO to 0 before the first
	/// growth step.
	/// </summary>
	public bool nacedebebe;

	public bool especieagresiva;
	/// <summary>
	/// afinidad runs from 0 to afinidadMAXIMO (1), and every raise or lower in this class clamps it
	/// to that range. ULTIMODIAAFINIDAD is the game day the player last greeted the animal.
	/// OnTriggerEnter uses it to greet once per day, and CompruebaMascotasNosaludadas uses it to
	/// penalise a missed day.
	/// </summary>
	public float afinidad;
	private float afinidadMAXIMO = 1f;
	public  float gradodeafinidad;
	public int ULTIMODIAAFINIDAD = 0;
	private float hidratacionMAXIMO = 1f;
	/// <summary>
	/// Hydration level from 0 to 1. AlimentayBebeMascotasyDespierta sets it to 0 each day, then to
	/// its maximum of 1 when the drinker has content. Eggs, products and hearts all need it above
	/// 0.
	/// </summary>
	[Range(0f,1f)]
	public float hidratacion = 0f;
	public float HidratacionCantidadPerdida = 0.001f;
	private float hidratacionMINIMO = 0.05f;
	private GameObject fuentedehidratacionpermanente;
	private GameObject fuentedealimentacionpermanente;
	public float AlimentacionCantidadPerdida = 0.001f;
	private float AlimentacionMINIMO = 0.05f;
	private float AlimentacionMAXIMO = 1f;
	/// <summary>
	/// Feeding level from 0 to 1, reset and refilled daily like hidratacion, but from the feeder.
	/// Guano on waking and the production counter also depend on it.
	/// </summary>
	[Range(0f,1f)]
	public float Alimentacion = 0f;
	public float gradodealimentacion;
	public float gradodehidratacion;
	public float escalainicial = 1f;
	private float velocidaddecrecimiento;
	public float velocidaddecrecimientobase = 3f;
	public float factordecrecimiento = 1f;
	private string Producto;
	/// <summary>
	/// Production counter. CalculaProduccionMascota adds round(ProduccionMascotaBase ×
	/// Alimentacion) and caps it at round(ProduccionMascotaBase × 20), and RecogeMILK drains it.
	/// </summary>
	public float ProduccionMascotaBase;
	public int ProduccionMascotaActual;
	public int ProduccionMascotaMaxima;

	public int cantidadproductoalmorir = 1;

	/// <summary>
	/// Update moves the animal only while this is true. EliminaMascotaSector sets it false for
	/// domesticated animals instead of destroying them.
	/// </summary>
	public bool Activa = true;
	/// <summary>
	/// Spawn position. When the coop has no walkable spaces, CalculaPuntodeDestino wanders within
	/// radiodemovimiento units of it on x and z.
	/// </summary>
	public Vector3 posicioninicial;
	public int radiodemovimiento = 15;
	/// <summary>
	/// Top speed. CalculaVelocidad derives the agent speed from it, and pets ramp velocity toward
	/// it.
	/// </summary>
	public float speed = 3.5f;
	/// <summary>
	/// Seconds since the last periodic decision, and the threshold for the next one.
	/// MovimientoMascota redraws proximocambio as 10–14 after each decision, and
	/// AnimacionSegunEstado redraws it as 5–6 when the animal stops.
	/// </summary>
	public float contadordistancia = 0;
	public int proximocambio = 0;
	public float contadorcambiodedestino = 0;
	/// <summary>
	/// posiciondestino is the current NavMesh goal, written by BuscaNavMeshenPosicionDestino and
	/// CalculaPosicionDestionenNavMesh. The two dormitorio positions hold the slot and the coop
	/// entrance for the three-leg walk in estados 8 and 11.
	/// </summary>
	public Vector3 posiciondestino;
	public Vector3 posiciondestinodormitorio;
	public Vector3 posiciondestinoentradadormitorio;
	public Vector3 posiciondestinoold;
	/// <summary>
	/// Copy of agent.isStopped, refreshed every 20 seconds in ActualizaMascota.
	/// </summary>
	public bool PARADO;

	private  Vector3 prevLoc = Vector3.zero;
    private Vector3 moveDirection = Vector3.zero;
    private float MaxTurnSpeed = 500f;
	public float RBVELOCIDAD;
	public Vector3 AGENTSPEED;
	public bool AGENTNULO;

	/// <summary>
	/// Seconds the agent has been nearly still. In states 0–3, once this passes topetiempoinactiva
	/// (8), the animal is snapped back onto the NavMesh and forced onto a new path. OnTriggerExit
	/// sets it to 50 and the periodic decision sets it to 10, so that path runs on the next frame.
	/// </summary>
	public float contadorinactividad;
	private float topetiempoinactiva = 8f;
	/// <summary>
	/// Percent per second added to porcentajeincubacionhuevo in estado 9. At 1, a session reaches
	/// 100 after about 100 seconds.
	/// </summary>
	public float velocidaddeincubacion = 1f;
	/// <summary>
	/// Cleared when the animal heads to sleep or incubate, and set again at the end of the wake-up.
	/// Case 3 of DejadeComeroBeberoDormir reads it so the morning production runs once per wake-up.
	/// </summary>
	public bool despierto = true;
    /// <summary>
    /// False for 3 seconds after a petting, so petting cannot repeat until
    /// DesactivaCorazonesCaricias sets it back.
    /// </summary>
    public bool acariciable= true;

    public float distmagnitude = 0;
	private Vector3 prevPosition;

	private Animation anim;
	/// <summary>
	/// Main state: 0 idle, 1 walking to posiciondestino, 4 and 5 going to the feeder and eating, 6
	/// and 7 going to the drinker and drinking, 8 heading to sleep, 9 asleep or working in place,
	/// 10 following or playing, 11 heading to incubate.
	/// </summary>
	public int estado = 0;
	/// <summary>
	/// Pet sub-state, used while estado is 10: 0 idle, 1 following the player, 2 running to a
	/// thrown ball, 3 carrying the ball back.
	/// </summary>
	public int estadoMASCOTADECOMPAÑIA = 0;
	private Animator animator;
	private AnimatorClipInfo[]m_CurrentClipInfo;
	public NavMeshAgent agent;
	private Vector3 dist;
	public float aleatx;
	public float aleatz;
	public bool DOMESTICADA;
	/// <summary>
	/// EliminaMascotaSector destroys the animal only when all three values match the sector it is
	/// given.
	/// </summary>
	public int filasector;
	public int columnasector;
	public int elementosector;
	/// <summary>
	/// Start destroys the animal at once when this is -1.
	/// </summary>
	private int IDarraymascotas;

	/// <summary>
	/// ATURDIDA and asustada share contadoraturdida. RestaEscudo sets 5 seconds of stun, and a
	/// young animal meeting the player or a petted pet gets 10 seconds of fright.
	/// </summary>
	public bool ATURDIDA = false;
	private float contadoraturdida = 0;
	public Rigidbody rb;
	public Collider MascotaCollider;

	/// <summary>
	/// Seconds left with MascotaCollider off after a stuck animal is pushed free. MovimientoMascota
	/// turns the collider back on when this runs out.
	/// </summary>
	private float contadordisablecollider = 0;

	/// <summary>
	/// While GuiOn is true, Update returns at once, so the animal freezes while its window is open.
	/// OnTriggerEnter opens it, and OnTriggerExit or a nearer animal in OnTriggerStay closes it.
	/// </summary>
	[Space(10)]
	[Header("Toggle for the gui on off")]
	public bool GuiOn;
	[Space(10)]
	[Header("Window Layout Options")]
	public string WindowTitle = "";

	[Tooltip ("This is the window Box's size. It will be mid screen. Add or reduce the X and Y to move the box in Pixels. ")]
	public Rect BoxSize = new Rect(0f, 0f, 200f, 400f);


	/// <summary>
	/// 20-second timer for the periodic growth and feeding check in ActualizaMascota.
	/// </summary>
	private float contadoractualizar = 0;
	/// <summary>
	/// 3-second timer CalculaEdad uses to age adults by one unit.
	/// </summary>
	private float contadoredad = 0;

	/// <summary>
	/// EmiteSonido instantiates one of these at the animal's position, using the adult set once
	/// EdadAdulta is true and the young set before that.
	/// </summary>
	public GameObject audio1;
	public GameObject audio2;
	public GameObject audio3;
	public GameObject audio1cria;
	public GameObject audio2cria;
	public GameObject audio3cria;

    public float distance=1;
    /// <summary>
    /// Per-second gain of velocity while a pet closes on its target. Before adulthood it is scaled
    /// by crecimientobase/100, so 50 gives 1.4 per second.
    /// </summary>
    private float acceleration = 2.8f;
    public float deceleration = 0.5f;
    /// <summary>
    /// Agent speed below this counts as stuck, which starts the inactivity timer in moving states
    /// and in the estado 8 fallback.
    /// </summary>
    public float velocidadconsideradaenganchada = 0.01f;

    /// <summary>
    /// Saved in Start from the agent radius and radiodellegadaadestino before any change.
    /// VesaDormir scales these saved values, and PasasaEdadAdulta and DespiertaMascota restore
    /// them.
    /// </summary>
    private float guardaradiodecolisionesnavmesh = 0;
    private float guardaradiodellegadaadestino = 0;


    /// <summary>
    /// Progress from 0 to 100, shared by incubation, truffle hunting, milking and daily production.
    /// Estado 9 raises it, CalculaProduccionGallina and the mammal wake-up set it to 100, and
    /// GeneraCria resets it to 0. The flag limits the wake-up raise and the egg to once between the
    /// daily resets in AlimentayBebeMascotasyDespierta.
    /// </summary>
    public float porcentajeincubacionhuevo = 0f;
    public bool porcentajeincubacionhuevoaumentadohoy = false;

    /// <summary>
    /// Progress flags for the three legs of the walk to a sleeping or incubating slot: coop exit
    /// point, then entrance, then the slot itself.
    /// </summary>
    public bool LLEGASAPUERTA = false;
    public bool LLEGASADENTRO = false;

    /// <summary>
    /// Box on z and x that a pet's target must stay inside while following. Start sets it only for
    /// pets and kennel animals, so for other animals it stays zero-sized.
    /// </summary>
    private int TOPEZg;
	private int TOPEZp;
	private int TOPEXp;
	private int TOPEXg;

	/// <summary>
	/// contadormascota paces path updates and the idle check for pets. contadormascota2 adds up
	/// ball-chase time for the 15-second give-up.
	/// </summary>
	private float contadormascota = 0;
	private float contadormascota2 = 0;

	/// <summary>
	/// Meal and drink hours, drawn in Start and on each wake-up. The ULTIMODIA fields record the
	/// game day a missing meal or drink was last penalised, so the 0.2 loss happens at most once
	/// per day. They start at the day before, so the current day still counts.
	/// </summary>
	private int horadecomer;
	private int horadebeber;
	public int ULTIMODIAQUEHASCOMIDO;
	public int ULTIMODIAQUEHASBEBIDO;

	/// <summary>
	/// 15-second limit for reaching a feeder or drinker. When it runs out, the animal eats or
	/// drinks where it stands.
	/// </summary>
	public float contadoralimentacion;
	/// <summary>
	/// An optional path change needs Random.Range(0, frecuenciacambiotrayectoria) above 0, so 3
	/// gives a 2 in 3 chance.
	/// </summary>
	public int frecuenciacambiotrayectoria = 3;
	/// <summary>
	/// Seconds spent carrying the ball back. Past 15, the pet gives up and stops.
	/// </summary>
	public float contadorbuscandopelota;

	[Space(10)]
	public GUISkin customSkin;        
	public Texture2D icon;

	private AudioSource sonidojetloop;
	private GameObject objetosonidojetloop;
	private AudioClip audioclipsonidojetloop;

    public GameObject cube;
    public GameObject PERSONAJEASEGUIR;

    /// <summary>
    /// Particle emitters found by child name in Start and stopped there. Hearts show affection, ZZZ
    /// shows sleep, and the sad faces stop together with the hearts.
    /// </summary>
    public ParticleSystem emisordecorazones;
    public ParticleSystem emisordeZZZ;
    public ParticleSystem emisordecarastristes;
    private float baseoffsetinicial;

    /// <summary>
    /// True while estado 9 is counting porcentajeincubacionhuevo up; truffle hunting and milking
    /// set it as well. While it is true, DejadeComeroBeberoDormir does nothing, and new sleep and
    /// work orders are refused.
    /// </summary>
    public bool GALLINAINCUBANDO = false;

    /// <summary>
    /// Pet target, either the player or a thrown ball. targetDistance is the stop distance while
    /// following, and 4 and 6 times it are the bands used by CalculaVelocidad and the idle check.
    /// </summary>
    public Transform target;
	
	public float targetDistance;

	/// <summary>
	/// Speed value sent to the pet animator through VelocityHash; Start computes that hash only for
	/// pets. It ramps toward speed and is clamped to it.
	/// </summary>
	public float velocity;
	private int VelocityHash;

    private float contadorinactivo;
    public GameObject[] EspaciosTransitables;

    public bool asustada = false;
    /// <summary>
    /// Mouth transform. A picked-up ball is parented to it, and petting measures the player's
    /// distance from it.
    /// </summary>
    public Transform boca;
    private GameObject pelota;

    /// <summary>
    /// Droppings prefab and spawn point used by Caga.
    /// </summary>
    public GameObject PrefabExcremento;
    public Transform cloaca;

    /// <summary>
    /// Puts the animal in the first empty slot of the global animales array and raises the scene
    /// count. When every slot is taken, the animal is left out and the count is unchanged.
    /// </summary>
    private void AddAnimalenMatriz() {
        int i = 0;
        for (i = 0; i < VariablesGlobales.animalesmaximos; i++) {
            if (VariablesGlobales.animales[i] == null) {
                VariablesGlobales.animales[i] = this.gameObject;
                Debug.Log("añadido animales " + VariablesGlobales.animales[i] + " " + especie + " " + this.gameObject.name);
                VariablesGlobales.animalesenescenario++;
                return;
            }
        }
    }

    /// <summary>
    /// Removes a sold animal. It unlinks the animal as a mother, lowers the coop's HABITANTES,
    /// releases it from the structure in VariablesGlobales.estructuraconsitiolibre, clears its
    /// array slot, destroys the object and deletes its saved files.
    /// </summary>
    public void VendeAnimal() {
        Debug.Log("llega a VendeAnimal " + NOMBREMASCOTA);

        int i = 0;
        // Clears madre on the first animal found whose mother is this one. Setting i past
        // animalesmaximos ends the loop right after.
        for (i = 0; i < VariablesGlobales.animalesmaximos; i++) {
            if (VariablesGlobales.animales[i] != null) {
                if (VariablesGlobales.animales[i].GetComponent<Mascota>().madre == this.gameObject) {
                    VariablesGlobales.animales[i].GetComponent<Mascota>().madre = null;
                    Debug.Log("desasigna madre a hijo: " + VariablesGlobales.animales[i].GetComponent<Mascota>().NOMBREMASCOTA);
                    i = VariablesGlobales.animalesmaximos + 1;
                }
            }
        }

        migallinero.GetComponent<Gallinero>().HABITANTES = migallinero.GetComponent<Gallinero>().HABITANTES - 1;
        Debug.Log("habitantes reducido a: " + migallinero.GetComponent<Gallinero>().HABITANTES);

        VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().DesAsignaAnimalaEstaEstructura(this.gameObject);


        for (i = 0; i < VariablesGlobales.animalesmaximos; i++) {
            if (VariablesGlobales.animales[i] != null) {
                if (VariablesGlobales.animales[i] == this.gameObject) {
                    VariablesGlobales.animales[i] = null;
                    Debug.Log("animal eliminado del array de animales");
                    i = VariablesGlobales.animalesmaximos + 1;
                }
            }
        }


        // Destroy takes effect at the end of the frame, so gameObject.name is still readable for
        // the file search below.
        Destroy(this.gameObject);

        DirectoryInfo directorio = new DirectoryInfo(moduloscomunes.pathForDocumentsFile(""));
        string stringidpartida = "";
        // The search prefix is the two-digit game id, a dash and the object name. With IDPARTIDA 3
        // and the name 03-17-GALLINA, the pattern is 03-03-17-GALLINA*.
        if (VariablesGlobales.IDPARTIDA < 10) {
            stringidpartida = "0" + VariablesGlobales.IDPARTIDA.ToString();
        }
        else {
            stringidpartida = VariablesGlobales.IDPARTIDA.ToString();
        }
        stringidpartida = stringidpartida + "-" + this.gameObject.name + "*";
        Debug.Log("intentará buscar archivos: " + stringidpartida);
        // GetFiles treats the trailing * as a wildcard, so every file in the documents folder that
        // starts with the prefix is deleted.
        foreach (FileInfo file in directorio.GetFiles(stringidpartida)) {
            Debug.Log("fichero borrado de animal guardado " + file.FullName);
            file.Delete();
        }

        Debug.Log("animal eliminado del escenario");
        
    }
    /// <summary>
    /// Undoes the sleep set-up from VesaDormir: restores the saved NavMesh radius and arrival
    /// radius, turns collisions back on and forgets the slot. It then schedules the wake-up case of
    /// DejadeComeroBeberoDormir 1.1 seconds later.
    /// </summary>
    public void DespiertaMascota()
    {
        agent.radius = guardaradiodecolisionesnavmesh;
        radiodellegadaadestino = guardaradiodellegadaadestino;
        rb.detectCollisions = true;
        tienesdormitorio = false;
        StartCoroutine(DejadeComeroBeberoDormir(3, 1.1f));
    }
    public void AsignaGallinero(GameObject gallinero){
		migallinero = gallinero;
	}


	/// <summary>
	/// Daily step. A young animal gains a day, is rescaled from 40% to 100% of escalafinalbase in
	/// proportion to the days it has grown, and becomes adult on the exact target day. An adult
	/// gains a day and runs the pregnancy roll or count. Both paths then start the daily feed,
	/// water and wake cycle.
	/// </summary>
	public void CreceMascota()
	{

		if (EdadAdulta == false) {

			DIASDECRECIMIENTO++;

			Debug.Log("CRECE " + this.gameObject.name + " días de crecimiento: " + DIASDECRECIMIENTO);

            // Example: with escalafinalbase 1 and 8 days to adulthood, day 2 gives 0.4 + 2 × 0.6 /
            // 8 = 0.55, and day 8 gives 1.0.
            escalabase = escalafinalbase * 0.4f + DIASDECRECIMIENTO * (escalafinalbase * 0.6f) / DIASNECESARIOSPARALLEGARAEDADADULTA;
            transform.localScale = new Vector3(escalabase, escalabase, escalabase);

            // The check uses ==, so adulthood happens only on the exact day; PasasaEdadAdulta also
            // clears madre.
            if (DIASDECRECIMIENTO == DIASNECESARIOSPARALLEGARAEDADADULTA)
            {
                PasasaEdadAdulta();

            }

		} else {
		
			DIASDECRECIMIENTO++;

			// comprueba si toca embarazo
			if (sexo == 1) {
				if (pareja != null) {
					if (embarazada == false) {
						if (vejez == false) {
							// The integer Random.Range(0, 50) returns 0 to 49, so a paired female
							// that is not old conceives with a 1 in 50 chance per daily step.
							if (UnityEngine.Random.Range (0, 50) == 0){
								numerodecriasporparto = UnityEngine.Random.Range (1, 4);
								embarazada = true;
								horasdeembarazo = 0;
							}
						}
					} else {
						horasdeembarazo++;
						// Widens the body by 0.5 per step on x and z only. At escalabase 1 and
						// step 4, the scale becomes (3, 1, 3).
						transform.localScale = new Vector3 (escalabase + (horasdeembarazo*0.5f), escalabase, escalabase + (horasdeembarazo * 0.5f));
						// The comparison is strict, so with the default of 30 birth comes on step
						// 31. Parto resets the counter and the flag.
						if (horasdeembarazo > horasdeembarazoparaparir) {
							Parto ();
						}
					}
				}

			}

		}

        StartCoroutine(AlimentayBebeMascotasyDespierta());


    }

    /// <summary>
    /// Daily feeding. It sets both needs and the daily production flag to zero, waits 2 seconds,
    /// refills hydration from the coop drinker and feeding from the feeder when they hold anything,
    /// and then wakes the animal.
    /// </summary>
    IEnumerator AlimentayBebeMascotasyDespierta()
    {
        Debug.Log("Reinicia a cero alimentacion e hidratacion " + NOMBREMASCOTA);
        Alimentacion = 0;
        hidratacion = 0;
        porcentajeincubacionhuevoaumentadohoy = false;

        yield return new WaitForSeconds(2f);

        if (migallinero != null)
        {
            //busca fuente de agua del gallinero y se prepara a beber

            float contenidoagua = migallinero.GetComponent<Gallinero>().bebedero.GetComponent<Alimentador>().DevuelvePorcentajeContenido();
            Debug.Log("agua disponible: " + contenidoagua);
            // An empty drinker costs 0.2 affinity once per game day and leaves hidratacion at 0.
            // That blocks eggs, products and hearts later on.
            if (contenidoagua <= 0f)
            {
                if (ULTIMODIAQUEHASBEBIDO < VariablesGlobales.DIAGAME)
                {
                    Debug.Log("no queda agua");
                    ULTIMODIAQUEHASBEBIDO = VariablesGlobales.DIAGAME;
                    BajaAfinidad(0.2f);
                }
            }
            else
            {
                hidratacion = hidratacionMAXIMO;
                int tipoproductosdecomederobebedero = 2;
                // With the drinker upgrade, both the coop's copy and the drinker's content are set
                // back to 100 on every drink. Otherwise VaciaContenido(2) takes from the drinker
                // and the coop copy is read back from it.
                if (migallinero.GetComponent<Gallinero>().AMPLIACIONBEBEDERO == true)
                {
                    //gallinero todo lo que necesitan a disposición
                    migallinero.GetComponent<Gallinero>().bebederocontenido = 100f;
                    migallinero.GetComponent<Gallinero>().bebedero.GetComponent<Alimentador>().contenido = 100f;
                }
                else
                {
                    migallinero.GetComponent<Gallinero>().bebedero.GetComponent<Alimentador>().VaciaContenido(tipoproductosdecomederobebedero);
                    migallinero.GetComponent<Gallinero>().bebederocontenido = migallinero.GetComponent<Gallinero>().bebedero.GetComponent<Alimentador>().contenido;
                }
                // For a hen this already flags today's eggs if she is an adult female, and sets
                // porcentajeincubacionhuevo to 100 or 0.
                if (especie == "GALLINA")
                {
                    CalculaProduccionGallina();
                }
                CalculaGradodeHidratacion();
                SubeAfinidad(0.05f);
                Debug.Log(NOMBREMASCOTA + " bebe: " + hidratacion + " porcentajeincubacionhuevo " + porcentajeincubacionhuevo);
            }

            float contenidocomida = migallinero.GetComponent<Gallinero>().comedero.GetComponent<Alimentador>().DevuelvePorcentajeContenido();
            Debug.Log("comida disponible: " + contenidocomida);
            if (contenidocomida <= 0f)
            {
                Debug.Log("no queda comida");
                if (ULTIMODIAQUEHASCOMIDO < VariablesGlobales.DIAGAME)
                {
                    Debug.Log("Baja afinidad por no comida " + NOMBREMASCOTA);
                    ULTIMODIAQUEHASCOMIDO = VariablesGlobales.DIAGAME;
                    BajaAfinidad(0.2f);
                }
            }
            else
            {
                Alimentacion = AlimentacionMAXIMO;
                if (EdadAdulta == true && sexo == 1)
                {
                    GeneraHuevosHoy = true;
                }
                int tipoproductosdecomedero = 2;
                if (migallinero.GetComponent<Gallinero>().AMPLIACIONCOMEDERO == true)
                {
                    //gallinero todo lo que necesitan a disposición
                    migallinero.GetComponent<Gallinero>().comederocontenido = 100f;
                    migallinero.GetComponent<Gallinero>().comedero.GetComponent<Alimentador>().contenido = 100f;
                }
                else
                {
                    migallinero.GetComponent<Gallinero>().comedero.GetComponent<Alimentador>().VaciaContenido(tipoproductosdecomedero);
                    migallinero.GetComponent<Gallinero>().comederocontenido = migallinero.GetComponent<Gallinero>().comedero.GetComponent<Alimentador>().contenido;
                }
                if (especie == "GALLINA")
                {
                    CalculaProduccionGallina();
                }
                CalculaGradodeAlimentacion();
                SubeAfinidad(0.05f);
                Debug.Log(NOMBREMASCOTA + " se alimenta: " + Alimentacion + " porcentajeincubacionhuevo " + porcentajeincubacionhuevo);
            }
        }
        // Runs even without a coop, so every daily step ends with a wake-up.
        DespiertaMascota();
    }

    /// <summary>
    /// Makes the animal adult and drops the mother link, so it stops trailing her. For every
    /// species except CABALLOABUELO, it also restores collisions on young that had them off, flags
    /// adult females for eggs and swaps in the adult material.
    /// </summary>
    private void PasasaEdadAdulta()
    {
        EdadAdulta = true;
		madre = null;

		if (especie == "CABALLOABUELO") {
			return;
		}
			
			if (NOCOLISIONESsisoncrias == true) {
				this.gameObject.GetComponentInChildren<Collider> ().enabled = true;
				// Restores the radius saved in Start, replacing the radius of 1 that such young
				// animals were given.
				agent.radius = guardaradiodecolisionesnavmesh;
				rb.isKinematic = true;
				rb.detectCollisions = true;
			}

			if (EdadAdulta == true && sexo == 1) {
				GeneraHuevosHoy = true;
			}

		if (ModeloQueCrece != null && MaterialAdulto != null)
		{
            ModeloQueCrece.GetComponent<Renderer>().material = MaterialAdulto;
		}
                         

    }

	void PlaySoundRabbitWalkingLoop(){

		if (objetosonidojetloop != null) {
			return;
		}

	}

	/// <summary>
	/// Stops and destroys the walking loop object when one exists. AnimacionSegunEstado calls this
	/// on every state change.
	/// </summary>
	void FinalizaSoundWalking(){

		if (objetosonidojetloop != null) {
			sonidojetloop.Stop();
			Destroy (objetosonidojetloop);
		}

	}
	#endregion


	void Awake(){
		if (this.gameObject.GetComponent<menuanimal> () != null) {
			menuanimalscript = this.gameObject.GetComponent<menuanimal> ();
		}
	}
	/// <summary>
	/// One-time set-up: movement limits, NavMesh, colliders and life expectancy, then global
	/// registration. A loaded animal replays one day of growth, while a new one is named and sized.
	/// Finally it draws meal hours and finds its particle emitters.
	/// </summary>
	void Start ()
	{

		// esto es para saber si se inicia por DE verdad el start o porque en el awake se
		// ha llamado a este start ya que está desactivado y se ha cargado por entrar la mascota
		// dentro del trigger del protagonista
		Debug.Log ("Animal inicia Start " + this.gameObject.name + " cargado: " + CARGADO.ToString ());

		if (ESMASCOTADECOMPAÑIA == true) {
			VelocityHash = Animator.StringToHash("Velocity");
			TOPEZg = 52;
			TOPEZp = -33;
			TOPEXp = -23;
			TOPEXg = 29;
		}
		// Kennel animals are unparented so they move on their own in world space within the kennel
		// box.
		if (ESTAENPERRERA == true) {
			TOPEZg = 221;
			TOPEZp = 205;
			TOPEXp = -61;
			TOPEXg = -49;	
			this.transform.SetParent (null);	
		}

		animator = GetComponent<Animator> ();

		if (IDarraymascotas == -1) {
			Destroy (this.gameObject);
			return;
		}
			
		// Read before any CreceMascota call rescales the object, so growth is measured against the
		// prefab's adult size.
		escalafinalbase = transform.localScale.y;
		posicioninicial = this.gameObject.transform.position;

		// detectamos un problema al colocar al animal por trigger del protagonista
		if (agent == null) {
			agent = GetComponent<NavMeshAgent> ();
		} 
			
		if (agent != null) {
            baseoffsetinicial = agent.baseOffset;
            // Warp places the agent on the NavMesh at the current position before the first
            // destination is chosen.
            agent.Warp(this.gameObject.transform.position);
            CalculaPuntodeDestino();

            // Saved before the young-animal block below shrinks the radius to 1, so adulthood and
            // waking can restore the real size.
            guardaradiodecolisionesnavmesh = agent.radius;
            guardaradiodellegadaadestino = radiodellegadaadestino;                
		}

		estado = 1;
		proximocambio = 5;
		animator.SetBool("isWalking", true);

		if (sexo == 0) {
			if(partefemenina1!=null)
				partefemenina1.SetActive (false);
			if (partefemenina2!=null)
				partefemenina2.SetActive (false);
		}

		// The integer Range(200, 230) gives 200 to 229. With 200, old age starts past 150 and
		// death comes at 200 (see CalculaEdad).
		expectativadevida = UnityEngine.Random.Range (200, 230);
		ProduccionMascotaBase = 1.8f;
		ProduccionMascotaActual = 0;
        rb = GetComponent<Rigidbody>();
		MascotaCollider = GetComponent<Collider>();
		contadordisablecollider = 0f;

		CalculaProduccionMascota ();

		if (NOCOLISIONESsisoncrias == true && EdadAdulta == false) {
			// no colisionan con animales adultos no colisionan con la estructura o nunca llegarán a espacio para dormir
			// y no colisionan nunca con el player asi que podras walkear sobre ellos
			this.gameObject.GetComponentInChildren<Collider> ().enabled = false;
			rb.isKinematic = true;
			rb.detectCollisions = true;
			agent.radius = 1f;
		}

		AddAnimalenMatriz ();

		Debug.Log ("comprueba si está cargado o no - cargado = " + CARGADO.ToString () + " -- " + this.gameObject.name);
		if(CARGADO == true){			
			
			Debug.Log("CREA Animal CARGADO " + this.gameObject.name);

			// A loaded animal replays one daily step so its scale matches DIASDECRECIMIENTO. An
			// adult first re-applies the adulthood effects, then steps once for pregnancy and
			// feeding.
			if (EdadAdulta == false) {

					Debug.Log ("crecimiento inicial de " + especie + " al cargar partida");
					CreceMascota ();
			}
            else
            {
				Debug.Log("crecimiento inicial de adulto " + especie + " al cargar partida");
                porcentajeincubacionhuevoaumentadohoy = false;
				PasasaEdadAdulta ();
				CreceMascota ();
			}
		}
		else{
			Debug.Log("CREA Animal NUEVO " + this.gameObject.name);

			// Gives the new animal its game-prefixed unique name before growth and registration
			// use it.
			RenombraAnimalNuevo ();

			hidratacion = 0f;
			Alimentacion = 0f;

			// Pets start fed and watered. Farm animals start at zero until their first daily
			// feeding.
			if (ESMASCOTADECOMPAÑIA == true) {
				hidratacion = 1f;
				Alimentacion = 1f;
			}

			CrecimientoMascotayAlimentacion ();

			if (nacedebebe == false) {
			
				if (EdadAdulta == true) {
					crecimientobase = 100f;

				} else {				

					// With the default tamanocria this is a float from 20 to 25. edad copies it,
					// since a young animal's age is its growth percentage.
					crecimientobase = UnityEngine.Random.Range (tamanocria, tamanocria + 5f);

					edad = crecimientobase;
                    	
					CreceMascota ();
				}

			}else{
				// Newborns from Parto start at day 0. After the increment in CreceMascota they are
				// scaled to 0.4 + 0.6 / target days, which is 0.475 of adult size with 8 days
				// needed.
				DIASDECRECIMIENTO = 0;
                    	CreceMascota ();
			}
			CARGADO = true;

		}

		if (migallinero != null) {
            // Takes the walkable areas of the coop, the same ones CalculaPuntodeDestino draws
            // wander goals from.
            EspaciosTransitables = migallinero.GetComponent<Gallinero>().EspaciosTransitables;
		}

		// asignamos el icono

		StartCoroutine (ActualizaIcono ());

		// cremar serie de horas del dia para comer y beber

		horadecomer = UnityEngine.Random.Range(6, 8);
		// horadecomer comes from the integer Range(6, 8), so it is 6 or 7, and drinking comes one
		// hour later.
		horadebeber = horadecomer + 1;
		ULTIMODIAQUEHASCOMIDO = VariablesGlobales.DIAGAME - 1; // empezando poreso podras comer ese mismo día
		ULTIMODIAQUEHASBEBIDO = VariablesGlobales.DIAGAME - 1;

        //buscamos el emisor de ZZZ del animal
        if(this.transform.Find("ZZZ")!=null)
        {
            // Each emitter is found by child name and stopped, so none is playing at spawn.
            emisordeZZZ = this.transform.Find("ZZZ").GetComponent<ParticleSystem>();
            if (emisordeZZZ != null)
            {
                emisordeZZZ.Stop();
            }
        }
        if (this.transform.Find("corazones") != null)
        {
            emisordecorazones = this.transform.Find("corazones").GetComponent<ParticleSystem>();
            if (emisordecorazones != null)
            {
                emisordecorazones.Stop();
            }
        }
        if (this.transform.Find("carastristes") != null)
        {
            emisordecarastristes = this.transform.Find("carastristes").GetComponent<ParticleSystem>();
            if (emisordecarastristes != null)
            {
                emisordecarastristes.Stop();
            }
        }

        // Final snap onto the NavMesh in case set-up left the agent off it.
        AjustaMascotaaMalla();

        Debug.Log("ejecuta start en animal: " + this.gameObject.name);
    }

	/// <summary>
	/// Waits a second, then loads the controller-dependent icon for X.
	/// </summary>
	IEnumerator ActualizaIcono()
	{
		yield return new WaitForSeconds (1f);
		icon = moduloscomunes.ActualizaIconoSegunController ("X");
	}
	/// <summary>
	/// Names the animal "&lt;game id&gt;-&lt;idobjeto&gt;-&lt;especie&gt;" with a two-digit game
	/// id. For example, game 3, counter 17 and GALLINA give 03-17-GALLINA and advance the counter
	/// to 18. A name that already starts with the current game id is kept, so a second call leaves
	/// it alone.
	/// </summary>
	public void RenombraAnimalNuevo(){
		
		string stringidpartida = "";
		if (VariablesGlobales.IDPARTIDA < 10) {
			stringidpartida = "0" + VariablesGlobales.IDPARTIDA.ToString();
		} else {
			stringidpartida = VariablesGlobales.IDPARTIDA.ToString();
		}
		if (this.gameObject.name.Substring (0, 2) == stringidpartida) {			
			Debug.Log ("evita duplicidad de animal " + this.gameObject.name);
		} else {
			this.gameObject.name = stringidpartida + "-" + VariablesGlobales.idobjeto + "-" + especie;
			VariablesGlobales.idobjeto++;
		}
	}

    public void BuscaMadrePorNombreCoroutine(string nombremadre){
        
        StartCoroutine(BuscaMadrePorNombre(nombremadre));
    }

	/// <summary>
	/// Looks the mother up by object name after one second. When nothing matches, madre keeps its
	/// previous value.
	/// </summary>
	public IEnumerator BuscaMadrePorNombre(string nombremadre){
		
		yield return new WaitForSeconds (1f);
		GameObject encontrada = GameObject.Find(nombremadre);
		if (encontrada != null) {
			Debug.Log ("encontrada madre: " + nombremadre);
			madre = encontrada;
		}
	}

	public void BuscaGallineroPorNombreCoroutine(string nombregallinero){
		
		StartCoroutine(BuscaGallineroPorNombre(nombregallinero, 1f));
	}

	/// <summary>
	/// Same lookup for the coop, after tiempo seconds. When nothing matches, migallinero is left
	/// unchanged.
	/// </summary>
	public IEnumerator BuscaGallineroPorNombre(string nombregallinero, float tiempo){

		yield return new WaitForSeconds (tiempo);
		GameObject encontrada = GameObject.Find (nombregallinero);
		if (encontrada != null) {
			Debug.Log ("encontrado gallinero: " + encontrada);
			migallinero = encontrada;
		}

	}

	/// <summary>
	/// Runs each unpaused frame. After hour 18 it keeps asking VesaDormir to send the animal to
	/// bed, unless it is already on the way (8) or down (9). Every 20 seconds it runs the growth
	/// and feeding hook and records whether the agent is stopped.
	/// </summary>
	void ActualizaMascota(){
		if (VariablesGlobales.HORAGAME > 18f &&  estado!=9 && estado!=8) {
            VesaDormir(false);
		}
		//comprobamos su hambre, hidratación y crecimiento cada 20 segundos
		contadoractualizar += Time.deltaTime;
        if (contadoractualizar > 20f)
        {
            contadoractualizar = 0f;
            CrecimientoMascotayAlimentacion();
            if (agent != null)
            {
                if (agent.isOnNavMesh == true)
                {
                    PARADO = agent.isStopped;
                }
            }
        }

	}
    /// <summary>
    /// Farm-animal follow. Estado 10 makes MovimientoMascota chase PERSONAJEASEGUIR every frame.
    /// Any stun is cleared, affinity rises by 0.05 after 2 seconds, and DejadeSeguirme ends the
    /// follow after 20 seconds through CambiaaEstado0.
    /// </summary>
    public void Sigueme(GameObject sigueaobjeto)
    {
        PERSONAJEASEGUIR = sigueaobjeto;
        animator.SetBool("isWalking", true);
        animator.enabled = true;
        animator.SetBool("isEating", false);
        estado = 10;
        CalculaVelocidad ();

        AnulaEmisoresParticulas();
        ActivaCorazones(true);
        contadoraturdida = 0f;
        ATURDIDA = false;
        // isEating was set false just above, so this always enables the agent here.
        if (animator.GetBool("isEating") == false)
        {
            agent.enabled = true;
        }
        agent.isStopped = false;
        StartCoroutine (AumentaAfinidad());
        StartCoroutine(DejadeSeguirme());
    }

    /// <summary>
    /// A petting adds 0.01 after 2 seconds, clamped at afinidadMAXIMO.
    /// </summary>
    IEnumerator AumentaAfinidadPorCaricia()
    {
        yield return new WaitForSeconds(2f);
        if (afinidad < afinidadMAXIMO)
        {
            afinidad += 0.01f;
            if (afinidad > afinidadMAXIMO)
            {
                afinidad = afinidadMAXIMO;
            }
        }
        else
        {
            afinidad = afinidadMAXIMO;
        }
    }

    /// <summary>
    /// Adds 0.05 after 2 seconds, clamped. For example, 0.98 becomes 1, not 1.03.
    /// </summary>
    IEnumerator AumentaAfinidad(){
        yield return new WaitForSeconds(2f);
        if (afinidad < afinidadMAXIMO)
        {
            afinidad+=0.05f;
            if (afinidad > afinidadMAXIMO)
            {
                afinidad=afinidadMAXIMO;
            }
        }
        else
        {
            afinidad = afinidadMAXIMO;
        }
    }

    IEnumerator DejadeSeguirme()
    {
        yield return new WaitForSeconds(20);
        CambiaaEstado0();
    }

    /// <summary>
    /// Central stop. It zeroes the state, the pet sub-state, the follow target and all motion,
    /// seats a pet or sets a farm animal's idle pose, stops the agent, and drops a carried ball
    /// after a second.
    /// </summary>
    public void CambiaaEstado0()
    {
        estado = 0;
        AnulaEmisoresParticulas();
        PERSONAJEASEGUIR = null;
        velocity = 0f;
        this.rb.velocity = Vector3.zero;
        this.rb.angularVelocity = Vector3.zero;
        animator.SetFloat(VelocityHash, velocity);
        estadoMASCOTADECOMPAÑIA = 0;
        if (ESMASCOTADECOMPAÑIA == true)
        {
            animator.SetBool("isSitting", true);
            animator.SetBool("isEating", false);
            animator.SetBool("isWalking", false);
            animator.SetBool("isRunning", false);
        }
        else
        {
            // For a farm animal, AnimacionSegunEstado with estado 0 stops it in the eating pose
            // and sets the next decision 5–6 seconds away.
            AnimacionSegunEstado();
        }
        if (agent != null)
        {
            agent.isStopped = true;
        }
        if (pelota != null)
        {
            StartCoroutine(SueltalaPelota());
        }
    }

    /// <summary>
    /// Unparents the ball from the mouth, restores its physics and collider, and kicks it forward
    /// with an impulse of 2.
    /// </summary>
    IEnumerator SueltalaPelota()
    {
        yield return new WaitForSeconds(1f);
        if (pelota != null)
        {
            pelota.transform.SetParent(null);
            pelota.GetComponent<Rigidbody>().isKinematic = false;
            pelota.GetComponent<Rigidbody>().detectCollisions = true;
            pelota.GetComponent<SphereCollider>().enabled = true;
            pelota.GetComponent<Rigidbody>().AddForce(pelota.transform.forward*2f, ForceMode.Impulse);
            pelota = null;
            Debug.Log(NOMBREMASCOTA + " suelta la pelota");
        }
    }

    /// <summary>
    /// Lowers affinity by 0.05, not below 0, when the player has not greeted the animal on the
    /// current game day.
    /// </summary>
    public void CompruebaMascotasNosaludadas(){
        if (ULTIMODIAAFINIDAD!=VariablesGlobales.DIAGAME)
        {
            afinidad -= 0.05f;
            if (afinidad < 0)
            {
                afinidad = 0;
            }
            Debug.Log("Baja afinidad con mascota " + NOMBREMASCOTA);
        }
    }

    /// <summary>
    /// Clamped at 0. Callers use 0.2 for an empty feeder or drinker.
    /// </summary>
    public void BajaAfinidad(float afinidadquebaja)
    {
        afinidad -= afinidadquebaja;
        if (afinidad < 0)
        {
            afinidad = 0;
        }
        Debug.Log("baja afinidad de mascota " + this.gameObject.name);
    }
    /// <summary>
    /// Clamped at 1. The daily feeding calls it with 0.05 for each of drinking and eating.
    /// </summary>
    public void SubeAfinidad(float afinidadquebaja)
    {
        afinidad += afinidadquebaja;
        if (afinidad > 1)
        {
            afinidad = 1;
        }
        Debug.Log("sube afinidad de mascota " + this.gameObject.name);
    }
    /// <summary>
    /// Sends the animal to the coop's feeder. With food left, it takes a free slot from
    /// BuscaSlotLibre, enters estado 4 and has 15 seconds to arrive. With none, it loses 0.2
    /// affinity once per game day. Without a free slot, estado is left unchanged.
    /// </summary>
    public void VesaComer(){

        if (migallinero == null)
        {
            return;
        }
        isWalkingTRUE();
        animator.SetBool("isEating", false);
        agent.isStopped = false;


        // se va a buscar alimentador
        // ajustamos la velocidad de acuerdo a su edad y otras condiciones
        CalculaVelocidad();
        Debug.Log("busca comida " + this.gameObject.name);

        // busca alimentador
        float contenidocomida = migallinero.GetComponent<Gallinero>().comedero.GetComponent<Alimentador>().DevuelvePorcentajeContenido();
        Debug.Log("comida disponible: " + contenidocomida);
        if (contenidocomida <= 0f)
        {
            Debug.Log("no queda comida");
            if (ULTIMODIAQUEHASCOMIDO < VariablesGlobales.DIAGAME)
            {
                Debug.Log("Baja afinidad por no comida " + NOMBREMASCOTA);
                ULTIMODIAQUEHASCOMIDO = VariablesGlobales.DIAGAME;
                BajaAfinidad(0.2f);
                return;
            }
        }
        else
        {
            // The slot request depends on EdadAdulta. The slot is released when eating ends in
            // DejadeComeroBeberoDormir.
            mialimentador = migallinero.GetComponent<Gallinero>().comedero.GetComponent<Alimentador>().BuscaSlotLibre(EdadAdulta);
            if (mialimentador != null)
            {
                //se pone en estado de ir a comer
                AnulaEmisoresParticulas();
                estado = 4;
                posiciondestino = mialimentador.position;

                BuscaNavMeshenPosicionDestino(posiciondestino);                

                Debug.Log("busca comida en posicion: " + posiciondestino);
                CalculaGradodeAlimentacion();

                contadoralimentacion = 15f;
            }
        }
    }
    /// <summary>
    /// Same as VesaComer, but for the drinker and using estado 6.
    /// </summary>
    public void VesaBeber(){

        if (migallinero == null)
        {
            return;
        }
        isWalkingTRUE();
        animator.SetBool("isEating", false);
        agent.isStopped = false;


        // se va a buscar el bebedero
        // ajustamos la velocidad de acuerdo a su edad y otras condiciones
        CalculaVelocidad();
        Debug.Log("busca agua " + this.gameObject.name);

        // busca bebedero
        float contenidoagua = migallinero.GetComponent<Gallinero>().bebedero.GetComponent<Alimentador>().DevuelvePorcentajeContenido();
        Debug.Log("agua disponible: " + contenidoagua);
        if (contenidoagua <= 0f)
        {
            if (ULTIMODIAQUEHASBEBIDO < VariablesGlobales.DIAGAME)
            {
                Debug.Log("no queda agua");
                ULTIMODIAQUEHASBEBIDO = VariablesGlobales.DIAGAME;
                BajaAfinidad(0.2f);
                return;
            }
        }
        else
        {
            mialimentador = migallinero.GetComponent<Gallinero>().bebedero.GetComponent<Alimentador>().BuscaSlotLibre(EdadAdulta);
            if (mialimentador != null)
            {
                //se pone en estado de ir a beber
                AnulaEmisoresParticulas();
                estado = 6;
                posiciondestino = mialimentador.position;
                BuscaNavMeshenPosicionDestino(posiciondestino);                
                Debug.Log("busca agua en posicion: " + posiciondestino);
                CalculaGradodeHidratacion();

                contadoralimentacion = 15f;
            }
        }
    }

    /// <summary>
    /// Sends the animal to sleep in its coop. Young still trailing a mother, an animal already
    /// heading to bed and one in a work session are skipped. It shrinks the agent radius to 0.75×
    /// and doubles the arrival radius (0.5 becomes 0.375, 5 becomes 10), turns the child collider
    /// off and starts the three-leg walk in estado 8.
    /// </summary>
    public void VesaDormir(bool seresguarda=false){

        if (migallinero == null)
        {
            return;
        }

        if (madre != null)
        {
            if (crecimientobase < crecimientohastaelquesiguesamadre)
            {
                return;
            }
        }

        if (estado != 8)
        {
            if (GALLINAINCUBANDO == false)
            {
                // disminuimos el radio de acción de la mascota para que pueda pasar por lugares más estrechos
                agent.radius = guardaradiodecolisionesnavmesh*0.75f;
                radiodellegadaadestino = guardaradiodellegadaadestino*2f;
                LLEGASAPUERTA = false;
                LLEGASADENTRO = false;
                despierto = false;

                // ecrias is false for an animal with a mother. The same value is passed to
                // BuscaSitioDondeDormir and later to LiberaSlot, so the slot is freed from the
                // pool it came from.
                bool ecrias = true;
                if (madre != null)
                {
                    ecrias = false;
                }

                isWalkingTRUE();
                animator.SetBool("isEating", false);
                agent.isStopped = false;

                // ajustamos la velocidad de acuerdo a su edad y otras condiciones
                CalculaVelocidad();

                Debug.Log("busca dormir " + this.gameObject.name);

                // A slot already held is reused rather than requested again.
                if (tienesdormitorio == false)
                {
                    midormitorio = migallinero.GetComponent<Gallinero>().BuscaSitioDondeDormir(ecrias, ESMASCOTADECOMPAÑIA);
                }

                if (midormitorio != null && migallinero!=null)
                {
                    //se pone en estado de dormir y accede al gallinero
                    estado = 8;

                    distmagnitude = 0;
                    posiciondestinodormitorio = midormitorio.position;
                    tienesdormitorio = true;
                    // The first leg heads for the coop's puntodesalida. MovimientoMascota then
                    // steers to the entrance and finally to the slot.
                    BuscaNavMeshenPosicionDestino(migallinero.GetComponent<Gallinero>().puntodesalida.position);

                    Debug.Log("busca dormir en posicion: " + posiciondestinodormitorio);

                    this.gameObject.GetComponentInChildren<Collider>().enabled = false;

                    AnulaEmisoresParticulas();
                    if (emisordeZZZ != null)
                    {
                        // seresguarda is true when the animal is sheltering from rain or snow, and
                        // that skips the ZZZ particles.
                        if (seresguarda == false) {
                            emisordeZZZ.Play();
                        }
                    }

                    posiciondestinoentradadormitorio = migallinero.GetComponent<Gallinero>().puntodeentrada.position;
                }
                else
                {
                    Debug.Log(this.gameObject.name + " no encuentra sitio libre para dormir");
                    // Without a free slot the animal still goes to estado 8, with the entrance
                    // used both as the middle leg and as the final spot.
                    estado = 8;

                    distmagnitude = 0;
                    posiciondestinodormitorio = migallinero.GetComponent<Gallinero>().puntodeentrada.position;
                    posiciondestinoentradadormitorio = migallinero.GetComponent<Gallinero>().puntodeentrada.position;
                    BuscaNavMeshenPosicionDestino(posiciondestinodormitorio);

                    Debug.Log("busca dormir en su sitio en posicion: " + posiciondestino);                    
                    this.gameObject.GetComponentInChildren<Collider>().enabled = false;

                    AnulaEmisoresParticulas();
                    if (emisordeZZZ != null)
                    {
                        if (seresguarda == false)
                        {
                            emisordeZZZ.Play();
                        }
                    }

                }


            }

        }
    }

    /// <summary>
    /// Starts incubation. It needs a coop, full affinity of 1 and room in the HENHOUSE structure.
    /// It takes a slot and walks the three legs in estado 11, and MovimientoMascota switches to
    /// estado 9 with GALLINAINCUBANDO set when the animal arrives.
    /// </summary>
    public void VesaIncubar()
    {

        if (migallinero == null)
        {
            return;
        }

        if (madre != null)
        {
            if (crecimientobase < crecimientohastaelquesiguesamadre)
            {
                return;
            }
        }
        // Anything below exactly 1 is refused with an info message.
        if (afinidad < afinidadMAXIMO) {
            moduloscomunes.MuestraMensajeInfoAfinidadInsuficiente ();
            return;
        }
		
        if (estado != 11)
        {
            if (GALLINAINCUBANDO == false)
            {
				if (!moduloscomunes.TienesEspacioenEstructura ("HENHOUSE")) {
						Debug.Log ("No tienes espacio en estructura para incubar polluelos");
						moduloscomunes.MuestraMensajeInfoEspacioInsuficienteenEstructura ();
						return;	
				}
				Debug.Log ("Tienes espacio en estructura para incubar polluelos");
                despierto = false;

                bool ecrias = true;
                if (madre != null)
                {
                    ecrias = false;
                }

                isWalkingTRUE();
                animator.SetBool("isEating", false);
                agent.isStopped = false;

                // ajustamos la velocidad de acuerdo a su edad y otras condiciones
                CalculaVelocidad();

                Debug.Log("busca sitio para incubar " + this.gameObject.name);

                midormitorio = migallinero.GetComponent<Gallinero>().BuscaSitioDondeDormir(ecrias, false);

                
                if (midormitorio != null)
                {
                    posiciondestinoentradadormitorio = migallinero.GetComponent<Gallinero>().puntodeentrada.position;
                    LLEGASAPUERTA = false;
                    estado = 11;

                    posiciondestinodormitorio = midormitorio.position;
                    tienesdormitorio = true;
                    posiciondestino = migallinero.GetComponent<Gallinero>().puntodesalida.position;
                    BuscaNavMeshenPosicionDestino(migallinero.GetComponent<Gallinero>().puntodesalida.position);

                    Debug.Log("busca incubar en posicion: " + posiciondestinodormitorio);

                    this.gameObject.GetComponentInChildren<Collider>().enabled = false;

                    AnulaEmisoresParticulas();
                }



            }

        }
    }
    /// <summary>
    /// Starts a work session in place. With full affinity, it sets GALLINAINCUBANDO and estado 9
    /// with progress at 0. MovimientoMascota then counts progress to 100 and runs the wake-up,
    /// which produces the day's output.
    /// </summary>
    public void VesaBuscarTrufas(){

        if (madre != null)
        {
            if (crecimientobase < crecimientohastaelquesiguesamadre)
            {
                return;
            }
        }
        if (afinidad < afinidadMAXIMO) {
            moduloscomunes.MuestraMensajeInfoAfinidadInsuficiente ();
            return;
        }

        if (estado != 9)
        {
            if (GALLINAINCUBANDO == false)
            {
                Debug.Log(this.gameObject.name + " se pone a buscar trufas");
                GALLINAINCUBANDO = true;
                porcentajeincubacionhuevo = 0f;
                estado = 9;
                isWalkingFALSE();
                animator.SetBool("isEating", true);

            }

        }
    }

    /// <summary>
    /// Walking pose and a moving agent. The agent is enabled only while isEating is false.
    /// </summary>
    private void isWalkingTRUE()
    {
       
        animator.enabled = true;
        if (ESMASCOTADECOMPAÑIA == true) {
            animator.SetBool("isSitting", false);
            animator.SetBool("isRunnig", false);
        }
        animator.SetBool("isWalking", true);

        if (animator.GetBool("isEating") == false)
        {
            agent.enabled = true;
        }
        if (agent != null)
            agent.isStopped = false;
    }

    /// <summary>
    /// Full stop: zero velocity on the animator, rigidbody and agent. The agent is stopped only
    /// when it is on the NavMesh.
    /// </summary>
    private void isWalkingFALSE()
    {
        animator.SetBool("isWalking", false);
        velocity = 0;
        if (agent.isOnNavMesh)
        {
            agent.isStopped = true;            
        }

        rb.velocity = Vector3.zero;
        rb.velocity = Vector3.zero;
        rb.angularVelocity = Vector3.zero;
        animator.SetFloat(VelocityHash, velocity);
        agent.speed = 0f;
    }

	/// <summary>
	/// The same in-place work session as VesaBuscarTrufas, but with no affinity requirement.
	/// </summary>
	public void VesaOrdenar(){

		if (madre != null) {
			if (crecimientobase < crecimientohastaelquesiguesamadre) {
				return;
			}
		}

		if (estado != 9) {
			if (GALLINAINCUBANDO == false) {
				Debug.Log (this.gameObject.name + " se pone a ordeñar");
				GALLINAINCUBANDO = true;
				porcentajeincubacionhuevo = 0f;
				estado = 9;
				isWalkingFALSE ();
				animator.SetBool ("isEating", true);

			}

		}
	}


	/// <summary>
	/// True when target lies inside the TOPE box on z and x. For a pet (z from -33 to 52, x from
	/// -23 to 29), a target at z 60 is outside. Needs target to be set.
	/// </summary>
	bool DentrodeLimiteMovimientoMascota ()
	{
		if (target.position.z > TOPEZg || target.position.z < TOPEZp) {				
			return false;
		}
		if (target.position.x > TOPEXg || target.position.x < TOPEXp) {			
			return false;
		}

		return true;
	}


	/// <summary>
	/// Warps the agent onto the NavMesh at the current position when it is off the mesh, fetching
	/// the agent first if the field is empty.
	/// </summary>
	void AjustaMascotaaMalla(){
		if (agent == null) {
			agent = GetComponent<NavMeshAgent> ();
		} 
		
		if (agent.isOnNavMesh == false) {
			agent.Warp(this.transform.position);
            if (animator.GetBool("isEating") == false)
            {
                agent.enabled = true;
            }
        }
	}
	/// <summary>
	/// The animal freezes while the game is paused, while the start menu runs, in any build mode
	/// other than None (petting sets acariciando), or while its GUI is open.
	/// </summary>
	void Update () {
        if (VariablesGlobales.PAUSAACTIVADA)
        {
            return;
        }
		if (VariablesGlobales.MENUINICIALENMARCHA == true) {
			return;
		}


		if (VariablesGlobales.modoconstruccion != "None") {
			return;
		}
        if (GuiOn == true)
        {
            return;
        }

		ActualizaMascota ();
		if (Activa == true) {
			MovimientoMascota ();

		}
    }



	/// <summary>
	/// Substring test, so any especie containing DOG counts as a dog.
	/// </summary>
	public bool EsunPerro(){
		if (especie.Contains ("DOG")) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Case-sensitive substring test for Cat.
	/// </summary>
	public bool EsunGato(){
		if (especie.Contains ("Cat")) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Decides whether a pet joins play. A wrong ball type for the species, rain, sleep (estado 9)
	/// or affinity of 0.2 or less refuse. An idle pet (sub-state 0) starts following the player in
	/// estado 10 with sub-state 1.
	/// </summary>
	public void MascotadeCompaniaDecideSiJuegaContigo(uint idbola){

		Debug.Log (NOMBREMASCOTA + " decide si juega contigo idbola " + idbola);
		if (idbola == 808 && EsunPerro () == false) {
			return;
		}
		if (idbola == 809 && EsunGato () == false) {
			return;
		}

		if (VariablesGlobales.LLOVIENDO == true) {
			Debug.Log ("mascota no juega contigo porque está lloviendo");
			return;
		}
        if (estado==9)
        {
            Debug.Log("mascota no juega contigo porque está durmiendo");
            return;
        }

        Debug.Log ("afinidad con " + NOMBREMASCOTA + ": " +  afinidad);
		if (afinidad > 0.2f) {
			if (estadoMASCOTADECOMPAÑIA == 0) {
				Debug.Log (NOMBREMASCOTA + " juega contigo ");
				estado = 1;
				agent.enabled = true;
				agent.isStopped = false;
				animator.SetBool ("isWalking", true);
				animator.SetBool ("isSitting", false);
				animator.SetBool ("isEating", false);
				estadoMASCOTADECOMPAÑIA = 1;
				agent.speed = speed;
                // Estado 1 set above is replaced here by 10, the state in which MovimientoMascota
                // runs the pet sub-states.
                estado = 10;
                EmiteSonido();
                

				contadorbuscandopelota = 0;

				if (agent != null) {
					agent.isStopped = false;
				}
			} else {
				Debug.Log (NOMBREMASCOTA + " no juega contigo porque está atento a otra pelota");
			}
		}
	}



    /// <summary>
    /// Checks the ball type against the species, then starts the chase after 0.25 seconds.
    /// </summary>
    public void LanzaBolaParaJugarConMascota(uint idbola, GameObject bola){
		//bolas tipo 808 solo para perros
		//bolas tipo 809 solo para gatos
		if (idbola == 808 && EsunPerro() == false  ) {
			Debug.Log (NOMBREMASCOTA + " no es un perro");
			return;
		}
		if (idbola == 809 && EsunGato() == false) {
			Debug.Log (NOMBREMASCOTA + " no es un gato");
			return;
		}


        StartCoroutine(ActivaCarreraHaciaPelota(idbola, bola));
	}

	/// <summary>
	/// Unless it is raining, switches the pet to sub-state 2 with the ball as target, and aims the
	/// agent at the nearest walkable point within 30 units of the ball, sampled from height 10.
	/// </summary>
	IEnumerator ActivaCarreraHaciaPelota(uint idbola, GameObject bola){
        yield return new WaitForSeconds(0.25f);
        if (VariablesGlobales.LLOVIENDO == false)
        {
            estadoMASCOTADECOMPAÑIA = 2;
            target = bola.transform;

            NavMeshHit hitground;

            //busca en la malla de navegación la distancia más próxima a la posición de destino... 
            NavMesh.SamplePosition(new Vector3(bola.transform.position.x, 10, bola.transform.position.z), out hitground, 30f, 1 << NavMesh.GetAreaFromName("Walkable"));

            if (agent.isOnNavMesh == false)
            {
                agent.Warp(transform.position);
                if (animator.GetBool("isEating") == false)
                {
                    agent.enabled = true;
                }
            }

            agent.SetDestination(hitground.position);

            // contadormascota starts at 2, above the 0.25-second interval, so
            // ActualizaMascotaCompaniaEstado2 resamples on its first frame. contadormascota2
            // restarts the 15-second limit.
            contadormascota = 2;
            contadormascota2 = 0f;

            agent.speed = speed;
            estado = 10;
            EmiteSonido();
            if (agent != null)
            {

                agent.isStopped = false;
            }

            animator.SetBool("isSitting", false);
            animator.SetBool("isWalking", true);
            animator.SetBool("isEating", false);
            agent.enabled = true;
            Debug.Log("activas carrera hacia la pelota para " + NOMBREMASCOTA + " con speed " + speed + " agent.vel: " + agent.velocity.magnitude);
        }
        else
        {
            Debug.Log("mascota no sale de casa porque está lloviendo");
        }

        Debug.Log("lanzas bola tipo " + idbola + " para mascota " + NOMBREMASCOTA);
    }
    /// <summary>
    /// Ball chase. Every 0.25 seconds it resamples the ball position onto the NavMesh and adds 0.25
    /// to contadormascota2, so it gives up after 60 resamples, or 15 seconds. Being farther than 60
    /// units also gives up. Within 0.5 units the ball is picked up and the target becomes the
    /// player, in sub-state 3.
    /// </summary>
    private void ActualizaMascotaCompaniaEstado2()
    {
        if (target != null)
        {
            if (agent != null)
            {
                contadormascota += Time.deltaTime;
                float tiempodecalculopordestino = 0.25f;
                if (contadormascota > tiempodecalculopordestino)
                {
                    contadormascota = 0f;
                    contadormascota2 += tiempodecalculopordestino;
                    NavMeshHit hitground;

                    //busca en la malla de navegación la distancia más próxima a la posición de destino... 
                    NavMesh.SamplePosition(target.position, out hitground, 30f, 1 << NavMesh.GetAreaFromName("Walkable"));

                    if (agent.isOnNavMesh == false)
                    {
                        agent.Warp(transform.position);
                        if (animator.GetBool("isEating") == false)
                        {
                            agent.enabled = true;
                        }
                    }

                    bool encuentracamino = agent.SetDestination(hitground.position);

                    Debug.Log(NOMBREMASCOTA + " encuentra camino en " + hitground.position + " " + encuentracamino.ToString() + " agent enabled " + agent.enabled.ToString() + " agent.isOnNavMesh " + agent.isOnNavMesh.ToString());
                    agent.destination = hitground.position;

                    if (ESMASCOTADECOMPAÑIA == true)
                    {
                        if (emisordecorazones != null)
                        {
                            emisordecorazones.Stop();
                        }

                    }

                }
            }
            else
            {
                Debug.Log(NOMBREMASCOTA + " orienta hacia target");
                transform.LookAt(target);
            }
            HayExcepcionesMascotasaAumentarVelocidad();

            distance = Vector3.Distance(transform.position, target.position);

            if (distance > 0.5f)
            {

                if (distance > 60f)
                {
                    if (VariablesGlobales.protagonista != null)
                    {
                        target = VariablesGlobales.protagonista.transform;
                        CambiaaEstado0();
                    }
                }
                else
                {

                    agent.isStopped = false;
                    animator.SetBool("isSitting", false);
                    animator.SetBool("isEating", false);
                    animator.SetBool("isWalking", true);
                    ActivaCorazones(false);
                    Debug.Log("corre persiguiendo la pelota " + NOMBREMASCOTA + " con velocity " + velocity + " y speed " + speed);
                    // Example: an adult with acceleration 2.8 gains 2.8 per second and reaches a
                    // speed of 3.5 in 1.25 seconds, after which velocity is clamped.
                    if (velocity < speed)
                    {
                        if (EdadAdulta == true)
                        {
                            velocity += Time.deltaTime * acceleration;
                        }
                        else
                        {
                            velocity += Time.deltaTime * acceleration * (crecimientobase / 100);
                        }

                    }
                    if (velocity > speed)
                    {
                        velocity = speed;
                    }
                }

            }
            else
            {
                Debug.Log("corre persiguiendo la pelota " + NOMBREMASCOTA + " está más cerca de 0.5");
                //cuando llega la mascota a la pelota coge la pelota con la boca y el target cambia a la posición del player
                //para llevarle la pelota
                if (VariablesGlobales.protagonista != null)
                {
                    // The ball is made kinematic and collision-free and placed at the mouth's
                    // origin, so it rides along while carried.
                    pelota = target.gameObject;
                    pelota.GetComponent<Rigidbody>().isKinematic = true;
                    pelota.GetComponent<Rigidbody>().detectCollisions = false;
                    target.SetParent(boca);
                    pelota.transform.localPosition = new Vector3(0f, 0f, 0f);
                    pelota.GetComponent<SphereCollider>().enabled = false;
                    target = VariablesGlobales.protagonista.transform;
                    estadoMASCOTADECOMPAÑIA = 3;
                    agent.speed = speed;
                    estado = 10;
                    EmiteSonido();
                    contadorbuscandopelota = 0;

                    if (agent != null)
                    {
                        agent.isStopped = false;
                    }
                }
            }

            if (contadormascota2 > 15f)
            {
                if (VariablesGlobales.protagonista != null)
                {
                    target = VariablesGlobales.protagonista.transform;
                    CambiaaEstado0();
                }
            }

            // Without an agent, the pet moves straight at the target at 5 × velocity units per
            // second.
            if (agent == null)
            {
                Debug.Log("corre persiguiendo la pelota " + NOMBREMASCOTA + " se mueve sin navmesh");
                Vector3 direction = (target.position - transform.position).normalized;

                transform.position = transform.position + direction * (velocity * Time.deltaTime) * 5f;
            }

            animator.SetFloat(VelocityHash, velocity);
        }
        else
        {
            Debug.Log("persigue bola con target null " + NOMBREMASCOTA);
            if (VariablesGlobales.protagonista != null)
            {
                target = VariablesGlobales.protagonista.transform;
                CambiaaEstado0();
            }
        }
    }

    /// <summary>
    /// Ball return. It gives up after 15 seconds and resamples the player position within 2 units
    /// every second. Once within targetDistance it stops, tells every pet to stop chasing, and
    /// drops the ball a second later.
    /// </summary>
    private void ActualizaMascotaCompaniaEstado3()
    {
        contadorbuscandopelota += Time.deltaTime;
        if (contadorbuscandopelota > 15f){
            contadorbuscandopelota = 0f;
            if (VariablesGlobales.protagonista != null)
            {
                target = VariablesGlobales.protagonista.transform;
            }
            CambiaaEstado0();
            return;
        }


        if (target != null)
        {
            if (agent != null)
            {
                contadormascota += Time.deltaTime;
                float tiempodecalculopordestino = 1f;
                if (contadormascota > tiempodecalculopordestino)
                {
                    contadormascota = 0f;

                    NavMeshHit hitground;

                    //busca en la malla de navegación la distancia más próxima a la posición de destino... 
                    NavMesh.SamplePosition(target.position, out hitground, 2f, 1 << NavMesh.GetAreaFromName("Walkable"));
                    if (agent.isOnNavMesh == false)
                    {
                        agent.Warp(transform.position);
                        if (animator.GetBool("isEating") == false)
                        {
                            agent.enabled = true;
                        }
                    }
                    agent.destination = hitground.position;

                }
            }
            else
            {
                transform.LookAt(target);
            }
            // HayExcepcionesMascotasaAumentarVelocidad freezes the pet and returns true in states
            // 0, 5, 7 and 9, which skips the approach.
            if (HayExcepcionesMascotasaAumentarVelocidad() == false)
            {
                distance = Vector3.Distance(transform.position, target.position);

                if (distance > targetDistance)
                {
                    agent.SetDestination(target.transform.position);
                    agent.isStopped = false;
                    animator.SetBool("isSitting", false);
                    animator.SetBool("isEating", false);
                    animator.SetBool("isWalking", true);
                    ActivaCorazones(false);
                    if (velocity < speed)
                    {
                        if (EdadAdulta == true)
                        {
                            velocity += Time.deltaTime * acceleration;
                        }
                        else
                        {
                            velocity += Time.deltaTime * acceleration * (crecimientobase / 100);
                        }
                    }
                    if (velocity > speed)
                    {
                        velocity = speed;
                    }
                }
                else
                {
                    CambiaaEstado0();
                    moduloscomunes.TodaslasMascotasDejandeBuscarlaBola();
                    if (pelota != null)
                    {
                        StartCoroutine(SueltalaPelota());
                    }                 
                }
            }

            if (agent == null)
            {
                Vector3 direction = (target.position - transform.position).normalized;

                transform.position = transform.position + direction * (velocity * Time.deltaTime) * 5f;
            }

            animator.SetFloat(VelocityHash, velocity);
        }
        else
        {
            if (VariablesGlobales.protagonista != null)
            {
                target = VariablesGlobales.protagonista.transform;
            }

        }
    }
    /// <summary>
    /// Stops a pet that is chasing or carrying a ball (sub-states 2 and 3). Pets in other
    /// sub-states are left alone.
    /// </summary>
    public void MascotadeCompaniaDejadeBuscarlaBola(){

        if (ESMASCOTADECOMPAÑIA == true)
        {
            if (estadoMASCOTADECOMPAÑIA == 2)
            {
                CambiaaEstado0();
            }
            if (estadoMASCOTADECOMPAÑIA == 3)
            {
                CambiaaEstado0();
            }
        }

    }
	/// <summary>
	/// Idle pet check, every 3 seconds while estado is 3 or below. With the player inside the box
	/// and within 4 × targetDistance, a 1 in 3 roll (1 in 8 once greeted on the current day) starts
	/// following in sub-state 1.
	/// </summary>
	private void ActualizaMascotaCompaniaEstado0(){

        if(estado>3)
        {
            return;
        }
			
		contadormascota += Time.deltaTime;
		if (contadormascota > 3) {
                AnulaEmisoresParticulas();
				contadormascota = 0f;
				
				if (target != null) {
	
				if (!DentrodeLimiteMovimientoMascota ()) {
					return;
				}

				//busca al protagonista
				distance = Vector3.Distance (transform.position, target.position);
				if (distance < targetDistance * 4) {
					int probabilidad = 3;
					if (ULTIMODIAAFINIDAD == VariablesGlobales.DIAGAME) {
							probabilidad = 8;						
					}				
					if (Random.Range (0, probabilidad) == 0) {
						estadoMASCOTADECOMPAÑIA = 1;						
						agent.speed = speed;
                        estado = 10;
                        EmiteSonido();
                        if (agent != null)
						{
							agent.isStopped = false;
						}
					}
				}
				} else {				
					if (VariablesGlobales.protagonista != null) {
						target = VariablesGlobales .protagonista.transform;
					}
				}
		}
	}
	/// <summary>
	/// Following the player. Leaving the box ends it, and with an agent the player position is
	/// resampled every second. Past targetDistance the pet speeds up; inside it slows to 0. After 7
	/// seconds of standing it switches between sitting with hearts and standing, and keeps
	/// alternating every 7 seconds.
	/// </summary>
	private void ActualizaMascotaCompaniaEstado1(){

            if (target != null)
			{
				if (!DentrodeLimiteMovimientoMascota ()) {				
					CambiaaEstado0 ();
					return;
				}

				if (agent != null) {
				contadormascota += Time.deltaTime;
				if (contadormascota > 1) {
					contadormascota = 0f;
						
					NavMeshHit hitground;

					//busca en la malla de navegación la distancia más próxima a la posición de destino... 
					NavMesh.SamplePosition (target.position, out hitground, 2f, 1 << NavMesh.GetAreaFromName ("Walkable"));
					if (agent.isOnNavMesh == false) {
						agent.Warp (transform.position);
							if (animator.GetBool ("isEating") == false) {
								agent.enabled = true;
							}
					}
					agent.destination = hitground.position;
						
				}
			} else {
				transform.LookAt (target);
			}
				if (HayExcepcionesMascotasaAumentarVelocidad() == false) {
					distance = Vector3.Distance (transform.position, target.position);

					if (distance > targetDistance) {
						agent.SetDestination (target.transform.position);
						agent.isStopped = false;
						animator.SetBool ("isSitting", false);
						animator.SetBool ("isEating", false);
						animator.SetBool ("isWalking", true);
						ActivaCorazones (false);
						if (velocity < speed) {
							if (EdadAdulta == true) {
								velocity += Time.deltaTime * acceleration;
							} else {
								velocity += Time.deltaTime * acceleration * (crecimientobase / 100);
							}
						}
						if (velocity > speed) {
							velocity = speed;
						}
					} else {
						// Slows by deceleration per second. With 0.5, stopping from 3.5 takes 7
						// seconds.
						if (velocity > 0) {
							velocity -= Time.deltaTime * deceleration;
						} else {
							velocity = 0;
							animator.SetFloat (VelocityHash, velocity);
							animator.SetBool ("isWalking", false);
							agent.isStopped = true;
							contadorinactivo += Time.deltaTime;
							if (contadorinactivo > 7) {
								contadorinactivo = 0;
								if (animator.GetBool ("isSitting") == true) {
									animator.SetBool ("isSitting", false);
								} else {
									animator.SetBool ("isWalking", false);
									animator.SetBool ("isSitting", true);
									animator.SetBool ("isEating", false);
									ActivaCorazones (true);
								}	
							}	
						}
					}
				}

				if (agent == null) {
					Vector3 direction = (target.position - transform.position).normalized;

					transform.position = transform.position + direction * (velocity * Time.deltaTime) * 5f;
				}

				animator.SetFloat (VelocityHash, velocity);
			} else {
				if (VariablesGlobales.protagonista != null) {
					target = VariablesGlobales.protagonista.transform;
				}
			}
	}

	/// <summary>
	/// In states 0, 5, 7 and 9 it zeroes the agent, rigidbody and animator speed and returns true;
	/// in any other state it returns false without changes.
	/// </summary>
	private bool HayExcepcionesMascotasaAumentarVelocidad(){
        //si está comiendo o durmiendo no puede moverse
        if (estado == 5 || estado == 7 || estado == 9 || estado == 0)
        {
            if (agent.isOnNavMesh == true)
            {
                agent.isStopped = true;
            }
            velocity = 0;
            animator.SetBool("isWalking", false);
            animator.SetFloat(VelocityHash, velocity);
            agent.speed = 0f;
            this.rb.velocity = Vector3.zero;
            this.rb.angularVelocity = Vector3.zero;
            return true;

        }
        return false;
	}
	/// <summary>
	/// Subtracts damage and stuns the animal for 5 seconds. MovimientoMascota keeps the agent off
	/// until the rigidbody nearly stops or the time ends, then checks vida.
	/// </summary>
	public void RestaEscudo(float dany){

		ATURDIDA = true;
		vida -= dany;
		contadoraturdida = 5;
	}

	/// <summary>
	/// Destroys the animal object at the end of the frame.
	/// </summary>
	public void EliminaMascota(int fila, int columna, int elemento){

		Destroy (this.gameObject);

	}

	/// <summary>
	/// Sector unload. A domesticated animal is only deactivated (Activa false stops its movement in
	/// Update). Other animals are destroyed only when all three coordinates match.
	/// </summary>
	public void EliminaMascotaSector(int fila, int columna, int elemento){

		if (DOMESTICADA == true) {
			//si está domesticada no se borra la mascota
			Activa = false;
			return;
		}

		if (fila == filasector && columnasector == columna && elementosector == elemento) {
			EliminaMascota (fila, columna, elemento);
		} else {		
			return;
		}
	}

	/// <summary>
	/// Sets posiciondestino to the target's x and z at the height of the nearest walkable NavMesh
	/// edge, and sends the agent there when it is on the mesh. With no edge found, it sends the raw
	/// position. For example, a target at (10, 5, 4) with its nearest edge at y 0.2 becomes (10,
	/// 0.2, 4).
	/// </summary>
	public void BuscaNavMeshenPosicionDestino(Vector3 posicion){
		NavMeshHit hitground;
		//busca en la malla de navegación la distancia más próxima a la posición de destino...
		if (NavMesh.FindClosestEdge (posicion, out hitground, 1 << NavMesh.GetAreaFromName ("Walkable"))) {
				posiciondestino = new Vector3 (posicion.x, hitground.position.y, posicion.z);
				if (agent.isOnNavMesh == true) {
					agent.SetDestination (posiciondestino);
				}

		} else {
			agent.SetDestination (posicion);
		}
	}
	/// <summary>
	/// Snaps newpos to a walkable point within 2 units, stores it in posiciondestino and sends the
	/// agent there, warping it onto the mesh first when needed. Returns false and leaves
	/// posiciondestino unchanged when no point is found.
	/// </summary>
	private bool CalculaPosicionDestionenNavMesh(Vector3 newpos){

		NavMeshHit hitground;
		if (NavMesh.SamplePosition(newpos, out hitground, 2.0f, 1 << NavMesh.GetAreaFromName("Walkable")))
		{
			posiciondestino = hitground.position;
			if (agent.isOnNavMesh == false) {
				agent.Warp (transform.position);
				if (animator.GetBool ("isEating") == false) {
					agent.enabled = true;
				}
			}
			if (agent.enabled == true) {
				agent.SetDestination (posiciondestino);
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Picks a wander goal: inside a random walkable area of the coop when it has any, otherwise
	/// around posicioninicial. A male with a partner also moves her to a spot next to his goal and
	/// copies his state and speed to her.
	/// </summary>
	private void CalculaPuntodeDestino() {
        if (sexo == 1 && pareja != null)
        {
            //si es hembra y tiene pareja no puede cambiar de sitio para estar cerca del macho
            return;
        }

        if (migallinero != null && migallinero.GetComponent<Gallinero>().EspaciosTransitables.Length > 0) {

            Gallinero gallineroitems = migallinero.GetComponent<Gallinero>();
            //buscamos en la matriz EspaciosTransitables de este gallinero para mover a la mascota dentro de esos espacios
            int numerodeespacioscaminables = gallineroitems.EspaciosTransitables.Length;

            int posicionaleaoria = UnityEngine.Random.Range(0, numerodeespacioscaminables);
            Vector3 posicionspacio = gallineroitems.EspaciosTransitables[posicionaleaoria].gameObject.transform.position;
            Vector3 tamanospacio = gallineroitems.EspaciosTransitables[posicionaleaoria].GetComponent<Collider>().bounds.size;
            // Random point inside the chosen area's collider bounds on x and z, at the animal's
            // own height. Bounds of 4 by 6 give offsets within ±2 and ±3.
            Vector3 newpos = new Vector3(posicionspacio.x + UnityEngine.Random.Range(-tamanospacio.x / 2f, tamanospacio.x / 2f), this.transform.position.y, posicionspacio.z + UnityEngine.Random.Range(-tamanospacio.z / 2f, tamanospacio.z / 2f));
            CalculaPosicionDestionenNavMesh(newpos);
            dist = this.transform.position - posiciondestino;
            distmagnitude = dist.magnitude;

            if (sexo == 0 && pareja != null)
            {
                //si es macho con pareja la hembra se pone un poco detrás
                Vector3 posicionrelativaapareja = posiciondestino + (Vector3.back * UnityEngine.Random.Range(1, 2));
                // The integer Range(1, 2) above always returns 1, so the female's goal is 1 unit
                // toward -z from his.
                pareja.GetComponent<Mascota>().posiciondestino = posicionrelativaapareja;
                pareja.GetComponent<Mascota>().agent.SetDestination(posicionrelativaapareja);
                pareja.GetComponent<Mascota>().estado = estado;
                pareja.GetComponent<Mascota>().AnimacionSegunEstado();
                pareja.GetComponent<Mascota>().CalculaVelocidad();

            }

        } else {            

            // radiodemovimiento is an int, so the integer Range applies. With 15, the offsets are
            // whole numbers from -15 to 14.
            aleatx = UnityEngine.Random.Range(-radiodemovimiento, radiodemovimiento);
            aleatz = UnityEngine.Random.Range(-radiodemovimiento, radiodemovimiento);

            float positionx = posicioninicial.x + aleatx;
            float positionz = posicioninicial.z + aleatz;

            posiciondestino = new Vector3(positionx, posicioninicial.y, positionz);
            // If sampling fails, posiciondestino keeps the unsnapped point set just above.
            CalculaPosicionDestionenNavMesh(posiciondestino);
            if (agent.isOnNavMesh == true)
            {
                agent.isStopped = false;
            }

            dist = this.transform.position - posiciondestino;
            distmagnitude = dist.magnitude;

            if (sexo == 0 && pareja != null)
            {
                //si es macho con pareja la hembra se pone justo al lado siempre
                Vector3 posicionrelativaapareja = new Vector3(posiciondestino.x + 1, posiciondestino.y, posiciondestino.z + 1);
                pareja.GetComponent<Mascota>().posiciondestino = posicionrelativaapareja;
                pareja.GetComponent<Mascota>().agent.SetDestination(posicionrelativaapareja);
                pareja.GetComponent<Mascota>().estado = estado;
                pareja.GetComponent<Mascota>().AnimacionSegunEstado();
                pareja.GetComponent<Mascota>().CalculaVelocidad();

            }

        }



	}

	/// <summary>
	/// Per-frame state machine. Fright and stun come first, and a stunned animal does nothing else.
	/// Pets get stopping distances and sub-state dispatch. States 9, 10 and 11 return early, and
	/// young with a mother trail her and return. The rest check for being stuck, make periodic
	/// decisions and run the movement for states 1 and 4 to 8.
	/// </summary>
	private void MovimientoMascota() {

		if (SEMUEVESINNAVIGATION == false) {
			if (agent == null) {
				agent = GetComponent<NavMeshAgent> ();
			} 
		}

		if (asustada) {
			contadoraturdida -= Time.deltaTime;
			if (contadoraturdida < 0) {
				contadoraturdida = 0;
				asustada = false;
			}
		}


		if (ATURDIDA) {
			if (agent.enabled) {
				agent.enabled = false;
			}
			contadoraturdida -= Time.deltaTime;
			// The stun ends when the rigidbody is almost still (under 0.01) or the timer drops
			// below 0. contadordistancia is pushed past proximocambio so a new decision comes on
			// the next frame.
			if (rb.velocity.magnitude < 0.01f || contadoraturdida < 0f) {
				contadoraturdida = 0;
				ATURDIDA = false;
				agent.enabled = true;
				animator.enabled = true;
				contadordistancia = (int)proximocambio + 2;

				// Death from damage drops one meat from Resources at a random spot within 0.5
				// units sideways and 1 to 1.5 above.
				if (vida <= 0){

					int cantidaddecarnequesueltanalmorir = 1;
					for (int i = 0 ; i<cantidaddecarnequesueltanalmorir; i++){
						GameObject nuevacarne = (GameObject)Instantiate(Resources.Load("meat"));
						nuevacarne.transform.position = new Vector3(transform.position.x + UnityEngine.Random.Range(-0.5f, 0.5f), transform.position.y + UnityEngine.Random.Range(1f, 1.5f), transform.position.z + UnityEngine.Random.Range(-0.5f, 0.5f));
					}

					EliminaMascota (filasector, columnasector, elementosector);
				}

			}			
		} else {

		
            if (ESMASCOTADECOMPAÑIA == true){
                if (estado == 0){
                    if (agent.isOnNavMesh == true)
                    {
                        agent.isStopped = true;
                    }
                    velocity = 0;
                    rb.velocity = Vector3.zero;
                }
                // Any state above 3 other than 10 resets the pet sub-state to 0.
                if (estado >3 && estado!=10){
					estadoMASCOTADECOMPAÑIA = 0;
				}
				if (animator.GetBool ("isWalking") == true) {
					animator.SetFloat (VelocityHash, agent.velocity.magnitude);				
				}
				// Once greeted on the current day, the pet stops 3 units from the player;
				// otherwise it stops 1 unit away.
				if (estadoMASCOTADECOMPAÑIA == 1){
                    if (ULTIMODIAAFINIDAD == VariablesGlobales.DIAGAME)
                    {
                        agent.stoppingDistance = 3f;
                    }
                    else
                    {
                        agent.stoppingDistance = 1f;
                    }
				} else {
					agent.stoppingDistance = 0.1f;
					HayExcepcionesMascotasaAumentarVelocidad ();
				}			
			}
		
			if (contadordisablecollider > 0) {
				contadordisablecollider -= Time.deltaTime;
				if (contadordisablecollider <0f) {
					contadordisablecollider = 0f;
					MascotaCollider.enabled = true;
				}			
			}

            // With velocidaddeincubacion at 1, progress passes 100 after about 100 seconds. It is
            // clamped to 100 and the wake-up runs at once, which spawns the day's output.
            if (estado == 9)
            {
                // incubando estado 9
                if (GALLINAINCUBANDO == true) {
                    porcentajeincubacionhuevo += (velocidaddeincubacion * Time.deltaTime);

                    if (porcentajeincubacionhuevo > 100) {
                        porcentajeincubacionhuevo = 100;
                        GALLINAINCUBANDO = false;
                        StartCoroutine (DejadeComeroBeberoDormir (3, 0));
                    }
                }                
				return;
			}

			if (estado == 10) {
				if (ESMASCOTADECOMPAÑIA == true) {

					if (estadoMASCOTADECOMPAÑIA == 1) {
						ActualizaMascotaCompaniaEstado1 ();
					}
					if (estadoMASCOTADECOMPAÑIA == 2) {
						ActualizaMascotaCompaniaEstado2 ();
					}
					if (estadoMASCOTADECOMPAÑIA == 3) {
						ActualizaMascotaCompaniaEstado3 ();
					}
					return;

				} else {
					if (PERSONAJEASEGUIR != null) {
						contadorinactividad = 0;					

						agent.SetDestination (PERSONAJEASEGUIR.transform.position);
						agent.isStopped = false;
						return;
					}
				}
			}

            // Estado 11 walk: exit point, entrance, slot. Each leg ends within
            // radiodellegadaadestino and aims the agent at the next one. At the slot the animal is
            // snapped to posiciondestino, the NavMesh-adjusted slot position, faces the coop and
            // starts incubating in estado 9.
            if (estado == 11){
                agent.isStopped = false;
                if (LLEGASAPUERTA == false){
                    //movimiento hacia la puerta de salida
                    dist = this.transform.position- migallinero.GetComponent<Gallinero>().puntodesalida.position;
                    distmagnitude = dist.magnitude;
                    if (distmagnitude < radiodellegadaadestino){
                        LLEGASAPUERTA = true;
                        LLEGASADENTRO = false;

                        BuscaNavMeshenPosicionDestino(posiciondestinoentradadormitorio);
                    }
                }else{
                    if (LLEGASADENTRO == false){
                        //buscamos la posición de la puerta de entrada
                        dist = this.transform.position - posiciondestinoentradadormitorio;
                        distmagnitude = dist.magnitude;
                        if (distmagnitude < radiodellegadaadestino){
                            LLEGASADENTRO = true;
                            BuscaNavMeshenPosicionDestino(posiciondestinodormitorio);
                        }
                    }else{
                        dist = this.transform.position - posiciondestinodormitorio;
                        distmagnitude = dist.magnitude;
                        if (distmagnitude < radiodellegadaadestino){
                            transform.position = posiciondestino;
                            transform.LookAt(migallinero.transform);
                            Debug.Log(this.gameObject.name + " se pone a incubar");
                            GALLINAINCUBANDO = true;
                            porcentajeincubacionhuevo = 0f;
                            estado = 9;
                            isWalkingFALSE();
                            animator.SetBool("isEating", false);
                        }
                    }

                }
                return;
            }            

            // es un bebé no ha crecido más que esto e iran evolucionando en tamaño lentamente hasta el 100% crecimeintobase
            if (madre != null)
            {
                // Every 4 to 6 seconds, with the threshold redrawn each frame, the young either
                // run to a frightened mother, stop with a 1 in 5 chance, or walk to a point within
                // 1 unit of her.
                if (crecimientobase < crecimientohastaelquesiguesamadre)
                {
                    contadorinactividad += Time.deltaTime;

                    float random = UnityEngine.Random.Range(4f, 6f);

                    if (contadorinactividad > random)
                    {
                        contadorinactividad = 0;

                        bool asustada = false;
                        if (estado < 8)
                        {
                            if (madre.GetComponent<Mascota>().asustada == true)
                            {
                                posiciondestino = madre.transform.position;
                                agent.SetDestination(posiciondestino);
                                estado = 1;
                                asustada = true;
                            }
                            else
                            {
                                if (UnityEngine.Random.Range(0, 5) == 0)
                                {
                                    CambiaaEstado0();

                                }
                                else
                                {
                                    posiciondestino = new Vector3(madre.transform.position.x + UnityEngine.Random.Range(-1f, 1f), madre.transform.position.y, madre.transform.position.z + UnityEngine.Random.Range(-1f, 1f));
                                    agent.SetDestination(posiciondestino);
                                    estado = 1;
                                }
                            }
                        }



                        // A mother on her way to sleep pulls her young to her goal in estado 8.
                        // Once within radiodellegadaadestino, they switch to 9.
                        if (madre.GetComponent<Mascota>().estado == 8)
                        {
                            //vete a dormir tú también
                            posiciondestino = madre.GetComponent<Mascota>().posiciondestino;
                            if (agent.isOnNavMesh == false)
                            {
                                agent.Warp(transform.position);
                            }
                            agent.SetDestination(posiciondestino);
                            estado = 8;
                            if (emisordeZZZ != null)
                            {
                                emisordeZZZ.Play();
                            }
                        }

                        if (estado == 8)
                        {
                            dist = this.transform.position - posiciondestino;
                            distmagnitude = dist.magnitude;
                            if (distmagnitude < radiodellegadaadestino)
                            {
                                estado = 9;
                            }
                        }
                        AnimacionCriasSegunEstado(asustada);
                    }
                    return;
                }
            }

            // Stuck check for states 0 to 3, where the agent should be moving or idle.
            if (estado<4){
                if(agent.velocity.magnitude<velocidadconsideradaenganchada || contadorinactividad>topetiempoinactiva ){
                    contadorinactividad+=Time.deltaTime;

                    if(contadorinactividad > topetiempoinactiva){
                        AjustaMascotaaMalla();
                        // A forced change (cambiaseguro true) sets a new goal unless the animal is
                        // a paired female or is sheltering from rain. The collider then goes off
                        // for 0.5 seconds so overlapping animals can separate. Without a new goal,
                        // the animal stops.
                        if (DecideSiCambiaTrayectoria(true) == true){
                            //desactivamos el colider durante medio segundo para sacar la mascota del colider de un animal atascado
                            //asi se empujan suavemente y se despegan
                            contadorinactividad = 0f;
                            contadordisablecollider = 0.5f;
                            MascotaCollider.enabled = false;
                        }else{
                            CambiaaEstado0();
                        }

                        
                        if (estado != 0){
                            if (animator.GetBool("isEating") == false)
                            {
                                agent.enabled = true;
                            }
                            agent.isStopped = false;
                        }

                    }
                }
                else{
                    contadorinactividad=0;
                }

            }
            
			contadordistancia += Time.deltaTime;
			// Periodic decision every proximocambio seconds.
			if (contadordistancia > proximocambio) {

                contadordistancia = 0;
				proximocambio = UnityEngine.Random.Range (10, 15);
                contadorinactividad = 10;
			// si está lloviendo los animales se ponen a cubierto en la lluvia
			if (VariablesGlobales.LLOVIENDO == true || VariablesGlobales.NEVANDO == true) {
				if (estado == 0) {															
                    VesaDormir(true);
                    Debug.Log("intenta buscar resguardo por lluvia");
                        return;					
				}
			}

            // Only outside the eating pose: an idle animal may choose a new goal, and a moving one
            // gets its agent re-enabled.
            if (animator.GetBool("isEating") == false)
            {
                if (estado == 0)
                {
                    posiciondestinoold = this.transform.position;
                    DecideSiCambiaTrayectoria(false);
                }
                if (estado != 0)
                {

                    if (agent == null)
                    {
                        agent = GetComponent<NavMeshAgent>();
                    }

                    if (agent.enabled == false && animator.GetBool("isEating") == false)
                    {
                        agent.enabled = true;

                    }

                }
            }


			}



			// Pets run the idle check here. Farm animals re-send posiciondestino each frame, and
			// on arrival either draw a new goal or stop.
			if (estado == 1) {
				agent.enabled = true;
				if (agent.isOnNavMesh == true) {
					agent.isStopped = false;
				}

					if (ESMASCOTADECOMPAÑIA == true) {

						ActualizaMascotaCompaniaEstado0 ();

					} else {

					if (agent.isOnNavMesh == true && agent.enabled == true)
					{
						agent.SetDestination (posiciondestino);
					}

						dist = this.transform.position - posiciondestino;
						distmagnitude = dist.magnitude;
						if (distmagnitude < radiodellegadaadestino) {
							AnulaEmisoresParticulas ();
							if (DecideSiCambiaTrayectoria (false) == false) {								
								CambiaaEstado0 ();

							}

						}

					}

			}

			// Eats on arrival or after 15 seconds. It records the day, plays the eating pose,
			// gains 0.05 affinity, and ends eating after 15 seconds through
			// DejadeComeroBeberoDormir(1).
			if (estado == 4) {

				contadoralimentacion -= Time.deltaTime;

				agent.isStopped = false;
				agent.enabled = true;
				agent.speed = speed;
				dist = this.transform.position- posiciondestino;
				distmagnitude = dist.magnitude;
				if (distmagnitude < radiodellegadaadestino || contadoralimentacion<0) {
					velocity = 0;
					estado = 5;
					ULTIMODIAQUEHASCOMIDO = VariablesGlobales.DIAGAME;
					animator.SetBool ("isWalking", false);
					animator.SetBool ("isEating", true);
					agent.isStopped = true;
					rb.velocity = Vector3.zero;
					rb.angularVelocity = Vector3.zero;
					StartCoroutine(DejadeComeroBeberoDormir (1, 15f));					

					transform.LookAt (mialimentador.transform);
					afinidad += 0.05f;
					if (afinidad > afinidadMAXIMO) {
						afinidad = afinidadMAXIMO;
					}
					Debug.Log ("aumenta afinidad con animal al comer");
				}
			}

            //se queda en posición comiendo
            if (estado == 5)
            {
                isWalkingFALSE();
            }

            // Drinks on arrival or after 15 seconds, gains 0.05 affinity, and ends drinking after
            // 15 seconds through DejadeComeroBeberoDormir(2).
            if (estado == 6) {

				contadoralimentacion -= Time.deltaTime;

				agent.isStopped = false;
				agent.enabled = true;
				agent.speed = speed;
				dist = this.transform.position- posiciondestino;
				distmagnitude = dist.magnitude;
				if (distmagnitude < radiodellegadaadestino || contadoralimentacion < 0) {
					velocity = 0;
					estado = 7;
					isWalkingFALSE();
					animator.SetBool ("isEating", true);
					StartCoroutine (DejadeComeroBeberoDormir (2, 15f));

					transform.rotation = Quaternion.LookRotation (mialimentador.transform.position);
					afinidad += 0.05f;
					if (afinidad > afinidadMAXIMO) {
						afinidad = afinidadMAXIMO;
					}
					Debug.Log ("aumenta afinidad con animal al beber");

				}
			}

			//se queda en posición bebiendo
			if (estado == 7) {
				isWalkingFALSE();
			}


            // Three-leg walk to bed as in estado 11, with a fallback: moving slower than
            // velocidadconsideradaenganchada for over 2 seconds skips to the next leg. The slot
            // counts as reached within half the arrival radius. The animal then snaps onto it,
            // faces the exit and lies down, using isSleeping for pets and isSitting for others.
            if (estado == 8)
            {
                if (agent.isOnNavMesh == true)
                {
                    agent.isStopped = false;
                }
                agent.speed = speed;
                if (LLEGASAPUERTA == false)
                {
                    //movimiento hacia la puerta de salida
                    if (migallinero != null)
                    {
                        dist = this.transform.position - migallinero.GetComponent<Gallinero>().puntodesalida.position;
                        distmagnitude = dist.magnitude;
                        if (distmagnitude < radiodellegadaadestino)
                        {
                            LLEGASAPUERTA = true;
                            LLEGASADENTRO = false;

                            BuscaNavMeshenPosicionDestino(posiciondestinoentradadormitorio);
                        }

                    }

                    if (agent.velocity.magnitude < velocidadconsideradaenganchada || contadorinactividad > topetiempoinactiva)
                    {
                        contadorinactividad += Time.deltaTime;

                        if (contadorinactividad > 2)
                        {
                            contadorinactividad = 0;
                            AjustaMascotaaMalla();
                            LLEGASAPUERTA = true;
                            LLEGASADENTRO = false;
                            BuscaNavMeshenPosicionDestino(posiciondestinoentradadormitorio);
                            Debug.Log(this.gameObject.name + " pasa a buscar posicion interior por no llegar a la entrada");
                        }
                    }
                }
                else
                {
                    if (LLEGASADENTRO == false)
                    {
                        //buscamos la posición de la puerta de entrada
                        dist = this.transform.position - posiciondestinoentradadormitorio;
                        distmagnitude = dist.magnitude;
                        if (distmagnitude < radiodellegadaadestino)
                        {
                            LLEGASADENTRO = true;
                            BuscaNavMeshenPosicionDestino(posiciondestinodormitorio);
                        }

                        if (agent.velocity.magnitude < velocidadconsideradaenganchada || contadorinactividad > topetiempoinactiva)
                        {
                            contadorinactividad += Time.deltaTime;

                            if (contadorinactividad > 2)
                            {
                                contadorinactividad = 0;
                                AjustaMascotaaMalla();
                                LLEGASAPUERTA = true;
                                LLEGASADENTRO = true;
                                BuscaNavMeshenPosicionDestino(posiciondestinodormitorio);
                                Debug.Log(this.gameObject.name + " pasa a buscar posicion interior por no llegar a la entrada");
                            }
                        }

                    }
                    else
                    {
                        //buscamos la posición del sitio para dormir
                        dist = this.transform.position - posiciondestinodormitorio;
                        distmagnitude = dist.magnitude;
                        if (distmagnitude < radiodellegadaadestino/2f)
                        {
                            transform.position = posiciondestinodormitorio;
                            if (migallinero.GetComponent<Gallinero>().puntodesalida != null) {
                                transform.LookAt(migallinero.GetComponent<Gallinero>().puntodesalida);
                            }
                            else{
                                transform.LookAt(midormitorio.transform);  
                            }
                            estado = 9;
                            isWalkingFALSE();
                            animator.SetBool("isEating", false);
                            if (ESMASCOTADECOMPAÑIA == true)
                            {
                                animator.SetBool("isSleeping", true);
                            }
                            else{
                                animator.SetBool("isSitting", true);
                            }
                            

                        }

                    }

                }
            }
		}
	}

	/// <summary>
	/// For adult females it flags today's eggs, sets progress to 100 and returns true. For others
	/// it clears both and returns false. It is called for hens after eating or drinking and again
	/// on waking.
	/// </summary>
	public bool CalculaProduccionGallina(){


		if (EdadAdulta == true && sexo == 1) {


			GeneraHuevosHoy = true;
			porcentajeincubacionhuevo = 100;
			return true;

		} else {		
			
			GeneraHuevosHoy = false;

			porcentajeincubacionhuevo = 0f;
			return false;
		}
	
	}
    /// <summary>
    /// Ends an action after tiempodeaccion seconds unless a work session is running.
    /// tipoalimentador 1 finishes eating, 2 finishes drinking, 3 wakes up with daily production,
    /// and 4 starts incubating.
    /// </summary>
    IEnumerator DejadeComeroBeberoDormir(int tipoalimentador, float tiempodeaccion)
    {
        
        yield return new WaitForSeconds(tiempodeaccion);
        if (GALLINAINCUBANDO == false)
        {

            CambiaaEstado0();            
            isWalkingFALSE();            
            animator.SetBool("isEating", false);
            AnulaEmisoresParticulas();

            bool ecrias = true;
            if (madre != null)
            {
                ecrias = false;
            }

            switch (tipoalimentador)
            {
                case 1:
                    //1 Alimentador de comida
                    Alimentacion = AlimentacionMAXIMO;
                    if (EdadAdulta == true && sexo == 1)
                    {
                        GeneraHuevosHoy = true;
                    }
                    if (mialimentador != null)
                    {
                        // Frees the feeder slot with the same ecrias flag used to request it.
                        migallinero.GetComponent<Gallinero>().comedero.GetComponent<Alimentador>().LiberaSlot(ecrias, mialimentador);
                    }
                    int tipoproductosdecomedero = 2;
                    if (migallinero.GetComponent<Gallinero>().AMPLIACIONCOMEDERO == true)
                    {
                        //gallinero todo lo que necesitan a disposición
                        migallinero.GetComponent<Gallinero>().comederocontenido = 100f;
                        migallinero.GetComponent<Gallinero>().comedero.GetComponent<Alimentador>().contenido = 100f;
                    }
                    else
                    {
                        migallinero.GetComponent<Gallinero>().comedero.GetComponent<Alimentador>().VaciaContenido(tipoproductosdecomedero);
                        migallinero.GetComponent<Gallinero>().comederocontenido = migallinero.GetComponent<Gallinero>().comedero.GetComponent<Alimentador>().contenido;
                    }
                    if (especie == "GALLINA")
                    {
                        CalculaProduccionGallina();
                    }
                    break;

                case 2:

                    //2 Alimentador de agua
                    hidratacion = hidratacionMAXIMO;
                    if (mialimentador != null)
                    {
                        migallinero.GetComponent<Gallinero>().bebedero.GetComponent<Alimentador>().LiberaSlot(ecrias, mialimentador);
                    }
                    int tipoproductosdecomederobebedero = 2;
                    if (migallinero.GetComponent<Gallinero>().AMPLIACIONBEBEDERO == true)
                    {
                        //gallinero todo lo que necesitan a disposición
                        migallinero.GetComponent<Gallinero>().bebederocontenido = 100f;
                        migallinero.GetComponent<Gallinero>().bebedero.GetComponent<Alimentador>().contenido = 100f;
                    }
                    else
                    {
                        migallinero.GetComponent<Gallinero>().bebedero.GetComponent<Alimentador>().VaciaContenido(tipoproductosdecomederobebedero);
                        migallinero.GetComponent<Gallinero>().bebederocontenido = migallinero.GetComponent<Gallinero>().bebedero.GetComponent<Alimentador>().contenido;
                    }
                    if (especie == "GALLINA")
                    {
                        CalculaProduccionGallina();
                    }
                    break;
                case 3:
                    //3 se despierta
                    despierto = false;
                    Debug.Log(this.gameObject.name + " deja de dormir - produc: " + porcentajeincubacionhuevo + " alim " + Alimentacion + " hid " + hidratacion + " afin " + afinidad);
                    // Guano needs some food and the global daily count below its maximum.
                    // despierto was just cleared, so the production blocks below run on this
                    // wake-up.
                    if(Alimentacion > 0f && VariablesGlobales.GUANOgeneradoHOY < VariablesGlobales.GUANOgeneradoMAXIMO)
                    {
                        // The integer Range(0, 2) drops guano with a 1 in 2 chance. Kennel animals
                        // use Range(0, 10), a 1 in 10 chance.
                        int dejaguanooquenomaximo = UnityEngine.Random.Range(0, 2);
                        if (ESTAENPERRERA == true)
                        {
                            dejaguanooquenomaximo = UnityEngine.Random.Range(0, 10);
                        }
                            if (dejaguanooquenomaximo == 0)
                        {
                            moduloscomunes.CreaGuano(this.gameObject.transform.position);
                        }
                    }
                        
                    if (EdadAdulta == true)
                    {
                        if (especie == "CERDO" || especie == "VACA" || especie == "OVEJA" || especie == "CABRA" || especie == "CIERVO" || especie == "CONEJO"|| especie == "CERDOMACHO" || especie == "CARNERO" || especie == "CIERVOMACHO"|| especie == "CONEJOMACHO")
                        {
                            if (despierto == false)
                            {
                                // Mammals raise progress to 100 once between daily resets. At 100,
                                // with RecursoQueCria set, they spawn products at the coop exit
                                // through GeneraCria, which resets progress.
                                if(porcentajeincubacionhuevoaumentadohoy==false){
                                    porcentajeincubacionhuevo = 100;
                                    porcentajeincubacionhuevoaumentadohoy = true;
                                    Debug.Log(NOMBREMASCOTA + " aumenta porc produccion: " + porcentajeincubacionhuevo);
                                }
                                if (porcentajeincubacionhuevo >= 100)
                                {
                                    if (RecursoQueCria != null)
                                    {
                                        if (migallinero == null)
                                        {
                                            Debug.Log(NOMBREMASCOTA + " debe producir pero no ha encontrado gallinero y lo busca");
                                            // BuscaGallineroPorNombre runs as a coroutine and
                                            // fills in migallinero on a later frame. The check
                                            // below uses its current value.
                                            StartCoroutine(BuscaGallineroPorNombre(migallineroname, 0f));
                                        }
                                        //genera el producto junto a la salida del gallinero
                                        if (migallinero != null)
                                        {
                                            Vector3 posicion = new Vector3(migallinero.GetComponent<Gallinero>().puntodesalida.position.x + UnityEngine.Random.Range(-0.3f, 0.3f), migallinero.GetComponent<Gallinero>().puntodesalida.position.y, migallinero.GetComponent<Gallinero>().puntodesalida.position.z + UnityEngine.Random.Range(-0.3f, 0.3f));
                                            StartCoroutine(GeneraCria(0, posicion, 1));
                                        }
                                        else{
                                            Debug.Log(NOMBREMASCOTA + " no produce porque no ha encontrado gallinero " + migallineroname);
                                        }
                                    }

                                    GeneraHuevosHoy = false;
                                }
                            }
                        }

                        //gallina

                        if (especie == "GALLINA")
                        {

                            // A hen lays when her eggs are flagged, she has not laid on this game
                            // day, HORAGAME is under 10, she has a coop and the daily flag is
                            // still false.
                            if (despierto == false)
                            {

                                despierto = true;
                                Debug.Log(this.gameObject.name + " genera huevo aliment: " + Alimentacion + " adulto: " + EdadAdulta + " sexo " + sexo);

                                CalculaProduccionGallina();
                                Debug.Log(this.gameObject.name + " GeneraHuevosHoy: " + GeneraHuevosHoy + " HuevosGeneradosendia: " + HuevosGeneradosendia + " DIAGAME " + VariablesGlobales.DIAGAME);
                                if (GeneraHuevosHoy == true)
                                {
                                    if (HuevosGeneradosendia != VariablesGlobales.DIAGAME)
                                    {
                                        Debug.Log("migallinero "+ migallinero + " porcentajeincubacionhuevoaumentadohoy "+ porcentajeincubacionhuevoaumentadohoy.ToString());
                                        //gallina genera huevos por la mañana
                                        if (VariablesGlobales.HORAGAME < 10)
                                        {
                                            if (migallinero != null && porcentajeincubacionhuevoaumentadohoy == false)
                                            {
                                                Vector3 posicion = new Vector3(migallinero.GetComponent<Gallinero>().puntodesalida.position.x + UnityEngine.Random.Range(-0.3f, 0.3f), migallinero.GetComponent<Gallinero>().puntodesalida.position.y, migallinero.GetComponent<Gallinero>().puntodesalida.position.z + UnityEngine.Random.Range(-0.3f, 0.3f));
                                                StartCoroutine(GeneraHuevo(0, posicion));
                                            }
                                        }
                                    }
                                }

                            }

                        }

                    }

		                    // The sleeping slot is freed with the ecrias flag it was taken with,
		                    // and DevuelveColisiones turns the child collider back on 10 seconds
		                    // later.
		                    if (midormitorio != null)
								migallinero.GetComponent<Gallinero> ().LiberaSlot (ecrias, midormitorio);
                    StartCoroutine(DevuelveColisiones());
                    despierto = true;
                    animator.SetBool("isSitting", false);
                    animator.SetBool("isSleeping", false);
                    // Back in estado 1, heading to the coop exit. Meal hours are redrawn and the
                    // ULTIMODIA markers are set to the previous day.
                    estado = 1;
                    if (migallinero != null)
                    {
                        BuscaNavMeshenPosicionDestino(migallinero.GetComponent<Gallinero>().puntodesalida.position);
                    }

                    horadecomer = UnityEngine.Random.Range(6, 8);
                    horadebeber = horadecomer + 1;
                    ULTIMODIAQUEHASCOMIDO = VariablesGlobales.DIAGAME - 1; // empezando poreso podras comer ese mismo día
                    ULTIMODIAQUEHASBEBIDO = VariablesGlobales.DIAGAME - 1;
                    break;
                case 4:
                    //4 se pone a incubar
                    Debug.Log(this.gameObject.name + " se pone a incubar");
                    GALLINAINCUBANDO = true;
                    porcentajeincubacionhuevo = 0f;
                    estado = 9;
                    break;
            }
        }
    }
    /// <summary>
    /// Lays one product at posicion plus 0.5 up and saves it through
    /// SaveItemCrafteadoenCraftMachine. It needs food and water above zero. Affinity picks the
    /// tier: 1 allows quality 3, 0.8 allows quality 2, 0.2 gives the base product, and below that
    /// nothing is laid.
    /// </summary>
    IEnumerator GeneraHuevo(float tiempo, Vector3 posicion)
    {
        yield return new WaitForSeconds(tiempo);

        if (Alimentacion <= 0f || hidratacion <= 0f)
        {
            Debug.Log(this.gameObject.name + " NO GeneraHuevo por hambre o sed");
        }
        else
        {
            porcentajeincubacionhuevoaumentadohoy = true;
            
            Debug.Log(this.gameObject.name + " GeneraHuevo con afinidad: " + afinidad);
            HuevosGeneradosendia = VariablesGlobales.DIAGAME;			

			if (afinidad >= 1) {

				if (RecursoQueGeneraPrefabCalidad3 != null) {

					// Below 84 days, a hen with full affinity lays quality 2 or base at 50/50.
					if (DIASDECRECIMIENTO < 84) {

						if(UnityEngine.Random.Range (0, 2) == 0){
							moduloscomunes.SaveItemCrafteadoenCraftMachine(Instantiate(RecursoQueGeneraPrefabCalidad2, posicion + Vector3.up * 0.5f, Quaternion.identity).GetComponent<InventoryItemBase>());
						}else{
							moduloscomunes.SaveItemCrafteadoenCraftMachine(Instantiate(RecursoQueGeneraPrefab, posicion + Vector3.up * 0.5f, Quaternion.identity).GetComponent<InventoryItemBase>());
						}
					} else {							
						// Food and water are both above zero on this path, so porcentajecalidad is
						// 3. A third of eggs are quality 3, and the rest split evenly between
						// quality 2 and base.
						int porcentajecalidad = 5;
						if (Alimentacion > 0f && hidratacion > 0f) {
							porcentajecalidad = 3;
						}
						if (UnityEngine.Random.Range (0, porcentajecalidad) == 0) {
							moduloscomunes.SaveItemCrafteadoenCraftMachine(Instantiate(RecursoQueGeneraPrefabCalidad3, posicion + Vector3.up * 0.5f, Quaternion.identity).GetComponent<InventoryItemBase>());
						} else if (UnityEngine.Random.Range (0, 2) == 0) {
							moduloscomunes.SaveItemCrafteadoenCraftMachine(Instantiate(RecursoQueGeneraPrefabCalidad2, posicion + Vector3.up * 0.5f, Quaternion.identity).GetComponent<InventoryItemBase>());
						} else {
							moduloscomunes.SaveItemCrafteadoenCraftMachine(Instantiate(RecursoQueGeneraPrefab, posicion + Vector3.up * 0.5f, Quaternion.identity).GetComponent<InventoryItemBase>());
						}
					}
				} else if (RecursoQueGeneraPrefab != null) {

                    moduloscomunes.SaveItemCrafteadoenCraftMachine(Instantiate(RecursoQueGeneraPrefab, posicion + Vector3.up * 0.5f, Quaternion.identity).GetComponent<InventoryItemBase>());

                }
				Debug.Log ("genera huevo gallina " + this.gameObject.name + " en " + posicion + posicion + Vector3.up * 0.5f);

			} else if (afinidad >= 0.8f) {


                if (RecursoQueGeneraPrefabCalidad2 != null) {

					// Below 28 days only the base egg is laid. From day 28, porcentajecalidad is 2
					// on this path, giving quality 2 or base at 50/50.
					if (DIASDECRECIMIENTO < 28) {

                        moduloscomunes.SaveItemCrafteadoenCraftMachine(Instantiate(RecursoQueGeneraPrefab, posicion + Vector3.up * 0.5f, Quaternion.identity).GetComponent<InventoryItemBase>());

                    } else {							
						int porcentajecalidad = 3;
						if (Alimentacion > 0f && hidratacion > 0f) {
							porcentajecalidad = 2;
						}
						if (UnityEngine.Random.Range (0, porcentajecalidad) == 0) {
							moduloscomunes.SaveItemCrafteadoenCraftMachine(Instantiate(RecursoQueGeneraPrefabCalidad2, posicion + Vector3.up * 0.5f, Quaternion.identity).GetComponent<InventoryItemBase>());
						} else {
							moduloscomunes.SaveItemCrafteadoenCraftMachine(Instantiate(RecursoQueGeneraPrefab, posicion + Vector3.up * 0.5f, Quaternion.identity).GetComponent<InventoryItemBase>());
						}
					}


				} else if (RecursoQueGeneraPrefab != null) {

                    moduloscomunes.SaveItemCrafteadoenCraftMachine(Instantiate(RecursoQueGeneraPrefab, posicion + Vector3.up * 0.5f, Quaternion.identity).GetComponent<InventoryItemBase>());

                }
				Debug.Log ("genera huevo gallina " + this.gameObject.name + " en " + posicion + posicion + Vector3.up * 0.5f);

			} else if (afinidad >= 0.2f) {

				if (RecursoQueGeneraPrefab != null) {

                    moduloscomunes.SaveItemCrafteadoenCraftMachine(Instantiate(RecursoQueGeneraPrefab, posicion + Vector3.up * 0.5f, Quaternion.identity).GetComponent<InventoryItemBase>());

                    Debug.Log ("genera huevo gallina " + this.gameObject.name + " en " + posicion + posicion + Vector3.up * 0.5f);

				}

			} else {

				Debug.Log (this.gameObject.name + " no genera huevos todavía. Afinidad: " + afinidad);

			}
        }
    }

    /// <summary>
    /// Hens hatch a chick from Resources at a small random offset. Other species drop products by
    /// affinity as in GeneraHuevo, and deer give base plus quality 3 from an affinity of 0.2.
    /// Progress resets to 0 at the end, except when a hungry or thirsty animal exits early.
    /// </summary>
    IEnumerator GeneraCria(float tiempo, Vector3 posicion, int indice)
    {
        yield return new WaitForSeconds(tiempo);
        //aumentamos ligeramente la posicion para que nazcan las crias una al lado del otro. 
        float aleatoriox = UnityEngine.Random.Range(-0.09f, 0.09f);
        float aleatorioz = UnityEngine.Random.Range(-0.09f, 0.09f);

        if (especie == "GALLINA")
        {
            // Instantiate returns before the chick's Start runs, so the fields set below are
            // already in place when its Start reads them.
            GameObject instantiatedcria = (GameObject)Instantiate(Resources.Load("Toon Chickenita"));

            instantiatedcria.transform.position = posicion + (Vector3.left * aleatoriox) + (Vector3.forward * aleatorioz);
            moduloscomunes.PlaySoundPop();
            if (instantiatedcria != null)
            {
                // indice is raised first, so with 1 the chick is named after the mother plus _2.
                indice++;
                instantiatedcria.GetComponent<Mascota>().madre = this.gameObject;
                    //da nombre a la cría con el apodo de la madre más el índice
                instantiatedcria.GetComponent<Mascota>().NOMBREMASCOTA = NOMBREMASCOTA + "_" + indice.ToString();
                instantiatedcria.GetComponent<Mascota>().migallinero = migallinero;
                instantiatedcria.GetComponent<Mascota>().RenombraAnimalNuevo();
                instantiatedcria.GetComponent<Mascota>().EdadAdulta = false;
                instantiatedcria.GetComponent<Mascota>().DIASNECESARIOSPARALLEGARAEDADADULTA = 8;
                instantiatedcria.GetComponent<Mascota>().DIASDECRECIMIENTO = 2;
                instantiatedcria.GetComponent<Mascota>().GALLINAINCUBANDO = false;
                instantiatedcria.GetComponent<Mascota>().porcentajeincubacionhuevo = 0f;
                instantiatedcria.GetComponent<Mascota>().Alimentacion = 1f;
                instantiatedcria.GetComponent<Mascota>().hidratacion = 1f;
            }
        } else {

            if (Alimentacion <= 0f || hidratacion <= 0f)
            {
                Debug.Log(this.gameObject.name + " NO Genera recursos por hambre o sed");
                yield break;
            }
            if (especie == "CIERVO" || especie == "CIERVOMACHO") {
                if (afinidad >= 0.2f) {

                    if (RecursoQueGeneraPrefab != null) {

                        moduloscomunes.SaveItemCrafteadoenCraftMachine(Instantiate(RecursoQueGeneraPrefab, posicion + Vector3.up * 0.5f, Quaternion.identity).GetComponent<InventoryItemBase>());

                        Debug.Log ("genera recursos " + this.gameObject.name + " en " + posicion + posicion + Vector3.up * 0.5f);
                    }
                    if (RecursoQueGeneraPrefabCalidad3 != null)
                    {

                        moduloscomunes.SaveItemCrafteadoenCraftMachine(Instantiate(RecursoQueGeneraPrefabCalidad3, posicion + Vector3.up * 0.5f, Quaternion.identity).GetComponent<InventoryItemBase>());

                        Debug.Log("genera recursos " + this.gameObject.name + " en " + posicion + posicion + Vector3.up * 0.7f);
                    }
                }
                else
                {

                    Debug.Log(this.gameObject.name + " no genera recursos todavía. Afinidad: " + afinidad);
                }
            }
            else if (afinidad >= 1)
            {

                if (RecursoQueGeneraPrefabCalidad3 != null)
                {

                    // Food and water were checked above, so porcentajecalidad is 2 here: half
                    // quality 3, a quarter quality 2 and a quarter base.
                    int porcentajecalidad = 5;
                    if (Alimentacion > 0f && hidratacion > 0f)
                    {
                        porcentajecalidad = 2;
                    }
                    if (UnityEngine.Random.Range(0, porcentajecalidad) == 0)
                    {
                        moduloscomunes.SaveItemCrafteadoenCraftMachine(Instantiate(RecursoQueGeneraPrefabCalidad3, posicion + Vector3.up * 0.5f, Quaternion.identity).GetComponent<InventoryItemBase>());
                    }
                    else if (UnityEngine.Random.Range(0, 2) == 0)
                    {
                        moduloscomunes.SaveItemCrafteadoenCraftMachine(Instantiate(RecursoQueGeneraPrefabCalidad2, posicion + Vector3.up * 0.5f, Quaternion.identity).GetComponent<InventoryItemBase>());
                    }
                    else
                    {
                        moduloscomunes.SaveItemCrafteadoenCraftMachine(Instantiate(RecursoQueGeneraPrefab, posicion + Vector3.up * 0.5f, Quaternion.identity).GetComponent<InventoryItemBase>());
                    }
                }
                else if (RecursoQueGeneraPrefab != null)
                {

                    moduloscomunes.SaveItemCrafteadoenCraftMachine(Instantiate(RecursoQueGeneraPrefab, posicion + Vector3.up * 0.5f, Quaternion.identity).GetComponent<InventoryItemBase>());

                }
                Debug.Log("genera recursos " + this.gameObject.name + " en " + posicion + posicion + Vector3.up * 0.5f);

            }
            else if (afinidad >= 0.8f)
            {


                if (RecursoQueGeneraPrefabCalidad2 != null)
                {

                    int porcentajecalidad = 3;
                    if (Alimentacion > 0f && hidratacion > 0f)
                    {
                        porcentajecalidad = 2;
                    }
                    if (UnityEngine.Random.Range(0, porcentajecalidad) == 0)
                    {

                        moduloscomunes.SaveItemCrafteadoenCraftMachine(Instantiate(RecursoQueGeneraPrefabCalidad2, posicion + Vector3.up * 0.5f, Quaternion.identity).GetComponent<InventoryItemBase>());

                    }
                    else
                    {

                        moduloscomunes.SaveItemCrafteadoenCraftMachine(Instantiate(RecursoQueGeneraPrefab, posicion + Vector3.up * 0.5f, Quaternion.identity).GetComponent<InventoryItemBase>());

                    }
                }
                else if (RecursoQueGeneraPrefab != null)
                {

                    moduloscomunes.SaveItemCrafteadoenCraftMachine(Instantiate(RecursoQueGeneraPrefab, posicion + Vector3.up * 0.5f, Quaternion.identity).GetComponent<InventoryItemBase>());

                }
                Debug.Log("genera recursos " + this.gameObject.name + " en " + posicion + posicion + Vector3.up * 0.5f);

            }
            else if (afinidad >= 0.2f)
            {

                if (RecursoQueGeneraPrefab != null)
                {

                    moduloscomunes.SaveItemCrafteadoenCraftMachine(Instantiate(RecursoQueGeneraPrefab, posicion + Vector3.up * 0.5f, Quaternion.identity).GetComponent<InventoryItemBase>());

                    Debug.Log("genera recursos " + this.gameObject.name + " en " + posicion + posicion + Vector3.up * 0.5f);

                }

            }
            else
            {

                Debug.Log(this.gameObject.name + " no genera recursos todavía. Afinidad: " + afinidad);

            }
            
        }
        porcentajeincubacionhuevo = 0;
    }
    /// <summary>
    /// Three seconds after petting, it allows petting again, stops the hearts, hides the petting
    /// prompt, and sets modoconstruccion back to None, which lets Update run again. It also
    /// restores the camera.
    /// </summary>
    IEnumerator DesactivaCorazonesCaricias()
    {
        yield return new WaitForSeconds(3f);
        acariciable = true;
        if (emisordecorazones != null)
        {
            emisordecorazones.Stop();
        }
        if (this.GetComponent<IconoMascota>() != null)
        {
            this.GetComponent<IconoMascota>().puedesacariciar = false;
        }
        VariablesGlobales.modoconstruccion = "None";
        moduloscomunes.RestauraCamara();
    }
	/// <summary>
	/// Hearts play only when the animal has food and water. Passing false stops the hearts and the
	/// sad faces.
	/// </summary>
	private void ActivaCorazones(bool activa){

		//si activa es false se desactivan los emisores
		if (activa == false) {
			if (emisordecorazones != null) {
				emisordecorazones.Stop();
			}
			if (emisordecarastristes != null)
			{
				emisordecarastristes.Stop();
			}
		} else {
			if (Alimentacion > 0f && hidratacion > 0f) {
				if (emisordecorazones != null) {
					emisordecorazones.Play ();
				}
			}
		}
	}
    private void AnulaEmisoresParticulas()
    {
        if (emisordecorazones != null)
        {
            emisordecorazones.Stop();
        }
        if (emisordeZZZ!=null){
            emisordeZZZ.Stop();
        }
        if (emisordecarastristes != null)
        {
            emisordecarastristes.Stop();
        }
    }
    /// <summary>
    /// Turns the first child collider back on 10 seconds after waking.
    /// </summary>
    IEnumerator DevuelveColisiones()
    {
        yield return new WaitForSeconds(10f);
        this.gameObject.GetComponentInChildren<Collider>().enabled = true;
    }
    /// <summary>
    /// Decides on a new wander goal. A paired female gets none, and an idle animal in rain or snow
    /// goes to shelter instead. Otherwise the change happens when cambiaseguro is true, or when
    /// Random.Range(0, frecuenciacambiotrayectoria) is above 0. The new estado is 0 or 1 at random,
    /// and the animal may drop excrement. Returns whether a goal was set.
    /// </summary>
    bool DecideSiCambiaTrayectoria(bool cambiaseguro = false){
        
        //si es hembra y tiene pareja no puede cambiar de sitio para estar cerca del macho
        if(sexo == 1 && pareja != null)
        {
            return false;
        }

        int probabilidad = 1;
        if (cambiaseguro == false)
        {
            //una de cada n veces define la posición de mover a la mascota, eso hace a la mascota un poco vaga y no siempre te intenta seguir
            probabilidad = UnityEngine.Random.Range(0, frecuenciacambiotrayectoria);
        }

        // si está lloviendo los animales se ponen a cubierto en la lluvia
        if (VariablesGlobales.LLOVIENDO == true || VariablesGlobales.NEVANDO == true)
        {
            if (estado == 0)
            {                
                VesaDormir(true);                
                Debug.Log("intenta buscar resguardo por lluvia");
                return false;
            }
        }

        // After hour 18, a young animal whose mother is already asleep goes to estado 9 as well.
        if (madre!=null){
            if(VariablesGlobales.HORAGAME>18){
                if(madre.GetComponent<Mascota>().estado == 9){
                    estado = 9;
                    if (emisordeZZZ != null)
                    {
                        emisordeZZZ.Play();
                    }
                }
            }
        }

        if (probabilidad > 0)
        {
            estado = UnityEngine.Random.Range(0, 2);

            AnimacionSegunEstado();

            CalculaVelocidad();

            posiciondestinoold = this.transform.position;
            CalculaPuntodeDestino();
            contadorinactividad = 0;
			if (animator.GetBool("isSitting") == true) {
				animator.SetBool ("isSitting", false);
				animator.SetBool ("isEating", false);
			}
			Caga ();

            return true;
        }
        return false;

    }

	/// <summary>
	/// Speed starts from speed: young 1.2×, pregnant 0.9× (which replaces the young factor), old
	/// with VejezyMuerte a further 0.7×. With speed 3.5 a young animal gets 4.2 and an old adult
	/// 2.45. Pets not following are capped by the distance to the agent goal: 0.5 when near, 1.5
	/// beyond 4 × targetDistance, speed beyond 6×. The eating pose forces 0.
	/// </summary>
	void CalculaVelocidad(){

		float nuevaspeed = speed;


		if (EdadAdulta == false) {
			nuevaspeed = speed * 1.2f;	
		}

		if (horasdeembarazo > 0 && embarazada == true) {
			nuevaspeed = speed * 0.9f;	
		}

		if (vejez == true && VejezyMuerte == true) {
			nuevaspeed = nuevaspeed * 0.7f;		
		}

		if (ESMASCOTADECOMPAÑIA == true) {
                
			if (estadoMASCOTADECOMPAÑIA != 1){
                float distanciaatarget = Vector3.Distance (transform.position, agent.destination);
                float dismazima = 0.5f;
                if (distanciaatarget > targetDistance * 4) {
                    dismazima = 1.5f;
                }
                if (distanciaatarget > targetDistance * 6) {
                    dismazima = speed;
                }

                if (nuevaspeed > dismazima) {
                    nuevaspeed = dismazima;
                    agent.speed = nuevaspeed;
                }

                } else {
				if (nuevaspeed > speed) {
					nuevaspeed = speed;
					agent.speed = nuevaspeed;
				}
			}
            if (estado == 0)
            {
                nuevaspeed = 0;
                agent.speed = nuevaspeed;
                animator.SetFloat(VelocityHash, nuevaspeed);
                rb.velocity = Vector3.zero;
                rb.angularVelocity = Vector3.zero;
            }
		}


		if(animator.GetBool ("isEating") == true){
			agent.speed = 0;
		}else{
			agent.speed = nuevaspeed;
		}


		animator.SetFloat (VelocityHash, nuevaspeed);
	}

    /// <summary>
    /// On a 1 in 50 roll, and only with the player within 20 units, spawns excrement at the cloaca
    /// at a random scale from 0.5 to 1.
    /// </summary>
    public void Caga(){

        if (cloaca!=null)
        {
            if (PrefabExcremento != null)
            {
                if (UnityEngine.Random.Range(0, 50) == 0)
                {
                        //solo si el protagonista está cerca
                        if (Vector3.Distance(transform.position, VariablesGlobales.protagonista.transform.position) < 20f){
                        GameObject heces = (GameObject)Instantiate(PrefabExcremento, cloaca.position, Quaternion.identity);
                        float aleatorio = UnityEngine.Random.Range(0.5f, 1f);
                        heces.transform.localScale = new Vector3(aleatorio, aleatorio, aleatorio);
                        Debug.Log(NOMBREMASCOTA + " hace excremento");
                        }
                }
            }

        }

    }

    /// <summary>
    /// Animation for young animals. Estado 9 stops everything, a frightened young animal runs, and
    /// others walk with the agent moving. Estado 0 stops the animal in the eating pose.
    /// </summary>
    private void AnimacionCriasSegunEstado(bool asustada=false)
    {
        if (estado > 0)
        {
            if(estado == 9)
            {
                animator.SetBool("isRunning", false);
                isWalkingFALSE();
                animator.SetBool("isEating", false);
            }
            else
            {
                if (asustada == true)
                {
                    animator.SetBool("isRunning", true);
                    animator.SetBool("isWalking", false);
                    animator.SetBool("isEating", false);
                }
                else
                {
                    animator.SetBool("isRunning", false);
                    animator.SetBool("isWalking", true);
                    animator.SetBool("isEating", false);
                }
            

                if (agent.isOnNavMesh == true)
                {
                    if (animator.GetBool("isEating") == false)
                    {
                        agent.enabled = true;
                    }
                    if (agent.isStopped == true)
                    {
                        agent.isStopped = false;
                    }
                }
            }

        }
        else
        {
            animator.SetBool("isRunning", false);
            isWalkingFALSE();
            animator.SetBool("isEating", true);
        }

    }
    /// <summary>
    /// For estado above 0 it sets the walking pose and resumes the agent. For 0 it stops in the
    /// eating pose, resets both states, disables an agent that is off the mesh, and sets the next
    /// decision 5–6 seconds later.
    /// </summary>
    private void AnimacionSegunEstado()
    {
        FinalizaSoundWalking();
        if (estado > 0)
        {
			if (crecimientobase < 80 && crecimientobase > 20) {
				int valor = UnityEngine.Random.Range (0, 2);
				if (valor == 0) {
					animator.SetBool ("isWalking", true);
					animator.SetBool ("isEating", false);		
					PlaySoundRabbitWalkingLoop ();
				} else {				
					animator.SetBool ("isWalking", true);
					animator.SetBool ("isEating", false);		
				}
			} else {
				animator.SetBool ("isWalking", true);
				animator.SetBool ("isEating", false);		
				PlaySoundRabbitWalkingLoop ();
			}


			
            if (agent.isOnNavMesh == true)
            {
                if (animator.GetBool("isEating") == false)
                {
                    agent.enabled = true;
                }
                if (agent.isStopped == true)
                {
                    agent.isStopped = false;
                }
            }

        }
        else
        {
            isWalkingFALSE ();
            animator.SetBool("isEating", true);

            if (agent.isOnNavMesh == true)
            {

                agent.isStopped = true;
                estado = 0;
                estadoMASCOTADECOMPAÑIA = 0;
            }
            else
            {
                estado = 0;
                estadoMASCOTADECOMPAÑIA = 0;
                agent.enabled = false;
            }
            proximocambio = UnityEngine.Random.Range(5, 7);
            

        }
    }

	/// <summary>
	/// Turns to face posiciondestino, keeping only the yaw. The zero check avoids LookRotation on a
	/// zero vector when the animal is already there.
	/// </summary>
	void Orient() {
		if (posiciondestino-transform.position != Vector3.zero) {
			transform.rotation = Quaternion.LookRotation (posiciondestino-transform.position);
			transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
		}
	}

	/// <summary>
	/// Adult females with a product prefab add round(ProduccionMascotaBase × Alimentacion), capped
	/// at round(base × 20). With base 1.8 and full food that is 2 per call, up to 36. It then
	/// refreshes the percent readouts.
	/// </summary>
	void CalculaProduccionMascota(){
        if (RecursoQueGeneraPrefab == null)
        {
            return;
        }
		if (EdadAdulta == false) {
			return;
		}
		if (sexo == 0) {
			return;
		}
		ProduccionMascotaActual = ProduccionMascotaActual + Mathf.RoundToInt(ProduccionMascotaBase * Alimentacion);
        ProduccionMascotaMaxima = Mathf.RoundToInt(ProduccionMascotaBase * AlimentacionMAXIMO * 20f);
		if (ProduccionMascotaActual > ProduccionMascotaMaxima) {
			ProduccionMascotaActual = ProduccionMascotaMaxima;
		}
		CalculaGradodeAlimentacion ();
		CalculaGradodeHidratacion ();
	}

    /// <summary>
    /// Percent of the 0–1 level, so 0.5 gives 50. The two functions below do the same for hydration
    /// and affinity.
    /// </summary>
    public void CalculaGradodeAlimentacion()
    {
        gradodealimentacion = (Alimentacion * 100) / AlimentacionMAXIMO;
    }

    public void CalculaGradodeHidratacion()
    {
        gradodehidratacion = (hidratacion * 100) / hidratacionMAXIMO;
    }
    public void CalculaGradodeAfinidad()
    {
        gradodeafinidad = (afinidad * 100) / afinidadMAXIMO;
    }
    /// <summary>
    /// Plays hearts for 10 seconds when the emitter exists.
    /// </summary>
    void CreaCorazoncitos()
    {
        if (emisordecorazones != null)
        {
            emisordecorazones.Play();
            StartCoroutine(DetieneCorazoncitos());
        }

    }
    IEnumerator DetieneCorazoncitos()
    {
        yield return new WaitForSeconds(10f);

        if (emisordecorazones != null)
        {
            emisordecorazones.Stop();
        }
    }
    void CreaZZZ()
    {
        if (emisordeZZZ != null)
        {
            emisordeZZZ.Play();
            StartCoroutine(DetieneZZZ());
        }

    }
    IEnumerator DetieneZZZ()
    {
        yield return new WaitForSeconds(10f);

        if (emisordeZZZ != null)
        {
            emisordeZZZ.Stop();
        }
    }
    /// <summary>
    /// Pairs this animal with adult males (sexo 0) within 20 units whose object name contains
    /// especie and who have no partner. Each link is set on both sides, and hearts play.
    /// </summary>
    void BuscaPareja(){
        int radiodebusqueda = 20;
        Collider[] hitColliders = Physics.OverlapSphere(this.transform.position, radiodebusqueda);
        for (var i = 0; i < hitColliders.Length; i++)
        {
            if (hitColliders[i].gameObject.name.Contains(especie) == true)
            {
                if (hitColliders[i].gameObject.GetComponent<Mascota>().sexo == 0)
                {
                    if (hitColliders[i].gameObject.GetComponent<Mascota>().EdadAdulta == true)
                    {
                        //busca pareja que no esté emparejada
                        if (hitColliders[i].gameObject.GetComponent<Mascota>().pareja == null)
                        {
                            hitColliders[i].gameObject.GetComponent<Mascota>().pareja = this.gameObject;
                            pareja = hitColliders[i].gameObject;
                            CreaCorazoncitos();
                        }
                    }
                }
            }
        }
    }
	/// <summary>
	/// While young, edad just mirrors crecimientobase. Adults age one unit every 3 seconds. Past
	/// three quarters of expectativadevida they turn old (integer math: 210 / 4 × 3 = 156), and at
	/// expectativadevida they die if VejezyMuerte is set.
	/// </summary>
	public void CalculaEdad(){

		if (EdadAdulta == false) {
			edad = crecimientobase;
			return;
		}
		contadoredad += Time.deltaTime;
		if (contadoredad > 3) {
			contadoredad = 0;
			edad++;
			if (edad >= expectativadevida) {
				if (VejezyMuerte == true) {				
					Muerte ();
				}
			} else {
				if(vejez == false){
					if (edad >  expectativadevida/4*3){
				//se pone viejo
				vejez = true;
				}
			}
			}
		}

	}

	public void CrecimientoMascotayAlimentacion()
	{
	}

	/// <summary>
	/// Leaves objectoalmorir behind, unlinks the partner on both sides and destroys the animal.
	/// </summary>
	void Muerte(){

		if (objectoalmorir != null) {
			GameObject instanciaalmorir = (GameObject)Instantiate(objectoalmorir);
			instanciaalmorir.transform.position = this.transform.position;
		}

		if(pareja!=null){
			pareja.GetComponent<Mascota>().pareja = null;
			pareja = null;
		}

		EliminaMascota (filasector, columnasector, elementosector);
	}

	/// <summary>
	/// Spawns numerodecriasporparto babies, each male or female at 50/50, linked to this mother and
	/// marked nacedebebe so their Start begins growth at day 0. The integer Range(-1, 1) gives -1
	/// or 0, so they appear up to 1 unit toward -x and -z.
	/// </summary>
	void Parto(){
		embarazada = false;
		horasdeembarazo = 0;
		for (int i = 0; i < numerodecriasporparto; i++) {
			if (UnityEngine.Random.Range (0, 2) == 0) {
				GameObject nuevobebe = (GameObject)Instantiate (bebemacho);
						nuevobebe.transform.position = new Vector3 (transform.position.x + UnityEngine.Random.Range (-1, 1), transform.position.y, transform.position.z + UnityEngine.Random.Range (-1, 1));
				nuevobebe.GetComponent<Mascota> ().madre = this.gameObject;
				nuevobebe.GetComponent<Mascota> ().nacedebebe = true;
			} else {
				GameObject nuevobebe = (GameObject)Instantiate (bebehembra);
						nuevobebe.transform.position = new Vector3 (transform.position.x + UnityEngine.Random.Range (-1, 1), transform.position.y, transform.position.z + UnityEngine.Random.Range (-1, 1));
				nuevobebe.GetComponent<Mascota> ().madre = this.gameObject;
				nuevobebe.GetComponent<Mascota> ().nacedebebe = true;
			}
		}
	}

	/// <summary>
	/// Plays a random clip object at the animal, from the adult or young set depending on
	/// EdadAdulta. The pool holds 3 clips when the third is set, 2 when the second is set, and 1
	/// otherwise. Nothing plays without the first clip.
	/// </summary>
	private void EmiteSonido(){

		if (EdadAdulta == true) {
			if (audio1 == null) {
				return;
			}
			int numero = 1;
			if (audio3 != null) {
				numero = 3;
			}else if (audio2 != null) {
				numero = 2;
			}else {
				numero = 1;
			}
			int valorrandom = UnityEngine.Random.Range (0, numero);
			GameObject sonido = null;
			switch (valorrandom) {
			case 0:
				sonido = (GameObject)Instantiate (audio1);				
				break;
			case 1:
				sonido = (GameObject)Instantiate (audio2);		
				break;
			case 2:
				sonido = (GameObject)Instantiate (audio3);		
				break;
			}		

			sonido.transform.position = this.gameObject.transform.position;
		} else {
			if (audio1cria == null) {
				return;
			}
			int numero = 1;
			if (audio3cria != null) {
				numero = 3;
			}
			else if (audio2cria != null) {
				numero = 2;
			}else {
				numero = 1;
			}
			int valorrandom = UnityEngine.Random.Range (0, numero);
			GameObject sonido = null;
			switch (valorrandom) {
			case 0:
				sonido = (GameObject)Instantiate (audio1cria);				
				break;
			case 1:
				sonido = (GameObject)Instantiate (audio2cria);		
				break;
			case 2:
				sonido = (GameObject)Instantiate (audio3cria);		
				break;
			}		

			sonido.transform.position = this.gameObject.transform.position;
		}

	}

	/// <summary>
	/// The player coming close greets the animal once per day: it follows, or for a pet it shows
	/// hearts, and young become frightened. One that does not start following then stops. Its GUI
	/// opens, and ANIMALTRIGGER stays pointed at the animal nearest the player.
	/// </summary>
	private void OnTriggerEnter(Collider col){

		// The incubation walk, a farm animal's follow and sleep or work all ignore the player.
		if (estado == 11) {
			return;
		}
		if (estado == 10 && ESMASCOTADECOMPAÑIA==false && estadoMASCOTADECOMPAÑIA!=2) {
				return;
		}
		if (estado == 9) {
			return;
		}

		if (col.gameObject.tag == "Player") {
			if (VariablesGlobales.protagonistamontadoacaballo == null) {			
				// TriggerPlayer is excluded, and the player must be on foot, neither on a horse
				// nor in a vehicle.
				if (col.name != "TriggerPlayer") {	
					if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter> ().vehiculoenelquevasmontado == null) {
						if (ESMASCOTADECOMPAÑIA == true) {
							//si está en estado 2 corriendo a recojer la bola no se detiene hasta que llegue la pelota
							if (estadoMASCOTADECOMPAÑIA == 2) {
								Debug.Log ("no te paras cerca del jugador");
								return;
							}
							if (ULTIMODIAAFINIDAD != VariablesGlobales.DIAGAME) {
								ULTIMODIAAFINIDAD = VariablesGlobales.DIAGAME;
								
								if (emisordecorazones != null) {
									emisordecorazones.Play ();
								}
							}

						}

                        //si es una cría se asusta al acercarte
                        if (EdadAdulta == false) {
                            // contadoraturdida counts this fright down in MovimientoMascota.
                            asustada = true;
                            contadoraturdida = 10;
                        }
                        
                        Debug.Log ("cerca de " + NOMBREMASCOTA);
                        // Pets already stored the day above, so only farm animals reach this
                        // branch, and they reach it on their first meeting of the day.
                        if (ULTIMODIAAFINIDAD != VariablesGlobales .DIAGAME) {
							ULTIMODIAAFINIDAD = VariablesGlobales.DIAGAME;
							Sigueme (VariablesGlobales.protagonista);
							if (ESMASCOTADECOMPAÑIA == false) {							
								EmiteSonido ();
							}

						}


						// A farm animal that has just started following is not stopped.
						if (estado != 10 || ESMASCOTADECOMPAÑIA == true) {
						if (agent.isOnNavMesh == true) {
							agent.isStopped = true;
							estado = 0;
							estadoMASCOTADECOMPAÑIA = 0;
							CalculaVelocidad ();
							AnimacionSegunEstado ();
						} else {

                            Debug.Log("mascota no se detiene porque no está en la malla " + this.gameObject.name);
							estado = 0;
							estadoMASCOTADECOMPAÑIA = 0; 
                            CalculaVelocidad();
                            AnimacionSegunEstado();
                        }
						}
                        if (ESTAENPERRERA == false)
                        {
                            GuiOn = true;
                        }
						if (VariablesGlobales.ANIMALTRIGGER != null) {
							if (VariablesGlobales.ANIMALTRIGGER != this.gameObject) {
								float distanciaabase = Vector3.Distance (VariablesGlobales.ANIMALTRIGGER.transform.position, VariablesGlobales.protagonista.transform.position);
								if (Vector3.Distance (transform.position, VariablesGlobales.protagonista.transform.position) < distanciaabase) {
									VariablesGlobales.ANIMALTRIGGER = this.gameObject;
								}
							}
						}

						if (VariablesGlobales.ANIMALTRIGGER == null) {
							VariablesGlobales.ANIMALTRIGGER = this.gameObject;
						}
					}
				}
			}
		}	
	}

	/// <summary>
	/// A pet chasing a ball is kept running. For adults otherwise, a pet whose mouth is within 0.8
	/// of the player shows the petting prompt, and pressing the action starts petting if the player
	/// is not already in the matching petting animation.
	/// </summary>
	private void OnTriggerStay(Collider col){

		if (estado == 11) {
			return;
		}
			
        if (ESMASCOTADECOMPAÑIA == true && estadoMASCOTADECOMPAÑIA==2){
            agent.isStopped = false;
            agent.speed = speed;
            estado = 10;
            return;
           
        }
		if (estado == 10 && ESMASCOTADECOMPAÑIA == false) {
			return;
		}
		if (estado == 9) {
			return;
		}

        //si aun eres joven no se las puedes acariciar
        if (EdadAdulta == false)
        {
            return;
        }

            if (col.gameObject.tag == "Player") {
			if (VariablesGlobales.protagonistamontadoacaballo == null) {			
				if (col.name != "TriggerPlayer") {
					if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter> ().vehiculoenelquevasmontado == null) {

                        //detectamos acariciarla
                        if (ESMASCOTADECOMPAÑIA == true && acariciable == true)
                        {
                            //miramos la distancia entre la boca de la mascota y el player
                            float distanciabase = Vector3.Distance(boca.transform.position, VariablesGlobales.protagonista.transform.position);
                            Debug.Log("distancia a player " + distanciabase);
                            if (distanciabase < 0.8f)
                            {
                                if(GetComponent<IconoMascota>() != null){
                                GetComponent<IconoMascota>().puedesacariciar=true;
                                }
                                // The action flag is consumed, so one press pets once.
                                if (VariablesGlobales.m_Action1 == true)
                                {
                                    Debug.Log("pulsas acariciar");
                                    VariablesGlobales.m_Action1 = false;
                                    bool aceptado = false;
                                    bool esunperro = true;
                                        // Cats, and dogs whose species contains Jack or Corgi, use
                                        // the cat petting animation and its flag. Other dogs use
                                        // the dog one.
                                        if(especie.Contains("Cat") && !VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("acariciandoGato"))
                                        {
                                            aceptado = true;
                                            esunperro = false;
                                        }
                                        if(especie.Contains("DOG")){
                                            if(especie.Contains("Jack") || especie.Contains("Corgi")){
                                                if(!VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("acariciandoGato")){
                                                    aceptado = true;
                                                    esunperro = false;
                                                }
                                            }else{
                                                if(!VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("acariciandoPerro")){
                                                    aceptado = true;
                                                }
                                            }
                                        }
                                        if(aceptado == true){
                                            //ocultamos el icono
                                            if(GetComponent<IconoMascota>()!=null){
                                                GetComponent<IconoMascota>().guiON = false;
                                                GetComponent<IconoMascota>().OcultaIcono3d();
                                            }

                                            // A temporary object puts the player 0.4 units ahead
                                            // of the mouth along the pet's forward, at the
                                            // player's own height, then turns the player to face
                                            // the mouth. The object is destroyed right after.
                                            GameObject posrelativaperro = new GameObject();
                                            posrelativaperro.transform.position = boca.transform.position;
                                            posrelativaperro.transform.LookAt(VariablesGlobales.protagonista.transform);
                                            posrelativaperro.transform.localEulerAngles = new Vector3(0f,posrelativaperro.transform.localEulerAngles.y, 0f);

                                            posrelativaperro.transform.position += transform.forward * 0.4f;
                                            posrelativaperro.transform.position = new Vector3(posrelativaperro.transform.position.x, VariablesGlobales.protagonista.transform.position.y, posrelativaperro.transform.position.z);

                                            VariablesGlobales.protagonista.transform.position = posrelativaperro.transform.position;

                                            posrelativaperro.transform.LookAt(boca.transform.position);
                                            VariablesGlobales.protagonista.transform.localEulerAngles = new Vector3(0f, posrelativaperro.transform.localEulerAngles.y, 0f);

                                            Destroy(posrelativaperro);

                                            if (esunperro==true)
                                            {
                                                VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("acariciandoPerro", true);
                                            }
                                            else
                                            {
                                                VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("acariciandoGato", true);
                                            }

                                        CambiaaEstado0();
                                            

                                            if (emisordecorazones != null)
                                            {
                                                emisordecorazones.Play();
                                            }
                                            StartCoroutine(AumentaAfinidadPorCaricia());
                                            EmiteSonido();
                                            asustada = true;
                                            contadoraturdida = 10;

                                            acariciable = false;
                                            StartCoroutine(DesactivaCorazonesCaricias());
                                            Debug.Log("acaricias perro/gato");
                                            // acariciando is a build mode other than None, so
                                            // Update returns early for 3 seconds until
                                            // DesactivaCorazonesCaricias resets it.
                                            VariablesGlobales.modoconstruccion = "acariciando";
                                            moduloscomunes.AlejaCamara(0, -3.5f);

                                        }

                                    }

                            }else{
                                if(GetComponent<IconoMascota>()!=null){
                                    GetComponent<IconoMascota>().puedesacariciar=false;
                                }

                            }
                        }

						if (VariablesGlobales.ANIMALTRIGGER != null) {
							if (VariablesGlobales.ANIMALTRIGGER != this.gameObject) {
								GuiOn = false;
							}
						}
					}
				}
			}
		}	
	}

	/// <summary>
	/// Closes the GUI. On the mesh, it also sets contadorinactividad to 50, above
	/// topetiempoinactiva, so an animal in states 0 to 3 picks a new path on the next frame.
	/// ANIMALTRIGGER is released if it pointed here.
	/// </summary>
	private void OnTriggerExit(Collider col){
		if (col.gameObject.tag == "Player") {
			if (col.name != "TriggerPlayer") {
				if (ESMASCOTADECOMPAÑIA == true) {
					if (emisordecorazones != null) {
						emisordecorazones.Stop ();
					}
				}

				GuiOn = false;
				if (agent.isOnNavMesh == true) {
					agent.isStopped = false;
					contadorinactividad = 50;
				}

				if (VariablesGlobales.ANIMALTRIGGER == this.gameObject) {
					VariablesGlobales.ANIMALTRIGGER = null;
				}
			}
		}	
	}


	/// <summary>
	/// Drains the production counter through AddItemProducto when it holds anything.
	/// </summary>
	public void RecogeMILK(){

		if (ProduccionMascotaActual > 0) {
			AddItemProducto (ProduccionMascotaActual);
		}

	}

	/// <summary>
	/// Lowers ProduccionMascotaActual by one per unit, so quantity 5 takes 5 off. Always returns
	/// true.
	/// </summary>
	bool AddItemProducto(int quantity){
		
		for (int i = 0; i < quantity; i++) {			
			ProduccionMascotaActual--;
		}

		return true;
	}

}
