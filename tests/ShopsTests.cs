/*
 * Runs the shop, door, house, plot, vehicle and building jobs against scenes put together in code.
 * The builders create only the pieces the code under test looks up: the LevelControl with the
 * English texts, the inventory window whose money is currency 1, UI windows, vendors, shop
 * triggers, and prompt and vehicle prefabs. Tests act as a player would, through Usa or trigger
 * messages plus input flags in VariablesGlobales, advance time with Step and RunSeconds, then
 * check money, item counts, window visibility and object states. Many pieces are handed over
 * through VariablesGlobales static fields, so each test assigns the windows and collections it
 * needs before calling the code that reads them. Most tests call Textos first.
 */
using System.IO;
using Devdog.General;
using Devdog.General.UI;
using Devdog.InventoryPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs F1-F6: vendors, shop hours, the house, plots, vehicles, building.</summary>
public class ShopsTests : GameTest
{
    // ---- the scene pieces the jobs look up ----

    /// <summary>The farm's LevelControl with the game's common code, and the English texts.</summary>
    static void Textos()
    {
        // Named "LevelControl" so that GameObject.Find can reach it, as the house test does when
        // it adds a further moduloscomunes.
        var level = new GameObject("LevelControl");
        level.AddComponent<moduloscomunes>();
        // The English language file is loaded here; several tests compare on-screen messages with
        // entries of VariablesGlobales.TEXT.
        level.AddComponent<CargaTextosIdiomas>().CargaFileIdioma("LANGUAGE_ENGLISH.txt");
    }

    /// <summary>
    /// Money is currency 1 of the inventory manager, and every money check reads it.
    /// </summary>
    static float Dinero => InventoryManager.GetCurrencyCount(1);

    /// <summary>The player's inventory window with its money (currency 1).</summary>
    static InventoryUI Inventario(float dinero)
    {
        // The window sits at Canvas/InventoryWindowPlayer, with a UIWindow and a PlayerPrefs
        // collection saver beside the InventoryUI.
        var go = Scenes.Make("Canvas/InventoryWindowPlayer");
        var inv = go.AddComponent<InventoryUI>();
        go.AddComponent<UIWindow>();
        go.AddComponent<PlayerPrefsCollectionSaverLoader>();
        // AddCurrency adds to what currency 1 already holds: Inventario(9999) followed by
        // AddCurrency(1, 1) leaves 10000.
        InventoryManager.AddCurrency(1, dinero);
        VariablesGlobales.COLECCIONINVENTARIO = inv; // as LevelControl's CargaColeccionInventario
        return inv;
    }

    /// <summary>
    /// Creates the window object with its UIWindow at the path, then takes the component T at that
    /// same path and wires it; the tests reach the window through the returned menu's
    /// GetComponent&lt;UIWindow&gt;().
    /// </summary>
    static T Ventana<T>(string ruta) where T : Component
    {
        Scenes.Make(ruta).AddComponent<UIWindow>();
        var menu = Scenes.Scene<T>(ruta);
        Scenes.Wire(menu);
        return menu;
    }

    static NPC Vendedor(string nombre, float afinidad)
    {
        GameObject go = null;
        // The NPC is built inside Build, and one step runs before it is returned.
        EngineHost.Build(() =>
        {
            go = new GameObject(nombre);
            new GameObject("exclamacion").transform.SetParent(go.transform);
            var npc = go.AddComponent<NPC>();
            // The same string becomes the shop's VendorTrigger uniqueName in Tienda; F1 ties a
            // vendor's affinity to that shop's prices.
            npc.nombre = nombre;
            npc.afinidad = afinidad;
        });
        EngineHost.Step(1);
        return go.GetComponent<NPC>();
    }

    /// <summary>A shop: ActualizaVendorTrigger, its two trigger ranges and the child "BuyTrigger" with the vendor.</summary>
    static GameObject Tienda(string vendedor)
    {
        var tienda = new GameObject("Tienda");
        var buy = new GameObject("BuyTrigger");
        buy.transform.SetParent(tienda.transform);
        // The vendor trigger lives on the child BuyTrigger. F1 expects that child to be active
        // while buying and inactive once the sell menu opens.
        var vendor = buy.AddComponent<VendorTrigger>();
        vendor.uniqueName = vendedor;
        // The shop trades item 7 only; the low-affinity test relies on this when the counter
        // refuses item 8.
        vendor.items = new[] { ItemManager.database.items[7] };
        var rangos = tienda.AddComponent<ActualizaVendorTrigger>();
        rangos.BuyTriggerObject = buy;
        // The root's sphere collider goes with the range stored as triggersellbuy; the VendorRange
        // child holds the second range, triggervendor.
        tienda.AddComponent<SphereCollider>();
        rangos.triggersellbuy = tienda.AddComponent<TriggerRangeHandler>();
        var rango = new GameObject("VendorRange");
        rango.transform.SetParent(tienda.transform);
        rango.AddComponent<SphereCollider>();
        rangos.triggervendor = rango.AddComponent<TriggerRangeHandler>();
        return tienda;
    }

    /// <summary>The protagonist in the scene, without its user control (Conductor adds it).</summary>
    static GameObject Protagonista()
    {
        GameObject go = null;
        EngineHost.Build(() => go = Protagonist(userControl: false).gameObject);
        // One step runs after the protagonist is built, before it is returned.
        EngineHost.Step(1);
        return go;
    }

    /// <summary>The shop's sell window (hidden) with its counter slot, that pays at once for what this shop trades.</summary>
    static void MostradorVenta()
    {
        EngineHost.Build(() =>
        {
            // The window is built inside Build, hidden, and stored in
            // VariablesGlobales.VENTANAsellitems; the tests call AbreMenuSell after this.
            var ventana = Ventana<ActualizaMenuSellWindowMercader>("Canvas/SellWindowMercader");
            var drop = Scenes.Make("SliderSELL_ITEM", ventana.transform).AddComponent<DropItemEnSellStore>();
            Scenes.Wire(drop);
            drop.ESUNATIENDADENPC = true;
            ventana.gameObject.SetActive(false);
            VariablesGlobales.VENTANAsellitems = ventana.gameObject;
        });
    }

