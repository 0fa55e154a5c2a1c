/*
 * Runs a ranch window for buying livestock and selling animals that live in coops, henhouses,
 * barns and stables. A purchase moves through four calls in order. PulsaBotonAnimal stores the
 * chosen id and price. PulsaBotonBUYAnimal checks the money and a suitable structure, then lists
 * structures. PulsaBotonAsignarAnimalaEstructura opens the name screen. PulsaBotonCompraDefinitiva
 * spawns the animal, links it to objetoestructuraseleccionada and charges currency 1. For a sale,
 * RelacionaHabitantesEstructura and AddINFOAnimal list a structure's residents with an age-based
 * price, and PulsaBotonVenderAnimal removes the chosen animal and pays. Every screen change writes
 * all four panels so only one is active, and results end on a message panel that a coroutine may
 * follow with a full menu rebuild through InicializaMenu, with most state shared through static
 * fields of VariablesGlobales.
 */
using Devdog.General.UI;
using DG.Tweening;
using Devdog.InventoryPro;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Devdog.General;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.IO;

public class ActualizaMenuRANCHINGventa : MonoBehaviour
{
    /// <summary>
    /// Prefab cloned once per listed structure; it must carry an ESTRUCTURADatosBoton component,
    /// because AddINFOEstructuras reads that component without checking for null.
    /// </summary>
    public GameObject BotonEstructuraPrefab;
    /// <summary>
    /// Prefab cloned once per resident animal row; AddINFOAnimal expects an ANIMALDatosBotonVender
    /// component on each clone.
    /// </summary>
    public GameObject BotonInfoAnimal;
    /// <summary>
    /// Parent of the structure rows; CleanINFO destroys all its children before every rebuild of
    /// the list.
    /// </summary>
    public RectTransform container;
    /// <summary>
    /// Parent of the animal rows, emptied by CleanINFOANIMAL both when the structure list is
    /// rebuilt and when a structure's residents are listed.
    /// </summary>
    public RectTransform containerAnimal;
    /// <summary>
    /// Optional; when it or its vertical scrollbar is missing, AddINFOEstructuras never moves the
    /// scroll position.
    /// </summary>
    public ScrollRect scrollRect;
    public Text title;
    /// <summary>
    /// Hidden at every structure list rebuild; SeleccionBotonBUY gives it focus.
    /// </summary>
    public GameObject BotonBUY;
    public Text botontextBUY;
    public Text BotontextFINALBUY;
    /// <summary>
    /// Only checked for emptiness and cleared in PulsaBotonCompraDefinitiva; the name actually
    /// given to the new animal is read from VariablesGlobales.NOMBREMASCOTA.
    /// </summary>
    public InputField InputFieldtextANIMALname;
    public GameObject BotonPulsado;
    public GameObject imagenOK; 
    public GameObject imagenFailed;
    /// <summary>
    /// Counts structure rows created since the last ActualizaListadoEstructuras call, which resets
    /// it to zero.
    /// </summary>
    private int indicelistado; 
    public string nombreestructuraparabusquedas;
    /// <summary>
    /// The four panels below are toggled as a set; each screen change in this class writes all four
    /// so that exactly one ends up active.
    /// </summary>
    public GameObject PantallaBotonesAnimales;
    public GameObject PantallaEstructuras;
    public GameObject PantallaNombre;
    public GameObject PantallaError;
    public Text Tnombreanimal;
    public Text Tprecioanimal;
    public Text Tinfoanimal;
    /// <summary>
    /// Shared label for both failure and success texts on PantallaError; whether imagenOK or
    /// imagenFailed is active tells which kind is on screen.
    /// </summary>
    public Text mensajeERROR;
    /// <summary>
    /// Set by PulsaBotonAnimal and read by the later purchase steps; the value 4 makes
    /// PulsaBotonCompraDefinitiva take the stable sign path instead of the Mascota naming path.
    /// </summary>
    private int idAnimalSeleccionado;
    /// <summary>
    /// Price of the selected animal, set by PulsaBotonAnimal; PulsaBotonBUYAnimal checks it against
    /// currency 1 and PulsaBotonCompraDefinitiva removes it.
    /// </summary>
    private int precioanimal;
    public Text nombreestructurapersonalizado; 
    public Text habitantes;
    public Text habitantesFULL;
    public Text encabezadolistado;
    /// <summary>
    /// Structure the new animal goes into; it must be set before PulsaBotonCompraDefinitiva runs,
    /// and it needs a Gallinero component there.
    /// </summary>
    public GameObject objetoestructuraseleccionada; 
    public Image imagenestructura; 
    public Image ImagenAnimal;
    public Image SexoAnimal;
    /// <summary>
    /// Receives focus when the menu opens while a controller is active.
    /// </summary>
    public GameObject botonseleccionadopordefecto;
    /// <summary>
    /// Receives focus when the name screen opens while a controller is active.
    /// </summary>
    public GameObject teclaseleccionadopordefecto;
    public Text tooltip;

    // Start is called before the first frame update
    public void Start()
    {

    }

    /// <summary>
    /// Resets the window to its start state. It writes the fixed labels, shows only
    /// PantallaEstructuras and rebuilds the structure list. When the sell window is open and no
    /// structure of the four listed types exists, it switches to the failure message. OcultaMensaje
    /// calls it again after a successful purchase or sale, so the window always returns to this
    /// state.
    /// </summary>
    public void InicializaMenu()
    {
        // Every visible string is looked up by index in VariablesGlobales.TEXT, so the labels
        // follow whichever text table is loaded.
        tooltip.text = VariablesGlobales.TEXT[3017];

        title.text = VariablesGlobales.TEXT[525];
        botontextBUY.text = VariablesGlobales.TEXT[253];
        BotontextFINALBUY.text = VariablesGlobales.TEXT[253];

        // Opening state: only the structure list is shown.
        PantallaBotonesAnimales.SetActive(false);
        PantallaEstructuras.SetActive(true);
        PantallaNombre.SetActive(false);
        PantallaError.SetActive(false);

        //seleccionamos siempre botón de seleccion estructura para picar rápido
        if (EventSystem.current != null && VariablesGlobales.CONTROLLERACTIVADO == true)
        {
            // Focus goes here first, but AddINFOEstructuras selects each row as it creates it when
            // a controller is active, so with at least one structure the last row created ends up
            // with focus.
            EventSystem.current.SetSelectedGameObject(botonseleccionadopordefecto);
            Debug.Log("Selecciona boton por defecto: " + botonseleccionadopordefecto);

        }

        PantallaBotonesAnimales.SetActive(false);
        PantallaEstructuras.SetActive(true);
        PantallaNombre.SetActive(false);
        PantallaError.SetActive(false);

        // ActualizaListadoEstructuras sets the title again right after this, so the label left on
        // screen is the one it writes.
        title.text = VariablesGlobales.TEXT[3015];
        //actualiza listado estructuras
        int NUMEROESTRUCTURAS = ActualizaListadoEstructuras();

        //comprobamos que realmente tienes estructuras
        if ((VariablesGlobales.VENTANARanchigVenderWindow.GetComponent<Devdog.General.UI.UIWindow>().isVisible == true) && (NUMEROESTRUCTURAS == 0))
        {
            Debug.Log("no tienes estructuras");
            moduloscomunes.PlaySoundFailed();
            MuestraMensajeNoTienesEstructuras();
        }

    }

