using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Builds and opens the radial menu for the animal this is attached to. Exactly one species flag is
/// expected to be set in the Inspector. If several are set, the menu name comes from the last
/// matching check in Start, but slices are added for every flag that is true.
/// </summary>
public class menuanimal : MonoBehaviour
{

    [SerializeField]
    PiUIManager piUi;
    bool menuOpened;
    PiUI normalMenu;
    int i;
    public bool VACA;
    public bool OVEJA;
    public bool GALLINA;
    public bool CONEJO;
    public bool CABALLO;
    public bool PERRO;
    public bool CERDO;

    [SerializeField]
    string nombremenu;
    int numerodeopcionesmenu;
    public Mascota mascotascript;
    public GameObject playerprotagonista;
    public GameObject HomeAnimal;
    public GameObject Remolque;
    int GallineroLayer;
    int RemolqueLayer;

    private int radius;
    private int encontrados = 0;
    bool bloqueocerrar;

    /// <summary>
    /// Mirrors whether PiUIManager reports this menu as open; the checks below always ask piUi
    /// directly.
    /// </summary>
    bool MENUABIERTO = false;
    void Start()
    {
        if (piUi == null)
        {
            piUi = FindObjectOfType<PiUIManager>();
        }
        // Each flag picks the PiUI menu by name. The checks run in order, so a later true flag
        // overrides an earlier one. The option count set here is replaced when the menu is built,
        // so only the name matters.
        if (VACA)
        {
            nombremenu = "Pi Menu Vaca";
            numerodeopcionesmenu = 5;
        }
        if (OVEJA)
        {
            nombremenu = "Pi Menu Oveja";
            numerodeopcionesmenu = 5;
        }
        if (GALLINA)
        {
            nombremenu = "Pi Menu Gallina";
        }
        if (CONEJO)
        {
            nombremenu = "Pi Menu Conejo";
            numerodeopcionesmenu = 5;
        }
        if (CABALLO)
        {
            nombremenu = "Pi Menu Caballo";
            numerodeopcionesmenu = 5;

        }
        if (PERRO)
        {
            nombremenu = "Pi Menu Perro";
            numerodeopcionesmenu = 5;
        }
        if (CERDO)
        {
            nombremenu = "Pi Menu Cerdo";
            numerodeopcionesmenu = 5;
        }
        
        // The name must match a menu registered in PiUIManager, or normalMenu has nothing to build
        // into.
        normalMenu = piUi.GetPiUIOf(nombremenu);
        mascotascript = gameObject.GetComponent<Mascota>();
        GallineroLayer = LayerMask.NameToLayer("Gallinero");
        RemolqueLayer = LayerMask.NameToLayer("Remolque");
        // Builds the slices once at start so the menu exists before the first open.
        ActualizaOpcionesdeMenu();

    }