    [Fact]
    public void F1_VendorBuyAndSellWithAffinityDiscount()
    {
        Textos();
        Iconos();
        // Starts with 10 money.
        var inv = Inventario(10);
        // Affinity 0.6; once the shop opens, the buy factor is expected to be 0.7.
        Vendedor("Pedro", 0.6f);
        var menu = Ventana<ActualizaMenuBuyorSellWindow>("Canvas/BuyorSellWindow");
        menu.GetComponent<UIWindow>().OnShow += menu.ActualizaDatosMenu;   // the window's OnShow event, as the scene sets it
        var tienda = Tienda("Pedro");
        // ActivaTrigger plus a Trigger whose window is the buy-or-sell menu let Usa open the shop
        // like a sign.
        tienda.AddComponent<ActivaTrigger>();
        tienda.AddComponent<Trigger>().window = menu.GetComponent<UIWindow>();
        // The player uses the shop's sign, and the shop's window opens.
        Usa(tienda, Protagonista().GetComponent<Collider>());
        Assert.True(menu.GetComponent<UIWindow>().isVisible);
        var vendor = tienda.GetComponentInChildren<VendorTrigger>(true);
        // Compared to three decimals, because the factor is a float.
        Assert.Equal(0.7f, vendor.buyPriceFactor, 3);
        Assert.True(tienda.transform.Find("BuyTrigger").gameObject.activeSelf);

        // Buy 10 seeds (price 1): 7 with the discount; a second 10 is refused with 3 left.
        Assert.True(vendor.BuyFromVendor(ItemManager.database.items[7], 10));
        // Ten seeds at price 1 with a factor of 0.7 cost 7, leaving 10 - 7 = 3. The second order
        // of 7 is more than 3, so the money and the count of 10 stay as they are.
        Assert.Equal(3f, Dinero, 3);
        Assert.False(vendor.BuyFromVendor(ItemManager.database.items[7], 10));
        Assert.Equal(3f, Dinero, 3);
        Assert.Equal(10u, InventoryManager.GetItemCount(7));

        // Sell the stack at the counter: 10 x 1 x 1.6 (the affinity's sell percentage).
        MostradorVenta();
        // Opening the sell side switches BuyTrigger off.
        menu.AbreMenuSell();
        Assert.False(tienda.transform.Find("BuyTrigger").gameObject.activeSelf);
        // The drag happens 0.6 seconds after the sell side opens, and the payment is read 0.2
        // seconds after the drag.
        EngineHost.RunSeconds(0.6f);
        Assert.True(moduloscomunes.ArrastraItemaDragandDropWindow(inv.Find(7), inv));
        EngineHost.RunSeconds(0.2f);
        // Ten seeds x price 1 x 1.6 = 16, added to the 3 left, gives 19 in all; the whole stack
        // leaves the inventory.
        Assert.Equal(3f + 16f, Dinero, 3);
        Assert.Equal(0u, InventoryManager.GetItemCount(7));
    }

    /// <summary>The 3D prompt prefabs the triggers instantiate over VariablesGlobales.canvas3d.</summary>
    static void Iconos()
    {
        // The prompts' parent canvas is stored in the global before any trigger is built.
        VariablesGlobales.canvas3d = Scenes.Make("3DCanvasIconosPantalla");
        // Both prompt variants get the same four children: two RawImage icons and two
        // TextMeshProUGUI texts.
        foreach (var nombre in new[] { "IconoEstructuraEBSHarvestDays", "IconoEstructuraEBSHarvestDaysDoble" })
        {
            var icono = EngineHost.CreatePrefab(nombre);
            foreach (var hijo in new[] { "Icono", "IconoB" })
                Scenes.Make(hijo, icono.transform).AddComponent<RawImage>();
            foreach (var hijo in new[] { "Text", "TextB" })
                Scenes.Make(hijo, icono.transform).AddComponent<TMPro.TextMeshProUGUI>();
            EngineHost.RegisterPrefab(nombre, icono);
        }
    }

    /// <summary>
    /// A bare player with only a capsule collider and the Player tag, for tests that need nothing
    /// more than a collider to send in trigger messages.
    /// </summary>
    static GameObject Jugador() => new GameObject("Protagonista", typeof(CapsuleCollider)) { tag = "Player" };

    [Fact]
    public void F2_ShopDoorOpensInsideItsHours()
    {
        Textos();
        Iconos();
        var cerrado = Ventana<ActualizaMenuClosed>("Canvas/ClosedWindow");
        cerrado.GetComponent<UIWindow>().OnShow += cerrado.ActualizaDatosMenuCLOSED;
        VariablesGlobales.VENTANACLOSED = cerrado.gameObject;
        ActivateDoor puerta = null;
        Clock reloj = null;
        EngineHost.Build(() =>
        {
            // A shop door with opening hour 9 and closing hour 18.
            puerta = new GameObject("PuertaTienda").AddComponent<ActivateDoor>();
            puerta.ESUNATIENDA = true;
            puerta.horadeapertura = 9;
            puerta.horadecierre = 18;
            Scenes.Wire(puerta);
            reloj = new GameObject("Reloj", typeof(Text)).AddComponent<Clock>();
            // The clock starts at 8:59, so one second later it shows 9:00.
            reloj.hours = 8;
            reloj.minutes = 59;
        });
        var jugador = Jugador().GetComponent<Collider>();

        // 9:00: the shop opens and the action at the door starts opening it.
        EngineHost.RunSeconds(1f);
        Assert.Equal(9, reloj.hours);
        // estadotienda is 1 for the open shop and 2 for the closed one, as the checks at 9:00 and
        // 18:00 show; estado is 1 for an opening door and 0 for a shut one.
        Assert.Equal(1, puerta.estadotienda);
        Assert.True(puerta.cartel1open.activeSelf);
        Usa(puerta.gameObject, jugador);
        Assert.Equal(1, puerta.estado);
        Assert.False(cerrado.GetComponent<UIWindow>().isVisible);

        // 18:00: it closes; walking up shows the closed sign with the hours.
        EngineHost.Send(puerta.gameObject, "OnTriggerExit", jugador);
        // Forty seconds after the player leaves, the door is shut again.
        EngineHost.RunSeconds(40f);
        Assert.Equal(0, puerta.estado);
        // 17:59 plus one second reaches 18:00, the closing hour.
        reloj.hours = 17;
        reloj.minutes = 59;
        EngineHost.RunSeconds(1f);
        Assert.Equal(2, puerta.estadotienda);
        Assert.True(puerta.cartel1closed.activeSelf);
        Usa(puerta.gameObject, jugador);
        Assert.Equal(0, puerta.estado);
        Assert.True(cerrado.GetComponent<UIWindow>().isVisible);
        // The hours text comes from the opening and closing hours: 9 and 18 give "9:00 - 18:00".
        Assert.Equal("9:00 - 18:00", cerrado.textoHORA.text);
    }

