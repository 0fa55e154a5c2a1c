// Jobs D1-D7 (farming, selling produce, trees and rocks, honey), run from their entries on the stand-in engine with the
// objects of the farm scene that their code looks up.
using System;
using System.IO;
using Devdog.General.UI;
using Devdog.InventoryPro;
using Devdog.QuestSystemPro;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test builds the farm scene with Farm, adds the objects one job needs, and drives the game
/// through its entry points and engine messages. It then checks the resulting state and that
/// nothing logged an exception. Console output is redirected for the life of each test so
/// NoExceptions can search it.
/// </summary>
public class FarmingTests : GameTest, IDisposable
{
    /// <summary>
    /// Receives all Console output while the test runs; NoExceptions looks in it for "Exception:".
    /// </summary>
    readonly StringWriter log = new StringWriter();
    /// <summary>
    /// The console in use before the redirect, put back by Dispose.
    /// </summary>
    readonly TextWriter console = Console.Out;

    /// <summary>
    /// xUnit makes a new instance for each test, so every test starts with an empty log.
    /// </summary>
    public FarmingTests() { Console.SetOut(log); }

    /// <summary>
    /// IDisposable is listed on this class, so the interface's Dispose maps to this method, which
    /// hides the base one: it restores the console first and then runs the base cleanup.
    /// </summary>
    public new void Dispose() { Console.SetOut(console); base.Dispose(); }

    /// <summary>
    /// Returns the item database's own entry for the number, not a copy made here, so setting a
    /// field on the result changes that entry.
    /// </summary>
    static InventoryItemBase Item(int id) => ItemManager.database.items[id];

    // The farm scene: LevelControl with moduloscomunes (its item fields filled from the item database, as in the
    // scene), the camera, the 3D icon canvas, the skill bar and inventory, the quests, and the protagonist.
    ThirdPersonCharacter Farm()
    {
        // Filled in by the Build callback and returned below, so it depends on the callback having
        // run by the time Build returns.
        ThirdPersonCharacter player = null;
        EngineHost.Build(() =>
        {
            // The four item fields get database items 13 to 16; the tests later count items 13 and
            // 14 as harvested produce.
            var level = Scenes.Make("LevelControl").AddComponent<moduloscomunes>();
            level.sandia = Item(13); level.tomate = Item(14); level.huevopajaro = Item(15); level.guano = Item(16);
            level.ICONOTRANSPARENTE = new Sprite { name = "transparente" };
            // Tagged MainCamera so a lookup of the main camera by tag finds it.
            var camera = Scenes.Make("Main Camera"); camera.tag = "MainCamera"; camera.AddComponent<Camera>();
            Scenes.Make("3DCanvasIconosPantalla");
            // The skill bar and inventory windows are found again by these paths after Build and
            // by the Inventory property, so the paths must match.
            Scenes.Make("Canvas/Skillbar").AddComponent<SkillbarUI>();
            Scenes.Make("Canvas/InventoryWindowPlayer").AddComponent<InventoryUI>();
            var achievement = Scenes.Make("Canvas/Achievement"); achievement.AddComponent<UIWindow>();
            Scenes.Wire(achievement.AddComponent<ActualizaMenuAchievements>());
            var quests = Scenes.Make("QuestManager").AddComponent<QuestManager>();
            // Four quests, numbered 0 to 3.
            quests.quests = new[] { Quest.Create(0, "Q0"), Quest.Create(1, "Q1"), Quest.Create(2, "Q2"), Quest.Create(3, "Q3") };
            // With userControl off, the tests move the player themselves by calling Move through
            // Run and Act.
            player = Protagonist(userControl: false);
            var body = player.gameObject;
            // Clears the three tool item references and destroys every item object under the body,
            // inactive ones included (the true argument), so the player starts with nothing in
            // hand.
            player.itemregadera = player.itemtorch = player.itemcubo = null;
            foreach (var item in body.GetComponentsInChildren<InventoryItemBase>(true)) UnityEngine.Object.Destroy(item.gameObject);
            body.GetComponent<Animator>().Play("Idle"); // the controller's standing state
        });
        // What LevelControl.Awake (moduloscomunes.CargaSkillBar, CargaColeccionInventario) and CargaProtagonistasACaballo
        // find at the farm's start.
        VariablesGlobales.VENTANASKILLBAR = GameObject.Find("Canvas/Skillbar");
        // Depends on VENTANASKILLBAR being set on the line before; the collection comes from the
        // SkillbarUI added in Build.
        VariablesGlobales.COLECCIONSKILLBAR = VariablesGlobales.VENTANASKILLBAR.GetComponent<ItemCollectionBase>();
        VariablesGlobales.COLECCIONINVENTARIO = Inventory;
        VariablesGlobales.canvas3d = GameObject.Find("3DCanvasIconosPantalla");
        VariablesGlobales.VENTANAachievements = GameObject.Find("Canvas/Achievement");
        // The fertilizer icon prefab gets an Icono child with a RawImage and a Text child with a
        // TextMeshProUGUI, and is then registered under its name.
        var icon = EngineHost.CreatePrefab("IconoFertilizanteHarvestDaysNEW");
        Scenes.Make("Icono", icon.transform).AddComponent<RawImage>();
        Scenes.Make("Text", icon.transform).AddComponent<TextMeshProUGUI>();
        EngineHost.RegisterPrefab("IconoFertilizanteHarvestDaysNEW", icon);
        // Registers "FX Arar 1" to "FX Arar 3", each with an AudioSource.
        for (int i = 1; i <= 3; i++) Prefab("FX Arar " + i).AddComponent<AudioSource>();
        VariablesGlobales.CURSOROCULTO = true;
        // Runs 30 frames so the scene's start-up code has run before any test acts.
        EngineHost.Step(30);
        return player;
    }