    /// <summary>
    /// Rebuilds every slice from scratch, so nearby shelters and trailers and the animal's age are
    /// read again on each call. Hens, pigs, cows and sheep get 7 slices; the other species get 6.
    /// </summary>
    void ActualizaOpcionesdeMenu()
    {
        if (GALLINA || VACA || OVEJA || PERRO || CABALLO || CERDO || CONEJO)
        {
            // Slices are only rebuilt while the menu is closed. Replacing piData on an open menu
            // would change the buttons under the pointer.
            if (!piUi.PiOpened(nombremenu)) //si el margarita no está abierto
            {
                normalMenu.equalSlices = true;
                normalMenu.iconDistance = 1;
                numerodeopcionesmenu = 6;
                if (GALLINA || CERDO || VACA || OVEJA)
                {
                    numerodeopcionesmenu = 7;
                }
                // The array size must match the highest index written below. Index 6 is only
                // written when the size is 7.
                normalMenu.piData = new PiUI.PiData[numerodeopcionesmenu];
                normalMenu.syncColors = true;
                normalMenu.openTransition = PiUI.TransitionType.Fan;
                normalMenu.closeTransition = PiUI.TransitionType.SlideRight;
                i = 0;//follow me
                normalMenu.piData[i] = new PiUI.PiData();
                // Without a Mascota component, interactability keeps the PiData default. Following
                // needs an adult.
                if (mascotascript != null)
                {
                    if (mascotascript.EdadAdulta)
                    {
                        normalMenu.piData[i].isInteractable = true;
                    }
                    else
                    {
                        normalMenu.piData[i].isInteractable = false;
                    }
                }
                
                normalMenu.piData[i].sliceLabel = "Follow me";// optional : the label of this circle

                normalMenu.piData[i].onSlicePressed = new UnityEvent(); // optional : Radial event invoked when this circle is pressed
                normalMenu.piData[i].onSlicePressed.AddListener(FollowMe); // Sample listener

                normalMenu.piData[i].hoverFunctions = true; // optional : Pointer be hovering or not
                normalMenu.piData[i].onHoverEnter = new UnityEvent(); // optional : Radial event invoked when the pointer enters this cirlce
                normalMenu.piData[i].onHoverEnter.AddListener(OnHoverEnter); // Sample listener

                normalMenu.piData[i].onHoverExit = new UnityEvent(); // optional : Radial event invoked when the pointer exits this cirlce
                normalMenu.piData[i].onHoverExit.AddListener(OnHoverExit); // Sample listener

        i = 1;//dormir
                normalMenu.piData[i] = new PiUI.PiData
                {// optional : Makes your circle button non interactable, default is always true
                    isInteractable = true
                };
                normalMenu.piData[i].sliceLabel = "Go to sleep";// optional : the label of this circle

                normalMenu.piData[i].onSlicePressed = new UnityEvent(); // optional : Radial event invoked when this circle is pressed
                normalMenu.piData[i].onSlicePressed.AddListener(GoToSleep); // Sample listener

                normalMenu.piData[i].hoverFunctions = true; // optional : Pointer be hovering or not
                normalMenu.piData[i].onHoverEnter = new UnityEvent(); // optional : Radial event invoked when the pointer enters this cirlce
                normalMenu.piData[i].onHoverEnter.AddListener(OnHoverEnter); // Sample listener

                normalMenu.piData[i].onHoverExit = new UnityEvent(); // optional : Radial event invoked when the pointer exits this cirlce
                normalMenu.piData[i].onHoverExit.AddListener(OnHoverExit); // Sample listener

                i = 2;//Comer
                normalMenu.piData[i] = new PiUI.PiData
                {// optional : Makes your circle button non interactable, default is always true
                    isInteractable = true
                };
                normalMenu.piData[i].sliceLabel = "Go to eat";// optional : the label of this circle

                normalMenu.piData[i].onSlicePressed = new UnityEvent(); // optional : Radial event invoked when this circle is pressed
                normalMenu.piData[i].onSlicePressed.AddListener(GoToEat); // Sample listener

                normalMenu.piData[i].hoverFunctions = true; // optional : Pointer be hovering or not
                normalMenu.piData[i].onHoverEnter = new UnityEvent(); // optional : Radial event invoked when the pointer enters this cirlce
                normalMenu.piData[i].onHoverEnter.AddListener(OnHoverEnter); // Sample listener

                normalMenu.piData[i].onHoverExit = new UnityEvent(); // optional : Radial event invoked when the pointer exits this cirlce
                normalMenu.piData[i].onHoverExit.AddListener(OnHoverExit); // Sample listener

                i = 3;//drink
                normalMenu.piData[i] = new PiUI.PiData
                {// optional : Makes your circle button non interactable, default is always true
                    isInteractable = true
                };
                normalMenu.piData[i].sliceLabel = "Go to drink";// optional : the label of this circle

                normalMenu.piData[i].onSlicePressed = new UnityEvent(); // optional : Radial event invoked when this circle is pressed
                normalMenu.piData[i].onSlicePressed.AddListener(GoToDrink); // Sample listener

                normalMenu.piData[i].hoverFunctions = true; // optional : Pointer be hovering or not
                normalMenu.piData[i].onHoverEnter = new UnityEvent(); // optional : Radial event invoked when the pointer enters this cirlce
                normalMenu.piData[i].onHoverEnter.AddListener(OnHoverEnter); // Sample listener

                normalMenu.piData[i].onHoverExit = new UnityEvent(); // optional : Radial event invoked when the pointer exits this cirlce
                normalMenu.piData[i].onHoverExit.AddListener(OnHoverExit); // Sample listener

                // assign home -- aquí
                i = 4;//Asignar gallinero
                normalMenu.piData[i] = new PiUI.PiData();

                // Searches a 15-unit sphere around the animal, on the shelter layer only. For
                // example, a shelter collider 14 units away enables the slice, and one 16 units
                // away does not.
                radius = 15;
                var colliders = Physics.OverlapSphere(this.transform.position, radius, 1 << GallineroLayer);
                encontrados = 0;
                // With several shelters in range, the last collider returned becomes HomeAnimal.
                // The result order is not something to rely on.
                foreach (var hitCollider in colliders)
                {
                    Debug.Log("Encontrado " + hitCollider.gameObject.name);
                    encontrados++;
                    HomeAnimal = hitCollider.gameObject;
                }
                // The slice is only pressable when at least one shelter was found. The reference
                // is cleared otherwise, so a stale shelter from an earlier scan cannot be
                // assigned.
                if (encontrados > 0)
                {
                    normalMenu.piData[i].isInteractable = true;//salgo
                }
                else
                {
                    Debug.Log("no encontrado gallinero");
                    HomeAnimal = null;
                    normalMenu.piData[i].isInteractable = false;//no salgo
                }
                normalMenu.piData[i].sliceLabel = "Assign Home";// optional : the label of this circle

                normalMenu.piData[i].onSlicePressed = new UnityEvent(); // optional : Radial event invoked when this circle is pressed
                normalMenu.piData[i].onSlicePressed.AddListener(AssignHome); // Sample listener

                normalMenu.piData[i].hoverFunctions = true; // optional : Pointer be hovering or not
                normalMenu.piData[i].onHoverEnter = new UnityEvent(); // optional : Radial event invoked when the pointer enters this cirlce
                normalMenu.piData[i].onHoverEnter.AddListener(OnHoverEnter); // Sample listener

                normalMenu.piData[i].onHoverExit = new UnityEvent(); // optional : Radial event invoked when the pointer exits this cirlce
                normalMenu.piData[i].onHoverExit.AddListener(OnHoverExit); // Sample listener
                i = 5;
                //hay remolque
                normalMenu.piData[i] = new PiUI.PiData();

                // Uses the same 15-unit search for the trailer layer. Remolque holds the last
                // trailer found, or null.
                if (GALLINA || VACA || OVEJA || PERRO || CABALLO || CERDO || CONEJO)
                {
                    radius = 15;
                    var collidersr = Physics.OverlapSphere(this.transform.position, radius, 1 << RemolqueLayer);
                    encontrados = 0;
                    foreach (var hitColliderr in collidersr)
                    {
                        Debug.Log("Encontrado " + hitColliderr.gameObject.name);
                        encontrados++;
                        Remolque = hitColliderr.gameObject;
                    }
                    if (encontrados > 0)
                    {
                        normalMenu.piData[i].isInteractable = true;//salgo
                    }
                    else
                    {
                        Debug.Log("no encontrado remolque");
                        Remolque = null;
                        normalMenu.piData[i].isInteractable = false;//no salgo
                    }
                    normalMenu.piData[i].sliceLabel = "Put in the box trailer";// optional : the label of this circle

                    normalMenu.piData[i].onSlicePressed = new UnityEvent(); // optional : Radial event invoked when this circle is pressed
                    normalMenu.piData[i].onSlicePressed.AddListener(AssignHome); // Sample listener

                    normalMenu.piData[i].hoverFunctions = true; // optional : Pointer be hovering or not
                    normalMenu.piData[i].onHoverEnter = new UnityEvent(); // optional : Radial event invoked when the pointer enters this cirlce
                    normalMenu.piData[i].onHoverEnter.AddListener(OnHoverEnter); // Sample listener

                    normalMenu.piData[i].onHoverExit = new UnityEvent(); // optional : Radial event invoked when the pointer exits this cirlce
                    normalMenu.piData[i].onHoverExit.AddListener(OnHoverExit); // Sample listener
                }
                // For horses, slice 5 is rebuilt as "Clean". It is always interactable, whether or
                // not a trailer was found.
                if (CABALLO)
                {
                    normalMenu.piData[i].isInteractable = true;
                    normalMenu.piData[i].sliceLabel = "Clean";// optional : the label of this circle

                    normalMenu.piData[i].onSlicePressed = new UnityEvent(); // optional : Radial event invoked when this circle is pressed
                    normalMenu.piData[i].onSlicePressed.AddListener(AssignHome); // Sample listener

                    normalMenu.piData[i].hoverFunctions = true; // optional : Pointer be hovering or not
                    normalMenu.piData[i].onHoverEnter = new UnityEvent(); // optional : Radial event invoked when the pointer enters this cirlce
                    normalMenu.piData[i].onHoverEnter.AddListener(OnHoverEnter); // Sample listener

                    normalMenu.piData[i].onHoverExit = new UnityEvent(); // optional : Radial event invoked when the pointer exits this cirlce
                    normalMenu.piData[i].onHoverExit.AddListener(OnHoverExit); // Sample listener
                }

                // True only for hens, pigs, cows and sheep, whose array was sized to 7.
                if (numerodeopcionesmenu > 6)
                {
                    i = 6;//si es gallina, oveja, vaca, cerdo// incubar!!
                    normalMenu.piData[i] = new PiUI.PiData();
                    if (GALLINA || CERDO || OVEJA || VACA)
                    {

                        // The special action needs an adult, like "Follow me".
                        if (mascotascript != null)
                        {
                            if (mascotascript.EdadAdulta)
                            {
                                normalMenu.piData[i].isInteractable = true;
                            }
                            else
                            {
                                normalMenu.piData[i].isInteractable = false;
                            }
                        }
                        // The label comes from the shared text table, so it follows the selected
                        // language. Each species uses its own entry.
                        if (GALLINA)
                        { 
                            normalMenu.piData[i].sliceLabel = VariablesGlobales.TEXT[164];// optional : the label of this circle
                        }
                        if (CERDO)
                        {
                            normalMenu.piData[i].sliceLabel = VariablesGlobales.TEXT[123];// optional : the label of this circle
                        }
                        if (VACA || OVEJA)
                        {
                            normalMenu.piData[i].sliceLabel = VariablesGlobales.TEXT[165];// optional : the label of this circle                        
                        }
                        normalMenu.piData[i].onSlicePressed = new UnityEvent(); // optional : Radial event invoked when this circle is pressed
                        normalMenu.piData[i].onSlicePressed.AddListener(Incubate); // Sample listener

                        normalMenu.piData[i].hoverFunctions = true; // optional : Pointer be hovering or not
                        normalMenu.piData[i].onHoverEnter = new UnityEvent(); // optional : Radial event invoked when the pointer enters this cirlce
                        normalMenu.piData[i].onHoverEnter.AddListener(OnHoverEnter); // Sample listener

                        normalMenu.piData[i].onHoverExit = new UnityEvent(); // optional : Radial event invoked when the pointer exits this cirlce
                        normalMenu.piData[i].onHoverExit.AddListener(OnHoverExit); // Sample listener
                    }
                }
                // Called after all slices are filled, so PiUI builds its buttons from the finished
                // array.
                piUi.RegeneratePiMenu(nombremenu, default(Vector2));
            }
        }
    }
    /// <summary>
    /// Only enabled when a shelter was in range at the last rebuild. The null check still guards
    /// against the shelter having been destroyed since then.
    /// </summary>
    public void AssignHome()
    {//es que algo hay porque si no no saldría en el menu
        // Closes the menu before acting, like every slice handler, so the global menu flags are
        // cleared first.
        CierraMenu();
        Debug.Log("Assigh Home!");
        if (HomeAnimal != null)
        {
            mascotascript.AsignaGallinero(HomeAnimal);
        }
    }
    public void FollowMe()
    {
        CierraMenu();
        Debug.Log("Follow me!");
        mascotascript.Sigueme(VariablesGlobales.protagonista);
    }
    /// <summary>
    /// One slice covers three actions, chosen by species: brooding for hens, truffle hunting for
    /// pigs, milking for cows and sheep.
    /// </summary>
    public void Incubate()
    {
        CierraMenu();
        Debug.Log("A incubar!");
        if (GALLINA)
        {        
            mascotascript.VesaIncubar();
        }
        if (CERDO)
        {
            mascotascript.VesaBuscarTrufas();
        }
        if (VACA || OVEJA)
        {
            mascotascript.VesaOrdenar();
        }
    }
    public void GoToSleep()
    {
        CierraMenu();
        Debug.Log("Go to sleep!");
        mascotascript.VesaDormir(false);
    }
    public void GoToEat()
    {
        CierraMenu();
        Debug.Log("Go to Eat!");
        mascotascript.VesaComer();
    }
    public void GoToDrink()
    {
        CierraMenu();
        Debug.Log("Go to Drink!");
        mascotascript.VesaBeber();
    }
    // Dummy listeners
    public void OnHoverEnter()
    {
        Debug.Log("Hey get off of me!");
    }