    /// <summary>The skill bar, whose collection CargaSkillBar keeps in COLECCIONSKILLBAR.</summary>
    static SkillbarUI BarraHerramientas()
    {
        var barra = Scenes.Make("Canvas/Skillbar").AddComponent<SkillbarUI>();
        // Both the window global and the collection global point at the new bar.
        VariablesGlobales.VENTANASKILLBAR = barra.gameObject;
        VariablesGlobales.COLECCIONSKILLBAR = barra;
        return barra;
    }

    /// <summary>A sign or board the player uses: ActivaTrigger and the trigger that opens its window.</summary>
    static GameObject Cartel(string nombre, UIWindow ventana)
    {
        GameObject go = null;
        EngineHost.Build(() =>
        {
            go = new GameObject(nombre);
            go.AddComponent<ActivaTrigger>();
            // The Trigger's window is the one that Usa is expected to open.
            go.AddComponent<Trigger>().window = ventana;
        });
        return go;
    }

    static void Usa(GameObject trigger, Collider jugador)
    {
        // Enter is sent before the action flag is set, so only the stay message that follows sees
        // the flag.
        EngineHost.Send(trigger, "OnTriggerEnter", jugador);
        VariablesGlobales.m_Action1 = true;
        EngineHost.Send(trigger, "OnTriggerStay", jugador);
    }

    [Fact]
    public void F3_BuyHouseExtension()
    {
        Textos();
        Iconos();
        // 10000 money and 400 of item 8 are exactly what the first extension takes: after buying,
        // both are 0.
        var inv = Inventario(10000);
        BarraHerramientas();
        inv.AddItembyID(inv, 8, 400);
        var menu = Ventana<ActualizaMenuAmpliacionCasa>("Canvas/AmpliacionCasaWindow");
        menu.GetComponent<UIWindow>().OnShow += menu.ActualizaDatosMenuComprarAmpliacion;
        var cartel = Cartel("AMPLIACION1", menu.GetComponent<UIWindow>());
        var jugador = Jugador().GetComponent<Collider>();
        Usa(cartel, jugador);
        Assert.True(menu.GetComponent<UIWindow>().isVisible);
        Assert.Equal("10000", menu.precio.text);

        // Buying sets AMPLI to "U".
        menu.ComprasAmpliacion();
        Assert.Equal("U", VariablesGlobales.AMPLI);
        Assert.Equal(0f, Dinero);
        Assert.Equal(0u, InventoryManager.GetItemCount(8));
        EngineHost.Step(1);
        // The step lets the sign's destruction take effect; Unity's == null is then true for the
        // destroyed object.
        Assert.True(cartel == null);

        // The next morning the house shows its first extension.
        var modulos = GameObject.Find("LevelControl").AddComponent<moduloscomunes>();
        modulos.ampliacioncasa1 = new GameObject("Ampliacion1");
        modulos.ampliacioncasa1.SetActive(false);
        modulos.MuestraAmpliacionCasa();
        Assert.True(modulos.ampliacioncasa1.activeSelf);

        // Walking into a house under way plays its stages through to the finished one.
        var obra = new GameObject("CasaEnObras").AddComponent<ActivateHouseEvolution>();
        Scenes.Wire(obra);
        // With a short delay between stages, one second is enough to reach FASE8.
        obra.retardo = 0.1f;
        EngineHost.Send(obra.gameObject, "OnTriggerEnter", jugador);
        EngineHost.RunSeconds(1f);
        Assert.True(obra.FASE8.activeSelf);
        Assert.False(obra.FASE7.activeSelf);
    }

    /// <summary>A free plot with its build stages, its sign and the purchase window.</summary>
    static (Parcela, ActualizaMenuComprarParcela) ParcelaEnVenta()
    {
        var menu = Ventana<ActualizaMenuComprarParcela>("Canvas/ComprarParcelaWindow");
        menu.GetComponent<UIWindow>().OnShow += menu.ActualizaDatosMenuComprarParcela;
        // The plot window is kept in its global as well as being the sign's window.
        VariablesGlobales.VENTANACOMPRARPARCELA = menu.gameObject;
        var cartel = Cartel("P1-Parcela", menu.GetComponent<UIWindow>());
        // ESPARCELA is set on the sign, and the Parcela is added to the same object.
        cartel.GetComponent<ActivaTrigger>().ESPARCELA = true;
        var parcela = cartel.AddComponent<Parcela>();
        Scenes.Wire(parcela);
        // One step runs after building, before the plot is used.
        EngineHost.Step(1);
        return (parcela, menu);
    }

    [Fact]
    public void F4_BuyPlotBuiltDayByDay()
    {
        Textos();
        Iconos();
        var inv = Inventario(10000);
        BarraHerramientas();
        // Items 9, 66 and 8 plus the 10000 money are all used up by plot option 1: after buying,
        // the three counts and the money are 0.
        inv.AddItembyID(inv, 9, 200);
        inv.AddItembyID(inv, 66, 100);
        inv.AddItembyID(inv, 8, 200);
        var (parcela, menu) = ParcelaEnVenta();
        // The player walks up to the plot's sign and opens the window.
        Usa(parcela.gameObject, Jugador().GetComponent<Collider>());
        Assert.True(menu.GetComponent<UIWindow>().isVisible);
        // Button 1 selects the first plot option, priced 10000.
        menu.ActualizaDatosMenuComprarParcelaSegunBotonPulsado(1);
        Assert.Equal("10000", menu.precio.text);

        menu.ComprasParcela();
        // ESTADO moves to 0 at purchase; the unbought plot in the refusal test reads -1.
        Assert.Equal(0, parcela.ESTADO);
        Assert.Equal(0f, Dinero);
        Assert.Equal(0u, InventoryManager.GetItemCount(9) + InventoryManager.GetItemCount(66) + InventoryManager.GetItemCount(8));
        // A bought plot's sign no longer offers it.
        menu.GetComponent<UIWindow>().Hide();
        // Using the bought plot's sign again leaves the window hidden.
        Usa(parcela.gameObject, Jugador().GetComponent<Collider>());
        Assert.False(menu.GetComponent<UIWindow>().isVisible);

        // Each dawn builds one stage; after its 8 days the house stands.
        for (int dia = 1; dia <= parcela.diasnecesariosparaconstruirse; dia++)
        {
            Assert.False(parcela.FASE8A.activeSelf);
            moduloscomunes.ActualizaPARCELAS();
        }
        Assert.Equal(8, parcela.ESTADO);
        Assert.True(parcela.FASE8A.activeSelf);
        Assert.False(parcela.FASE7.activeSelf);
    }