    /// <summary>
    /// Moves from the structure list to the name screen and clears the title. No data changes here,
    /// so objetoestructuraseleccionada, idAnimalSeleccionado and precioanimal carry over unchanged
    /// to PulsaBotonCompraDefinitiva.
    /// </summary>
    public void PulsaBotonAsignarAnimalaEstructura()
    {
        PantallaBotonesAnimales.SetActive(false);
        PantallaEstructuras.SetActive(false);
        PantallaNombre.SetActive(true);
        PantallaError.SetActive(false);
        title.text = "";

        if (EventSystem.current != null && VariablesGlobales.CONTROLLERACTIVADO == true)
        {
            EventSystem.current.SetSelectedGameObject(teclaseleccionadopordefecto);
            Debug.Log("Selecciona boton por defecto: " + teclaseleccionadopordefecto);

        }
    }

    /// <summary>
    /// Completes a purchase, and the order of steps matters. The global structure is set first
    /// because every later step reads it. The animal is then spawned at the structure's position,
    /// linked and named. The structure's count is raised and the animal stored in it, the animal is
    /// handed to moduloscomunes, and only then is the price removed from currency 1. The money
    /// check is not repeated here; PulsaBotonBUYAnimal already did it.
    /// </summary>
    public void PulsaBotonCompraDefinitiva()
    {
        // An empty name aborts with a shake and a failure sound; nothing is spawned or charged,
        // and the name screen stays open for another try.
        if (InputFieldtextANIMALname.text == "")
        {
            InputFieldtextANIMALname.transform.DOShakeScale(0.5f, 0.5f, 10, 90, true);
            moduloscomunes.PlaySoundFailed(); 
            return;
        }
        else
        {
            // PulsaBotonVenderAnimal also reads this global to know which structure it is dealing
            // with.
            VariablesGlobales.estructuraconsitiolibre = objetoestructuraseleccionada;

            // The object returned for the id is expected to have a Mascota component for every id
            // except 4, because the branch below reads it without checking.
            GameObject miAnimal = moduloscomunes.InstanciaAnimal(idAnimalSeleccionado);

            //calcula posicion que es al lado de la estructura
            Vector3 posicionEstructura = VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().transform.position;
            miAnimal.transform.position = posicionEstructura;

            //la apunta como su gallinero (jeje sigue hablando como gallina)
            if (idAnimalSeleccionado != 4)
            {
                miAnimal.GetComponent<Mascota>().migallinero = VariablesGlobales.estructuraconsitiolibre; //nombre para el rancho y crecimiento
                                                                                                          //asigna nombre a animal!
                miAnimal.GetComponent<Mascota>().NOMBREMASCOTA = VariablesGlobales.NOMBREMASCOTA;
                miAnimal.GetComponent<Mascota>().RenombraAnimalNuevo();
            }
            else //KAAAABAAAALLLLLOOOOO NOOO ERAS TU!!!!
            {
                //nombre para el cartel de estructura
                VariablesGlobales.estructuraconsitiolibre.transform.Find("cartelESTABLO").GetComponent<TMPro.TextMeshPro>().text = VariablesGlobales.NOMBREMASCOTA;
                // MICABALLO is the text AddINFOAnimal later shows as the horse's name in the sale
                // list.
                VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().MICABALLO = VariablesGlobales.NOMBREMASCOTA;
                Debug.Log("pone nombre caballo en establo: " + VariablesGlobales.NOMBREMASCOTA);
            }

            // The count is raised by hand before AsignaAnimalaEstaEstructura runs;
            // RelacionaHabitantesEstructura later recounts the non-null slots and overwrites this
            // value.
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES = VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES + 1;
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().AsignaAnimalaEstaEstructura(miAnimal);
          
            moduloscomunes.CreaAnimalCompradoenMatrizyLoOculta(miAnimal, true);

            //resta dinero
            InventoryManager.RemoveCurrency(1, precioanimal);
            // The success panel starts a 5-second wait that ends by rebuilding the menu through
            // InicializaMenu.
            MuestraMensajeAnimalComprado();
            // Clearing the field leaves the name screen empty for the next purchase.
            InputFieldtextANIMALname.text = "";
        }

    }

