/*
 * Drives the game's animal, pet and player-interface scripts through the same entry points the
 * farm scene calls, and checks money, item counts, structure fields, save files and on-screen text
 * afterwards. Static helpers build only the scene pieces a test needs inside EngineHost.Build: the
 * level object, the player inventory with its starting currency, structures, animal prefabs
 * registered under a path, and menus with their button templates. Each test then advances frames
 * with Step or RunSeconds before acting. Input arrives as PlayerInput.HostSend messages, and
 * trigger contact arrives as EngineHost.Send of OnTriggerEnter, OnTriggerStay or OnTriggerExit
 * with the collider from PlayerBody. Much game state is read from VariablesGlobales statics, so
 * helpers publish windows there, and expected messages are compared against entries of
 * VariablesGlobales.TEXT.
 */
using System.IO;
using System.Linq;
using Devdog.General.UI;
using Devdog.InventoryPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs E1-E5 (animals and pets) and I1-I5 (the player and the interface), run from their entries as the farm scene
// calls them, with only the objects their code looks up.
public class AnimalsAndPlayerTests : GameTest
{
    // ---- scene pieces ----
    static GameObject Level()
    {
        // Every Build starts with this level object. It carries moduloscomunes, CargaTextosIdiomas
        // and the QuestManager; E1 later finds that manager with FindObjectOfType to install its
        // own quest.
        var level = Scenes.Make("LevelControl");
        level.AddComponent<moduloscomunes>();
        level.AddComponent<CargaTextosIdiomas>();
        level.AddComponent<Devdog.QuestSystemPro.QuestManager>();
        // The follow tests expect a following animal's PERSONAJEASEGUIR to be this exact object,
        // so it is assigned here rather than left to a spawn.
        VariablesGlobales.protagonista = new GameObject("Protagonista");   // spawned by the new game or the load
        return level;
    }

    static InventoryUI Inventory(float money)
    {
        // Currency slot 1 is the one Money reads through InventoryManager.GetCurrencyCount(1), so
        // this sets the starting balance the price assertions subtract from. For example,
        // Inventory(1000) with a 600 hen leaves 400.
        var inv = Scenes.Make("Canvas/InventoryWindowPlayer").AddComponent<InventoryUI>();
        inv.currencies[1] = money;
        return inv;
    }

    static Gallinero Structure(string type, int capacity)
    {
        // The structure is a root object named by its type string, and the same string goes to
        // both Gallinero and CreaEstructuraenArray.
        var go = new GameObject(type);
        var coop = go.AddComponent<Gallinero>();
        coop.tipoestructura = type;
        // CAPACIDADMAXIMA bounds how many animals fit. E1 passes 1 so that a second purchase finds
        // the only coop full.
        coop.CAPACIDADMAXIMA = capacity;
        // An empty array rather than null, so code iterating the walkable spaces finds none.
        coop.EspaciosTransitables = new GameObject[0];
        Scenes.Make("PUNTODESALIDA1", go.transform);
        go.AddComponent<CreaEstructuraenArray>().tipoestructura = type;
        return coop;
    }

    static Mascota AnimalPrefab(string path, string species)
    {
        // The prefab gets Animator, NavMeshAgent, Rigidbody and Mascota before it is registered
        // under path, so every Resources.Load(path) and shop instantiation sees the complete
        // animal. Tests set fields on the returned prefab component (age, affinity, growth days)
        // before instantiating, so the copies start with those values.
        var prefab = EngineHost.CreatePrefab(path);
        prefab.AddComponent<Animator>();
        prefab.AddComponent<UnityEngine.AI.NavMeshAgent>();
        prefab.AddComponent<Rigidbody>();
        var animal = prefab.AddComponent<Mascota>();
        animal.especie = species;
        EngineHost.RegisterPrefab(path, prefab);
        return animal;
    }

    // A structure with its feeder and drinker, as the building prefabs hold them.
    static Gallinero Barn(string type, float food, float water)
    {
        // Capacity 4 with a feeder and a drinker named "Food container" and "Water container". E4
        // reaches them back through barn.comedero and barn.bebedero, so those fields are expected
        // to be filled from these children once the game starts.
        var coop = Structure(type, 4);
        Scenes.Make("Food container", coop.transform).AddComponent<Alimentador>();
        Scenes.Make("Water container", coop.transform).AddComponent<Alimentador>();
        // The start amounts go on the structure itself. With Barn("BARN", 50, 50), E4 expects the
        // drinker to hold 46 after two drinks.
        coop.comederocontenido = food;
        coop.bebederocontenido = water;
        return coop;
    }

    static T Button<T>() where T : Component
    {
        // The prefab is named after its component type, for example "ANIMALDatosBotonVender".
        // Menus receive its GameObject as the template for their list buttons.
        var prefab = EngineHost.CreatePrefab(typeof(T).Name);
        var button = prefab.AddComponent<T>();
        Scenes.Wire(button);
        return button;
    }

    /// <summary>
    /// Reads the same currency slot that Inventory(money) sets, through the static InventoryManager
    /// rather than any one window.
    /// </summary>
    static float Money => InventoryManager.GetCurrencyCount(1);

    static Camera CameraRig()
    {
        // The camera sits at FreeLookCameraRig/Pivot, and I1 finds FreeLookCameraRig by name to
        // add the rig component. The MainCamera tag marks it as the main camera.
        var camera = Scenes.Make("FreeLookCameraRig/Pivot/Main Camera").AddComponent<Camera>();
        camera.tag = "MainCamera";
        camera.gameObject.AddComponent<UnityStandardAssets.Cameras.ProtectCameraFromWallClip>();
        return camera;
    }