    [Fact]
    public void F4_TenantGoesOutByDayAndHomeAtNight()
    {
        var jugador = Protagonista();
        ParcelaNPCIA inquilino = null;
        EngineHost.Build(() =>
        {
            // House at x=100, yard at 120 and field at 140, in that order in posiciones; the
            // tenant starts at the house.
            var casa = new GameObject("Casa");
            casa.transform.position = new Vector3(100, 0, 0);
            var patio = new GameObject("Patio");
            patio.transform.position = new Vector3(120, 0, 0);
            var campo = new GameObject("Campo");
            campo.transform.position = new Vector3(140, 0, 0);
            var npc = new GameObject("Inquilino", typeof(UnityEngine.AI.NavMeshAgent));
            npc.transform.position = casa.transform.position;
            inquilino = npc.AddComponent<ParcelaNPCIA>();
            inquilino.posiciones = new[] { casa.transform, patio.transform, campo.transform };
        });
        var agente = inquilino.GetComponent<UnityEngine.AI.NavMeshAgent>();
        // At hour 8, two steps are enough for the tenant to be awake and in the yard.
        VariablesGlobales.HORAGAME = 8;
        EngineHost.Step(2);
        Assert.False(inquilino.DURMIENDO);
        Assert.Equal(new Vector3(120, 0, 0), inquilino.transform.position);
        // In the evening it waits while the player stands by, and goes home once he has left.
        jugador.transform.position = new Vector3(110, 0, 0);
        VariablesGlobales.HORAGAME = 19;
        EngineHost.RunSeconds(6f);
        Assert.False(inquilino.DURMIENDO);
        jugador.transform.position = Vector3.zero;
        EngineHost.RunSeconds(6f);
        Assert.True(inquilino.DURMIENDO);
        Assert.Equal(new Vector3(100, 0, 0), inquilino.transform.position);

        // Next morning, walking to the field: the player goes far off and comes back, and it walks on.
        VariablesGlobales.HORAGAME = 8;
        // Steps until the tenant is no longer pausing and is headed for the field at x=140, giving
        // up after 60 * 120 = 7200 frames so that the loop always ends.
        for (int frame = 0; frame < 60 * 120 && (inquilino.PAUSANDO || inquilino.destino != new Vector3(140, 0, 0)); frame++) EngineHost.Step(1);
        // With the player at x=400, one step switches the agent off; back at the origin, 3.5
        // seconds switch it on again, with the field still as its destination.
        jugador.transform.position = new Vector3(400, 0, 0);
        EngineHost.Step(1);
        Assert.False(agente.enabled);
        jugador.transform.position = Vector3.zero;
        EngineHost.RunSeconds(3.5f);
        Assert.True(agente.enabled);
        Assert.Equal(new Vector3(140, 0, 0), agente.destination);
    }

    /// <summary>A vehicle prefab as ComprarVehiculo loads it: tagged Vehiculo, the player's, with its seat.</summary>
    static void VehiculoPrefab(string ruta)
    {
        var coche = EngineHost.CreatePrefab(ruta);
        // F5_DriveVehicle checks that this tag turns to "Player" while the vehicle is driven and
        // back to "Vehiculo" afterward.
        coche.tag = "Vehiculo";
        coche.AddComponent<Rigidbody>();
        coche.AddComponent<BoxCollider>();
        coche.AddComponent<SAVEobject>().tipoobjeto = "VEHICLE";
        coche.AddComponent<UnityStandardAssets.Vehicles.Car.CarController>();
        coche.AddComponent<UnityStandardAssets.Vehicles.Car.CarAudio>();
        var trigger = coche.AddComponent<CarTrigger>();
        trigger.ESVEHICULODEPLAYER = true;
        trigger.objetosactivables = new GameObject[0];
        Scenes.Make("Asiento", coche.transform);
        EngineHost.RegisterPrefab(ruta, coche);
    }

    /// <summary>A window that lists the player's vehicles, with its row prefab.</summary>
    static T VentanaListado<T, TBoton>(string ruta) where T : Component where TBoton : Component
    {
        var menu = Ventana<T>(ruta);
        var fila = EngineHost.CreatePrefab("Fila");
        Scenes.Wire(fila.AddComponent<TBoton>());
        // Reflection sets T's public field "VehiculoPrefab" to the row prefab; for a T without
        // that field, GetField returns null and the call throws.
        typeof(T).GetField("VehiculoPrefab").SetValue(menu, fila);
        return menu;
    }

    [Fact]
    public void F5_BuyAndSellVehicle()
    {
        Textos();
        // 500000 money is exactly the price of option 9, as the 0 left after buying shows.
        Inventario(500000);
        VehiculoPrefab("CyberCar");
        var compra = Ventana<ActualizaMenuComprarVehiculo>("Canvas/ComprarVehiculoWindow");
        VariablesGlobales.VENTANACOMPRARVEHICULO = compra.gameObject;
        EngineHost.Step(1);
        compra.ActualizaDatosMenuComprarVehiculoSegunBotonPulsado(9);
        compra.ComprasVehiculo();
        Assert.Equal(0f, Dinero);
        // The bought vehicle is stored in animalescomprados and stays hidden until
        // MuestraAnimalesComprados delivers it.
        var coche = (GameObject)VariablesGlobales.animalescomprados[0];
        Assert.NotNull(coche);
        Assert.False(coche.activeSelf);
        // It is delivered the next morning.
        moduloscomunes.MuestraAnimalesComprados();
        Assert.True(coche.activeSelf);
        new GameObject("FBPP").AddComponent<FBPPInitializationManager>();   // the session's save folder, from the main menu
        coche.GetComponent<SAVEobject>().SaveObjeto();                      // a save of the game
        // The record's file name is the two-digit slot, a dash, the object name and "binary".
        var registro = moduloscomunes.pathForDocumentsFile(moduloscomunes.DevuelvePartida2Digitos() + "-" + coche.name + "binary");
        Assert.True(File.Exists(registro));

        var venta = VentanaListado<ActualizaMenuVenderVehiculo, VenderVehiculoDatosBoton>("Canvas/VenderVehiculoWindow");
        VariablesGlobales.VENTANAVENDERVEHICULO = venta.gameObject;
        // The sale builds the list, sends the first row's vehicle to the menu and sells it:
        // 250000, half the price, comes back, the object is destroyed after a step and its record
        // is deleted.
        venta.ActualizaListado();
        var fila = venta.container.GetComponentInChildren<VenderVehiculoDatosBoton>();
        fila.EnviaDatosVehiculoaMenu();
        venta.VenderVehiculo();
        Assert.Equal(250000f, Dinero);
        EngineHost.Step(1);
        Assert.True(coche == null);
        Assert.False(File.Exists(registro));              // the next load does not bring it back
    }