    static GameObject Prefab(string path)
    {
        // Creates and registers under the same path, then hands the prefab back so callers can
        // still add components to the registered object.
        var prefab = EngineHost.CreatePrefab(path);
        EngineHost.RegisterPrefab(path, prefab);
        return prefab;
    }

    // A soil square as the scene holds it: weeds, the ploughed mesh, its centre (with the fertilizer icon) and Pos1-6.
    static CuadradoTerreno Plot(string name = "001CuadradoTerreno", bool greenhouse = false)
    {
        CuadradoTerreno plot = null;
        EngineHost.Build(() =>
        {
            // For a greenhouse, the square is made under a new Hibernadero, which lists it as its
            // only terreno; otherwise null is passed as the parent.
            var hibernadero = greenhouse ? Scenes.Make("Hibernadero").AddComponent<Hibernadero>() : null;
            var go = Scenes.Make(name, hibernadero?.transform);
            if (greenhouse) hibernadero.terrenos = new[] { go };
            Scenes.Make("malashierbas/malashierbas1", go.transform);
            Scenes.Make("arado", go.transform).AddComponent<MeshRenderer>();
            var icon = Scenes.Make("Centro", go.transform).AddComponent<IconoFertilizante>();
            icon.icon = new Texture2D(1, 1); icon.textoAccion = ""; icon.textoAccionContraria = "";
            for (int i = 1; i <= 6; i++) Scenes.Make("Pos" + i, go.transform);
            plot = go.AddComponent<CuadradoTerreno>();
            // These lookups use the child names made above; if a name changes, Find returns null
            // and the .gameObject access throws.
            plot.malashierbas = go.transform.Find("malashierbas").gameObject;
            plot.arado = go.transform.Find("arado").gameObject;
            plot.centro = go.transform.Find("Centro").gameObject;
            plot.regado = new Material { name = "Regado" };
            plot.noregado = new Material { name = "Arado" };
            plot.ESUNHIBERNADERO = greenhouse;
        });
        // One frame after the build, then the protagonist's collider is sent as an entering
        // trigger, then one more frame, so the square already holds the player when a test starts.
        EngineHost.Step();
        EngineHost.Send(plot.gameObject, "OnTriggerEnter", VariablesGlobales.protagonista.GetComponent<Collider>());
        EngineHost.Step();
        return plot;
    }

    // ThirdPersonUserControl: Move every frame (the action button is its last argument, VariablesGlobales.m_Fire1).
    static void Run(ThirdPersonCharacter player, float seconds)
    {
        // Runs about seconds divided by FrameDeltaTime frames, each calling Move with a zero move
        // and no action before stepping; zero or negative seconds run no frame.
        for (float t = 0; t < seconds; t += EngineHost.FrameDeltaTime) { player.Move(Vector3.zero, false, false); EngineHost.Step(); }
    }

    // The action button pressed while standing on the square.
    static void Act(ThirdPersonCharacter player, CuadradoTerreno plot)
    {
        // Idles 0.6 s, presses the action for a single Move call, sends OnTriggerStay with the
        // player's collider as physics would, then idles 2 s before the caller checks state.
        Run(player, 0.6f);
        player.Move(Vector3.zero, false, false, true);
        EngineHost.Send(plot.gameObject, "OnTriggerStay", player.GetComponent<Collider>());
        Run(player, 2f);
    }

    /// <summary>
    /// Catches only exceptions written to the console with that text; an exception thrown straight
    /// out of a call already fails the test by itself.
    /// </summary>
    void NoExceptions() => Assert.DoesNotContain("Exception:", log.ToString());