    // The player's body as the triggers see it, and the floating action icon they show on entry.
    static Collider PlayerBody()
    {
        // Each icon prefab gets its three children, Icono (RawImage) and Text and TextPorc
        // (TextMeshProUGUI), before it is registered, so every instance made from the registered
        // prefab carries them.
        foreach (var name in new[] { "IconoEstructuraEBSHarvestDays", "IconoHarvestDaysTextPorc" })
        {
            var icon = EngineHost.CreatePrefab(name);
            Scenes.Make("Icono", icon.transform).AddComponent<RawImage>();
            Scenes.Make("Text", icon.transform).AddComponent<TMPro.TextMeshProUGUI>();
            Scenes.Make("TextPorc", icon.transform).AddComponent<TMPro.TextMeshProUGUI>();
            EngineHost.RegisterPrefab(name, icon);
        }
        // canvas3d is assigned here, so every test that builds a body also has the icon canvas.
        VariablesGlobales.canvas3d = Scenes.Make("3DCanvasIconosPantalla");
        var body = Scenes.Make("PlayerBody");
        // Tests pass the capsule collider, not the GameObject, as the argument of the OnTrigger
        // messages. The Player tag marks it as the player's.
        body.tag = "Player";
        return body.AddComponent<CapsuleCollider>();
    }

    // ---- E1 buy farm animals ----
    static ActualizaMenuRANCHING Ranch()
    {
        var go = Scenes.Make("Canvas/ComprarAnimalesRanch");
        // The window needs a UIWindow beside the menu component. Both button templates are
        // assigned before Scenes.Wire(ranch), and InputFieldtextANIMALname is read only after
        // Wire.
        go.AddComponent<UIWindow>();
        var ranch = go.AddComponent<ActualizaMenuRANCHING>();
        ranch.BotonEstructuraPrefab = Button<ESTRUCTURADatosBoton>().gameObject;
        ranch.BotonInfoAnimal = Button<ANIMALDatosBoton>().gameObject;
        Scenes.Wire(ranch);
        // The name field tells the pet name as it is typed, as its scene event does.
        var naming = ranch.InputFieldtextANIMALname.gameObject.AddComponent<ActualizaNombreGallina>();
        // inputfieldnombrecartel is pointed at the same input before the listener is added. The
        // listener discards the new text and calls ActualizaNombreGallinita with no argument on
        // each change.
        naming.inputfieldnombrecartel = ranch.InputFieldtextANIMALname;
        ranch.InputFieldtextANIMALname.onValueChanged.AddListener(_ => naming.ActualizaNombreGallinita());
        // Published in VariablesGlobales as well as returned, as the game refers to this window
        // through that static.
        VariablesGlobales.VENTANAcomprarGallinaWindow = go;
        return ranch;
    }

    static void BuyAnimal(ActualizaMenuRANCHING ranch, int id, string name)
    {
        // Replays the clicks in order: pick animal id, press Buy, choose the first listed
        // structure, assign, type the name, then confirm. When Buy leaves PantallaEstructuras
        // inactive, the rest is skipped. This is how the no-money case ends with TEXT[759] and no
        // charge.
        ranch.PulsaBotonAnimal(id);
        ranch.PulsaBotonBUYAnimal();
        if (!ranch.PantallaEstructuras.activeSelf) return; // a message instead of the list
        // The null-conditional call covers a list that shows no structure button.
        ranch.container.GetComponentInChildren<ESTRUCTURADatosBoton>()?.EnviaDatosEstructuraaMenu();
        ranch.PulsaBotonAsignarAnimalaEstructura();
        ranch.InputFieldtextANIMALname.text = name;
        ranch.PulsaBotonCompraDefinitiva();
    }

    /// <summary>
    /// Starting at 1000 and ending at 400 means animal id 0, the hen, costs 600. The quest is
    /// created after Step(1), its first task is capped at 3, and it becomes the manager's only
    /// quest; one hen is expected to raise that task's progress to 1.
    /// </summary>
    [Fact]
    public void E1_BuyAHenPlacesItInItsCoopForItsPrice()
    {
        ActualizaMenuRANCHING ranch = null; Gallinero coop = null;
        AnimalPrefab("Toon Chickenita", "GALLINA");
        EngineHost.Build(() => { Level(); Inventory(1000); coop = Structure("HENHOUSE", 2); ranch = Ranch(); });
        EngineHost.Step(1);
        var quest = Devdog.QuestSystemPro.Quest.Create(7, "Hens", "Gallina");
        quest.tasks[0].progressCap = 3;
        quest.Activate();
        Object.FindObjectOfType<Devdog.QuestSystemPro.QuestManager>().quests = new[] { quest };

        BuyAnimal(ranch, 0, "Clucky");

        Assert.Equal(400, Money);
        var hen = coop.mishabitantes[0];
        Assert.Equal("Clucky", hen.GetComponent<Mascota>().NOMBREMASCOTA);
        Assert.Equal(coop.gameObject, hen.GetComponent<Mascota>().migallinero);
        Assert.False(hen.activeSelf);                       // shown at dawn
        // The dawn step, after which the bought hen is expected to be active.
        moduloscomunes.MuestraAnimalesComprados();
        Assert.True(hen.activeSelf);
        // The test expects the success message index 113 in the menu's message text.
        Assert.Equal(VariablesGlobales.TEXT[113], ranch.mensajeERROR.text);
        Assert.Equal(1, quest.tasks[0].progress);
    }

    /// <summary>
    /// Trace: 500 is short of the hen's 600, so the refusal shows TEXT[759]. Adding 1000 gives
    /// 1500. An empty name leaves slot 0 empty and the balance at 1500. Clucky then costs 600,
    /// leaving 900. Second finds the capacity-1 coop taken, shows TEXT[114] and keeps 900, so
    /// exactly one non-null animal stays bought.
    /// </summary>
    [Fact]
    public void E1_NoPurchaseWithoutMoneyRoomOrName()
    {
        ActualizaMenuRANCHING ranch = null; Gallinero coop = null;
        AnimalPrefab("Toon Chickenita", "GALLINA");
        EngineHost.Build(() => { Level(); Inventory(500); coop = Structure("HENHOUSE", 1); ranch = Ranch(); });
        EngineHost.Step(1);

        BuyAnimal(ranch, 0, "Clucky");                     // 600 needed
        Assert.Equal(VariablesGlobales.TEXT[759], ranch.mensajeERROR.text);
        InventoryManager.AddCurrency(1, 1000);
        BuyAnimal(ranch, 0, "");                           // no name: nothing made or charged
        Assert.Null(coop.mishabitantes[0]);
        Assert.Equal(1500, Money);
        BuyAnimal(ranch, 0, "Clucky");
        BuyAnimal(ranch, 0, "Second");                     // the only coop is full
        Assert.Equal(VariablesGlobales.TEXT[114], ranch.mensajeERROR.text);
        Assert.Equal(900, Money);
        Assert.Single(VariablesGlobales.animalescomprados.Where(a => a != null));
    }