    static GameObject Vehiculo(string nombre)
    {
        VehiculoPrefab(nombre);
        GameObject coche = null;
        EngineHost.Build(() => coche = (GameObject)Object.Instantiate(Resources.Load(nombre)));
        // The instance gets the fixed name "01-1-" plus the prefab name, in place of its clone
        // name.
        coche.name = "01-1-" + nombre;
        EngineHost.Step(1);
        return coche;
    }

    [Fact]
    public void F5_SOSTowsVehicleForItsFee()
    {
        Textos();
        // 60 money; one tow costs 50, leaving 10, and moves the vehicle to (-4, 0, 48).
        Inventario(60);
        var coche = Vehiculo("PickUp");
        coche.transform.position = new Vector3(100, 0, 100);
        var sos = VentanaListado<ActualizaMenuSOS, SOSDatosBoton>("Canvas/SOSWindow");
        VariablesGlobales.VENTANASOS = sos.gameObject;
        // The list is built, the first row sends its vehicle to the menu, and the service runs.
        sos.ActualizaListadoSOS();
        sos.container.GetComponentInChildren<SOSDatosBoton>().EnviaDatosVehiculoaMenuSOS();
        sos.ActivarServicioSOS();
        Assert.Equal(10f, Dinero);
        Assert.Equal(new Vector3(-4, 0, 48), coche.transform.position);
        // A second call with 10 left is refused and nothing moves.
        coche.transform.position = new Vector3(100, 0, 100);
        sos.ActivarServicioSOS();
        Assert.Equal(10f, Dinero);
        Assert.Equal(new Vector3(100, 0, 100), coche.transform.position);
    }

    /// <summary>The camera rig, the vehicle info window and the protagonist that drives.</summary>
    static GameObject Conductor()
    {
        EngineHost.Build(() =>
        {
            // The camera rig holds a Pivot and a Main Camera tagged MainCamera; the rig is stored
            // in moduloscomunes.camaraprincipal and the pivot in VariablesGlobales.PIVOT.
            var rig = new GameObject("FreeLookCameraRig");
            var pivot = Scenes.Make("Pivot", rig.transform);
            var camara = Scenes.Make("Main Camera", pivot.transform);
            camara.tag = "MainCamera";
            camara.AddComponent<Camera>();
            camara.AddComponent<UnityStandardAssets.Cameras.ProtectCameraFromWallClip>();
            rig.AddComponent<UnityStandardAssets.Cameras.FreeLookCamRancher>();
            moduloscomunes.camaraprincipal = rig;
            VariablesGlobales.PIVOT = pivot;
        });
        // The vehicle info window is registered before the protagonist is built.
        VariablesGlobales.VENTANAINFOVEHICLE = Ventana<UIWindow>("Canvas/INFOVehicle").gameObject;
        var jugador = Protagonista();
        jugador.AddComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonUserControl>();
        return jugador;
    }

    [Fact]
    public void F5_DriveVehicle()
    {
        Textos();
        Iconos();
        BarraHerramientas();
        var jugador = Conductor();
        var coche = Vehiculo("PickUp");
        var trigger = coche.GetComponent<CarTrigger>();

        // Getting in parents the player to the vehicle, sets the animator's "driving" flag and
        // retags the vehicle "Player".
        Usa(coche, jugador.GetComponent<Collider>());
        Assert.True(trigger.PROTAGONISTAMONTADOENESTEVEHICULO);
        Assert.Same(coche.transform, jugador.transform.parent);
        Assert.True(jugador.GetComponent<Animator>().GetBool("driving"));
        Assert.Equal("Player", coche.tag);

        // 1.6 seconds pass in the seat before the action is pressed to get out. Half a second
        // later the player has no parent and the tag is "Vehiculo" again.
        EngineHost.RunSeconds(1.6f);
        VariablesGlobales.m_Action1 = true;
        EngineHost.RunSeconds(0.5f);
        Assert.False(trigger.PROTAGONISTAMONTADOENESTEVEHICULO);
        Assert.Null(jugador.transform.parent);
        Assert.Equal("Vehiculo", coche.tag);
    }

    [Fact]
    public void F5_ScooterRideAndPark()
    {
        Textos();
        Iconos();
        BarraHerramientas();
        var jugador = Conductor();
        var scooter = Vehiculo("Scooter");
        // The scooter flag and a wheels object are set on the vehicle after it has been built.
        scooter.GetComponent<CarTrigger>().ESSCOOTER = true;
        scooter.GetComponent<UnityStandardAssets.Vehicles.Car.CarController>().Ruedas = Scenes.Make("Ruedas", scooter.transform);
        ScooterZonadeCargaTrigger zona = null;
        EngineHost.Build(() =>
        {
            var go = new GameObject("ZonaScooter");
            // A bay at x=10, with a bulb renderer for its color and the scooter it holds.
            go.transform.position = new Vector3(10, 0, 0);
            go.AddComponent<ScooterTrigger>();
            zona = go.AddComponent<ScooterZonadeCargaTrigger>();
            zona.colorbombilla = Scenes.Make("Bombilla", go.transform).AddComponent<MeshRenderer>();
            zona.miscooter = scooter;
        });
        EngineHost.Step(1);
        // After one step the bay is the first entry of VariablesGlobales.scooters; the player
        // entering it makes it the selected trigger.
        Assert.Same(zona.gameObject, VariablesGlobales.scooters[0]);
        EngineHost.Send(zona.gameObject, "OnTriggerEnter", jugador.GetComponent<Collider>());
        Assert.Same(zona.gameObject, VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER);

        // Ride it out of its bay: the bay turns red; ride back in: the player gets off and it is parked.
        Usa(scooter, jugador.GetComponent<Collider>());
        Assert.True(scooter.GetComponent<CarTrigger>().PROTAGONISTAMONTADOENESTEVEHICULO);
        // The scooter leaving the bay puts the bay in use and turns the bulb red.
        EngineHost.Send(zona.gameObject, "OnTriggerExit", scooter.GetComponent<Collider>());
        Assert.True(zona.ENUSO);
        Assert.Equal(Color.red, zona.colorbombilla.material.color);
        scooter.transform.position = new Vector3(30, 0, 0);
        // The scooter re-enters at x=30, away from the bay at x=10. It ends on the bay's position,
        // the bay is free again and the player is off.
        EngineHost.Send(zona.gameObject, "OnTriggerEnter", scooter.GetComponent<Collider>());
        Assert.False(zona.ENUSO);
        Assert.False(scooter.GetComponent<CarTrigger>().PROTAGONISTAMONTADOENESTEVEHICULO);
        Assert.Equal(zona.transform.position, scooter.transform.position);

        // One left out of its bay goes back there the next morning.
        zona.UtilizaScooter();
        scooter.transform.position = new Vector3(50, 0, 0);
        moduloscomunes.CompruebaScooterSinEstacionar();
        Assert.False(zona.ENUSO);
        Assert.Equal(zona.transform.position, scooter.transform.position);
    }