    [Fact]
    public void D1_RakeHoeSowWaterThenHarvest()
    {
        // Expected states: rake 1, hoe 2, sowing 3, watering 4, and back to 0 after the harvest.
        var player = Farm();
        var plot = Plot();
        // Item 7 is the seed sown below and item 4 the can handed to mostrarRegadera.
        VariablesGlobales.COLECCIONSKILLBAR.AddItem(Item(7));
        VariablesGlobales.COLECCIONSKILLBAR.AddItem(Item(4));

        // The skill bar's item use (in the inventory asset) puts the tool or the seed in hand.
        player.mostrarRastrillo(2);
        Act(player, plot);
        Assert.Equal(1, plot.estadoTerreno);

        player.mostrarHazada(3);
        Act(player, plot);
        Assert.Equal(2, plot.estadoTerreno);

        player.ocultarHerramientas(); player.semillaenmano = 7;
        Act(player, plot);
        Assert.Equal(3, plot.estadoTerreno);
        // Sowing takes the only seed 7 from the skill bar.
        Assert.Equal(0u, VariablesGlobales.COLECCIONSKILLBAR.GetItemCount(7));

        player.mostrarRegadera(VariablesGlobales.COLECCIONSKILLBAR.Find(4), 4, 10);
        // At most 12 days: each day the square is watered back to 4, the day number advances and
        // CreceHuerto runs, until listoSegar turns true.
        for (int day = 0; day < 12 && !plot.listoSegar; day++)
        {
            Act(player, plot);
            Assert.Equal(4, plot.estadoTerreno);
            VariablesGlobales.DIAGAME++;
            plot.CreceHuerto();
        }
        Assert.True(plot.listoSegar);

        player.mostrarGuadaña(6);
        Act(player, plot);
        // The harvest is one item 13, counted wherever it landed, inventory or skill bar.
        Assert.Equal(1u, InventoryManager.GetItemCount(13) + VariablesGlobales.COLECCIONSKILLBAR.GetItemCount(13));
        Assert.Equal(0, plot.estadoTerreno);
        NoExceptions();
    }

    [Fact]
    public void D1_Rules_WrongToolIdle_FertilizerAddsTwo_FullInventoryKeepsTheCrop()
    {
        var player = Farm();
        var plot = Plot();
        VariablesGlobales.COLECCIONSKILLBAR.AddItem(Item(29));
        player.mostrarHazada(3);
        Act(player, plot); // a hoe on weeds
        Assert.Equal(0, plot.estadoTerreno);

        // Clears the weeds and ploughs directly, then sows seed 29 with no tool, skipping the Act
        // steps.
        plot.QuitadoDeMalasHierbas(false); plot.aradoTerreno();
        plot.sembrarTerreno(29, 0, 0);
        EngineHost.RunSeconds(1.6f);
        player.mostrarFertilizante(318);
        Act(player, plot);
        Assert.Equal(1, plot.fertilizanteIncrementoFruto);
        EngineHost.RunSeconds(5f); // the empty fertilizer bag is put away
        // This loop has no day limit: it ends only when listoSegar turns true.
        while (!plot.listoSegar) { plot.RiegaTerreno(); VariablesGlobales.DIAGAME++; plot.CreceHuerto(); }

        // Forty of item 1 go into both the skill bar and the inventory, so neither has room for
        // the crop.
        for (int i = 0; i < 40; i++) { VariablesGlobales.COLECCIONSKILLBAR.AddItem(Item(1)); Inventory.AddItem(Item(1)); }
        player.mostrarGuadaña(6);
        Act(player, plot);
        // With no room, nothing is taken and the square stays ready to reap.
        Assert.Equal(0u, InventoryManager.GetItemCount(14) + VariablesGlobales.COLECCIONSKILLBAR.GetItemCount(14));
        Assert.True(plot.listoSegar);

        // One free slot is enough for the whole harvest, which lands in the skill bar.
        VariablesGlobales.COLECCIONSKILLBAR.RemoveItem(1, 1);
        Act(player, plot);
        Assert.Equal(3u, VariablesGlobales.COLECCIONSKILLBAR.GetItemCount(14)); // var2 1 + 2 for the fertilizer
        NoExceptions();
    }

    [Fact]
    public void D1_AFertilizerRefusedStaysInTheSkillBar()
    {
        var player = Farm();
        var plot = Plot();
        plot.QuitadoDeMalasHierbas(false); plot.aradoTerreno();
        plot.sembrarTerreno(29, 0, 0);
        EngineHost.RunSeconds(1.6f);
        // With two fertilizers in the skill bar, the first use takes one; the second is refused on
        // the already fertilised square, so the count stays 1.
        VariablesGlobales.COLECCIONSKILLBAR.AddItem(Item(318)); VariablesGlobales.COLECCIONSKILLBAR.AddItem(Item(318));
        player.mostrarFertilizante(318);
        Act(player, plot);
        Assert.Equal(1u, VariablesGlobales.COLECCIONSKILLBAR.GetItemCount(318));
        Act(player, plot);                                          // already fertilised
        Assert.Equal(1u, VariablesGlobales.COLECCIONSKILLBAR.GetItemCount(318));
        NoExceptions();
    }

