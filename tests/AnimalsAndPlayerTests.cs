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
        var level = Scenes.Make("LevelControl");
        level.AddComponent<moduloscomunes>();
        level.AddComponent<CargaTextosIdiomas>();
        level.AddComponent<Devdog.QuestSystemPro.QuestManager>();
        VariablesGlobales.protagonista = new GameObject("Protagonista");   // spawned by the new game or the load
        return level;
    }

    static InventoryUI Inventory(float money)
    {
        var inv = Scenes.Make("Canvas/InventoryWindowPlayer").AddComponent<InventoryUI>();
        inv.currencies[1] = money;
        return inv;
    }

    static Gallinero Structure(string type, int capacity)
    {
        var go = new GameObject(type);
        var coop = go.AddComponent<Gallinero>();
        coop.tipoestructura = type;
        coop.CAPACIDADMAXIMA = capacity;
        coop.EspaciosTransitables = new GameObject[0];
        go.AddComponent<CreaEstructuraenArray>().tipoestructura = type;
        return coop;
    }

    static Mascota AnimalPrefab(string path, string species)
    {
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
        var coop = Structure(type, 4);
        Scenes.Make("Food container", coop.transform).AddComponent<Alimentador>();
        Scenes.Make("Water container", coop.transform).AddComponent<Alimentador>();
        coop.comederocontenido = food;
        coop.bebederocontenido = water;
        return coop;
    }

    static T Button<T>() where T : Component
    {
        var prefab = EngineHost.CreatePrefab(typeof(T).Name);
        var button = prefab.AddComponent<T>();
        Scenes.Wire(button);
        return button;
    }

    static float Money => InventoryManager.GetCurrencyCount(1);

    // The player's body as the triggers see it, and the floating action icon they show on entry.
    static Collider PlayerBody()
    {
        var icon = EngineHost.CreatePrefab("IconoEstructuraEBSHarvestDays");
        Scenes.Make("Icono", icon.transform).AddComponent<RawImage>();
        Scenes.Make("Text", icon.transform).AddComponent<TMPro.TextMeshProUGUI>();
        EngineHost.RegisterPrefab("IconoEstructuraEBSHarvestDays", icon);
        VariablesGlobales.canvas3d = Scenes.Make("3DCanvasIconosPantalla");
        var body = Scenes.Make("PlayerBody");
        body.tag = "Player";
        return body.AddComponent<CapsuleCollider>();
    }

    // ---- E1 buy farm animals ----
    ActualizaMenuRANCHING Ranch()
    {
        var go = Scenes.Make("Canvas/ComprarAnimalesRanch");
        go.AddComponent<UIWindow>();
        var ranch = go.AddComponent<ActualizaMenuRANCHING>();
        ranch.BotonEstructuraPrefab = Button<ESTRUCTURADatosBoton>().gameObject;
        ranch.BotonInfoAnimal = Button<ANIMALDatosBoton>().gameObject;
        Scenes.Wire(ranch);
        // The name field tells the pet name as it is typed, as its scene event does.
        var naming = ranch.InputFieldtextANIMALname.gameObject.AddComponent<ActualizaNombreGallina>();
        naming.inputfieldnombrecartel = ranch.InputFieldtextANIMALname;
        ranch.InputFieldtextANIMALname.onValueChanged.AddListener(_ => naming.ActualizaNombreGallinita());
        VariablesGlobales.VENTANAcomprarGallinaWindow = go;
        return ranch;
    }

    static void BuyAnimal(ActualizaMenuRANCHING ranch, int id, string name)
    {
        ranch.PulsaBotonAnimal(id);
        ranch.PulsaBotonBUYAnimal();
        if (!ranch.PantallaEstructuras.activeSelf) return; // a message instead of the list
        ranch.container.GetComponentInChildren<ESTRUCTURADatosBoton>()?.EnviaDatosEstructuraaMenu();
        ranch.PulsaBotonAsignarAnimalaEstructura();
        ranch.InputFieldtextANIMALname.text = name;
        ranch.PulsaBotonCompraDefinitiva();
    }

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
        moduloscomunes.MuestraAnimalesComprados();
        Assert.True(hen.activeSelf);
        Assert.Equal(VariablesGlobales.TEXT[113], ranch.mensajeERROR.text);
        Assert.Equal(1, quest.tasks[0].progress);
    }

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
    [Fact]
    public void E2_SellAHenPaysItsPriceAndDropsItsSave()
    {
        Gallinero coop = null; ActualizaMenuRANCHINGventa sale = null;
        AnimalPrefab("Toon Chickenita", "GALLINA");
        EngineHost.Build(() =>
        {
            Level(); Inventory(0); coop = Structure("HENHOUSE", 2);
            var go = Scenes.Make("Canvas/VenderAnimalesRanch");
            go.AddComponent<UIWindow>();
            sale = go.AddComponent<ActualizaMenuRANCHINGventa>();
            sale.BotonEstructuraPrefab = Button<ESTRUCTURADatosBoton>().gameObject;
            sale.BotonInfoAnimal = Button<ANIMALDatosBotonVender>().gameObject;
            Scenes.Wire(sale);
            VariablesGlobales.VENTANARanchigVenderWindow = go;
        });
        EngineHost.Step(1);
        var hen = (GameObject)Object.Instantiate(Resources.Load("Toon Chickenita"));
        hen.GetComponent<Mascota>().NOMBREMASCOTA = "Clucky";
        hen.GetComponent<Mascota>().EdadAdulta = true;
        hen.GetComponent<Mascota>().migallinero = coop.gameObject;
        coop.HABITANTES = 1;
        coop.AsignaAnimalaEstaEstructura(hen);
        EngineHost.Step(2);                                // Start: registered and named
        moduloscomunes.SaveAnimalBinary(hen);
        var save = moduloscomunes.pathForDocumentsFile("0" + VariablesGlobales.IDPARTIDA + "-" + hen.name + "binary");
        Assert.True(File.Exists(save));

        int price = 600 + hen.GetComponent<Mascota>().DIASDECRECIMIENTO * 6;
        VariablesGlobales.VENTANARanchigVenderWindow.GetComponent<UIWindow>().Show();
        sale.InicializaMenu();
        sale.container.GetComponentInChildren<ESTRUCTURADatosBoton>().EnviaDatosEstructuraaMenuVender();
        sale.containerAnimal.GetComponentInChildren<ANIMALDatosBotonVender>().VenderAnimal();
        EngineHost.Step(1);

        Assert.Equal(price, Money);
        Assert.True(hen == null);
        Assert.Equal(0, coop.HABITANTES);
        Assert.False(File.Exists(save));                   // it does not come back on load
    }

    // ---- E3 adopt and name a pet ----
    ActualizaMenuAdoptarMascota Adoption()
    {
        var go = Scenes.Make("Canvas/AdoptarMascotaWindow");
        var menu = go.AddComponent<ActualizaMenuAdoptarMascota>();
        Scenes.Wire(menu);
        // The name field tells the pet name as it is typed, as its scene event does.
        var naming = menu.nombremascota.gameObject.AddComponent<ActualizaNombreMascotaTeclado>();
        menu.nombremascota.onValueChanged.AddListener(_ => naming.ActualizaVariableNombreMascota());
        return menu;
    }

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
    }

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

    // ---- E5 structure upgrade ----
    (MejoraEstructura, Gallinero, ActualizaMenuComprarMejoraEstructura, Collider) Upgrade(float money, uint wood)
    {
        MejoraEstructura upgrade = null; Gallinero coop = null; ActualizaMenuComprarMejoraEstructura menu = null; Collider body = null;
        EngineHost.Build(() =>
        {
            Level();
            var inv = Inventory(money);
            if (wood > 0) inv.AddItembyID(inv, 20, wood);
            VariablesGlobales.COLECCIONSKILLBAR = Scenes.Make("Canvas/Skillbar").AddComponent<SkillbarUI>();
            var window = Scenes.Make("Canvas/ComprarMejoraEstructura");
            window.AddComponent<UIWindow>();
            menu = window.AddComponent<ActualizaMenuComprarMejoraEstructura>();
            Scenes.Wire(menu);
            window.SetActive(false);
            VariablesGlobales.VENTANAcomprarmejoraestructura = window;
            coop = Structure("COOP", 4);
            coop.comederotuberia = Scenes.Make("pipe", coop.transform);
            coop.ampliacioncomederocollider = coop.comederotuberia.AddComponent<BoxCollider>();
            var trigger = Scenes.Make("feeder trigger", coop.transform);
            trigger.AddComponent<ActivaTrigger>().ESMEJORAESTRUCTURA = true;
            upgrade = trigger.AddComponent<MejoraEstructura>();
            upgrade.tipoestructura = 1; upgrade.precio = 500;
            upgrade.recurso1 = 20; upgrade.cantidadrecurso1 = 5;
            upgrade.recurso2 = -1; upgrade.recurso3 = -1;
            body = PlayerBody();
        });
        EngineHost.Step(1);
        // The player walks to the feeder and presses the action button; the window opens on its data.
        EngineHost.Send(upgrade.gameObject, "OnTriggerEnter", body);
        VariablesGlobales.m_Action1 = true;
        EngineHost.Send(upgrade.gameObject, "OnTriggerStay", body);
        return (upgrade, coop, menu, body);
    }

    [Fact]
    public void E5_BuyTheFeederUpgrade()
    {
        var (upgrade, coop, menu, _) = Upgrade(800, 6);
        Assert.True(VariablesGlobales.VENTANAcomprarmejoraestructura.GetComponent<UIWindow>().isVisible);

        menu.ComprasMejoraEstructura();

        Assert.Equal(300, Money);
        Assert.Equal(1u, InventoryManager.GetItemCount(20));
        Assert.True(coop.AMPLIACIONCOMEDERO);
        Assert.True(coop.comederotuberia.activeSelf);
        Assert.Equal(VariablesGlobales.TEXT[3048], menu.mensaje.text);
    }

    [Theory]
    [InlineData(400, 6, 759)]   // not enough money
    [InlineData(800, 4, 475)]   // not enough wood
    public void E5_NoUpgradeWithoutMoneyOrMaterials(float money, uint wood, int message)
    {
        var (_, coop, menu, _) = Upgrade(money, wood);

        menu.ComprasMejoraEstructura();

        Assert.Equal(money, Money);
        Assert.Equal(wood, InventoryManager.GetItemCount(20));
        Assert.False(coop.AMPLIACIONCOMEDERO);
        Assert.Equal(VariablesGlobales.TEXT[message], menu.mensaje.text);
    }

    // ---- E4 animal life ----
    [Fact]
    public void E4_AnAnimalGrowsADayAndFeedsAtItsTroughs()
    {
        var calf = AnimalPrefab("Vaquita", "VACA");
        calf.DIASNECESARIOSPARALLEGARAEDADADULTA = 8;
        calf.DIASDECRECIMIENTO = 2;
        calf.afinidad = 0.5f;
        Gallinero barn = null;
        EngineHost.Build(() => { Level(); barn = Barn("BARN", 50, 50); });
        var cow = ((GameObject)Object.Instantiate(Resources.Load("Vaquita"))).GetComponent<Mascota>();
        cow.migallinero = barn.gameObject;
        EngineHost.RunSeconds(3);                          // Start: named, registered, first growth and meal
        int days = cow.DIASDECRECIMIENTO;
        barn.comedero.GetComponent<Alimentador>().contenido = 0;   // the feeder runs dry

        cow.CreceMascota();                                // the next dawn
        EngineHost.RunSeconds(3);

        Assert.Equal(days + 1, cow.DIASDECRECIMIENTO);
        Assert.Equal(0.4f + (days + 1) * 0.6f / 8, cow.transform.localScale.y, 3);
        Assert.Contains(cow.gameObject, VariablesGlobales.animales);
        Assert.Equal(46, barn.bebedero.GetComponent<Alimentador>().contenido);   // drank twice
        Assert.True(cow.hidratacion > 0);
        Assert.Equal(0, cow.Alimentacion);                 // nothing to eat: affinity drops
        Assert.True(cow.afinidad < 0.5f);
    }
}