    /// <summary>A build site of two phases whose second needs 10 of item 9, and its prompt prefab.</summary>
    static ObjetoConstruible Obra()
    {
        // The prompt prefab has an icon and text for the site and for each of two resources.
        var icono = EngineHost.CreatePrefab("IconoHarvestDaysObjetoConstruible");
        foreach (var hijo in new[] { "Icono", "recurso1/R1Icono", "recurso2/R2Icono" })
            Scenes.Make(hijo, icono.transform).AddComponent<RawImage>();
        foreach (var hijo in new[] { "Text", "TextPorc", "recurso1/R1Text", "recurso2/R2Text" })
            Scenes.Make(hijo, icono.transform).AddComponent<TMPro.TextMeshProUGUI>();
        EngineHost.RegisterPrefab("IconoHarvestDaysObjetoConstruible", icono);
        ObjetoConstruible obra = null;
        EngineHost.Build(() =>
        {
            obra = new GameObject("Obra").AddComponent<ObjetoConstruible>();
            obra.IDCONSTRUCCION = 0;
            obra.textoAccion = "HOLD";
            var item = ItemManager.database.items[9];
            // Two phases, each needing 10 of item 9 and nothing of a second item.
            obra.PrefabNecesario = new[] { item, item };
            obra.PrefabNecesario2 = new InventoryItemBase[2];
            obra.cantidadnecesaria = new[] { 10, 10 };
            obra.cantidadnecesaria2 = new[] { 0, 0 };
            // Scenes.Make returns the "Pieza" child, so transform.parent gives the "Construido"
            // and phase objects themselves.
            obra.OBJETOCONSTRUIDO = Scenes.Make("Construido/Pieza", obra.transform).transform.parent.gameObject;
            obra.OBJETOSINCONSTRUIR = new[] { Scenes.Make("Fase1/Pieza", obra.transform).transform.parent.gameObject,
                Scenes.Make("Fase2/Pieza", obra.transform).transform.parent.gameObject };
        });
        return obra;
    }

    [Fact]
    public void F6_BuildSiteWithTheHammer()
    {
        Textos();
        Iconos();
        var inv = Inventario(0);
        BarraHerramientas();
        // Exactly 10 of item 9, the amount one phase needs.
        inv.AddItembyID(inv, 9, 10);
        var jugador = Conductor();
        var obra = Obra();
        // After 5.5 seconds, one phase counts as built and the site is not finished.
        EngineHost.RunSeconds(5.5f);
        Assert.Equal(1, obra.fasesconstruidas);
        Assert.False(obra.CONSTRUIDO);

        var col = jugador.GetComponent<Collider>();
        EngineHost.Send(obra.gameObject, "OnTriggerEnter", col);
        jugador.GetComponent<ThirdPersonCharacter>().mostrarMartillo(1000); // the hammer (its item id is in no script)
        // With the hammer shown and the hose input set, the stay message hands in the resources
        // and empties item 9.
        VariablesGlobales.m_MangueraPulsada = true;
        EngineHost.Send(obra.gameObject, "OnTriggerStay", col);
        Assert.True(obra.RECURSOSENTREGADOS);
        Assert.Equal(0u, InventoryManager.GetItemCount(9));
        // Further stay messages build the site; the loop gives up after 1000 so that it always
        // ends.
        for (int i = 0; i < 1000 && !obra.CONSTRUIDO; i++)
            EngineHost.Send(obra.gameObject, "OnTriggerStay", col);
        Assert.True(obra.CONSTRUIDO);
        // The first character of OBJETOSCONSTRUIDOS reads "2" once the site is built, and 0.2
        // seconds later the built object is shown.
        Assert.Equal("2", VariablesGlobales.OBJETOSCONSTRUIDOS.Substring(0, 1));
        EngineHost.RunSeconds(0.2f);
        Assert.True(obra.OBJETOCONSTRUIDO.activeSelf);
    }

    /// <summary>A placed structure (an Easy Build System piece) with its trigger child.</summary>
    static TriggerEstructuraEBS Estructura(string nombre)
    {
        TriggerEstructuraEBS trigger = null;
        EngineHost.Build(() =>
        {
            var pieza = new GameObject(nombre);
            pieza.AddComponent<EasyBuildSystem.Features.Scripts.Core.Base.Piece.PieceBehaviour>();
            // The trigger is a child of the piece, and the tests reach the piece through its
            // transform.parent.
            trigger = Scenes.Make("Trigger", pieza.transform).AddComponent<TriggerEstructuraEBS>();
            trigger.textoAccion = "";
            trigger.textoAccionB = "TOINVENTORY";
            // Item 86 is what the store action puts in the inventory.
            trigger.ItemPrefabToInventory = ItemManager.database.items[86];
        });
        return trigger;
    }