    [Fact]
    public void D1_UpgradedRakeAlsoWeedsTheSquaresAhead()
    {
        var player = Farm();
        // Registered before the rake is used; its instances are counted below.
        Prefab("CuadradoTerrenoRastrillo").AddComponent<CuadradoTerrenoRastrillo>();
        var plot = Plot();
        var ahead = Plot("002CuadradoTerreno");
        // The second square sits one distanciaentreterrenos forward of the first square's centre
        // and gets a BoxCollider so its collider can be sent to the volume.
        ahead.transform.position = plot.centro.transform.position + Vector3.forward * VariablesGlobales.distanciaentreterrenos;
        ahead.gameObject.AddComponent<BoxCollider>();
        player.mostrarRastrillo(419); // a level 2 rake
        Run(player, 0.6f);
        player.Move(Vector3.zero, false, false, true);
        EngineHost.Send(plot.gameObject, "OnTriggerStay", player.GetComponent<Collider>());
        // Within 0.55 s the first square is raked and NIVELrastrillo reads 2.
        EngineHost.RunSeconds(0.55f);
        Assert.Equal(1, plot.estadoTerreno);
        Assert.Equal(2, VariablesGlobales.NIVELrastrillo);

        // Two volumes are expected. The test plays the physics itself, sending OnTriggerEnter with
        // the second square's collider to the volume at that square's position.
        var volumes = UnityEngine.Object.FindObjectsOfType<CuadradoTerrenoRastrillo>();
        Assert.Equal(2, volumes.Length);
        foreach (var volume in volumes) // the host's physics: the volume on the square ahead meets it
            if (volume.transform.position == ahead.transform.position) EngineHost.Send(volume.gameObject, "OnTriggerEnter", ahead.GetComponent<Collider>());
        Assert.Equal(1, ahead.estadoTerreno);
        NoExceptions();
    }

    // The sell window's slot as the scene holds it (its name routes the controller's drop in moduloscomunes).
    static DropItemEnSellStore SellSlot(bool payAtOnce)
    {
        DropItemEnSellStore slot = null;
        EngineHost.Build(() =>
        {
            var go = Scenes.Make("Canvas/SellWindow/SliderSELL_ITEM");
            go.AddComponent<AudioSource>();
            slot = go.AddComponent<DropItemEnSellStore>();
            // When false, sales go to the shipping bin; when true, the currency is paid at once,
            // as the two D5 tests show.
            slot.COBRASALMOMENTO = payAtOnce;
            Scenes.Wire(slot);
        });
        return slot;
    }

    /// <summary>
    /// Looked up by path on each use.
    /// </summary>
    static ItemCollectionBase Inventory => GameObject.Find("Canvas/InventoryWindowPlayer").GetComponent<ItemCollectionBase>();

    [Fact]
    public void D5_SellProduceInTheShippingBinThenPaid()
    {
        Farm();
        for (int i = 0; i < 3; i++) Inventory.AddItem(Item(13));
        SellSlot(false);
        // Waits past the first 0.5 s after opening, during which drops are refused.
        EngineHost.RunSeconds(0.6f);

        Assert.True(moduloscomunes.ArrastraItemaDragandDropWindow(Inventory.Find(13), Inventory));
        EngineHost.RunSeconds(0.2f);
        Assert.Equal(0u, Inventory.GetItemCount(13));
        // Three of item 13 put 3 in the bin and nothing yet in currency 1; SumaDineroBaulEnvios
        // then moves the 3 into currency and zeroes the bin.
        Assert.Equal(3f, VariablesGlobales.INGRESOSBAULDEENVIOS);
        Assert.Equal(0f, InventoryManager.GetCurrencyCount(1));

        moduloscomunes.SumaDineroBaulEnvios();
        Assert.Equal(3f, InventoryManager.GetCurrencyCount(1));
        Assert.Equal(0f, VariablesGlobales.INGRESOSBAULDEENVIOS);
        NoExceptions();
    }