    // ---- E2 sell animals ----
    static ActualizaMenuRANCHINGventa Sale()
    {
        var go = Scenes.Make("Canvas/VenderAnimalesRanch");
        // Same layout as Ranch, but the animal template is ANIMALDatosBotonVender and the window
        // is published as VENTANARanchigVenderWindow.
        go.AddComponent<UIWindow>();
        var sale = go.AddComponent<ActualizaMenuRANCHINGventa>();
        sale.BotonEstructuraPrefab = Button<ESTRUCTURADatosBoton>().gameObject;
        sale.BotonInfoAnimal = Button<ANIMALDatosBotonVender>().gameObject;
        Scenes.Wire(sale);
        VariablesGlobales.VENTANARanchigVenderWindow = go;
        return sale;
    }

    static void SellFirstAnimal(ActualizaMenuRANCHINGventa sale)
    {
        // The window is shown and InicializaMenu called before the lists are read. The first
        // structure button is selected through its sale variant, EnviaDatosEstructuraaMenuVender,
        // and the first animal button sells.
        sale.GetComponent<UIWindow>().Show();
        sale.InicializaMenu();
        sale.container.GetComponentInChildren<ESTRUCTURADatosBoton>().EnviaDatosEstructuraaMenuVender();
        sale.containerAnimal.GetComponentInChildren<ANIMALDatosBotonVender>().VenderAnimal();
        // One frame runs before the caller checks the result, for example that the sold object
        // compares equal to null.
        EngineHost.Step(1);
    }

    /// <summary>
    /// A hen's sale price is 600 plus 6 per growth day, so a hen with 5 growth days would pay 630.
    /// Starting from Inventory(0), the balance after the sale equals that price.
    /// </summary>
    [Fact]
    public void E2_SellAHenPaysItsPriceAndDropsItsSave()
    {
        Gallinero coop = null; ActualizaMenuRANCHINGventa sale = null;
        AnimalPrefab("Toon Chickenita", "GALLINA");
        EngineHost.Build(() =>
        {
            Level(); Inventory(0); coop = Structure("HENHOUSE", 2);
            sale = Sale();
        });
        EngineHost.Step(1);
        // Instantiated outside Build from the prefab registered by AnimalPrefab. Name, adulthood
        // and coop are set before Step(2) so its start sees them.
        var hen = (GameObject)Object.Instantiate(Resources.Load("Toon Chickenita"));
        hen.GetComponent<Mascota>().NOMBREMASCOTA = "Clucky";
        hen.GetComponent<Mascota>().EdadAdulta = true;
        hen.GetComponent<Mascota>().migallinero = coop.gameObject;
        // The test sets HABITANTES to 1 itself and expects 0 after the sale.
        coop.HABITANTES = 1;
        coop.AsignaAnimalaEstaEstructura(hen);
        EngineHost.Step(2);                                // Start: registered and named
        moduloscomunes.SaveAnimalBinary(hen);
        // The save file path is "0" + IDPARTIDA + "-" + the object's name + "binary" in the
        // documents folder. The sale is expected to delete it.
        var save = moduloscomunes.pathForDocumentsFile("0" + VariablesGlobales.IDPARTIDA + "-" + hen.name + "binary");
        Assert.True(File.Exists(save));

        // Computed before the sale, because the hen object is gone afterwards and its growth days
        // can no longer be read.
        int price = 600 + hen.GetComponent<Mascota>().DIASDECRECIMIENTO * 6;
        SellFirstAnimal(sale);

        Assert.Equal(price, Money);
        Assert.True(hen == null);
        Assert.Equal(0, coop.HABITANTES);
        Assert.False(File.Exists(save));                   // it does not come back on load
    }

    [Fact]
    public void E2_BuyAHorseForItsStableThenSellIt()
    {
        // The horse prefab carries CABALLOscript with edad 2 and a Mount. Its sale value below
        // depends on that age.
        var horse = EngineHost.CreatePrefab("CABALLOABUELO");
        horse.AddComponent<CABALLOscript>().edad = 2;
        horse.AddComponent<MalbersAnimations.HAP.Mount>();
        EngineHost.RegisterPrefab("CABALLOABUELO", horse);
        ActualizaMenuRANCHING ranch = null; ActualizaMenuRANCHINGventa sale = null; Gallinero stable = null;
        EngineHost.Build(() =>
        {
            Level(); Inventory(6000); ranch = Ranch(); sale = Sale();
            stable = Structure("STABLE", 1);
            Scenes.Make("cartelESTABLO", stable.transform).AddComponent<TMPro.TextMeshPro>();
        });
        EngineHost.Step(1);

        // Horse id 4 bought from 6000 leaves 1000, so it costs 5000. The test expects its name to
        // be "CABALLO-" plus the stable's name, and the rider name to land in stable.MICABALLO.
        BuyAnimal(ranch, 4, "Pegaso");
        Assert.Equal(1000, Money);
        Assert.Equal("Pegaso", stable.MICABALLO);
        var bought = stable.mishabitantes[0];
        Assert.Equal("CABALLO-" + stable.name, bought.name);
        moduloscomunes.MuestraAnimalesComprados();         // dawn: the horse comes out
        // The horse is saved through SaveAnimalCaballoMontableBinary after dawn has brought it
        // out, and the file uses the same naming as the hen's save.
        moduloscomunes.SaveAnimalCaballoMontableBinary(bought);
        var save = moduloscomunes.pathForDocumentsFile("0" + VariablesGlobales.IDPARTIDA + "-" + bought.name + "binary");
        Assert.True(File.Exists(save));

        SellFirstAnimal(sale);

        // The sale pays 5000 plus 50 per year of edad: 5000 + 2 × 50 = 5100 on top of the
        // remaining 1000, for 6100.
        Assert.Equal(1000 + 5000 + 2 * 50, Money);
        Assert.True(bought == null);
        Assert.Null(stable.mishabitantes[0]);
        Assert.False(File.Exists(save));
    }