    [Fact]
    public void F6_MoveAndStoreStructure()
    {
        Textos();
        Iconos();
        Inventario(0);
        BarraHerramientas();
        var jugador = Conductor().GetComponent<Collider>();
        VariablesGlobales.VENTANAESTRUCTURAEBS = Ventana<UIWindow>("Canvas/INFOEstructuraEBS").gameObject;
        var builder = new GameObject("Builder").AddComponent<EasyBuildSystem.Features.Scripts.Core.Base.Builder.BuilderBehaviour>();
        var banco = Estructura("Farola");
        // A lamp whose light object carries ActualizaMatrizLuces; after one step the light is in
        // VariablesGlobales.LUCES.
        banco.ESUNALUZ = true;
        EngineHost.Build(() => banco.OBJETOLUZ = Scenes.Make("Luz", banco.transform.parent).AddComponent<ActualizaMatrizLuces>().gameObject);
        EngineHost.Step(1);
        Assert.Contains(banco.OBJETOLUZ, VariablesGlobales.LUCES);

        // Move: the builder takes the piece to place; the original hides, and is removed when the copy is placed.
        Usa(banco.gameObject, jugador);
        Assert.Equal(EasyBuildSystem.Features.Scripts.Core.Base.Builder.Enums.BuildMode.Placement, builder.CurrentMode);
        Assert.Same(banco.transform.parent.gameObject, builder.SelectedPrefab.gameObject);
        Assert.True(VariablesGlobales.VENTANAESTRUCTURAEBS.GetComponent<UIWindow>().isVisible);
        Assert.DoesNotContain(banco.OBJETOLUZ, VariablesGlobales.LUCES);
        // 0.6 seconds later the original is hidden; it stays in the scene until the copy is
        // placed.
        EngineHost.RunSeconds(0.6f);
        Assert.False(banco.transform.parent.gameObject.activeSelf);
        var original = banco.transform.parent.gameObject;
        moduloscomunes.DestruyeIndicadorEBSpreview(Object.Instantiate(original)); // Easy Build System places the copy
        EngineHost.Step(1);
        // After the step, Unity's == null is true for the destroyed original, and the builder is
        // back to mode None.
        Assert.True(original == null);
        Assert.Equal(EasyBuildSystem.Features.Scripts.Core.Base.Builder.Enums.BuildMode.None, builder.CurrentMode);

        // Store: the second action puts the structure's item in the inventory and removes it.
        var cofre = Estructura("Cofre");
        EngineHost.Step(1);
        EngineHost.Send(cofre.gameObject, "OnTriggerEnter", jugador);
        // m_Fire1Terreno is the second action: the stay message adds one of item 86, and after a
        // step the structure is gone.
        VariablesGlobales.m_Fire1Terreno = true;
        EngineHost.Send(cofre.gameObject, "OnTriggerStay", jugador);
        EngineHost.Step(1);
        Assert.Equal(1u, InventoryManager.GetItemCount(86));
        Assert.True(cofre == null);
    }

    [Fact]
    public void F6_WorkbenchOpensItsWindowAndMoves()
    {
        Textos();
        Iconos();
        var jugador = Conductor().GetComponent<Collider>();
        var ventana = Ventana<UIWindow>("Canvas/CarpinteroWindow");
        var builder = new GameObject("Builder").AddComponent<EasyBuildSystem.Features.Scripts.Core.Base.Builder.BuilderBehaviour>();
        ActivateGameObjectWorkbench banco = null;
        EngineHost.Build(() =>
        {
            var pieza = new GameObject("WBench");
            pieza.AddComponent<EasyBuildSystem.Features.Scripts.Core.Base.Piece.PieceBehaviour>();
            banco = Scenes.Make("Trigger", pieza.transform).AddComponent<ActivateGameObjectWorkbench>();
            banco.Objeto1 = Scenes.Make("Luz", pieza.transform);
            banco.AbreWindow = true;
            banco.WindowName = "CarpinteroWindow";
            banco.textoAccion = "USE";
            banco.textoAccionB = "MOVE";
        });
        // After 1.1 seconds the piece has been renamed "01-0-Workbench-WBench" and Objeto1 is off.
        EngineHost.RunSeconds(1.1f);
        Assert.Equal("01-0-Workbench-WBench", banco.transform.parent.name);
        Assert.False(banco.Objeto1.activeSelf);

        // Using the workbench selects its trigger, turns Objeto1 on and shows the window named in
        // WindowName; leaving hides the window and clears the selection.
        Usa(banco.gameObject, jugador);
        Assert.Same(banco.gameObject, VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER);
        Assert.True(banco.Objeto1.activeSelf);
        Assert.True(ventana.isVisible);
        EngineHost.Send(banco.gameObject, "OnTriggerExit", jugador);
        Assert.False(ventana.isVisible);
        Assert.Null(VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER);

        // The second action moves the workbench: placement mode starts, the piece is kept in
        // EstructuraEBSenmovimiento, and 0.6 seconds later it is hidden.
        VariablesGlobales.m_Fire1Terreno = true;
        EngineHost.Send(banco.gameObject, "OnTriggerStay", jugador);
        Assert.Equal(EasyBuildSystem.Features.Scripts.Core.Base.Builder.Enums.BuildMode.Placement, builder.CurrentMode);
        Assert.Same(banco.transform.parent.gameObject, VariablesGlobales.EstructuraEBSenmovimiento);
        EngineHost.RunSeconds(0.6f);
        Assert.False(banco.transform.parent.gameObject.activeSelf);
    }

    [Fact]
    public void F1_LowAffinityGivesNoDiscountAndAnUntradedItemIsNotBought()
    {
        Textos();
        var inv = Inventario(0);
        // Affinity 0.2, with the factor preset to 0.5; the menu update sets it to 1, so a low
        // affinity gives no discount.
        Vendedor("Rosa", 0.2f);
        var tienda = Tienda("Rosa");
        var vendor = tienda.GetComponentInChildren<VendorTrigger>(true);
        vendor.buyPriceFactor = 0.5f;
        var menu = Ventana<ActualizaMenuBuyorAdoptWindow>("Canvas/BuyorAdoptWindow");
        // Both selection globals point at the shop, so the menu is updated without using the sign.
        VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER = tienda;
        VariablesGlobales.ActivaTriggerGameObject = tienda;
        menu.ActualizaDatosMenu();
        Assert.Equal("Rosa", menu.textovendorname.text);
        EngineHost.RunSeconds(0.3f);
        // 0.3 seconds after the update, the factor and porcentajeDeCompraNPC are both 1.
        Assert.Equal(1f, vendor.buyPriceFactor);
        Assert.Equal(1f, VariablesGlobales.porcentajeDeCompraNPC);

        // The counter only buys what this shop sells (item 7): item 8 stays with the player, unpaid.
        Protagonista();
        MostradorVenta();
        menu.AbreMenuSell();
        EngineHost.RunSeconds(0.6f);
        // Item 8 is added after the sell side opens, then dragged to the counter.
        inv.AddItembyID(inv, 8, 5);
        moduloscomunes.ArrastraItemaDragandDropWindow(inv.Find(8), inv);
        EngineHost.RunSeconds(0.2f);
        Assert.Equal(0f, Dinero);
        Assert.Equal(5u, InventoryManager.GetItemCount(8));
    }