    [Fact]
    public void D5_SellRules_BlockedAtOpening_UnsellableKept_PaidAtOnce()
    {
        Farm();
        Inventory.AddItem(Item(13)); Inventory.AddItem(Item(14));
        var slot = SellSlot(true);

        // Dropped right after opening, so it is refused and item 13 stays.
        moduloscomunes.ArrastraItemaDragandDropWindow(Inventory.Find(13), Inventory); // within 0.5 s of opening
        EngineHost.RunSeconds(0.6f);
        Assert.Equal(1u, Inventory.GetItemCount(13));

        // A drop of an item made unsellable is refused as well.
        Inventory.Find(14).isSellable = false;
        moduloscomunes.ArrastraItemaDragandDropWindow(Inventory.Find(14), Inventory);
        EngineHost.RunSeconds(0.2f);
        Assert.Equal(1u, Inventory.GetItemCount(14));

        // After the wait, a sellable 13 is sold and paid at once, so currency 1 goes to 1.
        moduloscomunes.ArrastraItemaDragandDropWindow(Inventory.Find(13), Inventory);
        EngineHost.RunSeconds(0.2f);
        Assert.Equal(0u, Inventory.GetItemCount(13));
        Assert.Equal(1f, InventoryManager.GetCurrencyCount(1));

        Inventory.AddItem(Item(13));                               // sold, and the window closed at once
        moduloscomunes.ArrastraItemaDragandDropWindow(Inventory.Find(13), Inventory);
        // The window is closed in the same frame as the drop; the sale still goes through and
        // currency reaches 2.
        slot.gameObject.SetActive(false);
        EngineHost.RunSeconds(0.2f);
        Assert.Equal(0u, Inventory.GetItemCount(13));
        Assert.Equal(2f, InventoryManager.GetCurrencyCount(1));
        NoExceptions();
    }

    [Fact]
    public void D6_AxeFellsATreeIntoWoodThatRegrows()
    {
        var player = Farm();
        var wood = EngineHost.CreatePrefab("Madera");
        // The wood prefab has item ID 20, stacks to 99, and has an ItemTrigger and a collider.
        var woodItem = wood.AddComponent<InventoryItemBase>(); woodItem.ID = 20; woodItem.maxStackSize = 99;
        wood.AddComponent<ItemTrigger>(); wood.AddComponent<BoxCollider>();
        RompeArbol tree = null;
        EngineHost.Build(() =>
        {
            var go = Scenes.Make("Arbol"); go.tag = "ARBOL";
            go.transform.position = new Vector3(0, 0, 1.2f);
            go.AddComponent<BoxCollider>(); go.AddComponent<MeshRenderer>(); go.AddComponent<Icono>();
            tree = go.AddComponent<RompeArbol>();
            // The tree is tagged ARBOL and stands 1.2 ahead on z, with escudo 1, four wood drops
            // and no additional resources.
            tree.escudo = 1; tree.recurso1 = wood; tree.cantidadrecurso1 = 4;
            tree.recursosadicionales = new GameObject[0]; tree.porcentajesrecursosadicionales = new int[0];
        });
        player.mostrarHacha(5);
        Run(player, 0.1f);
        player.Move(Vector3.zero, false, false, true);
        EngineHost.Send(player.gameObject, "stopHachar"); // the swing's animation event
        EngineHost.RunSeconds(0.5f);

        Assert.True(tree.OCULTO);
        // Filtered by clone name, since Instantiate names copies with "(Clone)", so other drops
        // don't change the count.
        var drops = Array.FindAll(UnityEngine.Object.FindObjectsOfType<ItemTrigger>(), d => d.name == "Madera(Clone)");
        Assert.Equal(4, drops.Length); // (a level 1 tree may also drop a bird's egg)
        // Calling Use on each drop puts four of item 20 into the inventory.
        foreach (var drop in drops) drop.Use();
        Assert.Equal(4u, InventoryManager.GetItemCount(20));

        // Moves the day one past the regeneration period; the regeneration pass then shows the
        // tree and its renderer again.
        VariablesGlobales.DIAGAME += VariablesGlobales.DIASDEREGENERACIONRECURSOS + 1;
        moduloscomunes.GestionaRegeneracionObjetosOcultos();
        Assert.False(tree.OCULTO);
        Assert.True(tree.GetComponent<Renderer>().enabled);
        NoExceptions();
    }

    [Fact]
    public void D7_BeehiveMakesHoneyAfterItsProductionTime()
    {
        var player = Farm();
        ColmenadeAbejasTrigger hive = null;
        EngineHost.Build(() =>
        {
            var go = Scenes.Make("Beehive/ColmenaTrigger");
            go.transform.position = new Vector3(5, 0, 5);
            hive = go.AddComponent<ColmenadeAbejasTrigger>();
            hive.SalidaItem = Scenes.Make("Salida", go.transform);
            hive.IDitemcrafting = 21; hive.textoAccion = ""; hive.textoAccionContraria = "";
        });
        EngineHost.Step();
        EngineHost.Send(hive.gameObject, "OnTriggerStay", player.GetComponent<Collider>());
        // The first OnTriggerStay makes no item.
        Assert.Null(UnityEngine.Object.FindObjectOfType<InventoryItemBase>());

        hive.tiempoultimacercania = DateTime.Now.AddHours(-1.1); // the player was last here more than 64 minutes ago
        // Backdated 1.1 h by the wall clock, the next stay yields item 21 half a unit above the
        // hive's (5,0,5) and resets porcentajeproduccion to 0.
        EngineHost.Send(hive.gameObject, "OnTriggerStay", player.GetComponent<Collider>());
        var honey = UnityEngine.Object.FindObjectOfType<InventoryItemBase>();
        Assert.Equal(21u, honey.ID);
        Assert.Equal(new Vector3(5, 0.5f, 5), honey.transform.position);
        Assert.Equal(0f, hive.porcentajeproduccion);
        NoExceptions();
    }