    // ---- E3 adopt and name a pet ----
    static ActualizaMenuAdoptarMascota Adoption()
    {
        var go = Scenes.Make("Canvas/AdoptarMascotaWindow");
        // No UIWindow here, unlike the ranch menus. The name field's listener discards the text
        // and calls ActualizaVariableNombreMascota on each change.
        var menu = go.AddComponent<ActualizaMenuAdoptarMascota>();
        Scenes.Wire(menu);
        // The name field tells the pet name as it is typed, as its scene event does.
        var naming = menu.nombremascota.gameObject.AddComponent<ActualizaNombreMascotaTeclado>();
        menu.nombremascota.onValueChanged.AddListener(_ => naming.ActualizaVariableNombreMascota());
        return menu;
    }

    /// <summary>
    /// ActualizaDatosAnimal(0) selects the dog. The two adoption steps surround the typing of the
    /// name. The DOGHOUSE's Cartel points at a TextMeshPro child, and the test expects that sign to
    /// show the pet's name along with the OK icon and TEXT[113].
    /// </summary>
    [Fact]
    public void E3_AdoptADogAndNameIt()
    {
        ActualizaMenuAdoptarMascota menu = null; Gallinero house = null;
        AnimalPrefab("Dog-GoldenRetrieverMascota", "PERRO");
        EngineHost.Build(() =>
        {
            Level(); Inventory(0); menu = Adoption();
            house = Structure("DOGHOUSE", 1);
            house.gameObject.AddComponent<Cartel>().textocartel = Scenes.Make("sign", house.transform).AddComponent<TMPro.TextMeshPro>();
        });
        EngineHost.Step(1);

        menu.ActualizaDatosAnimal(0);
        menu.PulsaBotonAdoptar1();
        menu.nombremascota.text = "Rex";
        menu.PulsaBotonAdoptar2();

        var dog = house.mishabitantes[0].GetComponent<Mascota>();
        Assert.Equal("Rex", dog.NOMBREMASCOTA);
        Assert.Equal("Rex", house.GetComponent<Cartel>().textocartel.text);
        Assert.True(menu.iconoOK.activeSelf);
        Assert.Equal(VariablesGlobales.TEXT[113], menu.textoinfo.text);

        // Renamed at the sign itself: the player steps up to it and confirms a new name.
        EngineHost.Send(house.gameObject, "OnTriggerEnter", PlayerBody());
        // PlayerBody is built only here, after Step, for the sign's trigger. The new name is typed
        // into the same adoption field, and ActualizaTextoCartel is expected to carry it onto the
        // sign.
        menu.nombremascota.text = "Max";
        moduloscomunes.ActualizaTextoCartel();
        Assert.Equal("Max", house.GetComponent<Cartel>().textocartel.text);
    }

    /// <summary>
    /// Index 1 is the cat. The only structure is a DOGHOUSE, so the test expects the error icon,
    /// TEXT[122], and no entry set in animalescomprados.
    /// </summary>
    [Fact]
    public void E3_NoCatWithoutACatHouse()
    {
        ActualizaMenuAdoptarMascota menu = null;
        EngineHost.Build(() => { Level(); Inventory(0); menu = Adoption(); Structure("DOGHOUSE", 1); });
        EngineHost.Step(1);

        menu.ActualizaDatosAnimal(1);
        menu.PulsaBotonAdoptar1();
        menu.PulsaBotonAdoptar2();

        Assert.True(menu.iconoError.activeSelf);
        Assert.Equal(VariablesGlobales.TEXT[122], menu.textoinfo.text);
        Assert.All(VariablesGlobales.animalescomprados, a => Assert.True(a == null));
    }

    // ---- E4 animal life ----
    [Fact]
    public void E4_AnAnimalGrowsADayAndFeedsAtItsTroughs()
    {
        // Growth fields are set on the prefab before instantiation: 8 days to adulthood, 2 days
        // grown, affinity 0.5.
        var calf = AnimalPrefab("Vaquita", "VACA");
        calf.DIASNECESARIOSPARALLEGARAEDADADULTA = 8;
        calf.DIASDECRECIMIENTO = 2;
        calf.afinidad = 0.5f;
        Gallinero barn = null;
        EngineHost.Build(() => { Level(); barn = Barn("BARN", 50, 50); });
        // Made after the barn exists. migallinero is set before RunSeconds, so the start already
        // has its structure.
        var cow = ((GameObject)Object.Instantiate(Resources.Load("Vaquita"))).GetComponent<Mascota>();
        cow.migallinero = barn.gameObject;
        EngineHost.RunSeconds(3);                          // Start: named, registered, first growth and meal
        // Read after the start run instead of assuming 2, because that run already grows the cow
        // once.
        int days = cow.DIASDECRECIMIENTO;
        // The feeder is reached through the field the game filled, not through the helper's child,
        // so this empties the very object the cow eats from.
        barn.comedero.GetComponent<Alimentador>().contenido = 0;   // the feeder runs dry

        cow.CreceMascota();                                // the next dawn
        EngineHost.RunSeconds(3);

        Assert.Equal(days + 1, cow.DIASDECRECIMIENTO);
        // Expected scale is 0.4 + days × 0.6 / 8. With days = 3 this is 0.4 + 0.225 = 0.625,
        // compared to 3 decimals.
        Assert.Equal(0.4f + (days + 1) * 0.6f / 8, cow.transform.localScale.y, 3);
        Assert.Contains(cow.gameObject, VariablesGlobales.animales);
        // From 50 to 46 over two drinks means 2 per drink.
        Assert.Equal(46, barn.bebedero.GetComponent<Alimentador>().contenido);   // drank twice
        Assert.True(cow.hidratacion > 0);
        Assert.Equal(0, cow.Alimentacion);                 // nothing to eat: affinity drops
        Assert.True(cow.afinidad < 0.5f);
    }