    /// <summary>
    /// Sells the animal named nombreanimal from the structure in
    /// VariablesGlobales.estructuraconsitiolibre and pays precio into currency 1. A name containing
    /// "ABALLO" first tries the horse path, which looks the object up by name. If no such object or
    /// no CABALLOscript is found, control falls through to the search of VariablesGlobales.animales
    /// used for every other species. When nothing matches anywhere, no money is paid and no message
    /// appears.
    /// </summary>
    public void PulsaBotonVenderAnimal(int precio, string nombreanimal)
    {
        Debug.Log("intenta vender " + nombreanimal + " por " + precio);

        if (nombreanimal.Contains("ABALLO")) //es el caballo
        {
            Debug.Log("intentas vender un caballo");
            // GameObject.Find only returns active objects with exactly this name, so the horse's
            // object name must equal nombreanimal.
            GameObject establoencoentrado = GameObject.Find(nombreanimal); //en principio se llama igual que la estructura
            if (establoencoentrado != null)
            {
                // Without a CABALLOscript on the found object, the horse path is abandoned and the
                // generic search below runs with the same name.
                if ((establoencoentrado.GetComponent<CABALLOscript>() != null) )
                {
                    establoencoentrado.GetComponent<CABALLOscript>().edad = 1;
                    establoencoentrado.GetComponent<CABALLOscript>().migallinero = VariablesGlobales.estructuraconsitiolibre;
                    establoencoentrado.GetComponent<CABALLOscript>().minombre = establoencoentrado.name;
                    Debug.Log("encontrado " + nombreanimal + " en estructura " + VariablesGlobales.estructuraconsitiolibre);

                    //elimina animal de estructura estableo
                    VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES = 0;
                    VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().mishabitantes[0] = null; //eliminamos el caballo de la matriz

                    // Unity defers the actual destruction to the end of the frame, so the object
                    // still exists for the rest of this method.
                    Destroy(establoencoentrado);
                    Debug.Log("animal eliminado del escenario");

                    //elimina fichero
                    DirectoryInfo di = new DirectoryInfo(moduloscomunes.pathForDocumentsFile(""));
                    // The save prefix is the game id padded to two digits. For example, IDPARTIDA
                    // 3 and name "CABALLO1" give "03-CABALLO1*", while 12 gives "12-CABALLO1*".
                    string numeropartida = "";
                    if (VariablesGlobales.IDPARTIDA < 10)
                    {
                        numeropartida = "0" + VariablesGlobales.IDPARTIDA;
                    }
                    else
                    {
                        numeropartida = "" + VariablesGlobales.IDPARTIDA;
                    }
                    numeropartida = numeropartida + "-" + nombreanimal + "*";

                    Debug.Log("intentará buscar archivos: " + numeropartida + ".*");
                    // The pattern ends in "*", so every file in the documents folder whose name
                    // starts with the prefix is deleted, whatever its extension.
                    foreach (var fileInfo in di.GetFiles(numeropartida))
                    {
                        Debug.Log("fichero borrado de animal guardado " + fileInfo.FullName);
                        fileInfo.Delete();

                    }

                    //damos el dinero, no hacemos falta eliminar porque al eliminar la ventana se borra
                    InventoryManager.AddCurrency(1, precio);
                    MuestraMensajeAnimalComprado(); //actualiza menú
                    Debug.Log(nombreanimal + " vendido!");
                    return;
                }
            }
        }

        //si no buscamos en su matriz para cualquier otro animal
        for (int i = 0; i < VariablesGlobales.animalesmaximos; i++)
        {
            if (VariablesGlobales.animales[i] != null)
            {
                if ((VariablesGlobales.animales[i].GetComponent<Mascota>().NOMBREMASCOTA.Equals(nombreanimal)) && VariablesGlobales.animales[i].GetComponent<Mascota>().migallinero == VariablesGlobales.estructuraconsitiolibre)
                {
                    Debug.Log("encontrado " + nombreanimal + " en estructura " + VariablesGlobales.estructuraconsitiolibre);
                    // VendeAnimal on Mascota handles removing the animal itself; this method only
                    // pays and shows the message.
                    VariablesGlobales.animales[i].GetComponent<Mascota>().VendeAnimal();
                    //damos el dinero, no hacemos falta eliminar porque al eliminar la ventana se borra
                    InventoryManager.AddCurrency(1, precio);
                    MuestraMensajeAnimalComprado(); //actualiza menú
                    Debug.Log(nombreanimal + " vendido!");
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Loads the shop card for animal ids 0 to 14: the name and description from
    /// VariablesGlobales.TEXT, a fixed price, the species icon and a sex icon. For example, id 3
    /// sets precioanimal to 4000 and shows "4000". An id outside 0 to 14 still replaces
    /// idAnimalSeleccionado but leaves the price and card from the previous pick.
    /// </summary>
    public void PulsaBotonAnimal(int idanimal)
    {
        idAnimalSeleccionado = idanimal;
        switch (idanimal)
        {
            //GALLINA
            case 0:
                Tnombreanimal.text = VariablesGlobales.TEXT[3021];
                // Each base price in this switch equals the resale base AddINFOAnimal uses for the
                // same species, so an animal with age 0 sells back for exactly what it cost.
                precioanimal = 600;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3022]; //GALLINA PONEDORA (un R.O.

                ImagenAnimal.sprite = Resources.Load<Sprite>("GallinaICO");
                SexoAnimal.sprite  = Resources.Load<Sprite>("iconofemale");
                break;
            case 1:
                Tnombreanimal.text = VariablesGlobales.TEXT[3023];
                precioanimal = 1500;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3024]; //VACA

                ImagenAnimal.sprite = Resources.Load<Sprite>("VacaICO");
                SexoAnimal.sprite = Resources.Load<Sprite>("iconofemale");
                break;
            case 2:
                Tnombreanimal.text = VariablesGlobales.TEXT[3025];
                precioanimal = 6000;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3026]; //CABRA

                ImagenAnimal.sprite = Resources.Load<Sprite>("CabraICO");
                SexoAnimal.sprite = Resources.Load<Sprite>("iconofemale");
                break;
            case 3:
                Tnombreanimal.text = VariablesGlobales.TEXT[3027];
                precioanimal = 4000;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3028]; //CONEJO

                ImagenAnimal.sprite = Resources.Load<Sprite>("ConejoICO");
                SexoAnimal.sprite = Resources.Load<Sprite>("iconofemale");
                break;
            case 4:
                Tnombreanimal.text = VariablesGlobales.TEXT[3029];
                precioanimal = 5000;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3030]; //CABALLO

                ImagenAnimal.sprite = Resources.Load<Sprite>("CaballoICO");
                // Case 4 and the ids 8 to 14 use iconomale; all the other ids use iconofemale.
                SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");
                break;
            case 5:
                Tnombreanimal.text = VariablesGlobales.TEXT[3031];
                precioanimal = 8000;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3032]; //OVEJA