    // A work vehicle as the scene holds it: tagged Player (its trigger meets the soil squares), with its car parts.
    static CarTrigger Tractor(string name)
    {
        CarTrigger car = null;
        EngineHost.Build(() =>
        {
            var go = Scenes.Make(name); go.tag = "Player";
            go.AddComponent<UnityStandardAssets.Vehicles.Car.CarController>();
            go.AddComponent<UnityStandardAssets.Vehicles.Car.CarAudio>();
            go.AddComponent<Rigidbody>(); go.AddComponent<BoxCollider>();
            Scenes.Make("Asiento", go.transform);
            car = go.AddComponent<CarTrigger>();
            // No objects to switch and empty action texts.
            car.objetosactivables = new GameObject[0]; car.textoAccion = ""; car.textoAccionContraria = "";
        });
        return car;
    }

    static void DriveOver(CuadradoTerreno plot, CarTrigger car)
    {
        // One OnTriggerStay from the vehicle's collider, then 2 s of frames.
        EngineHost.Send(plot.gameObject, "OnTriggerStay", car.GetComponent<Collider>());
        EngineHost.RunSeconds(2f);
    }

    [Fact]
    public void D3_TractorsPloughSowWaterAndHarvest()
    {
        var player = Farm();
        var plot = Plot();
        DropItemSemillasTractor seeds = null;
        EngineHost.Build(() =>
        {
            seeds = Scenes.Make("Canvas/SemillasTractor").AddComponent<DropItemSemillasTractor>();
            Scenes.Wire(seeds);
            // parpadeocebo is read after Wire, which must have filled it; it then gets a
            // SpriteRenderer.
            seeds.parpadeocebo.gameObject.AddComponent<SpriteRenderer>();
        });
        VariablesGlobales.VENTANASEMILLAS = seeds.gameObject;
        var plough = Tractor("TractorArador"); var sower = Tractor("TractorSembrador");
        var waterer = Tractor("TractorRegador"); var harvester = Tractor("Harvester");
        EngineHost.Step();

        // Two passes of the plough take the weeded square to 2.
        DriveOver(plot, plough);
        DriveOver(plot, plough);
        Assert.Equal(2, plot.estadoTerreno);

        for (int i = 0; i < 5; i++) Inventory.AddItem(Item(7));
        player.vehiculoenelquevasmontado = sower.gameObject; // seated on the sowing tractor
        // Turning the window off and on runs its disable and enable steps; with the player on the
        // sower, dropping the five seed 7 moves all five into cantidadSEMILLAS.
        seeds.gameObject.SetActive(false); seeds.gameObject.SetActive(true); // its window opens
        moduloscomunes.ArrastraItemaDragandDropWindow(Inventory.Find(7), Inventory);
        EngineHost.RunSeconds(0.3f);
        Assert.Equal(0u, Inventory.GetItemCount(7));
        Assert.Equal(5, sower.cantidadSEMILLAS);

        // Each square sown uses one seed, taking the count from 5 to 4.
        DriveOver(plot, sower);
        Assert.Equal(3, plot.estadoTerreno);
        Assert.Equal(4, sower.cantidadSEMILLAS);

        for (int day = 0; day < 12 && !plot.listoSegar; day++)
        {
            DriveOver(plot, waterer);
            Assert.Equal(4, plot.estadoTerreno);
            VariablesGlobales.DIAGAME++;
            plot.CreceHuerto();
        }
        // The harvester's crop goes to the skill bar as one item 13.
        DriveOver(plot, harvester);
        Assert.Equal(1u, VariablesGlobales.COLECCIONSKILLBAR.GetItemCount(13));
        Assert.Equal(0, plot.estadoTerreno);
        NoExceptions();
    }