    /// <summary>
    /// The rider is read from protagonistaacaballoHOMBREMUJER after Step(1). Entering the horse's
    /// trigger swaps the walking player for the rider and sets protagonistamontadoacaballo. Leaving
    /// takes a RunSeconds(1) before the player is back and that global is null.
    /// </summary>
    [Fact]
    public void E4_TheRiderTakesOverAtTheHorseAndGivesBackOnLeaving()
    {
        ThirdPersonCharacter player = null; HorseTrigger horse = null; Collider body = null;
        EngineHost.Build(() =>
        {
            Level(); player = Protagonist(); body = PlayerBody();
            horse = Scenes.Make("CABALLO-01-0-STABLE").AddComponent<HorseTrigger>();
            horse.gameObject.AddComponent<Rigidbody>();
        });
        EngineHost.Step(1);
        var rider = VariablesGlobales.protagonistaacaballoHOMBREMUJER;

        EngineHost.Send(horse.gameObject, "OnTriggerEnter", body);
        Assert.False(player.gameObject.activeSelf);
        Assert.True(rider.activeSelf);
        Assert.Same(rider, VariablesGlobales.protagonistamontadoacaballo);

        EngineHost.Send(horse.gameObject, "OnTriggerExit", body);
        EngineHost.RunSeconds(1);
        Assert.True(player.gameObject.activeSelf);
        Assert.False(rider.activeSelf);
        Assert.Null(VariablesGlobales.protagonistamontadoacaballo);
    }

    [Fact]
    public void E4_PetTheDog()
    {
        var prefab = AnimalPrefab("Dog-GoldenRetrieverMascota", "DOG Golden");
        // A companion dog, adult, at affinity 0.5. boca is a child transform of the prefab, so
        // each instance has its own mouth point.
        prefab.ESMASCOTADECOMPAÑIA = true;
        prefab.EdadAdulta = true;
        prefab.afinidad = 0.5f;
        prefab.boca = Scenes.Make("boca", prefab.transform).transform;
        ThirdPersonCharacter player = null; Collider body = null;
        EngineHost.Build(() => { CameraRig(); Level(); player = Protagonist(); body = PlayerBody(); });
        var dog = ((GameObject)Object.Instantiate(Resources.Load("Dog-GoldenRetrieverMascota"))).GetComponent<Mascota>();
        EngineHost.Step(1);

        // The player stands 0.5 to the side of the dog's mouth. The action flag is raised just
        // before the stay message so the trigger sees a press.
        player.transform.position = dog.boca.position + new Vector3(0.5f, 0, 0);
        VariablesGlobales.m_Action1 = true;
        EngineHost.Send(dog.gameObject, "OnTriggerStay", body);
        EngineHost.RunSeconds(2.5f);

        Assert.True(player.GetComponent<Animator>().GetBool("acariciandoPerro"));
        // Petting raises affinity by 0.01, from 0.5 to 0.51.
        Assert.Equal(0.51f, dog.afinidad, 3);
    }

    /// <summary>An adult animal of the prefab at the given affinity, with its radial menu (a PiUI under the
    /// PiUIManager, as the scene holds it) opened.</summary>
    static (Mascota, PiUI) OpenRadialMenu(string path, string species, string menuName, float afinidad, System.Action<menuanimal> kind)
    {
        // The menuanimal component is added to the prefab, and the kind callback sets its species
        // flag before any instance exists.
        var prefab = AnimalPrefab(path, species);
        prefab.EdadAdulta = true;
        prefab.afinidad = afinidad;
        kind(prefab.gameObject.AddComponent<menuanimal>());
        EngineHost.Build(() =>
        {
            Level();
            // The PiUI is made under a PiUIManager path. The manager component is then added to
            // that parent, found by name, so the child menu exists before the manager does.
            Scenes.Make("PiUIManager/" + menuName).AddComponent<PiUI>();
            GameObject.Find("PiUIManager").AddComponent<PiUIManager>();
        });
        var animal = ((GameObject)Object.Instantiate(Resources.Load(path))).GetComponent<Mascota>();
        EngineHost.Step(1);
        // Set after the first frame and before AbreMenu. After 0.2 seconds the menu is looked up
        // by name through the manager.
        VariablesGlobales.CURSOROCULTO = true;

        animal.GetComponent<menuanimal>().AbreMenu();
        EngineHost.RunSeconds(0.2f);
        return (animal, Object.FindObjectOfType<PiUIManager>().GetPiUIOf(menuName));
    }

    /// <summary>
    /// Slice 0 is labelled "Follow me". Pressing it and waiting 2.5 seconds is expected to close
    /// the menu, put the hen in state 10 following the protagonist, and raise affinity by 0.05,
    /// from 0.5 to 0.55.
    /// </summary>
    [Fact]
    public void E4_TheHenFollowsFromItsRadialMenu()
    {
        var (hen, menu) = OpenRadialMenu("Toon Chickenita", "GALLINA", "Pi Menu Gallina", 0.5f, m => m.GALLINA = true);
        Assert.True(menu.openedMenu);
        Assert.Equal("Follow me", menu.piData[0].sliceLabel);
        menu.piData[0].onSlicePressed.Invoke();
        EngineHost.RunSeconds(2.5f);

        Assert.False(menu.openedMenu);
        Assert.Equal(10, hen.estado);
        Assert.Equal(VariablesGlobales.protagonista, hen.PERSONAJEASEGUIR);
        Assert.Equal(0.55f, hen.afinidad, 3);
    }