                ImagenAnimal.sprite = Resources.Load<Sprite>("OvejaICO");
                SexoAnimal.sprite = Resources.Load<Sprite>("iconofemale");
                break;
            case 6:
                Tnombreanimal.text = VariablesGlobales.TEXT[3033];
                precioanimal = 12000;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3034]; //CERDO

                ImagenAnimal.sprite = Resources.Load<Sprite>("CerdoICO");
                SexoAnimal.sprite = Resources.Load<Sprite>("iconofemale");
                break;
            case 7:
                Tnombreanimal.text = VariablesGlobales.TEXT[3035];
                precioanimal = 16000;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3036]; //CIERVO

                ImagenAnimal.sprite = Resources.Load<Sprite>("CiervoICO");
                SexoAnimal.sprite = Resources.Load<Sprite>("iconofemale");

                break;
            case 8:
                Tnombreanimal.text = VariablesGlobales.TEXT[3107]; //TORO
                precioanimal = 3000;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3108]; //Toro

                ImagenAnimal.sprite = Resources.Load<Sprite>("ToroICO");
                SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");

                break;
            case 9:
                Tnombreanimal.text = VariablesGlobales.TEXT[3105]; //GALLO
                precioanimal = 1200;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3106]; //GALLO (UN RATA

                ImagenAnimal.sprite = Resources.Load<Sprite>("GalloICO");
                SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");

                break;
            case 10:
                Tnombreanimal.text = VariablesGlobales.TEXT[3109]; //CABRONCIO
                precioanimal = 12000;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3110]; //CABRON

                ImagenAnimal.sprite = Resources.Load<Sprite>("CabronICO");
                SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");

                break;
            case 11:
                Tnombreanimal.text = VariablesGlobales.TEXT[3111]; //CONEJO MACHO
                precioanimal = 8000;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3112]; //CONEJO MACHO

                ImagenAnimal.sprite = Resources.Load<Sprite>("ConejoMachoICO");
                SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");

                break;
            case 12:
                Tnombreanimal.text = VariablesGlobales.TEXT[3113]; //CARNERO
                precioanimal = 16000;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3114]; //CARNERO

                ImagenAnimal.sprite = Resources.Load<Sprite>("CarneroICO");
                SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");

                break;
            case 13:
                Tnombreanimal.text = VariablesGlobales.TEXT[3410]; //CERDO MACHO
                precioanimal = 24000;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3411]; //CERDO MACHO

                ImagenAnimal.sprite = Resources.Load<Sprite>("CerdoMachoICO");
                SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");

                break;
            case 14:
                Tnombreanimal.text = VariablesGlobales.TEXT[3115]; //CIERVO MACHO
                precioanimal = 32000;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3116]; //CIERVO MACHO

                ImagenAnimal.sprite = Resources.Load<Sprite>("CiervoMachoICO");
                SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");

                break;


        }

    }

    /// <summary>
    /// Second purchase step. It refuses when currency 1 cannot cover precioanimal, or when
    /// moduloscomunes.CompruebaExistenciaEstructuraAnimal returns false for idAnimalSeleccionado.
    /// Otherwise it opens the structure list so the player can choose where the animal goes.
    /// </summary>
    public void PulsaBotonBUYAnimal()
    {
        //comprobamos primero que tiene dinero
        if (!InventoryManager.CanRemoveCurrency(1, precioanimal, true))
        {
            MuestraMensajeDineroInsuficiente();
            return;
        }
        Debug.Log("idAnimalSeleccionado: " + idAnimalSeleccionado);
        //comprueba que existe una estructura con capacidad hecha para ese animal
        if (!moduloscomunes.CompruebaExistenciaEstructuraAnimal(idAnimalSeleccionado))
        {
            MuestraMensajeNoTienesEstructuras();
            return;
        }

        //seleccionamos la estructura
        PantallaBotonesAnimales.SetActive(false);
        PantallaEstructuras.SetActive(true);
        PantallaNombre.SetActive(false);
        PantallaError.SetActive(false);

        //actualiza listado estructuras
        int NUMEROESTRUCTURAS = ActualizaListadoEstructuras();
        // Assigned after ActualizaListadoEstructuras because that call writes its own title, which
        // this line replaces.
        title.text = VariablesGlobales.TEXT[3409]; //Página 2 de 2

    }

    /// <summary>
    /// Shows the failure variant of PantallaError with two TEXT entries joined by a space. It then
    /// starts OcultaMensaje with a 2-second wait and no refresh, so the panel stays until another
    /// call switches screens.
    /// </summary>
    public void MuestraMensajeNoTienesEstructuras()
    {
        moduloscomunes.PlaySoundFailed();
        //seleccionamos la estructura
        PantallaBotonesAnimales.SetActive(false);
        PantallaEstructuras.SetActive(false);
        PantallaNombre.SetActive(false);
        PantallaError.SetActive(true);
        imagenOK.SetActive(false);
        imagenFailed.SetActive(true);
        mensajeERROR.text = VariablesGlobales.TEXT[61] + " " + VariablesGlobales.TEXT[425];
        StartCoroutine(OcultaMensaje(2.0f));
    }

    /// <summary>
    /// Same failure layout as MuestraMensajeNoTienesEstructuras, with a single text entry and the
    /// same 2-second wait without refresh.
    /// </summary>
    public void MuestraMensajeDineroInsuficiente()
    {
        moduloscomunes.PlaySoundFailed();
        //seleccionamos la estructura
        PantallaBotonesAnimales.SetActive(false);
        PantallaEstructuras.SetActive(false);
        PantallaNombre.SetActive(false);
        PantallaError.SetActive(true);
        imagenOK.SetActive(false);
        imagenFailed.SetActive(true);
        mensajeERROR.text = VariablesGlobales.TEXT[759];
        StartCoroutine(OcultaMensaje(2.0f));
    }

    /// <summary>
    /// Success screen shared by buying and selling: a coin sound, the OK image, a fixed text and
    /// the start title, then a 5-second wait that ends in InicializaMenu if the window is still
    /// open.
    /// </summary>
    public void MuestraMensajeAnimalComprado()
    {
        moduloscomunes.PlaySoundMonedas();
        //seleccionamos la estructura
        PantallaBotonesAnimales.SetActive(false);
        PantallaEstructuras.SetActive(false);
        PantallaNombre.SetActive(false);
        PantallaError.SetActive(true);
        imagenOK.SetActive(true);
        imagenFailed.SetActive(false);
        mensajeERROR.text = VariablesGlobales.TEXT[3016];
        title.text = VariablesGlobales.TEXT[525];
        StartCoroutine(OcultaMensaje(5.0f,true)); //mostramos un poco mas el mensaje...
    }

    /// <summary>
    /// Waits tiempo seconds of scaled game time, then rebuilds the menu only when actualizamenu is
    /// true and the sell window is still visible; closing the window during the wait skips the
    /// rebuild.
    /// </summary>
    IEnumerator OcultaMensaje(float tiempo,bool actualizamenu=false)
    {
        yield return new WaitForSeconds(tiempo);
        //gestionamos visibilidad de botones por defecto y pantallas para que no muestre cosas que no tiene
        if (VariablesGlobales.VENTANARanchigVenderWindow.GetComponent<Devdog.General.UI.UIWindow>().isVisible == true)
        {
            if (actualizamenu == true)
            {
                InicializaMenu();
            }
        }
    }

    /// <summary>
    /// Clears both row containers and the detail fields, hides the buy button, sets the first-page
    /// title and rebuilds the structure rows, returning how many structures were listed. Unity
    /// removes the old rows at the end of the frame, so for the rest of this frame they still sit
    /// in the containers next to the new ones.
    /// </summary>
    public int ActualizaListadoEstructuras()
    {
        indicelistado = 0;
        //preparo el boton
        BotonBUY.SetActive(false);
        //prepara el menú  
        CleanINFO();
        CleanINFOANIMAL();
        // The structure preview is blanked with the global transparent icon, and the name and
        // count labels reset to "--" until a structure is picked.
        imagenestructura.sprite = VariablesGlobales.ICONOTRANSPARENTE;
        nombreestructurapersonalizado.text = "--";
        habitantes.text = "--";
        habitantesFULL.text = "";
        title.text = VariablesGlobales.TEXT[3014]; //Página 1 de 2

        //crea el menú
        return CreaListadoEstructuras();

    }

    /// <summary>
    /// Walks every slot of VariablesGlobales.estructuras up to maximasestructurasposibles. It lists
    /// only non-null entries whose parallel estructurastipo entry is exactly HENHOUSE, COOP, BARN
    /// or STABLE. The comparison is ordinal, so case and spelling must match. For example, slots
    /// holding a COOP, a null and a STABLE give a count of 2.
    /// </summary>
    private int CreaListadoEstructuras()
    {
        int NUMEROESTRUCTURAS = 0;
        //creamos estructuras
        for (int i = 0; i < (VariablesGlobales.maximasestructurasposibles); i++) //ponemos el máximo posible de estructuras... OJO PARANA NO HACER UNA DE HASTA 50 YA ESTARIA MAAAAAALISIMA!!!!
        {
            if (VariablesGlobales.estructuras[i] != null)
            {
                if ((string.Equals(VariablesGlobales.estructurastipo[i], "HENHOUSE", System.StringComparison.Ordinal)) ||
                   (string.Equals(VariablesGlobales.estructurastipo[i], "COOP", System.StringComparison.Ordinal)) ||
                   (string.Equals(VariablesGlobales.estructurastipo[i], "BARN", System.StringComparison.Ordinal)) ||
                   (string.Equals(VariablesGlobales.estructurastipo[i], "STABLE", System.StringComparison.Ordinal))
                   )
                {
                    GameObject estructurita = VariablesGlobales.estructuras[i];
                    int indicador = estructurita.GetComponent<Gallinero>().CAPACIDADMAXIMA;
                    int indicadorhabitantes = estructurita.GetComponent<Gallinero>().HABITANTES;
                    NUMEROESTRUCTURAS++;
                    AddINFOEstructuras(estructurita);
                }
            }
        }

        Debug.Log("numero de estructuras: " + NUMEROESTRUCTURAS);
        return NUMEROESTRUCTURAS;
    }

    /// <summary>
    /// Destroys every structure row in container; the removal takes effect at the end of the frame.
    /// </summary>
    public void CleanINFO()
    {
        foreach (Transform child in container.transform)
        {
            Destroy(child.gameObject);
        }

    }

    /// <summary>
    /// Destroys every animal row in containerAnimal, with the same end-of-frame removal.
    /// </summary>
    public void CleanINFOANIMAL()
    {
        foreach (Transform child in containerAnimal.transform)
        {
            Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// Creates one structure row, fills it from the structure's Gallinero counts, its icon and its
    /// sign text, and inserts it at the top of container. Because each row goes to sibling index 0,
    /// rows appear in reverse of the order CreaListadoEstructuras visits them: slots 0, 1, 2 show
    /// as 2, 1, 0.
    /// </summary>
    public virtual void AddINFOEstructuras(GameObject estructurita)
    {
        Debug.Log("crea registro estructura en el menú");

        //comprobamos si esta es la última que añadimos para hacer scroll
        bool hacerscroll = false;
        // The scrollbar is read before the new row is added; only when its value was under 0.05 is
        // verticalNormalizedPosition set to 0 afterwards.
        if ((scrollRect != null) && (scrollRect.verticalScrollbar != null))
        {
            if (scrollRect.verticalScrollbar.value < 0.05f)
            {
                hacerscroll = true;
            }
        }

        //mete estructura en lista
        GameObject button = Instantiate(BotonEstructuraPrefab) as GameObject;
        indicelistado++;

        button.name = estructurita.name;
        // Parent to container and reset position/rotation/scale        
        button.transform.SetParent(container);
        button.transform.SetSiblingIndex(0);
        // Position, rotation and scale are reset after parenting because SetParent keeps the world
        // transform by default, which would place the row oddly inside the UI container.
        button.transform.localPosition = Vector3.zero;
        button.transform.localRotation = Quaternion.identity;
        button.transform.localScale = Vector3.one;

        if (hacerscroll == true)
        {
            scrollRect.verticalNormalizedPosition = 0f; //siempre se muestran 6 a la vez, el 7mo y siguientes sporque has hecho scroll...
        }


        ESTRUCTURADatosBoton botoncitoToneladas = button.GetComponent<ESTRUCTURADatosBoton>();
        string nombreordenable = estructurita.name;
        Debug.Log("nombre estructura: " + nombreordenable);

        botoncitoToneladas.nombreestructuraparabusquedas = nombreordenable;
        botoncitoToneladas.objetoestructura = estructurita;
        // The icon is chosen by substrings of the GameObject name, not by estructurastipo. The
        // checks are independent, so a name containing several keywords gets the icon of the last
        // one tested, and a name with none keeps the prefab's sprite.
        if (nombreordenable.Contains("HENHOUSE"))
        {
            botoncitoToneladas.ImagenEstructura.sprite = ItemManager.database.items[88].icon;
        }
        if (nombreordenable.Contains("COOP"))
        {
            botoncitoToneladas.ImagenEstructura.sprite = ItemManager.database.items[87].icon;
        }
        if (nombreordenable.Contains("BARN"))
        {
            botoncitoToneladas.ImagenEstructura.sprite = ItemManager.database.items[85].icon;
        }
        if (nombreordenable.Contains("STABLE"))
        {
            botoncitoToneladas.ImagenEstructura.sprite = ItemManager.database.items[154].icon;
        }

        Debug.Log("info: " + estructurita.GetComponent<Gallinero>().HABITANTES + " / " + estructurita.GetComponent<Gallinero>().CAPACIDADMAXIMA);
        // Shows the stored residents over capacity, for example "3/6"; these stored counts are not
        // recounted here, unlike in RelacionaHabitantesEstructura.
        botoncitoToneladas.Datos.text = estructurita.GetComponent<Gallinero>().HABITANTES + "/" + estructurita.GetComponent<Gallinero>().CAPACIDADMAXIMA;

        //seleccionamos en el botón al sistema por defecto
        if (EventSystem.current != null && VariablesGlobales.CONTROLLERACTIVADO == true)
        {
            // Every row is selected in turn, so the row created last, which sits at the top, keeps
            // focus.
            EventSystem.current.SetSelectedGameObject(button);
            Debug.Log("seleccionado boton " + estructurita.name);
        }

        //comprobamos si hay un cartel y si es asi leemos la string que sale        
        if (estructurita.GetComponent<Cartel>() != null)
        {
            string nombrecartel = estructurita.GetComponent<Cartel>().textocartel.text;
            Debug.Log("estructura con nombre " + nombrecartel);
            botoncitoToneladas.NombredeTuEstructura.text = nombrecartel;
        }
        else
        {
            if (estructurita.GetComponentInChildren<Cartel>() != null)
            {
                string nombrecartel = estructurita.GetComponentInChildren<Cartel>().textocartel.text;
                Debug.Log("estructura con nombre " + nombrecartel);
                botoncitoToneladas.NombredeTuEstructura.text = nombrecartel;
            }
            else
            {
                botoncitoToneladas.NombredeTuEstructura.text = "-----";
                Debug.Log("estructura sin nombre");
            }
            
        }
        
    }


    /// <summary>
    /// Adds one sale row for an animal living in estructura. Horses are recognized by "CABALLO" in
    /// the object name and read their age from CABALLOscript and their names from the structure's
    /// Gallinero; other animals are read from Mascota and matched by species substrings. Each price
    /// is a base plus one percent of that base per unit of age: a hen with DIASDECRECIMIENTO 10
    /// gives 600 + 10 × 6 = 660. Each row also writes its price into the shared
    /// VariablesGlobales.PrecioVentaAnimal, so after a listing that field holds the last row's
    /// price.
    /// </summary>
    public virtual void AddINFOAnimal(GameObject animal, GameObject estructura)
    {
        if (animal.name.Contains("CABALLO"))
        {
            Debug.Log("crea registro animal en el menú " + animal);
        }
        else
        {
            Debug.Log("crea registro animal en el menú " + animal + " " + animal.GetComponent<Mascota>().NOMBREMASCOTA);
        }
        //mete animal en lista 
        GameObject button = Instantiate(BotonInfoAnimal) as GameObject;
        button.name = animal.name;
        // Parent to container and reset position/rotation/scale        
        button.transform.SetParent(containerAnimal);
        ANIMALDatosBotonVender animalitoToneladas = button.GetComponent<ANIMALDatosBotonVender>();
        Color colir;
        if (animal.name.Contains("CABALLO"))
        {
            // The visible name comes from MICABALLO, which PulsaBotonCompraDefinitiva sets from
            // the chosen name; the search name comes from nombrecaballo, a separate Gallinero
            // field.
            animalitoToneladas.nombreanimal.text = estructura.GetComponent<Gallinero>().MICABALLO;
            animalitoToneladas.nombreanimalparabusqueda = estructura.GetComponent<Gallinero>().nombrecaballo;
            animalitoToneladas.ImagenAnimal.sprite = Resources.Load<Sprite>("CaballoICO");
            animalitoToneladas.SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");

            // A horse with edad 3 is priced 5000 + 3 × 50 = 5150.
            VariablesGlobales.PrecioVentaAnimal = Mathf.RoundToInt((5000 + (animal.GetComponent<CABALLOscript>().edad * 50)));                         //el caballo vale 5000
            animalitoToneladas.precioAnimal.text = VariablesGlobales.PrecioVentaAnimal.ToString();
            animalitoToneladas.edadAnimal.text = animal.GetComponent<CABALLOscript>().edad + " " + VariablesGlobales.TEXT[136];
            // Throughout this method #42A5F5 is paired with iconomale rows and #EC407A with
            // iconofemale rows; if parsing fails, the sex icon keeps its current color.
            if (ColorUtility.TryParseHtmlString("#42A5F5", out colir))
            {
                animalitoToneladas.SexoAnimal.color = colir;
            }

        }
        else
        {
            animalitoToneladas.nombreanimal.text = animal.GetComponent<Mascota>().NOMBREMASCOTA;
            animalitoToneladas.nombreanimalparabusqueda = animal.GetComponent<Mascota>().NOMBREMASCOTA;
            string especieanimal = animal.GetComponent<Mascota>().especie;
            // The species tests are independent ifs run in this order, and a later match
            // overwrites an earlier one. That is what makes the male variants work: "CONEJOMACHO"
            // also contains "CONEJO", so the CONEJO block runs first and the CONEJOMACHO block
            // below replaces its values. CERDOMACHO after CERDO and CIERVOMACHO after CIERVO work
            // the same way, so moving a male block above its base block would show the base
            // species.
            if (especieanimal.Contains("GALLINA"))
            {
                animalitoToneladas.ImagenAnimal.sprite = Resources.Load<Sprite>("GallinaICO");
                animalitoToneladas.SexoAnimal.sprite = Resources.Load<Sprite>("iconofemale");
                // Every species adds base divided by 100 per day of growth: 6 for the 600 hen, 15
                // for the 1500 cow, up to 320 for the 32000 male deer.
                VariablesGlobales.PrecioVentaAnimal = Mathf.RoundToInt((600 + (animal.GetComponent<Mascota>().DIASDECRECIMIENTO * 6)));                         //la gallina vale 600
                animalitoToneladas.precioAnimal.text = VariablesGlobales.PrecioVentaAnimal.ToString();
                animalitoToneladas.edadAnimal.text = animal.GetComponent<Mascota>().DIASDECRECIMIENTO + " " + VariablesGlobales.TEXT[136];
                if (ColorUtility.TryParseHtmlString("#EC407A", out colir))
                {
                    animalitoToneladas.SexoAnimal.color = colir;
                }
            }

            if (especieanimal.Contains("VACA"))
            {
                animalitoToneladas.ImagenAnimal.sprite = Resources.Load<Sprite>("VacaICO");
                animalitoToneladas.SexoAnimal.sprite = Resources.Load<Sprite>("iconofemale");
                VariablesGlobales.PrecioVentaAnimal = Mathf.RoundToInt((1500 + (animal.GetComponent<Mascota>().DIASDECRECIMIENTO * 15)));                         //la vaca vale 1500
                animalitoToneladas.precioAnimal.text = VariablesGlobales.PrecioVentaAnimal.ToString();
                animalitoToneladas.edadAnimal.text = animal.GetComponent<Mascota>().DIASDECRECIMIENTO + " " + VariablesGlobales.TEXT[136];
                if (ColorUtility.TryParseHtmlString("#EC407A", out colir))
                {
                    animalitoToneladas.SexoAnimal.color = colir;
                }
            }

            if (especieanimal.Contains("CABRA"))
            {
                animalitoToneladas.ImagenAnimal.sprite = Resources.Load<Sprite>("CabraICO");
                animalitoToneladas.SexoAnimal.sprite = Resources.Load<Sprite>("iconofemale");
                VariablesGlobales.PrecioVentaAnimal = Mathf.RoundToInt((6000 + (animal.GetComponent<Mascota>().DIASDECRECIMIENTO * 60)));                         //la cabra vale 6000
                animalitoToneladas.precioAnimal.text = VariablesGlobales.PrecioVentaAnimal.ToString();
                animalitoToneladas.edadAnimal.text = animal.GetComponent<Mascota>().DIASDECRECIMIENTO + " " + VariablesGlobales.TEXT[136];
                if (ColorUtility.TryParseHtmlString("#EC407A", out colir))
                {
                    animalitoToneladas.SexoAnimal.color = colir;
                }
            }

            if (especieanimal.Contains("CONEJO"))
            {
                animalitoToneladas.ImagenAnimal.sprite = Resources.Load<Sprite>("ConejoICO");
                animalitoToneladas.SexoAnimal.sprite = Resources.Load<Sprite>("iconofemale");
                VariablesGlobales.PrecioVentaAnimal = Mathf.RoundToInt((4000 + (animal.GetComponent<Mascota>().DIASDECRECIMIENTO * 40)));                         //el conejo vale 4000
                animalitoToneladas.precioAnimal.text = VariablesGlobales.PrecioVentaAnimal.ToString();
                animalitoToneladas.edadAnimal.text = animal.GetComponent<Mascota>().DIASDECRECIMIENTO + " " + VariablesGlobales.TEXT[136];
                if (ColorUtility.TryParseHtmlString("#EC407A", out colir))
                {
                    animalitoToneladas.SexoAnimal.color = colir;
                }
            }

            // A Mascota whose species contains CABALLO gets the horse price, but computed from
            // DIASDECRECIMIENTO instead of CABALLOscript.edad.
            if (especieanimal.Contains("CABALLO"))
            {
                animalitoToneladas.ImagenAnimal.sprite = Resources.Load<Sprite>("CaballoICO");
                animalitoToneladas.SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");
                VariablesGlobales.PrecioVentaAnimal = Mathf.RoundToInt((5000 + (animal.GetComponent<Mascota>().DIASDECRECIMIENTO * 50)));                         //el caballo vale 5000
                animalitoToneladas.precioAnimal.text = VariablesGlobales.PrecioVentaAnimal.ToString();
                animalitoToneladas.edadAnimal.text = animal.GetComponent<Mascota>().DIASDECRECIMIENTO + " " + VariablesGlobales.TEXT[136];
                if (ColorUtility.TryParseHtmlString("#42A5F5", out colir))
                {
                    animalitoToneladas.SexoAnimal.color = colir;
                }

            }

            if (especieanimal.Contains("OVEJA"))
            {
                animalitoToneladas.ImagenAnimal.sprite = Resources.Load<Sprite>("OvejaICO");
                animalitoToneladas.SexoAnimal.sprite = Resources.Load<Sprite>("iconofemale");
                VariablesGlobales.PrecioVentaAnimal = Mathf.RoundToInt((8000 + (animal.GetComponent<Mascota>().DIASDECRECIMIENTO * 80)));                         //la oveja vale 8000
                animalitoToneladas.precioAnimal.text = VariablesGlobales.PrecioVentaAnimal.ToString();
                animalitoToneladas.edadAnimal.text = animal.GetComponent<Mascota>().DIASDECRECIMIENTO + " " + VariablesGlobales.TEXT[136];
                if (ColorUtility.TryParseHtmlString("#EC407A", out colir))
                {
                    animalitoToneladas.SexoAnimal.color = colir;
                }
            }

            if (especieanimal.Contains("CERDO"))
            {
                animalitoToneladas.ImagenAnimal.sprite = Resources.Load<Sprite>("CerdoICO");
                animalitoToneladas.SexoAnimal.sprite = Resources.Load<Sprite>("iconofemale");
                VariablesGlobales.PrecioVentaAnimal = Mathf.RoundToInt((12000 + (animal.GetComponent<Mascota>().DIASDECRECIMIENTO * 120)));                         //el cerdo vale 12000
                animalitoToneladas.precioAnimal.text = VariablesGlobales.PrecioVentaAnimal.ToString();
                animalitoToneladas.edadAnimal.text = animal.GetComponent<Mascota>().DIASDECRECIMIENTO + " " + VariablesGlobales.TEXT[136];
                if (ColorUtility.TryParseHtmlString("#EC407A", out colir))
                {
                    animalitoToneladas.SexoAnimal.color = colir;
                }
            }

            if (especieanimal.Contains("CIERVO"))
            {
                animalitoToneladas.ImagenAnimal.sprite = Resources.Load<Sprite>("CiervoICO");
                animalitoToneladas.SexoAnimal.sprite = Resources.Load<Sprite>("iconofemale");
                VariablesGlobales.PrecioVentaAnimal = Mathf.RoundToInt((16000 + (animal.GetComponent<Mascota>().DIASDECRECIMIENTO * 160)));                         //el ciervo vale 16000
                animalitoToneladas.precioAnimal.text = VariablesGlobales.PrecioVentaAnimal.ToString();
                animalitoToneladas.edadAnimal.text = animal.GetComponent<Mascota>().DIASDECRECIMIENTO + " " + VariablesGlobales.TEXT[136];
                if (ColorUtility.TryParseHtmlString("#EC407A", out colir))
                {
                    animalitoToneladas.SexoAnimal.color = colir;
                }
            }

            if (especieanimal.Contains("TORO"))
            {
                animalitoToneladas.ImagenAnimal.sprite = Resources.Load<Sprite>("ToroICO");
                animalitoToneladas.SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");
                VariablesGlobales.PrecioVentaAnimal = Mathf.RoundToInt((3000 + (animal.GetComponent<Mascota>().DIASDECRECIMIENTO * 30)));                         //el toro vale 3000
                animalitoToneladas.precioAnimal.text = VariablesGlobales.PrecioVentaAnimal.ToString();
                animalitoToneladas.edadAnimal.text = animal.GetComponent<Mascota>().DIASDECRECIMIENTO + " " + VariablesGlobales.TEXT[136];
                if (ColorUtility.TryParseHtmlString("#42A5F5", out colir))
                {
                    animalitoToneladas.SexoAnimal.color = colir;
                }
            }


            if (especieanimal.Contains("GALLO"))
            {
                animalitoToneladas.ImagenAnimal.sprite = Resources.Load<Sprite>("GalloICO");
                animalitoToneladas.SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");
                VariablesGlobales.PrecioVentaAnimal = Mathf.RoundToInt((1200 + (animal.GetComponent<Mascota>().DIASDECRECIMIENTO * 12))); //el gallo vale 1200
                animalitoToneladas.precioAnimal.text = VariablesGlobales.PrecioVentaAnimal.ToString();
                animalitoToneladas.edadAnimal.text = animal.GetComponent<Mascota>().DIASDECRECIMIENTO + " " + VariablesGlobales.TEXT[136];
                if (ColorUtility.TryParseHtmlString("#42A5F5", out colir))
                {
                    animalitoToneladas.SexoAnimal.color = colir;
                }
            }

            if (especieanimal.Contains("CABRON"))
            {
                animalitoToneladas.ImagenAnimal.sprite = Resources.Load<Sprite>("CabronICO");
                animalitoToneladas.SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");
                VariablesGlobales.PrecioVentaAnimal = Mathf.RoundToInt((12000 + (animal.GetComponent<Mascota>().DIASDECRECIMIENTO * 120)));                         //el cabron vale 12000
                animalitoToneladas.precioAnimal.text = VariablesGlobales.PrecioVentaAnimal.ToString();
                animalitoToneladas.edadAnimal.text = animal.GetComponent<Mascota>().DIASDECRECIMIENTO + " " + VariablesGlobales.TEXT[136];
                if (ColorUtility.TryParseHtmlString("#42A5F5", out colir))
                {
                    animalitoToneladas.SexoAnimal.color = colir;
                }
            }

            // Overrides the CONEJO block above for these animals, as described at the start of the
            // species tests.
            if (especieanimal.Contains("CONEJOMACHO"))
            {
                animalitoToneladas.ImagenAnimal.sprite = Resources.Load<Sprite>("ConejoMachoICO");
                animalitoToneladas.SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");
                VariablesGlobales.PrecioVentaAnimal = Mathf.RoundToInt((8000 + (animal.GetComponent<Mascota>().DIASDECRECIMIENTO * 80)));                         //el conejomacho vale 8000
                animalitoToneladas.precioAnimal.text = VariablesGlobales.PrecioVentaAnimal.ToString();
                animalitoToneladas.edadAnimal.text = animal.GetComponent<Mascota>().DIASDECRECIMIENTO + " " + VariablesGlobales.TEXT[136];
                if (ColorUtility.TryParseHtmlString("#42A5F5", out colir))
                {
                    animalitoToneladas.SexoAnimal.color = colir;
                }
            }

            if (especieanimal.Contains("CARNERO"))
            {
                animalitoToneladas.ImagenAnimal.sprite = Resources.Load<Sprite>("CarneroICO");
                animalitoToneladas.SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");
                VariablesGlobales.PrecioVentaAnimal = Mathf.RoundToInt((16000 + (animal.GetComponent<Mascota>().DIASDECRECIMIENTO * 160)));                         //el carnero vale 16000
                animalitoToneladas.precioAnimal.text = VariablesGlobales.PrecioVentaAnimal.ToString();
                animalitoToneladas.edadAnimal.text = animal.GetComponent<Mascota>().DIASDECRECIMIENTO + " " + VariablesGlobales.TEXT[136];
                if (ColorUtility.TryParseHtmlString("#42A5F5", out colir))
                {
                    animalitoToneladas.SexoAnimal.color = colir;
                }

            }

            // Overrides the CERDO block above for these animals, following the same ordering rule.
            if (especieanimal.Contains("CERDOMACHO"))
            {
                animalitoToneladas.ImagenAnimal.sprite = Resources.Load<Sprite>("CerdoMachoICO");
                animalitoToneladas.SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");
                VariablesGlobales.PrecioVentaAnimal = Mathf.RoundToInt((24000 + (animal.GetComponent<Mascota>().DIASDECRECIMIENTO * 240)));                         //el CERDOMACHO  vale 24000
                animalitoToneladas.precioAnimal.text = VariablesGlobales.PrecioVentaAnimal.ToString();
                animalitoToneladas.edadAnimal.text = animal.GetComponent<Mascota>().DIASDECRECIMIENTO + " " + VariablesGlobales.TEXT[136];
                if (ColorUtility.TryParseHtmlString("#42A5F5", out colir))
                {
                    animalitoToneladas.SexoAnimal.color = colir;
                }

            }

            // Overrides the CIERVO block above for these animals, following the same ordering
            // rule.
            if (especieanimal.Contains("CIERVOMACHO"))
            {
                animalitoToneladas.ImagenAnimal.sprite = Resources.Load<Sprite>("CiervoMachoICO");
                animalitoToneladas.SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");
                VariablesGlobales.PrecioVentaAnimal = Mathf.RoundToInt((32000 + (animal.GetComponent<Mascota>().DIASDECRECIMIENTO * 320)));                         //el CIERVOMACHO  vale 32000
                animalitoToneladas.precioAnimal.text = VariablesGlobales.PrecioVentaAnimal.ToString();
                animalitoToneladas.edadAnimal.text = animal.GetComponent<Mascota>().DIASDECRECIMIENTO + " " + VariablesGlobales.TEXT[136];
                if (ColorUtility.TryParseHtmlString("#42A5F5", out colir))
                {
                    animalitoToneladas.SexoAnimal.color = colir;
                }
            }
        }

    }

    /// <summary>
    /// Lists the residents of estructura in the animal container and returns whether it counts as
    /// full. The full test uses the stored HABITANTES before it is recomputed. The loop then adds a
    /// row for each non-null slot below CAPACIDADMAXIMA and writes the number found back to
    /// HABITANTES. For example, a stored count of 3, capacity 4 and slots [a, null, b, null] return
    /// false, list two rows, set HABITANTES to 2 and show "2 / 4".
    /// </summary>
    public bool RelacionaHabitantesEstructura(GameObject estructura)
    {
        bool miestructuraestallena = false;
        CleanINFOANIMAL();
        Debug.Log("info: " + estructura.GetComponent<Gallinero>().HABITANTES + " / " + estructura.GetComponent<Gallinero>().CAPACIDADMAXIMA);
        if (estructura.GetComponent<Gallinero>().HABITANTES == estructura.GetComponent<Gallinero>().CAPACIDADMAXIMA)
        {
            habitantesFULL.text = VariablesGlobales.TEXT[3128].ToUpper(); //ESTRUCTURA ESTÁ LLENA PARA CAMBIAR DE ESPECIE, VENDA A LOS ANIMALES
            miestructuraestallena = true;
        }
        else
        {
            habitantesFULL.text = ""; //quita mensaje para que no estorbe en la ui
        }

        //ahora cuenta los que hay, puedes cambiar de sitio pero ellos son los que son...
        int indicadorhabitantes = 0;
        // mishabitantes must have at least CAPACIDADMAXIMA entries, since every index below the
        // capacity is read.
        for (int i = 0; i < estructura.GetComponent<Gallinero>().CAPACIDADMAXIMA; i++)
        {
            if (estructura.GetComponent<Gallinero>().mishabitantes[i] != null)
            {

                AddINFOAnimal(estructura.GetComponent<Gallinero>().mishabitantes[i], estructura);
                indicadorhabitantes++;
            }
        }
        estructura.GetComponent<Gallinero>().HABITANTES = indicadorhabitantes;
        habitantes.text = estructura.GetComponent<Gallinero>().HABITANTES + " / " + estructura.GetComponent<Gallinero>().CAPACIDADMAXIMA;
        return miestructuraestallena;
    }


    /// <summary>
    /// Gives BotonBUY focus in the current EventSystem.
    /// </summary>
    public void SeleccionBotonBUY()
    {
        EventSystem.current.SetSelectedGameObject(BotonBUY);
    }

    public void SeleccionBotonSELECTESTRUCTURA()
    {
    }

    /// <summary>
    /// Waits tiempo seconds of scaled time, then hides the window held in
    /// VariablesGlobales.VENTANAcomprarGallinaWindow, a different global from the sell window that
    /// OcultaMensaje checks.
    /// </summary>
    IEnumerator OcultaMenu(float tiempo)
    {
        yield return new WaitForSeconds(tiempo);
        //OCULTA MENU
        VariablesGlobales.VENTANAcomprarGallinaWindow.GetComponent<Devdog.General.UI.UIWindow>().Hide();
    }


}
