/*
 * Holds the game's shared runtime state as public static fields of a single class that declares no
 * methods, so any script reads and writes the same values through the type name. The fields mix
 * configuration flags, tuning numbers, counters, digit strings, references to scene objects,
 * windows and inventory items, and fixed-size arrays. C# runs the static field initializers once,
 * in textual order, before the class is first used. An array sized from a count field therefore
 * gets that count's value at that moment, and a field copied from an earlier one gets a snapshot.
 * Reference fields and array slots start as null, 0 or false until other code fills them, so every
 * reader has to cope with those defaults.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.UI;
using UnityEngine.UI;
using Devdog.InventoryPro;
using Devdog.QuestSystemPro;
using Devdog.General;
using Devdog.General.UI;
using System.Xml.Serialization;
using DG.Tweening;
using KeyControl = UnityEngine.InputSystem.Controls.KeyControl;

/// <summary>
/// The class is not marked static, but it has no instance members, so an instance would carry no
/// state of its own. All use goes through the type name, and a value written by one script is seen
/// at once by every other.
/// </summary>
public class VariablesGlobales
{
    // 0. VERSION
    public static string VERSION = "EA 0.9.8f";
    /// <summary>
    /// Each platform flag is a separate bool rather than one shared value. As initialized,
    /// VERSIONPARASTEAM and VERSIONpc are true and the console and handheld flags are false.
    /// Nothing here ties them together, so changing one leaves the others as they are.
    /// </summary>
    public static bool VERSIONPARASTEAM = true;
    public static bool VERSIONpc = true;
    public static bool VERSIONswitch = false;
    public static bool VERSIONps5 = false;
    public static bool VERSIONxbox = false;
    public static bool VERSIONsteamdeck = false;
    public static bool DLCDSP = false;
    public static bool EXTRACOINS = false;
    public static bool EXCLUSIVEOUTFIT = false;
    public static bool LEGENDARYPETS = false;
    /// <summary>
    /// Starts at 0. It and the flags down to DEBUGVERSION are plain public statics rather than
    /// constants, so any script can change them at runtime and the new value is seen everywhere.
    /// </summary>
    public static int ACELERADORDECRECIMIENTOCULTIVOS = 0;
    public static bool VersionSTEAMPLAYTEST = false;
    public static bool DEBUGVERSION = false;
    /// <summary>
    /// Holds a scene object once some script assigns it. Static references survive scene loads.
    /// After the object is destroyed, Unity's overloaded == reports it as null even though the
    /// field still holds the C# reference, so readers compare with null before use.
    /// </summary>
    public static GameObject STEAMmanager;

    public static bool ACTIVAACELERADORDETIEMPO = false;

    // 1. PERSONALIZACION


    public static bool CREATIVEMODE = false;

    public static int DURACIONDIA = 0;

    public static bool CONTROLLERACTIVADO = false;
    /// <summary>
    /// Starts as an empty string rather than null, so calls such as Length, Equals or Contains are
    /// valid before any controller name has been stored.
    /// </summary>
    public static string CONTROLLERACTIVO = "";
    public static bool STEAMINICIALIZADO = false;

    /// <summary>
    /// Also starts empty rather than null, so string operations on it do not throw before it is
    /// assigned.
    /// </summary>
    public static string STEAMUSERNAME = "";

    public static int ACHIEVEMENTsubirnivel = 0;

    /// <summary>
    /// The first flag starts false and the second true. They are separate fields, and setting one
    /// never changes the other.
    /// </summary>
    public static bool PlayerPrefsFBPPINICIALIZADO = false;
    public static bool PlayerPrefsFBPPactivado = true;
    // 2. AJUSTES DE JUEGO INICIO
    public static bool COMPLETADACARGAESCENAPRINCIPAL = true;
    public static bool DESACTIVAMUSICAYFXAMBIENTE = false;
    public static bool DESACTIVAINTROVIDEO = false;
    public static bool DESACTIVACICLODIAYNOCHE = false;
    public static bool DESACTIVASELECCIONDEPERSONAJE = false;
    public static bool ACTIVAELEMENTOSPARAGRABAR = false;
    public static bool ACTIVAELEMENTOSPARAGRABARMERCADILLOS = false;
    public static bool DESACTIVAAUDIOCABALLOS = true;

    public static bool MENUPRINCIPALACTIVADO = true;
    public static bool MENUINICIALENMARCHA = true;
    public static string TEXTODESCUENTO = "";

    public static bool frameretrasocierreventana = false;

    public static bool OCULTAYMUESTRACIUDADPRIMERDIA = false;

    /// <summary>
    /// Declared as float but initialized with the int literal 3. The implicit conversion happens
    /// once, at class initialization, and yields 3.0f.
    /// </summary>
    public static float distanciaentreterrenos = 3;

    public static bool CLOCK24HOURS = false;

    /// <summary>
    /// Starts at 0f, unlike the camera sensitivity fields further down, which start at 2 and 60. A
    /// product that uses this value is zero until the field is assigned.
    /// </summary>
    public static float MOUSESENSITIVITY = 0f;

    /// <summary>
    /// Starts at 1, the same value as ESTACIONGAME further down. They are separate fields, so each
    /// one has to be updated on its own.
    /// </summary>
    public static int estacionid = 1;

    public static bool OMITIRPROLOGO = false;

    public static bool AUTODETECTCONTROLLER = true;
    public static bool AUTODETECTCONTROLLERALENTRARENSETTINGS = true;

    public static GameObject FREELOCKCAMERARIG;
    public static GameObject PIVOT;
    public static GameObject MAINCAMERA;

    public static GameObject FX_Rain;
    public static GameObject hojas;
    public static GameObject flores;
    public static GameObject LuzVerano;
    public static GameObject genteparque;

    public static GameObject CameraEstaciones;

    public static GameObject itemcomprado;

    /// <summary>
    /// Unsigned, so it cannot hold a negative count. In unchecked code, subtracting past zero wraps
    /// around: 0 - 1 gives 4294967295.
    /// </summary>
    public static uint totalitemsacraftear;

    public static GameObject EDITORPERSONAJEMANAGER;

    public static Sprite SpriteCargado;
    public static Sprite SpriteVehiculo;

    /// <summary>
    /// Inventory Pro item reference. It is null until assigned, and it is shared, so the last
    /// script to write it wins.
    /// </summary>
    public static InventoryItemBase itemseleccionado;

    public static float TIEMPOPARAMANANA = 0;
    /// <summary>
    /// Initialized from TIEMPOPARAMANANA, which has to appear first because static initializers run
    /// in textual order. Float is a value type, so this field gets a copy (0), and later changes to
    /// TIEMPOPARAMANANA do not carry over.
    /// </summary>
    public static float TIEMPOPARAHOY = TIEMPOPARAMANANA;

    /// <summary>
    /// No initializer, so these names are null rather than empty until assigned.
    /// PERSONALIZACIONJUGADOR below is different and starts as an empty string.
    /// </summary>
    public static string FARMNAME;
    public static string PLAYERNAME;

    public static string PERSONALIZACIONJUGADOR = "";

    /// <summary>
    /// A uint set to 250. Unlike the float money fields further down it holds only whole,
    /// non-negative values, and in unchecked arithmetic going below zero wraps around instead of
    /// turning negative.
    /// </summary>
    public static uint DINEROINICIAL=250;

    /// <summary>
    /// A digit string whose first character is '1' and whose remaining characters are '0'. Strings
    /// are immutable, so changing one position means building a new string (for example from a char
    /// array or with Substring) and assigning it back to this field.
    /// </summary>
    public static string ZONASDESCUBIERTAS="10000000000000000000000000000000000000000000000000";

    public static bool PlayerSeMueve = false;

    public static int PlayerLevel = 0;

    /// <summary>
    /// The three components start at 1, 1 and 0.7f. They are kept as separate floats, so any code
    /// that needs them together has to combine them itself.
    /// </summary>
    public static float COLORBASEr=1;
    public static float COLORBASEg=1;
    public static  float COLORBASEb=0.7f;

    // 3. VARIABLES DE JUGABILIDAD
    public static int REDUCCIONSTAMINA_FARMING=-4;
    /// <summary>
    /// The stamina amounts are stored as negative numbers, so adding one lowers a total. The
    /// walking amount is fractional (-0.1f) and the fishing amount is -20. Walking and fishing are
    /// floats, while the other four amounts are ints.
    /// </summary>
    public static int REDUCCIONSTAMINA_MINAR=-4;
    public static int REDUCCIONSTAMINA_WOODCUTTING=-4;
    public static int REDUCCIONSTAMINA_GATHERING=-4;
    public static int REDUCCIONSTAMINA_MARTILLEAR=-1;
    public static float REDUCCIONSTAMINA_CAMINAR=-0.1f;
    public static float REDUCCIONSTAMINA_PESCAR=-20;
    // 4. ACHIEVEMENTS
    // 4.1 PET ADOPT ACHIVEMENT
    public static string MASCOTASADOPTADAS = "0000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000";
    // 4.2 STATS ACHIEVEMENT
    //STATS
    public static int MADERASRECOGIDAS = 0;
    /// <summary>
    /// These counters start at 0 as ints, so each tops out at int.MaxValue (2147483647). In
    /// unchecked code, one more increment past that wraps to a negative number.
    /// </summary>
    public static int ROCASRECOGIDAS = 0;
    public static int CULTIVOSRECOGIDOS = 0;
    public static int FRUTASRECOGIDAS = 0;
    public static int HUEVOSRECOGIDOS = 0;
    public static int LECHERECOGIDA = 0;
    public static int BASURARECICLADA = 0;
    public static int PLATOSCOCINADOS = 0;
    public static int ITEMSCRAFTEADOS = 0;
    public static int PECESPESCADOS = 0;
    //4.3 ACHIEVEMEMT-LISTA
    public static string ACHIEVEMENTS = "000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000000";

    // 5. FARM EVENT INFO
    public static float INICIOPLAYERx=2.5f;
    public static float INICIOPLAYERz=-13;

    // 6. CODIGOS
    public static string CODIGOSECRETO = "";
    // 7. CONFIGURACION LANGUAGE
    public static string AMPLI = "C";

    // 7. CONFIGURACION DEL CONTROLLER
    public static string MANDOCONECTADOACTUALMENTE = "";

    // 8. MINI GAMES
    public static string SPACEINVADERSscore = "";
    /// <summary>
    /// Both this field and the score field above start as empty strings. A score kept as text has
    /// to be parsed before numeric comparison, because ordinal string ordering puts "9" after "10".
    /// </summary>
    public static string SPACEINVADERSplayername = "";
    //9. SINCRONIZACION ENTRE COLMENAS, MIELEROS Y CARAVANAS
    public static float COLMENAmovidaPROGRESO=0;
    public static string COLMENAmovidaNOMBRE="";

    //10. CONFIGURACION NPCs
    public static int GUANOgeneradoHOY=0;
    /// <summary>
    /// Starts at 8, while GUANOgeneradoHOY above starts at 0. Both are plain ints, so keeping the
    /// first from passing the second is up to the code that updates them.
    /// </summary>
    public static int GUANOgeneradoMAXIMO=8;
    public static int VEHICULOScompradosHOY=0;

    public static bool esunacraftmachine = false;

    /// <summary>
    /// References to the crafting objects and buttons. They start null, and because they are shared
    /// statics, whichever script assigns last decides what every reader sees.
    /// </summary>
    public static GameObject currentCraftMachine;
    public static GameObject NPCTRIGGERRANGEHANDLER;
    public static GameObject imagenBLOQUEADO;
    public static Text textoBLOQUEADO;
    public static GameObject currentCraftButton;
    public static GameObject currentCraftButtonSOLO;

    public static bool recetaaprendida = false;
    /// <summary>
    /// Inventory Pro crafting blueprint and category currently in use. Both are null until
    /// assigned.
    /// </summary>
    public static CraftingBlueprint currentblueprint;
    public static CraftingCategory currentcategory;

    public static CraftingProgressContainer progressContainerGlobal;

    public static Texture2D iconoitemcrafting;
    /// <summary>
    /// IDitemcrafting and the two ultimoitemusado fields are uint. ultimoitemusadoID is set to 0
    /// explicitly, which is also the default value the other two get.
    /// </summary>
    public static uint IDitemcrafting;
    public static uint ultimoitemusadoID = 0;
    public static uint ultimoitemusadoCANTIDAD;
    public static GameObject EstructuraEBSenmovimiento;
    public static bool moviendoestructuraEBS = false;
    public static bool moviendoestructuradesdeskillbar = false;

    public static string NombreReceta;
    public static int cantidadcrafteada;
    public static float tiempodecrafteo;

    public static GeneradordeMinas GENERADORMINAS;
    /// <summary>
    /// Holds the Input System's VirtualMouseInput component, which moves a software cursor from
    /// gamepad input. The field is null until a script assigns it.
    /// </summary>
    public static VirtualMouseInput VIRTUALMOUSE;
    public static GameObject RECURSOCERCANO;
    public static GameObject LUZSOLAR;
    public static GameObject estacionselector;
    public static uint SlotSeleccionadoID;

    /// <summary>
    /// Audio objects referenced by many scripts. They start null, and Unity reports destroyed
    /// entries as null.
    /// </summary>
    public static GameObject FXSONIDOAMBIENTE;
    public static GameObject FXSONIDOAMBIENTEatrezzo;
    public static GameObject FXSONIDOAMBIENTE2;
    public static GameObject FXMUSICAJUEGO;
    public static GameObject FXMUSICAJUEGO2;
    public static GameObject FXSONIDOAMBIENTEpueblo;
    public static GameObject FXSONIDOAMBIENTEplaya;
    public static GameObject FXSONIDOAMBIENTEbosque;
    public static GameObject FXSONIDOAMBIENTEdesierto;
    public static GameObject FXSONIDOAMBIENTEmina;
    public static GameObject FXSONIDOAMBIENTEpueblonoche;

    /// <summary>
    /// Vector3 is a value type, so this field starts at (0, 0, 0) rather than null. Reading it
    /// before assignment gives the origin.
    /// </summary>
    public static Vector3 posicionsuperficie;

    public static float DINERORESTADO;

    public static Texture2D iconE;
    public static Texture2D iconPS5e;
    public static Texture2D iconXBOXe;
    public static Texture2D iconSWITCHe;

    public static GameObject controllermanager;
    public static GameObject objetocommonmanager;
    public static GameObject NPCseleccionadoScroll;

    /// <summary>
    /// Hour and minute are ints, while day, month and year are strings that are null until set.
    /// Building a date from them needs a conversion in one direction or the other.
    /// </summary>
    public static int HORAGAME;
    public static int MINUTOSGAME;
    public static string DIA;
    public static string MES;
    public static string ANY;

    public static GameObject MERCADOMEDIEVAL;
    public static GameObject MERCADILLO;
    public static GameObject VISITAABUELO;
    public static GameObject CABALLOABUELO;

    /// <summary>
    /// Starts at 1, not 0, unlike ACELERADORDECRECIMIENTOCULTIVOS near the top. A product
    /// multiplied by 1 is unchanged.
    /// </summary>
    public static int ACELERADORDETIEMPO = 1;

    /// <summary>
    /// Starts at 0.5f. It is a plain float, so nothing in this class clamps it when it is changed.
    /// </summary>
    public static float VOLUMEGLOBAL=0.5f;

    public static int RECIBIRCARTADEMARCUS=0;
    public static int RECIBIRCARTADEMICHAEL=0;

    public static int RECOMPENSAOBJETOSPERDIDOS=0;
    public static string OBJETOPERDIDO="";
    /// <summary>
    /// Has to stay above the array that follows. C# runs static initializers in textual order, so
    /// recompensaObjetoPerdido gets 30 slots. If this count were declared after the array, the
    /// array would be created with length 0, because the count would still hold its default.
    /// </summary>
    public static int MAXIMOOBJETOSPERDIDOS=30;
    /// <summary>
    /// Assigning MAXIMOOBJETOSPERDIDOS later does not resize this array. Its length stays 30, valid
    /// indexes are 0 to 29, and index 30 throws IndexOutOfRangeException.
    /// </summary>
    public static int[] recompensaObjetoPerdido=new int[MAXIMOOBJETOSPERDIDOS];

    /// <summary>
    /// Like ZONASDESCUBIERTAS, an immutable digit string. This one and the next start with every
    /// character '0', so any change has to build a new string and reassign it.
    /// </summary>
    public static string OBJETOSPERDIDOSDESCUBIERTOS="00000000000000000000000000000000000000000000000000";

    public static string OBJETOSDESTRUIBLESDETUGRANJA="00000000000000000000000000000000000000000000000000";

    public static bool PAUSAACTIVADA=false;

    public static string NOMBREMASCOTA="";

    public static int DIASCRECIDOSCONACELERADORDECRECIMIENTO=0;

    /// <summary>
    /// These daily bools start false. Nothing in this class resets them, so any per-day meaning
    /// depends on code clearing them.
    /// </summary>
    public static bool MOSTRADOSLATIDOSHOY=false;

    public static bool REGADOSCAMPOSHOY=false;

    public static bool bailando=false;

    public static bool Aceleratiempo=false;
    public static bool Aceleratiempo2=false;

    public static string MANDODESCONECTADO="";
    public static int numerodecontroladoresconectados=0;
    /// <summary>
    /// These money fields are floats, while DINEROINICIAL is a uint, so moving amounts between them
    /// needs casts. A float keeps about seven significant digits: 16777217 cannot be stored exactly
    /// and becomes 16777216.
    /// </summary>
    public static float DINEROACUMULADO=0;
    public static float DINERODIARIO=0;
    public static int HABITANTES=10;
    /// <summary>
    /// DIAGAME, DIASEMANAGAME and DIAMESGAME start at 0, while YEARGAME and ESTACIONGAME start at
    /// 1. As initialized, the day values count from zero and the year and season values from one.
    /// </summary>
    public static int DIAGAME=0;
    public static int YEARGAME=1;
    public static int DIASEMANAGAME=0;
    public static int DIAMESGAME=0;
    public static int ESTACIONGAME=1;
    //                                 SK                            SW                            FW
    public static bool SUBESDENIVELSKILL01=false; // pico            axe                           farm
    public static bool SUBESDENIVELSKILL02=false; // hacha           pico                          fight
    public static bool SUBESDENIVELSKILL03=false; // hazada          rastrillo                     fish
    public static bool SUBESDENIVELSKILL04=false; // rastrillo       hoe                           survival
    public static bool SUBESDENIVELSKILL05=false; // regadera        scythe                        building
    /// <summary>
    /// Flags 06 to 09 have no entry in the column comments above. All nine flags start false.
    /// </summary>
    public static bool SUBESDENIVELSKILL06=false;
    public static bool SUBESDENIVELSKILL07=false;
    public static bool SUBESDENIVELSKILL08=false;
    public static bool SUBESDENIVELSKILL09=false;
    /// <summary>
    /// A plain field, not a property computed from the nine flags above. It changes only when code
    /// assigns it.
    /// </summary>
    public static bool SUBESALGUNSKILL=false;


    /// <summary>
    /// No initializers, so every level starts at 0 until loaded or assigned.
    /// </summary>
    public static int NIVELpico;
    public static int NIVELhacha;
    public static int NIVELhazada;
    public static int NIVELrastrillo;
    public static  int NIVELregadera;

    /// <summary>
    /// Window references used across scripts. Each is null until a script stores the object.
    /// </summary>
    public static GameObject VENTANASKILLBAR;
    public static GameObject VENTANABANK;
    public static GameObject VENTANAICONOS;
    public static GameObject VENTANARELOJ;
    public static GameObject VENTANAALFA;
    public static GameObject VENTANARELOJSCRIPT;
    public static GameObject VENTANAINFOHORSE;
    public static GameObject VENTANACEBODEPESCAR;
    public static GameObject VENTANAPESCA;
    public static GameObject VENTANAHASPESCADO;
    public static GameObject VENTANAFADE;
    public static GameObject VENTANASEMILLAS;
    public static GameObject VENTANAFERTILIZANTE;

    public static AudioSource audiosourceFXrebobinarsedal;
    public static int IDTIPOCANADEPESCAR;

    public static bool MOSTRADAINFO3=false;
    public static bool MOSTRADAINFO7=false;
    public static bool MOSTRADAINFO9=false;

    public static bool DIADELRECICLADO=false;

    public static int idCARTA=0;
    public static int DIACARTAACTUALIZADA=0;
    public static int DIACARTAABIERTA=0;
    public static float INGRESOSBAULDEENVIOS=0;

    /// <summary>
    /// Starts at 1. As a plain float it can be set to any value, including 0.
    /// </summary>
    public static float FactorEscalaCanvas=1;

    public static int longitudtextocartel=10;

    public static AudioMixer audioMixerMain;

    /// <summary>
    /// Starts true, while the three state flags after it start false.
    /// </summary>
    public static  bool FINALIZANDODIA=true;
    public static  bool DESPIERTAALPERSONAJEDURMIENDO=false;
    public static  bool PERSONAJEDESMAYADO=false;
    public static  bool PERSONAJECONMANGUERA=false;

    /// <summary>
    /// Declares two GameObject fields in one statement. Both start null.
    /// </summary>
    public static  GameObject ButtonInventory, ButtonJournal;

    public static CraftingBlueprint bpnpc;
    public static CraftingBlueprint bpnpc2;

    public static Slider SLIDERcanvas;

    /// <summary>
    /// Both ids start at -1, which lies outside every valid array index. Indexing with them before
    /// assignment throws, while the price fields below start at 0.
    /// </summary>
    public static int VEHICULOMODELOID=-1;
    public static int AMPLIACIONMODELOID=-1;
    public static int VEHICULOPRECIO;
    public static int AMPLIACIONPRECIO;

    public static float INCREMENTADORGLOBALDEVOLUMEN=5f;

    /// <summary>
    /// Starts at 1, so a price multiplied by it is unchanged until another value is assigned.
    /// </summary>
    public static float porcentajeDeCompraNPC=1;

    /// <summary>
    /// One is an int counter starting at 0 and the other a bool starting false, so the two are read
    /// differently even though they sit together.
    /// </summary>
    public static int GENERACARTAPORDESMAYO=0;
    public static bool GENERACARTAPORSCOOTER=false;


    public static GameObject TIENDAABIERTA;

    /// <summary>
    /// Declared without an initializer, so the array itself is null, not empty. Reading Length
    /// before assignment throws NullReferenceException.
    /// </summary>
    public static Icono[] IconoONGUI;

    public static GameObject canvas3d;

    public static int slotpartidaseleccionado;
    public static GameObject botonseleccionado;

    public static string NOMBREnuevamision;
    /// <summary>
    /// Quest and Task resolve through the Devdog using directives. System.Threading.Tasks is not
    /// imported, so Task here is not the .NET task type.
    /// </summary>
    public static Quest QuestActiva;
    public static Task TaskActiva;
    public static string RecompensaQuest;

    /// <summary>
    /// Each count field is read once, when its array is created on the next line. The counts are
    /// mutable statics rather than const, so assigning a new value later leaves the array at its
    /// original length (200 here).
    /// </summary>
    public static int TOTALASPERSORES=200;
    public static GameObject[] ASPERSORES=new GameObject[TOTALASPERSORES];

    public static int TOTALOBJETOSMOVIBLES=50;
    public static GameObject[] OBJETOSMOVIBLES=new GameObject[TOTALOBJETOSMOVIBLES];


    public static int TOTALLUCES=200;
    public static GameObject[] LUCES=new GameObject[TOTALLUCES];

    public static int TOTALMISIONESTABLON=50;
    /// <summary>
    /// A rectangular int array of 50 rows by 2 columns, 100 values in all. GetLength(0) returns 50,
    /// GetLength(1) returns 2, and every cell starts at 0.
    /// </summary>
    public static int[,] MISIONES=new int[TOTALMISIONESTABLON,2];
    public static int NUMEROMISIONACTIVA=0;

    public static int TOTALGENERADORESDERECURSOS=300;
    public static GameObject[] GENERADORESDERECURSOS=new GameObject[TOTALGENERADORESDERECURSOS];
    // 0 SIN RECURSOS
    // 1 MADERA
    // 2 ROCA
    // 3 PLANTA

    public static int PLAYERBAJOTECHO=0;

    public static bool DIADEEVENTO=false;
    /// <summary>
    /// An int set to 20, the same type as HORAGAME, so the two compare without conversion.
    /// </summary>
    public static int DIADEEVENTOHORAFIN=20;

    /// <summary>
    /// Unlike the other digit strings, this one starts with every character '1'.
    /// </summary>
    public static string OBJETOSCONSTRUIDOS="1111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111";

    /// <summary>
    /// The maximum is a float (10), while the minimums are ints (10 and 50). Comparing an int with
    /// a float promotes the int to float.
    /// </summary>
    public static float afinidadMAXIMA=10;
    public static int AFINIDADMINIMAcartasinregalo=10;
    public static int AFINIDADMINIMAcartaconregalo=50;
    public static int AFINIDADMINIMAcartaconmisionvoluntaria=50;
    public static int AFINIDADMINIMAcartaconmisionobligatoria=50;

    /// <summary>
    /// The three y values start at 1000 and riverobject starts null. posywaterriverREAL is a
    /// separate field, so it is not updated when the other two change.
    /// </summary>
    public static float posywaterriver=1000;
    public static float posywaterriversuperficie=1000;
    public static GameObject riverobject=null;
    public static float posywaterriverREAL=1000;


    public static float contadorbloqueoejecucionskillbar=0;

    public static bool ERESHOMBRE=true;

    public static bool PERSONAJEDESCANSANDO=false;

    public static GameObject VENTANACANCELEDQUEST;

    /// <summary>
    /// The explicit null is the same as the default that a reference field gets without an
    /// initializer.
    /// </summary>
    public static GameObject DragItemWindowOpen=null;

    public static  bool CRECENFRUTOSRAPIDO=false;

    /// <summary>
    /// Both arrays below are sized from this count, so they have equal lengths (500) and share the
    /// index range 0 to 499.
    /// </summary>
    public static int objetosmetiposibles=500;
    public static InventoryItemBase[] objetosMETI=new InventoryItemBase[objetosmetiposibles];
    public static GameObject[] objetosMETIobjetos=new GameObject[objetosmetiposibles];

    /// <summary>
    /// Sized with the literal 50 rather than a count field, as scooters (20) is further down. Their
    /// lengths have to be read from the arrays themselves.
    /// </summary>
    public static GameObject[] animalescomprados=new GameObject[50];

    public static int maximasestructurasposibles=100;

    /// <summary>
    /// estructuras and estructurastipo are both created from maximasestructurasposibles, so both
    /// have 100 slots. The first starts with null objects and the second with null strings.
    /// </summary>
    public static GameObject[] estructuras=new GameObject[maximasestructurasposibles];
    public static string[] estructurastipo=new string[maximasestructurasposibles];

    public static GameObject estructuraconsitiolibre=null;

    public static GameObject[] scooters=new GameObject[20];

    public static int objetosocultosposibles=1000;

    /// <summary>
    /// Both arrays have 1000 slots from the same count. The object slots start null and the int
    /// slots start at 0.
    /// </summary>
    public static GameObject[] objetosocultos=new GameObject[objetosocultosposibles];
    public static int[] objetosocultosdia=new int[objetosocultosposibles];

    public static int DIASDEREGENERACIONRECURSOS=10;

    public static int cuadradosterrenomaximo=2000;
    /// <summary>
    /// The array holds 2000 slots, while cuadradosenescenario starts at 0. The counter is a
    /// separate int, so keeping it within the array length is up to the code that increments it.
    /// </summary>
    public static GameObject[] cuadradosterreno=new GameObject[cuadradosterrenomaximo];
    public static  int cuadradosenescenario=0;

    public static int animalesmaximos=200;
    /// <summary>
    /// Same arrangement as above: 200 slots and a separate counter starting at 0.
    /// </summary>
    public static GameObject[] animales=new GameObject[animalesmaximos];
    public static int animalesenescenario=0;

    /// <summary>
    /// A string set to "None". Comparisons with == are ordinal and case-sensitive, so "none" would
    /// not match.
    /// </summary>
    public static string modoconstruccion="None";
    public static float retrasoentreconstruccion=0;

    public static int tiendasconhorariomaximo=200;
    public static GameObject[] tiendasconhorario=new GameObject[tiendasconhorariomaximo];

    public static GameObject GestordeEstaciones;

    public static GameObject OBJETOSEVENTOS;

    public static GameObject menuprincipal;
    public static GameObject canvasmenuprincipal;
    public static GameObject menuescogerpersonaje;
    public static GameObject canvasmenuescogerpersonaje;

    /// <summary>
    /// Devdog UIWindow reference. It is null until a script assigns it.
    /// </summary>
    public static UIWindow currentPage;

    public static GameObject OBJETOTOOLTIP;

    /// <summary>
    /// Unsigned day counts with no initializer, so both start at 0 and cannot go negative.
    /// </summary>
    public static uint DIASNECESARIOSPARAMADURARSEMILLA;
    public static uint DIASNECESARIOSPARAMADURARFRUTO;

    public static GameObject TABLONDEMISIONES;

    public static GameObject EMISORdelluvia;
    public static GameObject EMISORdenieve;

    public static bool PROTAGONISTACERCADECABALLO=false;
    public static bool PROTAGONISTADESMONTANDODECABALLO=false;
    public static bool PROTAGONISTADESMONTADO=false;

    public static GameObject protagonista;
    public static GameObject protagonistamontadoacaballo;
    public static GameObject protagonistaacaballoHOMBREMUJER;
    /// <summary>
    /// Vector3 and Quaternion are value types. The position starts at (0, 0, 0) and the rotation at
    /// (0, 0, 0, 0), which is not Quaternion.identity (0, 0, 0, 1).
    /// </summary>
    public static Vector3 protagonistamontadoacaballoposicion;
    public static Quaternion protagonistamontadoacaballorotacion;
    public static GameObject CABALLO;

    public static int TIPODEAGUA=0;
    public static bool LLOVIENDO=false;
    public static bool NEVANDO=false;
    public static bool SOLOBASURA=false;

    public static float DISTANCIALANZAMIENTOBOYA=0;

    public static int ventanasmaximas=50;
    /// <summary>
    /// 50 slots from ventanasmaximas. The list below names entries 1 to 11.
    /// </summary>
    public static GameObject[] VENTANASINFO=new GameObject[ventanasmaximas];
    // 1: (io) ventanatrigger
    // 2: (io) ventanatriggerinvisible
    // 3: (io) ventanatriggerinvisiblePressAction2
    // 4: materia casa sur
    // 5: normal
    // 6: TENGO 10000 MONEDAS
    // 7: COMIENZO JUEGO
    // 8: FINAL DIA
    // 9: PRIMER VENDEDOR
    // 10: TELEGRAMA
    // 11: FIN PROTOTIPO

    public static bool ANOCHECE=false;
    public static bool AMANECE=false;
    public static bool SALEOTRAVEZELSOL=false;

    public static int PUNTOSPORCORAZON=250;
    public static int NUMERODECORAZONES=10;

    public static bool CONVERSANDO=false;

    public static string NPCsCONOCIDOS="Peter";

    public static int MAXIMOMISIONESSECUNDARIAS=50;
    public static GameObject[] MISIONESSEC=new GameObject[MAXIMOMISIONESSECUNDARIAS];

    public static int MAXIMONPCS=40;

    /// <summary>
    /// NPCs and NPCiddialogos are both sized from MAXIMONPCS, giving 40 slots and 40 rows of 2
    /// strings. Their lengths match only because they read the same count at initialization.
    /// </summary>
    public static GameObject[] NPCs=new GameObject[MAXIMONPCS];

    public static string[,] NPCiddialogos=new string[MAXIMONPCS,2];

    public static int MAXIMOPARCELAS=50;

    public static GameObject[] PARCELAS=new GameObject[MAXIMOPARCELAS];

    public static int MAXIMOCARTAS=50;

    public static GameObject[] CARTAS=new GameObject[MAXIMOCARTAS];

    public static int MAXIMOCARTASGUARDADAS=100;

    /// <summary>
    /// 100 rows of 2 strings. Every entry starts null, so a row that was never filled gives null
    /// for both the name and the text.
    /// </summary>
    public static string[,] CARTASGUARDADAS=new string[MAXIMOCARTASGUARDADAS,2];
    // [,0] -> NOMBRE DEL NPC
    // [,1] -> TEXTO DE LA CARTA

    public static int MAXIMOARBOLESESTACIONES=5000;

    /// <summary>
    /// At 5000 slots this is the largest array here. All slots start null until filled.
    /// </summary>
    public static GameObject[] ARBOLESESTACIONES=new GameObject[MAXIMOARBOLESESTACIONES];

    public static int MAXIMOEMISORESESTACIONES=100;
    public static GameObject[] EMISORESESTACIONES=new GameObject[MAXIMOEMISORESESTACIONES];

    public static int MAXIMOTEJADOSESTACIONES=300;

    public static GameObject[] TEJADOSESTACIONES=new GameObject[MAXIMOTEJADOSESTACIONES];

    public static float CLIMA=0;// 0 es MIN ; 1 es MAX

    public static int MAXIMONUBES=100;
    public static GameObject[] NUBES=new GameObject[MAXIMONUBES];

    public static GameObject COLMENAmovida;

    public static bool cierramenuspormovimiento=false;
    public static float contadormovimiento=0;

    public static GameObject CERCADEUNARBOL;
    public static GameObject CERCADEUNAROCA;
    public static GameObject CERCADEUNARBUSTO;

    public static GameObject VENTANAAceptaItemsMisionesWindow;

    /// <summary>
    /// Inventory Pro collections and player reference. They are null until assigned.
    /// </summary>
    public static ItemCollectionBase COLECCIONSKILLBAR;
    public static ItemCollectionBase COLECCIONINVENTARIO;
    public static InventoryPlayer InventorioPlayer;

    public static string selectedElementAffinity;

    /// <summary>
    /// No initializer, so this starts false like the flags declared with an explicit false.
    /// </summary>
    public static bool NOCHE;

    public static GameObject DIAtext;
    public static GameObject YEARtext;

    public static int LONGITUDTEXTODIALOGO;

    public static GameObject cursorpau;

    public static string NPCTEXTODIALOGO;
    public static string NPCNOMBRE;
    public static GameObject NPCOBJETO;
    /// <summary>
    /// These NPC numbers have no initializers and start at 0. They are overwritten by whichever
    /// script assigns them last.
    /// </summary>
    public static int NPCTEXTOMISION;
    public static int NPCRECOMPENSA;
    public static int NPCNUMERODEITEMS;
    public static int NPCDIALIMITE;
    public static int NPCNUMERODEITEMSENTREGADOS;
    public static bool NPCCREAAFINIDAD;
    public static string TEXTOMISIONTABLON;
    public static string TEXTOMISIONTABLON1linea;
    public static InventoryItemBase NPCitemaentregar;

    /// <summary>
    /// Neither array is created here, so both are null. Indexing either one before assignment
    /// throws NullReferenceException.
    /// </summary>
    public static int[] NPCDIALOGOS;
    public static bool[] NPCDIALOGOSutilizados;

    public static GameObject boya;
    public static GameObject cursorpauobjetoseleccionado;

    public static Sprite ICONOTRANSPARENTE;
    public static Sprite iconoitemrecogido;
    public static InventoryItemBase itemrecogido;
    public static InventoryItemBase itempescado;
    public static GameObject itemrecogidoold;

    public static string coleccionabierta;

    public static GameObject SUELOPISADO;

    /// <summary>
    /// Inventory Pro item references. Each is null until assigned.
    /// </summary>
    public static InventoryItemBase sandia;
    public static InventoryItemBase zanahoria;
    public static InventoryItemBase tomate;
    public static InventoryItemBase calabaza;
    public static InventoryItemBase patata;
    public static InventoryItemBase rabano;
    public static InventoryItemBase brocoli;
    public static InventoryItemBase pepino;
    public static InventoryItemBase lechuga;
    public static InventoryItemBase calabazarallada;
    public static InventoryItemBase esparrago;
    public static InventoryItemBase manzana;
    public static InventoryItemBase albaricoque;
    public static InventoryItemBase naranja;
    public static InventoryItemBase ciruela;
    public static InventoryItemBase dollar;
    public static InventoryItemBase penny;
    public static InventoryItemBase guano;
    public static InventoryItemBase huevopajaro;

    public static ItemCollectionBase COLECCIONCONTAINER;
    public static string COLECCIONCONTAINERNAME;
    /// <summary>
    /// Unsigned, so the stored size cannot be negative.
    /// </summary>
    public static uint COLECCIONCONTAINERSIZE;

    public static bool MENUPIUABIERTO=false;
    public static string MENUPIUABIERTONOMBRE="";

    public static bool MENUPIUSEDEBECERRAR=false;

    public static bool PLAYERDEBEBAJARDELCABALLO=false;
    public static bool PLAYERPESCANDO=false;

    public static bool unstack=false;

    public static bool SEMILLAMISTERIOSASELECCIONADA=false;

    /// <summary>
    /// MODOEPILECTICOS starts true, while MODOCAMARAFIJA and MODOFOTO start false.
    /// </summary>
    public static bool MODOCAMARAFIJA=false;
    public static bool MODOEPILECTICOS=true;
    public static bool MODOFOTO=false;

    public static bool REPRODUCIENDOVIDEO=false;

    public static int idobjeto=0;

    /// <summary>
    /// Both flags start true.
    /// </summary>
    public static bool NUEVAPARTIDA=true;

    public static bool PRIMERDIADESDEELMENU=true;

    /// <summary>
    /// Starts at 1 rather than 0.
    /// </summary>
    public static int IDPARTIDA=1;
    public static int camposmaximosficherosavetodaslaspartidas=200;

    /// <summary>
    /// An array of 200 strings, all null at first.
    /// </summary>
    public static string[] datosficherosavetodaslaspartidas=new string[camposmaximosficherosavetodaslaspartidas];

    public static int camposmaximosficherosave=200;
    /// <summary>
    /// datosficherosave and linesFromfile are both sized from camposmaximosficherosave, so each
    /// holds 200 strings that start null.
    /// </summary>
    public static string[] datosficherosave=new string[camposmaximosficherosave];
    public static string[] linesFromfile=new string[camposmaximosficherosave];

    public static string PATHMASTER;
    public static string linesFromfileUNALINEA;
    public static string stringFromfile;

    public static GameObject ALIMENTADORACTUAL;

    public static float vehiculoacelerar;
    public static float vehiculofrenar;

    public static GameObject ActivaTriggerGameObject;

    public static InventoryItemBase itemdragging;
    public static uint itemamountdragging;
    public static ItemCollectionBase itemdraggingcollection;

    public static int IDIOMA=0;
    public static bool IDIOMACAMBIADO=false;

    public static  bool CURSOROCULTO=false;

    /// <summary>
    /// Input System PlayerInput reference. It is null until assigned.
    /// </summary>
    public static PlayerInput playerInput;

    public static bool m_Fire1=false;
    public static bool m_Fire1Terreno=false;
    public static bool m_Action1=false;
    public static bool m_MangueraPulsada=false;
    public static bool PescandoPulsada=false;

    /// <summary>
    /// The axis values start at 0 and hold whatever was last written, since nothing here resets
    /// them.
    /// </summary>
    public static float m_ScrollWheel;
    public static float Lx;
    public static float Ly;
    public static float horizontal;
    public static float vertical;

    /// <summary>
    /// Has no initializer, so it starts at 0. The mouse and controller values below start at 2 and
    /// 60, and the limit at 30.
    /// </summary>
    public static float SENSIBILIDADROTACIONCAMARA;
    public static float SENSIBILIDADMOUSEROTACIONCAMARA=2;
    public static float SENSIBILIDADCONTROLLERROTACIONCAMARA=60;
    public static float TOPEROTACIONCAMARA=30;
    public static bool EJEYINVERTIDO=false;
    public static bool EJEXINVERTIDO=false;

    public static GameObject ANIMALTRIGGER;
    public static GameObject PARCELAactiva;

    public static string INFOgamepad;

    /// <summary>
    /// Devdog TriggerBase reference. It is null until set.
    /// </summary>
    public static TriggerBase SELECTEDTRIGGER;
    public static GameObject SELECTEDTRIGGERRANGERHANDLER;

    // 16 EVENTOS

    public static string[] eventocalendario = new string[28]; //minimoincremento,maximoincremento, UMBRAL

    public static Sprite iconoexclamacion;
    public static Sprite iconoinfo;

    public static Sprite iconoPCdance;
    public static Sprite iconoCONTROLLERdance;

    public static Sprite iconocorazon;

    /// <summary>
    /// The identifier iconoguadaña contains a non-ASCII letter, which C# allows. The source file
    /// has to stay in an encoding such as UTF-8 for it to compile unchanged.
    /// </summary>
    public static Texture2D iconorastrillo;
    public static Texture2D iconohazada;
    public static Texture2D iconoregadera;
    public static Texture2D iconoguadaña;
    public static Texture2D iconohacha;
    public static Texture2D iconopico;
    public static Texture2D iconocubodeagua;

    public static Texture2D iconosemillaSPRING;
    public static Texture2D iconosemillaSUMMER;
    public static Texture2D iconosemillaFALL;
    public static Texture2D iconosemillaWINTER;
    public static Texture2D iconosemillaHIBERNADERO;

    /// <summary>
    /// These strings have no initializer and start null.
    /// </summary>
    public static string horaapertura;
    public static string horacierre;
    public static string dialibre1;
    public static string dialibre2;

    public static GameObject VENTANARESUMENDIA;
    public static GameObject VENTANASKILLSDIA;
    public static GameObject VENTANACLOSED;
    public static GameObject VENTANACOMPRARPARCELA;

    public static GameObject VENTANANombreCartelWindow;
    public static GameObject VENTANAcomprarGallinaWindow;
    public static GameObject VENTANAcomprarGallinaWindowNODINERO;
    public static GameObject VENTANAcomprarGallinaWindowNOESTRUCTURA;
    public static GameObject VENTANAcomprarGallinaWindowCOMPRA;

    public static GameObject VENTANAadoptarMascotaWindow;
    public static GameObject VENTANAadoptarMascotaWindowNODINERO;
    public static GameObject VENTANAadoptarMascotaWindowNOESTRUCTURA;
    public static GameObject VENTANAadoptarMascotaWindowCOMPRA;

    public static GameObject VENTANAcarta;

    public static GameObject VENTANAsellitems;

    public static GameObject VENTANAAFFINITY;

    public static GameObject VENTANAinfoNPC;
    public static GameObject VENTANAinfoCARTAGUARDADA;

    public static GameObject VENTANAADDEDTASK;
    public static GameObject VENTANACOMPLETEDTASK;

    public static GameObject VENTANANEWQUEST;

    public static GameObject VENTANACOMPLETEDQUEST;

    public static GameObject VENTANABOOK;

    public static GameObject VENTANABacker;
    public static GameObject VENTANABackerNOMBRE;
    public static GameObject VENTANABackerLEMA;

    public static GameObject VENTANAaceleradortiempo;


    public static GameObject VENTANAINVENTARIO;

    public static GameObject VENTANABUG;

    public static GameObject VENTANAQUEST;

    public static GameObject VENTANAPAUSA;

    public static GameObject VENTANAMODOFOTO;

    public static GameObject VENTANACOMPRARVEHICULO;

    public static GameObject VENTANAESTRUCTURAEBS;

    public static GameObject VENTANAMAPA;

    public static GameObject VENTANAINFOgamepad;

    public static GameObject VENTANACRAFTINGMACHINE;
    public static GameObject VENTANAZONADESCUBIERTA;
    public static GameObject ZonaDescubiertaText;
    public static GameObject ZonaDescubiertaTextTitle;
    public static GameObject VENTANAdesbloqueorecetaNPC;

    // 9 AGUA

    public static GameObject VENTANAcanvas;
    public static GameObject VENTANAselectControlMode;
    public static GameObject VENTANAaffinityContainer;
    public static GameObject BotonCLOSE;

    public static GameObject VENTANACRAFTING;

    public static GameObject VENTANACALENDARIO;

    public static GameObject VENTANASKILLS;

    public static GameObject VENTANAINVENTARIOPLAYER;

    public static GameObject VENTANAINFOBOX;

    public static GameObject VENTANASOS;

    public static GameObject VENTANAINFOVEHICLE;

    public static GameObject VENTANAVENDERVEHICULO;

    public static GameObject VENTANAVENDOR;

    public static GameObject VENTANAcomprarmejoraestructura;

    public static GameObject VENTANAdialogoNPC;

    public static GameObject VENTANARanchigVenderWindow;

    public static GameObject VENTANAESCAPE;

    public static GameObject VENTANAachievements;

    public static GameObject VENTANAunstack;

    public static GameObject VENTANAbuy;

    public static GameObject INFOWindow01;
    public static GameObject INFOWindow01b;
    public static GameObject INFOWindow02;
    public static GameObject INFOWindow03;
    public static GameObject INFOWindow04;
    public static GameObject INFOWindow05;
    public static GameObject INFOWindow06;
    public static GameObject INFOWindow07;
    public static GameObject INFOWindow08;
    public static GameObject INFOWindow09;
    public static GameObject INFOsaving;
    public static GameObject INFOWindow;
    public static GameObject INFOWindowENDdemo;
    public static GameObject INFOWindowBABY;

    /// <summary>
    /// itemname and itemdesc are both sized from itemsmaximos, so each holds 2000 null strings at
    /// indexes 0 to 1999.
    /// </summary>
    public static int itemsmaximos=2000;

    public static string[] itemname=new string[itemsmaximos];

    public static string[] itemdesc=new string[itemsmaximos];


    public static string PAPA;
    public static string MAMA;
    public static int BabyEspecie=0; // 0 gallinas; 1 ovejas; 2 vacas; 3 cerdos

    public static string BabyEspecieTexto;
    public static string PapaEspecie;
    public static int PrecioVentaAnimal=0;

    public static GameObject BEBE;
    public static GameObject MAMAobjeto;
        

    /// <summary>
    /// INFOtitulo and INFOtexto are ints starting at 0. TEXT below is sized from textosmaximos and
    /// has indexes 0 to 3999.
    /// </summary>
    public static int textosmaximos=4000;
    public static int INFOtitulo=0;
    public static int INFOtexto=0;
    public static string INFOimagen;
    public static string INFOsexo; //NIÑO-NIÑA

    /// <summary>
    /// 4000 strings, all null until filled.
    /// </summary>
    public static string[] TEXT=new string[textosmaximos];


    public static Sprite NPCIMAGEN;

    public static string colorito;

    // variables compartidas para la creacion de terrenos
    public static GameObject TERRAIN;

    public static GameObject TERRENOactivado;

    public static int idquestcarta=0;

    public static int NumSkillqueSube=0;

    public static GameObject BUZON;

    public static GameObject BUZONOBJETO;
    public static GameObject BUZONNUEVACARTA;

    /// <summary>
    /// STAT01 to STAT14 are floats and STAT15 to STAT24 are ints. None has an initializer, so all
    /// start at 0.
    /// </summary>
    public static float STAT01;
    public static float STAT02;
    public static float STAT03;
    public static float STAT04;
    public static float STAT05;
    public static float STAT06;
    public static float STAT07;
    public static float STAT08;
    public static float STAT09;
    public static float STAT10;
    public static float STAT11;
    public static float STAT12;
    public static float STAT13;
    public static float STAT14;
    public static int STAT15;
    public static int STAT16;
    public static int STAT17;
    public static int STAT18;
    public static int STAT19;
    public static int STAT20;
    public static int STAT21;
    public static int STAT22;
    public static int STAT23;
    public static int STAT24;

}