    /// <summary>
    /// An adult hen entered by the player's body on a new game day is expected to go to state 10
    /// with its NavMeshAgent running.
    /// </summary>
    [Fact]
    public void E4_AFarmAnimalGreetedForTheFirstTimeTodayFollows()
    {
        var prefab = AnimalPrefab("Toon Chickenita", "GALLINA");
        prefab.EdadAdulta = true;
        Collider body = null;
        EngineHost.Build(() => { CameraRig(); Level(); Protagonist(); body = PlayerBody(); });
        var hen = ((GameObject)Object.Instantiate(Resources.Load("Toon Chickenita"))).GetComponent<Mascota>();
        EngineHost.Step(1);
        VariablesGlobales.DIAGAME++;   // a day after the hen's last greeting

        EngineHost.Send(hen.gameObject, "OnTriggerEnter", body);
        Assert.Equal(10, hen.estado);
        Assert.False(hen.GetComponent<UnityEngine.AI.NavMeshAgent>().isStopped);
    }

    /// <summary>
    /// At affinity 1, slice 6 of the pig's menu is expected to put it in state 9 at once, with no
    /// frames run after the press.
    /// </summary>
    [Fact]
    public void E4_APigAtFullAffinityHuntsTrufflesFromItsRadialMenu()
    {
        var (pig, menu) = OpenRadialMenu("Pig", "CERDO", "Pi Menu Cerdo", 1f, m => m.CERDO = true);
        menu.piData[6].onSlicePressed.Invoke();
        Assert.Equal(9, pig.estado);
    }

    // ---- E5 structure upgrade ----
    static (Gallinero, ActualizaMenuComprarMejoraEstructura) Upgrade(float money, uint wood)
    {
        MejoraEstructura upgrade = null; Gallinero coop = null; ActualizaMenuComprarMejoraEstructura menu = null; Collider body = null;
        EngineHost.Build(() =>
        {
            Level();
            var inv = Inventory(money);
            // Item 20 goes into the inventory only when wood > 0, so a count of 0 leaves no stack
            // at all.
            if (wood > 0) inv.AddItembyID(inv, 20, wood);
            VariablesGlobales.COLECCIONSKILLBAR = Scenes.Make("Canvas/Skillbar").AddComponent<SkillbarUI>();
            var window = Scenes.Make("Canvas/ComprarMejoraEstructura");
            window.AddComponent<UIWindow>();
            menu = window.AddComponent<ActualizaMenuComprarMejoraEstructura>();
            Scenes.Wire(menu);
            // The window is deactivated after Wire and published as
            // VENTANAcomprarmejoraestructura, and the trigger sequence below is expected to show
            // it.
            window.SetActive(false);
            VariablesGlobales.VENTANAcomprarmejoraestructura = window;
            coop = Structure("COOP", 4);
            // The pipe and its BoxCollider are the parts the feeder upgrade is expected to switch
            // on.
            coop.comederotuberia = Scenes.Make("pipe", coop.transform);
            coop.ampliacioncomederocollider = coop.comederotuberia.AddComponent<BoxCollider>();
            var trigger = Scenes.Make("feeder trigger", coop.transform);
            trigger.AddComponent<ActivaTrigger>().ESMEJORAESTRUCTURA = true;
            upgrade = trigger.AddComponent<MejoraEstructura>();
            // The upgrade asks 500 money and 5 of item 20. recurso2 and recurso3 are -1.
            upgrade.tipoestructura = 1; upgrade.precio = 500;
            upgrade.recurso1 = 20; upgrade.cantidadrecurso1 = 5;
            upgrade.recurso2 = -1; upgrade.recurso3 = -1;
            body = PlayerBody();
        });
        EngineHost.Step(1);
        // The player walks to the feeder's upgrade sign and presses the action button: the window opens.
        EngineHost.Send(upgrade.gameObject, "OnTriggerEnter", body);
        VariablesGlobales.m_Action1 = true;
        EngineHost.Send(upgrade.gameObject, "OnTriggerStay", body);
        return (coop, menu);
    }

    [Fact]
    public void E5_BuyTheFeederUpgrade()
    {
        var (coop, menu) = Upgrade(800, 6);
        Assert.True(VariablesGlobales.VENTANAcomprarmejoraestructura.GetComponent<UIWindow>().isVisible);

        // Trace: 800 - 500 = 300 money and 6 - 5 = 1 wood. The feeder upgrade flag is set, the
        // pipe is active, and TEXT[3048] is shown.
        menu.ComprasMejoraEstructura();

        Assert.Equal(300, Money);
        Assert.Equal(1u, InventoryManager.GetItemCount(20));
        Assert.True(coop.AMPLIACIONCOMEDERO);
        Assert.True(coop.comederotuberia.activeSelf);
        Assert.Equal(VariablesGlobales.TEXT[3048], menu.mensaje.text);
    }

    /// <summary>
    /// Each row falls short on a single requirement: 400 is under the 500 price, or 4 is under the
    /// 5 wood needed. Money, wood and the upgrade flag must stay unchanged, and the third value
    /// picks the expected message.
    /// </summary>
    [Theory]
    [InlineData(400, 6, 759)]   // not enough money
    [InlineData(800, 4, 475)]   // not enough wood
    public void E5_NoUpgradeWithoutMoneyOrMaterials(float money, uint wood, int message)
    {
        var (coop, menu) = Upgrade(money, wood);

        menu.ComprasMejoraEstructura();

        Assert.Equal(money, Money);
        Assert.Equal(wood, InventoryManager.GetItemCount(20));
        Assert.False(coop.AMPLIACIONCOMEDERO);
        Assert.Equal(VariablesGlobales.TEXT[message], menu.mensaje.text);
    }