    [Fact]
    public void D4_FillTheCanAtTheWaterAndWaterWithTheHose()
    {
        var player = Farm();
        // Item returns the database entry, so this empties that entry's contenido.
        var can = Item(4); can.contenido = 0;
        VariablesGlobales.COLECCIONSKILLBAR.AddItem(can);
        GameObject water = null, hose = null, jet = null;
        EngineHost.Build(() =>
        {
            water = Scenes.Make("Rio"); water.AddComponent<BoxCollider>(); water.AddComponent<WaterTrigger>();
            hose = Scenes.Make("BaseManguera/Manguera"); hose.AddComponent<BoxCollider>(); hose.AddComponent<AudioSource>();
            Scenes.Wire(hose.AddComponent<HoseController>());
            hose.AddComponent<IconoManguera>().textoAccion = "";
            jet = Scenes.Make("Agua", hose.transform); jet.AddComponent<ParticleSystem>(); jet.AddComponent<ImpactoAguaManguera>();
        });
        var plot = Plot();
        player.mostrarRegadera(VariablesGlobales.COLECCIONSKILLBAR.Find(4), 4, 0);
        EngineHost.Send(water, "OnTriggerEnter", player.GetComponent<Collider>());
        Run(player, 0.1f);
        // Entering the water, then one action press and an OnTriggerStay, fill the can's contenido
        // to 10.
        player.Move(Vector3.zero, false, false, true); // the action button in the water
        EngineHost.Send(water, "OnTriggerStay", player.GetComponent<Collider>());
        Assert.Equal(10f, player.itemregadera.contenido);

        VariablesGlobales.m_Action1 = true; // the action button by the hose
        EngineHost.Send(hose, "OnTriggerStay", player.GetComponent<Collider>());
        // With m_Action1 set at the hose and m_MangueraPulsada held, one frame is enough for the
        // HoseController's hosescript to report running.
        VariablesGlobales.m_MangueraPulsada = true; // held down
        EngineHost.Step();
        Assert.True(hose.GetComponent<HoseController>().hosescript.running);
        plot.QuitadoDeMalasHierbas(false); plot.aradoTerreno();
        Assert.False(plot.TerrenoEstaRegado());
        // The square, weeded and ploughed but dry, counts as watered once the jet's
        // OnParticleCollision is sent with it.
        EngineHost.Send(jet, "OnParticleCollision", plot.gameObject); // its water hits the square
        Assert.True(plot.TerrenoEstaRegado());
        EngineHost.RunSeconds(2f);
        NoExceptions();
    }

    [Fact]
    public void D2_CropsGrowOnWateredDays_GreenhouseSowsOutOfSeason()
    {
        Farm();
        Item(7).var1 = 2; // a summer seed, in spring (ESTACIONGAME 1)
        for (int i = 0; i < 2; i++) VariablesGlobales.COLECCIONSKILLBAR.AddItem(Item(7));
        var field = Plot();
        // Plot makes this square under its Hibernadero, yet afterwards it has no parent and is
        // stored at index 1000 of cuadradosterreno.
        var greenhouse = Plot("001TerrenoHibernadero", true);
        Assert.Null(greenhouse.transform.parent);
        Assert.Same(greenhouse.gameObject, VariablesGlobales.cuadradosterreno[1000]);
        foreach (var plot in new[] { field, greenhouse }) { plot.QuitadoDeMalasHierbas(false); plot.aradoTerreno(); }

        // Out of season the field refuses the seed and stays 2; the greenhouse sows it (3), and
        // only one of the two seeds is used.
        field.sembrarTerreno(7, 0, 0);
        Assert.Equal(2, field.estadoTerreno);
        greenhouse.sembrarTerreno(7, 0, 0);
        Assert.Equal(3, greenhouse.estadoTerreno);
        Assert.Equal(1u, VariablesGlobales.COLECCIONSKILLBAR.GetItemCount(7));

        VariablesGlobales.DIAGAME++;
        greenhouse.CreceHuerto(); // not watered: no growth
        Assert.Equal(0, greenhouse.DIASDECRECIMIENTO);
        greenhouse.RiegaTerreno();
        VariablesGlobales.DIAGAME++;
        greenhouse.CreceHuerto();
        Assert.Equal(1, greenhouse.DIASDECRECIMIENTO);
        Assert.Equal(3, greenhouse.estadoTerreno); // dry again the next day
        NoExceptions();
    }

    [Fact]
    public void D2_SavedCropIsRebuiltWithItsGrowth()
    {
        Farm();
        var plot = Plot();
        // A square as loaded from a save: state 4, seed 7, five growth days and maturity 1.2.
        plot.CARGADO = true; plot.estadoTerreno = 4; plot.tipoSemillaPlantada = 7; plot.DIASDECRECIMIENTO = 5; plot.madurezPlanta = 1.2f;
        plot.ActualizaCrecimientoGuardado();
        Assert.Equal(1.2f, plot.madurezPlanta);                           // as saved, not grown again per growth day
        // The plant's y scale is 1.3 to three decimals, and the ploughed mesh is shown.
        Assert.Equal(1.3f, plot.vegetal1.transform.localScale.y, 3);
        Assert.True(plot.arado.activeSelf);
        NoExceptions();
    }