    [Fact]
    public void PurchasesAreRefusedWhenMoneyOrMaterialsAreShort()
    {
        Textos();
        Iconos();
        // 9999 money is 1 short of the extension's 10000, and there are 400 of item 8.
        var inv = Inventario(9999);
        BarraHerramientas();
        inv.AddItembyID(inv, 8, 400);
        var jugador = Jugador().GetComponent<Collider>();

        // House extension: short of money, then (with money) short of bronze.
        var ampliacion = Ventana<ActualizaMenuAmpliacionCasa>("Canvas/AmpliacionCasaWindow");
        ampliacion.GetComponent<UIWindow>().OnShow += ampliacion.ActualizaDatosMenuComprarAmpliacion;
        Usa(Cartel("AMPLIACION1", ampliacion.GetComponent<UIWindow>()), jugador);
        // The first refusal shows TEXT[759] for money. One more unit of money and one fewer item 8
        // then give TEXT[475] for materials, with AMPLI at "C" and the 10000 money and 399 of item
        // 8 untouched.
        ampliacion.ComprasAmpliacion();
        Assert.Equal(VariablesGlobales.TEXT[759], ampliacion.mensaje.text);
        InventoryManager.AddCurrency(1, 1);
        InventoryManager.RemoveItem(8, 1);
        ampliacion.ComprasAmpliacion();
        Assert.Equal(VariablesGlobales.TEXT[475], ampliacion.mensaje.text);
        Assert.Equal("C", VariablesGlobales.AMPLI);
        Assert.Equal(10000f, Dinero);
        Assert.Equal(399u, InventoryManager.GetItemCount(8));

        // Plot: short of materials; then short of money.
        var (parcela, menu) = ParcelaEnVenta();
        Usa(parcela.gameObject, jugador);
        menu.ActualizaDatosMenuComprarParcelaSegunBotonPulsado(1);
        // Option 1 is refused for materials (TEXT[475]) and option 2 for money (TEXT[759]); the
        // plot stays at ESTADO -1 and the money at 10000.
        menu.ComprasParcela();
        Assert.Equal(VariablesGlobales.TEXT[475], menu.mensaje.text);
        menu.ActualizaDatosMenuComprarParcelaSegunBotonPulsado(2);
        menu.ComprasParcela();
        Assert.Equal(VariablesGlobales.TEXT[759], menu.mensaje.text);
        Assert.Equal(-1, parcela.ESTADO);
        Assert.Equal(10000f, Dinero);

        // Vehicle: short of money; then a second one the same day.
        VehiculoPrefab("Pickup");
        var compra = Ventana<ActualizaMenuComprarVehiculo>("Canvas/ComprarVehiculoWindow");
        VariablesGlobales.VENTANACOMPRARVEHICULO = compra.gameObject;
        EngineHost.Step(1);
        // Option 1 is refused for money; option 0 costs exactly the 10000 held, leaving 0.
        compra.ActualizaDatosMenuComprarVehiculoSegunBotonPulsado(1);
        compra.ComprasVehiculo();
        Assert.Equal(VariablesGlobales.TEXT[759], compra.mensaje.text);
        compra.ActualizaDatosMenuComprarVehiculoSegunBotonPulsado(0);
        compra.ComprasVehiculo();
        Assert.Equal(0f, Dinero);
        // With 10000 again and 2.1 seconds later, a second purchase is refused:
        // VEHICULOScompradosHOY stays 1, slot 1 of animalescomprados stays empty and the money is
        // kept.
        InventoryManager.AddCurrency(1, 10000);
        EngineHost.RunSeconds(2.1f);
        compra.ComprasVehiculo();
        Assert.Equal(1, VariablesGlobales.VEHICULOScompradosHOY);
        Assert.Null(VariablesGlobales.animalescomprados[1]);
        Assert.Equal(10000f, Dinero);
    }

    [Fact]
    public void F2_ShopDoorStaysShutOnEventDayOrWithoutItsKey()
    {
        Textos();
        Iconos();
        var inv = Inventario(0);
        BarraHerramientas();
        var cerrado = Ventana<ActualizaMenuClosed>("Canvas/ClosedWindow");
        cerrado.GetComponent<UIWindow>().OnShow += cerrado.ActualizaDatosMenuCLOSED;
        VariablesGlobales.VENTANACLOSED = cerrado.gameObject;
        // An event day, with NPCasisteaeventos set on the shop door; the clock's 9 o'clock is
        // inside the door's hours.
        VariablesGlobales.DIADEEVENTO = true;
        ActivateDoor tienda = null, casa = null;
        EngineHost.Build(() =>
        {
            tienda = new GameObject("PuertaTienda").AddComponent<ActivateDoor>();
            tienda.ESUNATIENDA = true;
            tienda.NPCasisteaeventos = true;
            tienda.horadeapertura = 9;
            tienda.horadecierre = 18;
            Scenes.Wire(tienda);
            casa = new GameObject("PuertaCasa").AddComponent<ActivateDoor>();
            // The house door needs item 50: without it the door stays shut, and with one in the
            // inventory it opens.
            casa.REQUIERELLAVE = 50;
            Scenes.Wire(casa);
            new GameObject("Reloj", typeof(Text)).AddComponent<Clock>().hours = 9;
        });
        EngineHost.RunSeconds(2.1f);
        var jugador = Jugador().GetComponent<Collider>();
        Usa(tienda.gameObject, jugador);
        // The shop is not open at 9 on an event day: the door stays shut and the closed window
        // shows TEXT[2820].
        Assert.NotEqual(1, tienda.estadotienda);
        Assert.Equal(0, tienda.estado);
        Assert.Equal(VariablesGlobales.TEXT[2820], cerrado.textoHORARIO.text);

        Usa(casa.gameObject, jugador);
        Assert.Equal(0, casa.estado);
        inv.AddItembyID(inv, 50, 1);
        Usa(casa.gameObject, jugador);
        Assert.Equal(1, casa.estado);
    }
}