    // ---- I1 move and use the tool in hand ----
    [Fact]
    public void I1_MoveThenFireUsesTheHoeInHand()
    {
        ThirdPersonCharacter player = null; UnityStandardAssets.Cameras.FreeLookCamRancher rig = null;
        EngineHost.Build(() =>
        {
            // The terrain's SampleHeight returns 0 for every position here, so the ground is flat
            // at the terrain's own height.
            Level(); player = Protagonist(); CameraRig();
            Scenes.Make("Terrain Grande").AddComponent<Terrain>();   // the ground it stands on
            rig = GameObject.Find("FreeLookCameraRig").AddComponent<UnityStandardAssets.Cameras.FreeLookCamRancher>();
        });
        // The target is set after Build and MENUINICIALENMARCHA is cleared before the frames run.
        // CURSOROCULTO is set only after them.
        rig.SetTarget(player.transform);                  // as the spawn of the protagonist does
        VariablesGlobales.MENUINICIALENMARCHA = false;
        EngineHost.Step(2);
        VariablesGlobales.CURSOROCULTO = true;             // playing, no menu open
        player.GetComponent<Animator>().Play("Idle");      // the animator controller's entry state
        // Tool 3, the hoe, is expected in herramientaenmano after one frame.
        player.mostrarHazada(3);                           // the hoe picked on the skill bar
        EngineHost.Step(1);
        Assert.Equal(3u, player.herramientaenmano);

        // HostSend sends OnMove with an InputValue holding the Vector2 to the GameObject of every
        // active PlayerInput.
        UnityEngine.InputSystem.PlayerInput.HostSend("Move", new Vector2(0, 1));
        EngineHost.Step(2);
        Assert.True(VariablesGlobales.PlayerSeMueve);
        player.transform.position = new Vector3(10, 0, 0);  // where the walk took it (no physics here)
        EngineHost.RunSeconds(1);
        // After the body is moved by hand to x = 10, one second is enough for the rig to pass x =
        // 0.5.
        Assert.True(rig.transform.position.x > 0.5f);      // the camera follows
        var parado = player.transform.position;            // on the ground (it spawned in the air)

        UnityEngine.InputSystem.PlayerInput.HostSend("Move", Vector2.zero);
        // No value is given, and InputValue.Get reads a missing value as 1, a pressed button. The
        // zero Move is sent first, so the fire happens while standing.
        UnityEngine.InputSystem.PlayerInput.HostSend("Fire1");
        EngineHost.RunSeconds(1);
        Assert.True(player.GetComponent<Animator>().GetBool("arar"));
        Assert.True(VariablesGlobales.m_Fire1Terreno);
        Assert.Equal(parado, player.transform.position);   // grounded, it does not drift without input
    }

    // ---- I2 windows ----
    static GameObject Window(string name)
    {
        // A Canvas child with a UIWindow, which the inventory toggle and the feeder tests show or
        // hide.
        var go = Scenes.Make("Canvas/" + name);
        go.AddComponent<UIWindow>();
        return go;
    }