    public void OnHoverExit()
    {
        Debug.Log("That's right and dont come back!");
    }

    /// <summary>
    /// ChangeMenuState toggles the menu. It is only called while the menu is open, so here it
    /// always closes it.
    /// </summary>
    void CierraMenu()
    {
        if (piUi.PiOpened(nombremenu))//si el margarita está abierto, lo cierro
        {
            piUi.ChangeMenuState(nombremenu, new Vector2(Screen.width / 2f, Screen.height / 2f));
        }
        // The global flags are cleared even if the menu was already closed, so other scripts never
        // see it marked as open.
        VariablesGlobales.MENUPIUABIERTO = false;
        VariablesGlobales.MENUPIUABIERTONOMBRE = "";
    }

    /// <summary>
    /// Releases bloqueocerrar after half a second.
    /// </summary>
    void DesbloqueaelCerrar()
    {
        StartCoroutine(DesbloqueaelCerrarCoroutine());
    }

    IEnumerator DesbloqueaelCerrarCoroutine()
    {
        yield return new WaitForSeconds(0.5f);
        bloqueocerrar = false;
    }

    /// <summary>
    /// Only opens while the cursor is taken over by menus, and never reopens a menu that is already
    /// showing.
    /// </summary>
    public void AbreMenu()//abre el menu de el margarita
    {
        if (VariablesGlobales.CURSOROCULTO)//si el cursor está controlado por menues
        {
            Debug.Log("menu " + nombremenu + " " + piUi.PiOpened(nombremenu));
            if (!piUi.PiOpened(nombremenu))//si el margarita no está abierto
            {
                StartCoroutine(Abreelmenu());
            }
        }
    }
    IEnumerator Abreelmenu()
    {
        // The 0.1 s delay lets the camera settle before the menu appears.
        yield return new WaitForSeconds(0.1f);//tiempo antes de abrir menu, para esperar a la cámara
        Debug.Log("abrió el menu " + nombremenu);
        // Rebuilds while the menu is still closed, since the rebuild is skipped once it is open.
        // This picks up changes in age, shelters and trailers since the last open.
        ActualizaOpcionesdeMenu();//por si han cambiado las opciones
        // The toggle opens the menu centred on the screen. For example, at 1920x1080 it opens at
        // (960, 540).
        piUi.ChangeMenuState(nombremenu, new Vector2(Screen.width / 2f, Screen.height / 2f));//abro menu
    }
    void OnTriggerEnter(Collider col)
    {
    }
    void OnTriggerExit(Collider col)
    {
    }
}