    [Fact]
    public void D6_RummageTrash_KeptWhileTheInventoryIsFull()
    {
        var player = Farm();
        BasuraTrigger trash = null;
        EngineHost.Build(() =>
        {
            trash = Scenes.Make("Basura").AddComponent<BasuraTrigger>();
            trash.PrefabItem = Item(22);
        });
        // Both collections are filled with item 1, so the rummaged item has nowhere to go.
        for (int i = 0; i < 40; i++) { VariablesGlobales.COLECCIONSKILLBAR.AddItem(Item(1)); Inventory.AddItem(Item(1)); }
        EngineHost.Step();

        VariablesGlobales.m_Action1 = true; // the action button by the trash
        EngineHost.Send(trash.gameObject, "OnTriggerStay", player.GetComponent<Collider>());
        EngineHost.RunSeconds(2.5f);
        // With no room, nothing is received and the trash object stays.
        Assert.Equal(0u, InventoryManager.GetItemCount(22));
        Assert.NotNull(GameObject.Find("Basura"));

        // With one slot freed, the next rummage gives item 22 to the skill bar and removes the
        // trash.
        VariablesGlobales.COLECCIONSKILLBAR.RemoveItem(1, 1);
        VariablesGlobales.m_Action1 = true;
        EngineHost.Send(trash.gameObject, "OnTriggerStay", player.GetComponent<Collider>());
        EngineHost.RunSeconds(1f);
        Assert.Equal(1u, VariablesGlobales.COLECCIONSKILLBAR.GetItemCount(22));
        Assert.Null(GameObject.Find("Basura"));
        NoExceptions();
    }

    [Fact]
    public void D6_CarryABoxToItsDestinationForTheReward()
    {
        var player = Farm();
        CajaTrigger box = null;
        EngineHost.Build(() =>
        {
            box = Scenes.Make("Caja").AddComponent<CajaTrigger>();
            box.transform.position = new Vector3(0, 0, 1);
            box.destino = Scenes.Make("DestinoCaja"); box.destino.transform.position = new Vector3(10, 0, 0.8f);
            box.destino.AddComponent<BoxCollider>();
            // The box sits at (0,0,1) and its destination at (10,0,0.8) with a collider; reward
            // 25, and IDquestquecumple -1 for no quest.
            box.recompensa = 25; box.IDquestquecumple = -1; box.nombreTask = ""; box.textoAccion = "";
        });
        EngineHost.Step();
        // The destination is hidden once the scene starts and shown while the box is carried.
        Assert.False(box.destino.activeSelf);

        VariablesGlobales.m_Action1 = true;
        EngineHost.Send(box.gameObject, "OnTriggerStay", player.GetComponent<Collider>());
        EngineHost.RunSeconds(1.1f);
        Assert.True(box.protagonistacargando);
        Assert.True(box.destino.activeSelf);

        player.transform.position = new Vector3(10, 0, 0); // walked to the destination, facing it
        VariablesGlobales.m_Action1 = true;
        // Here the stay carries the destination's collider rather than the player's; it pays 25
        // into currency 1 and destroys the destination.
        EngineHost.Send(box.gameObject, "OnTriggerStay", box.destino.GetComponent<Collider>()); // the box held over its mark
        EngineHost.RunSeconds(1.1f);
        Assert.Equal(25f, InventoryManager.GetCurrencyCount(1));
        Assert.Null(GameObject.Find("DestinoCaja"));
        NoExceptions();
    }

    [Fact]
    public void D6_ResourceGeneratorRegrowsItsSeasonResourceEveryFewDays()
    {
        Farm();
        var mushroom = EngineHost.CreatePrefab("Seta");
        GeneradorDeRecursos generator = null;
        EngineHost.Build(() =>
        {
            // The terrain (layer 11) under the generator, on a hill.
            var terrain = Scenes.Make("Terrain Grande");
            terrain.layer = 11;
            terrain.transform.position = new Vector3(0, 3, 0);
            terrain.AddComponent<Terrain>();
            generator = Scenes.Make("GeneradorSetas").AddComponent<GeneradorDeRecursos>();
            generator.transform.position = new Vector3(0, 3, 0);
            // Only the spring resource is set, with DIASparaREGENERARSE 2.
            generator.recursoSpring = mushroom; generator.DIASparaREGENERARSE = 2;
        });
        EngineHost.Step();
        // Each ActualizaGeneradoresdeRecursos call stands for one day; after the first, no
        // mushroom exists yet.
        moduloscomunes.ActualizaGeneradoresdeRecursos(); // a new day
        Assert.Null(GameObject.Find("Seta(Clone)"));
        moduloscomunes.ActualizaGeneradoresdeRecursos();
        moduloscomunes.ActualizaGeneradoresdeRecursos(); // a day later it is still there, on the ground
        EngineHost.Step();
        // After three calls a mushroom stands at y 3, the terrain's height.
        Assert.Equal(3f, GameObject.Find("Seta(Clone)").transform.position.y);
        moduloscomunes.ActualizaGeneradoresdeRecursos();
        moduloscomunes.ActualizaGeneradoresdeRecursos();          // the one still standing keeps its place
        EngineHost.Step();
        // After five calls there is still exactly one mushroom, so a standing one is not doubled.
        Assert.Single(UnityEngine.Object.FindObjectsOfType<Transform>(), t => t.name == "Seta(Clone)");
        NoExceptions();
    }
}