    [Fact]
    public void I2_TheInventoryKeyOpensAndClosesTheInventory()
    {
        EngineHost.Build(() =>
        {
            Level(); Protagonist();
            // An enabled EventSystem makes itself EventSystem.current, and the other windows are
            // given to their VariablesGlobales slots.
            Scenes.Make("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
            VariablesGlobales.VENTANANombreCartelWindow = Window("NombreCartelWindow");
            VariablesGlobales.VENTANAcomprarGallinaWindow = Window("ComprarAnimalesRanch");
            VariablesGlobales.VENTANAadoptarMascotaWindow = Window("AdoptarMascotaWindow");
            VariablesGlobales.INFOWindowBABY = Window("INFOWindowBABY");
            VariablesGlobales.VENTANAINVENTARIO = Window("InventoryWindow");
            Scenes.Wire(VariablesGlobales.VENTANAINVENTARIO.AddComponent<ActualizaMenuInventoryWindow>());
            VariablesGlobales.VENTANAINVENTARIOPLAYER = Window("InventoryWindowPlayer");
            VariablesGlobales.VENTANAINVENTARIOPLAYER.AddComponent<InventoryUI>();
            VariablesGlobales.VENTANACRAFTING = Window("CraftingWindowPlayer");
            VariablesGlobales.VENTANACALENDARIO = Window("CalendarWindowPlayer");
            VariablesGlobales.VENTANASKILLS = Window("SkillsWindowPlayer");
            VariablesGlobales.VENTANAQUEST = Window("DetailedQuestWindow_PFB");
            VariablesGlobales.VENTANAAFFINITY = Window("AffinityWindowPlayer");
            VariablesGlobales.VENTANASKILLBAR = Scenes.Make("Canvas/Skillbar");
            VariablesGlobales.cursorpau = Scenes.Make("cursorPau");
        });
        EngineHost.Step(1);

        // The first Inventario press opens both inventory windows and the skill bar. The second
        // closes the inventory and hides cursorpau. Each press is followed by 0.2 seconds.
        UnityEngine.InputSystem.PlayerInput.HostSend("Inventario");
        EngineHost.RunSeconds(0.2f);
        Assert.True(VariablesGlobales.VENTANAINVENTARIO.GetComponent<UIWindow>().isVisible);
        Assert.True(VariablesGlobales.VENTANAINVENTARIOPLAYER.GetComponent<UIWindow>().isVisible);
        Assert.True(VariablesGlobales.VENTANASKILLBAR.activeSelf);

        UnityEngine.InputSystem.PlayerInput.HostSend("Inventario");
        EngineHost.RunSeconds(0.2f);
        Assert.False(VariablesGlobales.VENTANAINVENTARIO.GetComponent<UIWindow>().isVisible);
        Assert.False(VariablesGlobales.cursorpau.activeSelf);
    }

    // The feeder's drop window, opened from the feeder, takes the item sent to it (E4 feeders).
    static (Alimentador, InventoryUI) FeederWindowOpen(float food, uint hay)
    {
        Alimentador feeder = null; InventoryUI inv = null; Collider body = null;
        EngineHost.Build(() =>
        {
            // Item 48 in the amount given. The drop window has an Image and DropItemEnAlimentador
            // and starts inactive. The feeder's Trigger points to that window's UIWindow.
            Level(); inv = Inventory(0); inv.AddItembyID(inv, 48, hay);
            var window = Window("AlimentadorWindow");
            window.AddComponent<Image>();
            Scenes.Wire(window.AddComponent<DropItemEnAlimentador>());
            window.SetActive(false);
            feeder = Scenes.Make("Food container").AddComponent<Alimentador>();
            feeder.contenido = food;
            feeder.gameObject.AddComponent<Devdog.General.Trigger>().window = window.GetComponent<UIWindow>();
            body = PlayerBody();
        });
        EngineHost.Step(1);
        // The sequence is enter, selection as SELECTEDTRIGGERRANGERHANDLER, action flag, then
        // stay. The 0.3 seconds that follow let the window open before an item is sent.
        EngineHost.Send(feeder.gameObject, "OnTriggerEnter", body);
        VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER = feeder.gameObject;   // the player's range handler picks it
        VariablesGlobales.m_Action1 = true;
        EngineHost.Send(feeder.gameObject, "OnTriggerStay", body);
        EngineHost.RunSeconds(0.3f);
        return (feeder, inv);
    }

    [Fact]
    public void I2_AnItemSentToTheOpenFeederWindowFillsTheFeeder()
    {
        var (feeder, inv) = FeederWindowOpen(10, 5);

        // 10 + 5 = 15 in the feeder. All five items leave the inventory, and the send reports
        // true.
        Assert.True(moduloscomunes.ArrastraItemaDragandDropWindow(inv.Find(48), inv));
        EngineHost.RunSeconds(0.3f);

        Assert.Equal(15, feeder.contenido);
        Assert.Equal(0u, inv.GetItemCount(48));
    }

    [Fact]
    public void I2_AFullFeederTakesNothing()
    {
        // Starting at 100, the feeder is expected to take none: its content stays at 100 and all
        // five items remain.
        var (feeder, inv) = FeederWindowOpen(100, 5);

        moduloscomunes.ArrastraItemaDragandDropWindow(inv.Find(48), inv);
        EngineHost.RunSeconds(0.3f);

        Assert.Equal(100, feeder.contenido);
        Assert.Equal(5u, inv.GetItemCount(48));
    }

    // ---- I3 seats ----
    [Fact]
    public void I3_SitOnTheSofaAndStandUp()
    {
        AsientoSofaTrigger sofa = null; Collider body = null; GameObject player = null;
        EngineHost.Build(() =>
        {
            Level();
            VariablesGlobales.VENTANASKILLBAR = Scenes.Make("Canvas/Skillbar");
            VariablesGlobales.VENTANASKILLBAR.AddComponent<SkillbarUI>();
            // The sofa stands at (4, 0, 2) with armrests. Sitting is expected to set sentarse,
            // make the Rigidbody kinematic and move the player to exactly that position.
            sofa = Scenes.Make("Sofa").AddComponent<AsientoSofaTrigger>();
            sofa.transform.position = new Vector3(4, 0, 2);
            sofa.sentarseconreposabrazos = true;
            player = Protagonist().gameObject;
            body = PlayerBody();
        });
        EngineHost.Step(1);

        EngineHost.Send(sofa.gameObject, "OnTriggerEnter", body);
        VariablesGlobales.m_Action1 = true;                // the action button
        EngineHost.Send(sofa.gameObject, "OnTriggerStay", body);
        Assert.True(player.GetComponent<Animator>().GetBool("sentarse"));
        Assert.True(player.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(sofa.transform.position, player.transform.position);

        EngineHost.RunSeconds(1.1f);                       // a press right after sitting is ignored
        VariablesGlobales.m_Action1 = true;
        // The second press, after 1.1 seconds, is expected to stand the player up: sentarse is
        // cleared and the Rigidbody is no longer kinematic.
        EngineHost.Send(sofa.gameObject, "OnTriggerStay", body);
        Assert.False(player.GetComponent<Animator>().GetBool("sentarse"));
        Assert.False(player.GetComponent<Rigidbody>().isKinematic);
    }

    // ---- I4 music and ambience ----
    [Fact]
    public void I4_TheForestZoneFadesTheTownAmbienceIntoTheForestOne()
    {
        // The ambience sources are built in a first Build so that InicializaEventosCalendario
        // finds them. The zone and body come in a second Build. The town loop plays at 0.5 and the
        // forest loop starts silent.
        GameObject level = null; AudioSource town = null, forest = null;
        EngineHost.Build(() =>
        {
            level = Level();
            Scenes.Make("EVENTOS");
            town = Scenes.Make("FX sonido ambiente").AddComponent<AudioSource>();
            town.volume = 0.5f;
            town.Play();
            forest = Scenes.Make("FX sonido ambiente bosque").AddComponent<AudioSource>();
        });
        level.GetComponent<moduloscomunes>().InicializaEventosCalendario();   // the farm start finds the ambience loops
        AudioAmbienteTriggerEscogido zone = null; Collider body = null;
        EngineHost.Build(() => { zone = Scenes.Make("ForestZone").AddComponent<AudioAmbienteTriggerEscogido>(); zone.bosque = true; body = PlayerBody(); });
        EngineHost.Step(1);

        EngineHost.Send(zone.gameObject, "OnTriggerEnter", body);
        // After 60 seconds in the forest zone, the town is expected at 0 and the forest playing at
        // 0.5 as FXSONIDOAMBIENTE2.
        EngineHost.RunSeconds(60);

        Assert.Equal(0f, town.volume);
        Assert.True(forest.isPlaying);
        Assert.Equal(0.5f, forest.volume);
        Assert.Same(forest.gameObject, VariablesGlobales.FXSONIDOAMBIENTE2);
    }

    // ---- I5 messages ----
    [Fact]
    public void I5_AMessageShowsItsText()
    {
        EngineHost.Build(() => Level());
        // Console output is captured only around the call, and the finally restores the previous
        // writer even if the call throws. The test expects the line "[Notice] " + TEXT[759].
        var output = new StringWriter();
        var console = System.Console.Out;
        System.Console.SetOut(output);
        try { moduloscomunes.MuestraMensajeInfoDineroInsuficiente(); }
        finally { System.Console.SetOut(console); }

        Assert.Contains("[Notice] " + VariablesGlobales.TEXT[759], output.ToString());
        // The test also expects the picked-item icon slot to be pointed at the exclamation icon.
        Assert.Same(VariablesGlobales.iconoexclamacion, VariablesGlobales.iconoitemrecogido);
    }
}
