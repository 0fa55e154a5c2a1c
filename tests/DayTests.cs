/*
 * Exercises the farm's day cycle in engine-hosted play tests: the clock, shop hours, lights and
 * sprinklers, the day's end by sleep or fainting, seasons, rain, needs and the daily mail. Each
 * test builds the farm scene with Farm, then the protagonist with Protagonist, then its own
 * objects inside EngineHost.Build. It then drives time with Step or RunSeconds. Game state sits in
 * static VariablesGlobales fields and static moduloscomunes calls, which tests set or call
 * directly to jump the hour, date or flags. Currency 1 is the money every test reads back.
 */
using Devdog.InventoryPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DayTests : GameTest
{
    static GameObject Make(string path) => Scenes.Make(path);

    static T Add<T>(string path) where T : Component => Scenes.Scene<T>(path);

    /// <summary>The protagonist as the farm holds it and the player's inventory window with money.</summary>
    static ThirdPersonCharacter Protagonist(float money = 0)
    {
        ThirdPersonCharacter tpc = null;
        EngineHost.Build(() => tpc = GameTest.Protagonist());
        EngineHost.RunSeconds(1);
        // Money is added only after one engine second has run. Currency id 1 is the one later read
        // with GetCurrencyCount(1), and the default of 0 adds nothing.
        InventoryManager.AddCurrency(1, money);
        return tpc;
    }

    /// <summary>The player's farm scene with what the day's code finds in it: windows, ambience, sun, seasons, terrain and the clock.</summary>
    static Clock Farm(System.Action more = null)
    {
        // The two menu flags are static, so they are cleared before each build; otherwise a value
        // left by another test would carry into this scene.
        VariablesGlobales.MENUPRINCIPALACTIVADO = false;
        VariablesGlobales.MENUINICIALENMARCHA = false;
        Clock clock = null;
        EngineHost.Build(() =>
        {
            Scenes.BuildFarm();
            Add<EasyBuildSystem.Features.Scripts.Core.Base.Storage.BuildStorage>("BuildStorage");
            Add<Text>("Canvas/UI/MARCADOR/background/dia/DIA"); Add<Text>("Canvas/UI/MARCADOR/background/dia/ESTACION");
            var level = Make("LevelControl");
            var modulos = level.GetComponent<moduloscomunes>();
            Scenes.Wire(modulos);
            modulos.objetomovible1 = modulos.objetomovible2 = null;
            Add<AudioSource>("LevelControl"); Scenes.Wire(Add<MusicManager>("LevelControl"));
            // Each named window gets a UIWindow. B1 later reads ResumenDiaWindow's isVisible, so
            // that window must exist before the day can end.
            foreach (var w in new[] { "NombreCartelWindow", "ComprarAnimalesRanch", "AdoptarMascotaWindow", "INFOWindowBABY", "ResumenDiaWindow", "CebodePescar" })
                Add<Devdog.General.UI.UIWindow>("Canvas/" + w);
            Add<AudioSource>("FX sonido ambiente"); Add<AudioSource>("FX sonido ambiente nocturno");
            Make("ARTISANMARKET"); Make("MERCADILLO");
            Add<Light>("Sol/sol"); Add<Light>("Sol/moon"); Add<Light>("atardecer");
            Add<sunrotation>("Sol").retrasaanochecer = 0; // the sun keeps pace with the clock
            Add<Devdog.General.UI.UIWindow>("Canvas/Achievement"); Scenes.Wire(Add<ActualizaMenuAchievements>("Canvas/Achievement"));
            new GameObject("estacionesselector", typeof(RectTransform)).transform.SetParent(Make("Canvas/UI/MARCADOR/estaciones").transform);
            // One terrain layer is enough, because B3 reads layer 0's diffuse texture to see which
            // season texture was applied.
            Add<Terrain>("Terrain Grande").terrainData = new TerrainData { terrainLayers = new[] { new TerrainLayer() } };
            var estaciones = Add<GestordeEstaciones>("GestordeEstaciones");
            estaciones.Materials = new Material[14]; estaciones.Texturas = new Texture2D[4];
            for (int i = 0; i < 14; i++) estaciones.Materials[i] = new Material();
            // Texture names run from estacion1 to estacion4, and i = 1 gives estacion2. That is
            // the name B3 expects on the terrain once ESTACIONGAME becomes 2.
            for (int i = 0; i < 4; i++) estaciones.Texturas[i] = new Texture2D { name = "estacion" + (i + 1) };
            estaciones.Prefabs = new[] { Make("Arbol0"), Make("Arbol1") };
            foreach (var a in estaciones.Prefabs) a.AddComponent<MeshRenderer>();
            Scenes.Wire(estaciones);
            // RAYOprefab is used only after Scenes.Wire(estaciones), the step expected to have set
            // it. Moving this line above the wiring would call AddComponent on an unset field.
            estaciones.RAYOprefab.AddComponent<ParticleSystem>();
            Add<Text>("Canvas/UI/MARCADOR/Timer/TextSCRIPT");
            // The Clock goes on the same object as the timer Text added just before, so that Text
            // is already present when the Clock is added.
            clock = Add<Clock>("Canvas/UI/MARCADOR/Timer/TextSCRIPT");
            // Extra objects from a caller, such as Mail's mailbox and letter windows, are made in
            // the same build pass, before the single Step below.
            more?.Invoke();
        });
        // One Step after the build runs the new components once before the clock is handed back.
        EngineHost.Step();
        return clock;
    }

    /// <summary>A tilled plot of the farm (number 1), with its collider and the renderer that shows it watered.</summary>
    static CuadradoTerreno Plot()
    {
        var tierra = Make("001CuadradoTerreno");
        tierra.AddComponent<BoxCollider>();
        // The arado child carries the renderer that the watering checks read through
        // plot.aradorendered.
        Make("001CuadradoTerreno/arado").AddComponent<MeshRenderer>();
        var plot = tierra.AddComponent<CuadradoTerreno>();
        // The watered material is named regado, so tests can compare the renderer's material name
        // with it after watering.
        plot.regado = new Material { name = "regado" };
        Scenes.Wire(plot);
        return plot;
    }

    [Fact]
    public void B1_ClockOpensShopsSwitchesLightsAndEndsTheDayWithAFaint()
    {
        var clock = Farm();
        Protagonist(1000);
        GameObject open = null, luz = null; ActualizaMatrizAspersores aspersor = null;
        EngineHost.Build(() =>
        {
            var door = Make("Tienda").AddComponent<ActivateDoor>();
            door.horadeapertura = 9; door.horadecierre = 18;
            open = door.cartel1open = Make("Tienda/open");
            luz = Make("Farola");
            luz.AddComponent<ActualizaMatrizLuces>();
            aspersor = Make("Parcela/Aspersor").AddComponent<ActualizaMatrizAspersores>();
        });
        EngineHost.RunSeconds(2.5f);
        Assert.Equal(2f, Object.FindObjectOfType<sunrotation>().aceleraciontiempo); // the sun's pace for the day length
        // Sprinklers are switched on first, so the 8 o'clock check below shows the clock turning
        // them off.
        moduloscomunes.EnciendeTodosLosAspersores();
        // 7:59 plus two seconds gives hour 8. At that hour the street light, the sprinkler and the
        // open sign are all expected off, since the shop opens at 9.
        clock.hours = 7; clock.minutes = 59;
        EngineHost.RunSeconds(2);
        Assert.Equal(8, clock.hours);
        Assert.False(luz.activeSelf);
        Assert.False(aspersor.ENCENDIDO);
        Assert.False(open.activeSelf);
        // After 90 more engine seconds the clock must read exactly 9, the door's horadeapertura,
        // and the open sign shows.
        EngineHost.RunSeconds(90);
        Assert.Equal(9, clock.hours);
        Assert.True(open.activeSelf);
        // Rolling from 19:59 to 20 is where the street light must come back on.
        clock.hours = 19; clock.minutes = 59;
        EngineHost.RunSeconds(2);
        Assert.True(luz.activeSelf);
        // The day's end: the 20th hour of the day makes the protagonist faint, pay for it, and ends the day.
        clock.hours = 1; clock.minutes = 59; clock.horasciclodia = 19;
        EngineHost.RunSeconds(2);
        float money = InventoryManager.GetCurrencyCount(1);
        // Starting from 1000, the faint is expected to cost between 50 and 100, which leaves 900
        // to 950.
        Assert.InRange(money, 900, 950);
        Assert.Equal(1, VariablesGlobales.GENERACARTAPORDESMAYO);
        // The fainted flag and the summary window are checked only after a further 2.5 seconds,
        // not at the moment the money is taken.
        EngineHost.RunSeconds(2.5f);
        Assert.True(VariablesGlobales.PERSONAJEDESMAYADO);
        Assert.True(Make("Canvas/ResumenDiaWindow").GetComponent<Devdog.General.UI.UIWindow>().isVisible);
    }

    [Fact]
    public void B2_SleepShowsTheDaySummaryPaysRentAndStartsANewDay()
    {
        var clock = Farm();
        var tpc = Protagonist(100);
        var resumen = Scenes.Make("Canvas/ResumenDiaWindow");
        var summary = resumen.AddComponent<ActualizaMenuResumenDia>();
        Scenes.Wire(summary);
        // The summary fills its labels through OnShow. The rent label is only set if this handler
        // is attached before the bed is used.
        resumen.GetComponent<Devdog.General.UI.UIWindow>().OnShow += summary.ActualizaDatosMenuResumenDia;
        GameObject cama = null, luz = null; CambiaPosicionArdilla ardilla = null;
        EngineHost.Build(() =>
        {
            cama = Make("Cama");
            cama.AddComponent<CamaTrigger>();
            var parcela = Make("P1Parcela").AddComponent<Parcela>();
            // beneficiosalquiler 50 is the rent. The 100 start plus 50 gives the 150 asserted
            // after sleeping, and "50" is the label expected.
            parcela.ESTADO = 8; parcela.beneficiosalquiler = 50;
            luz = Make("Farola"); luz.AddComponent<ActualizaMatrizLuces>();
            ardilla = Make("Ardilla").AddComponent<CambiaPosicionArdilla>();
            ardilla.objetoamover = ardilla.gameObject;
            ardilla.posicionaleatoria = new[] { Make("Arbol3").transform };
            ardilla.posicionaleatoria[0].position = new Vector3(5, 0, 5);
        });
        EngineHost.Step();
        // Lights are turned off and the squirrel is placed at the origin so the new day's effects
        // show. The lights come back on, and the squirrel moves to its only random position, (5,
        // 0, 5).
        moduloscomunes.ApagaTodasLasLuces();
        ardilla.transform.position = Vector3.zero;
        // Day 5 is expected to become 6 after the night.
        VariablesGlobales.DIAGAME = VariablesGlobales.DIAMESGAME = VariablesGlobales.DIASEMANAGAME = 5;
        VariablesGlobales.PRIMERDIADESDEELMENU = false;
        // Low stamina (10) with the action flag set lets the bed accept the player when the
        // trigger message is sent.
        tpc.StaminaStat.SetCurrentValueRaw(10);
        VariablesGlobales.m_Action1 = true;
        EngineHost.Send(cama, "OnTriggerStay", tpc.GetComponent<CapsuleCollider>());
        EngineHost.RunSeconds(1);
        Assert.True(resumen.GetComponent<Devdog.General.UI.UIWindow>().isVisible);
        Assert.Equal("50", summary.daylyrentdinerodia.text);
        Assert.Equal(150, InventoryManager.GetCurrencyCount(1));
        // After 16 more seconds the summary is closed and the new day has started at hour 6.
        EngineHost.RunSeconds(16);
        Assert.False(resumen.GetComponent<Devdog.General.UI.UIWindow>().isVisible);
        Assert.Equal(6, VariablesGlobales.DIAGAME);
        Assert.Equal(6, clock.hours);
        Assert.True(luz.activeSelf);
        Assert.Equal(new Vector3(5, 0, 5), ardilla.transform.position);
    }

    [Fact]
    public void DayEnd_TheBedRefusesARestedPlayerAndTheFaintFineIsCapped()
    {
        var clock = Farm();
        var tpc = Protagonist(30000);
        GameObject cama = null;
        EngineHost.Build(() => { cama = Make("Cama"); cama.AddComponent<CamaTrigger>(); });
        EngineHost.RunSeconds(1);
        // horasciclodia 0 with stamina 90 is the rested case. Pressing the action on the bed must
        // neither open the summary nor set the durmiendo animator flag.
        clock.horasciclodia = 0;
        tpc.StaminaStat.SetCurrentValueRaw(90);
        VariablesGlobales.m_Action1 = true;
        EngineHost.Send(cama, "OnTriggerStay", tpc.GetComponent<CapsuleCollider>());
        EngineHost.RunSeconds(1);
        Assert.False(Make("Canvas/ResumenDiaWindow").GetComponent<Devdog.General.UI.UIWindow>().isVisible);
        Assert.False(tpc.GetComponent<Animator>().GetBool("durmiendo"));
        // Called directly, the faint takes exactly 1000 from 30000. That is about 3 percent,
        // against the 5 to 10 percent a balance of 1000 lost in B1.
        moduloscomunes.TeDesmayas(2);
        Assert.Equal(29000, InventoryManager.GetCurrencyCount(1));
    }

    [Fact]
    public void B3_TheLastDayOfSpringTurnsToSummerAndRainWatersTheFields()
    {
        Farm();
        Protagonist();
        GameObject arbol = null, nube = null; CuadradoTerreno plot = null;
        EngineHost.Build(() =>
        {
            arbol = Make("Arbol");
            var estacion = arbol.AddComponent<ActualizaEstacion>();
            Scenes.Wire(estacion);
            nube = Make("Nube");
            nube.AddComponent<ActualizaNubes>();
            plot = Plot();
        });
        EngineHost.Step();
        // estadoTerreno 2 is the plot state that both B3 and B4 expect to turn to the watered
        // material.
        plot.estadoTerreno = 2;
        // Day 28 of spring is the last day, so starting a new day must give season 2 and day of
        // month 1.
        VariablesGlobales.DIAGAME = VariablesGlobales.DIAMESGAME = 28;
        VariablesGlobales.TIEMPOPARAMANANA = 0.95f;
        moduloscomunes.IniciaUnNuevoDia();
        Assert.Equal(2, VariablesGlobales.ESTACIONGAME);
        Assert.Equal(1, VariablesGlobales.DIAMESGAME);
        Assert.Equal("estacion2", Terrain.activeTerrain.terrainData.terrainLayers[0].diffuseTexture.name);
        Assert.True(arbol.GetComponent<ActualizaEstacion>().Tverano.activeSelf);
        Assert.False(arbol.GetComponent<ActualizaEstacion>().Tprimavera.activeSelf);
        var calendario = Make("Canvas/CalendarWindowPlayer").AddComponent<ActualizaMenuCalendario>();
        Scenes.Wire(calendario);
        calendario.ActualizaDatosMenu();
        Assert.True(calendario.Summer.activeSelf && !calendario.Spring.activeSelf);
        // A hundred engine seconds are expected to bring rain, grow the cloud past 2 on x, and
        // water the tilled plot without a sprinkler.
        EngineHost.RunSeconds(100);
        Assert.True(VariablesGlobales.LLOVIENDO);
        Assert.True(nube.transform.localScale.x > 2);
        Assert.Equal("regado", plot.aradorendered.material.name);
    }

    [Fact]
    public void B4_RegistriesSwitchLightsAndASprinklerWatersItsPlot()
    {
        Farm();
        var tpc = Protagonist();
        GameObject luz = null, otra = null; ActualizaMatrizAspersores aspersor = null, apagado = null; CuadradoTerreno plot = null;
        EngineHost.Build(() =>
        {
            luz = Make("Farola"); luz.AddComponent<ActualizaMatrizLuces>();
            otra = Make("Farola2"); otra.AddComponent<ActualizaMatrizLuces>();
            aspersor = Make("Parcela/Aspersor").AddComponent<ActualizaMatrizAspersores>();
            apagado = Make("Parcela2/Aspersor").AddComponent<ActualizaMatrizAspersores>();
            plot = Plot();
        });
        EngineHost.Step();
        // otra is taken out of the light registry, so switching all lights off turns luz off but
        // leaves otra on.
        moduloscomunes.DeleteLuzenMatrizLuces(otra);
        moduloscomunes.ApagaTodasLasLuces();
        Assert.False(luz.activeSelf);
        Assert.True(otra.activeSelf);
        plot.estadoTerreno = 2;
        moduloscomunes.EnciendeTodosLosAspersores();
        // Six seconds with both sprinklers on are enough to water the plot and to add the farming
        // experience checked below.
        EngineHost.RunSeconds(6);
        Assert.Equal("regado", plot.aradorendered.material.name);
        Assert.Equal(12, tpc.FarmingStat.currentExperience);   // 6 from each sprinkler
        // aspersor is removed while on, and apagado after all are off. Switching all on again
        // afterwards must leave both off.
        aspersor.BorraAspersor();
        moduloscomunes.ApagaTodosLosAspersores();
        apagado.BorraAspersor();                // stored while off: it leaves the list too
        moduloscomunes.EnciendeTodosLosAspersores();
        Assert.False(aspersor.ENCENDIDO);
        Assert.False(apagado.ENCENDIDO);
    }

    [Fact]
    public void B5_NeedsRunDownAndDrinkingAndTheWCRestoreThem()
    {
        Farm();
        var tpc = Protagonist();
        GameObject fuente = null, wc = null;
        EngineHost.Build(() =>
        {
            fuente = Make("Fuente"); fuente.AddComponent<FuenteTrigger>();
            wc = Make("WC"); wc.AddComponent<TriggerWC>();
            Make("FreeLookCameraRig/Pivot/Main Camera").AddComponent<Camera>().tag = "MainCamera";
        });
        // About ten seconds of play must lower hunger and thirst below their maximum.
        EngineHost.RunSeconds(10.5f);
        Assert.True(tpc.HungerStat.currentValue < tpc.HungerStat.currentMaxValue);
        Assert.True(tpc.ThirstStat.currentValue < tpc.ThirstStat.currentMaxValue);
        // Drinking at the fountain needs the action flag and the protagonist's collider in its
        // trigger. Five seconds later thirst is full and the WC need has risen to 20.
        VariablesGlobales.m_Action1 = true;
        EngineHost.Send(fuente, "OnTriggerStay", tpc.GetComponent<CapsuleCollider>());
        EngineHost.RunSeconds(5);
        Assert.Equal(tpc.ThirstStat.currentMaxValue, tpc.ThirstStat.currentValue);
        Assert.Equal(20, tpc.WCStat.currentValue);
        // Entering the WC trigger empties the WC need to 0 within 2.5 seconds.
        EngineHost.Send(wc, "OnTriggerEnter", tpc.GetComponent<CapsuleCollider>());
        EngineHost.RunSeconds(2.5f);
        Assert.Equal(0, tpc.WCStat.currentValue);
    }

    /// <summary>Letter prefabs (name, sender, text id, gift id and amount) as the host's assets.</summary>
    static void Letter(string name, string remitente, int texto, int regalo = 0, int cantidad = 0, int quest = -1)
    {
        var prefab = EngineHost.CreatePrefab(name);
        var datos = prefab.AddComponent<Carta>();
        datos.remitente = remitente; datos.idTextoCarta = texto; datos.iditemregalo1 = regalo; datos.cantidadregalo1 = cantidad;
        // Rachel's letter keeps the default -1 and no quest is checked for it. Eva's letter passes
        // 2, which B6 expects to activate the second quest.
        datos.idquestqueactiva = quest;
        // The prefab is registered under its name. The tests pair each name's Dia number with the
        // day they set: Dia03 with day 3, Dia04 with day 4.
        EngineHost.RegisterPrefab(name, prefab);
    }

    /// <summary>The farm with the mailbox, the letter window and the saved-letters window.</summary>
    static ActualizaMenuCarta Mail()
    {
        // The envelope prefab is built before the farm, so the letter menu already holds it as
        // CartaPrefab when it is wired.
        var sobre = EngineHost.CreatePrefab("CartaSobre");
        Scenes.Wire(sobre.AddComponent<CartaSobre>());
        ActualizaMenuCarta menu = null;
        Farm(() =>
        {
            Scenes.Wire(Make("BUZON").AddComponent<Buzon>());
            Make("BUZON/exclamacion"); Make("BUZON/nuevacarta");
            var ventana = Make("Canvas/CartaWindow");
            ventana.AddComponent<Devdog.General.UI.UIWindow>();
            ventana.AddComponent<ItemCollection>();
            menu = ventana.AddComponent<ActualizaMenuCarta>();
            menu.CartaPrefab = sobre;
            menu.containercarta = new GameObject("container", typeof(RectTransform)).GetComponent<RectTransform>();
            Scenes.Wire(menu);
            var guardadas = Make("Canvas/CartasGuardadasWindow");
            guardadas.AddComponent<Devdog.General.UI.UIWindow>(); guardadas.AddComponent<Text>();
        });
        // The protagonist is made after the farm and its mail objects, the same order as in the
        // other tests.
        Protagonist();
        return menu;
    }

    [Fact]
    public void B6_TheDailyMailBringsALetterWhoseGiftsAreTakenAndKept()
    {
        Letter("cartaNPCRachelDia03Primavera", "Rachel", 500, 10, 3);
        var menu = Mail();
        VariablesGlobales.DIAGAME = VariablesGlobales.DIAMESGAME = 3;
        // Filling the day's mail is expected to open the mailbox (CERRADO false) within one
        // second.
        moduloscomunes.ActualizaDatosBuzonDiario();
        EngineHost.RunSeconds(1);
        Assert.False(VariablesGlobales.BUZONOBJETO.GetComponent<Buzon>().CERRADO);
        menu.ActualizaListadoCartas();
        var entrada = menu.containercarta.GetComponentInChildren<CartaSobre>();
        Assert.Equal("Rachel", entrada.Textoname.text);
        // Opening the envelope shows the letter's text id 500 as TEXT 500 in the menu.
        entrada.EnviaDatosCartaaMenu();
        Assert.Equal("TEXT 500", menu.cartatexto.text);
        // TakeAll moves the gift, 3 of item 10, into the inventory and marks the letter's items as
        // collected.
        menu.TakeAll();
        Assert.Equal(3u, InventoryManager.GetItemCount(10));
        Assert.True(VariablesGlobales.CARTAS[0].GetComponent<Carta>().itemsrecogidos);
        moduloscomunes.EliminaCartasLeidas(); // the letter window's close: the read letter goes and the mailbox shuts
        Assert.Null(VariablesGlobales.CARTAS[0]);
        Assert.True(VariablesGlobales.BUZONOBJETO.GetComponent<Buzon>().CERRADO);
        // The letter is kept in the saved-letters list, and reading it there shows its text.
        var tarjeta = EngineHost.CreatePrefab("Tarjeta");
        Scenes.Wire(tarjeta.AddComponent<CartaGuardadaTarjeta>());
        var lista = Make("Canvas/ListaCartas").AddComponent<ActualizaListadoCartasGuardadas>();
        lista.CartaPrefab = tarjeta;
        lista.container = new GameObject("lista", typeof(RectTransform)).GetComponent<RectTransform>();
        // The saved-letters list is built from a separate card prefab, and it still finds the
        // letter after CARTAS[0] was cleared.
        lista.ActualizaListadoAfinidad();
        var guardada = lista.container.GetComponentInChildren<CartaGuardadaTarjeta>();
        Assert.StartsWith("Rachel: 3", guardada.Textoname.text);
        guardada.MuestraVentanaInfoCartaGuardada();
        Assert.Equal("TEXT 500", VariablesGlobales.VENTANAinfoCARTAGUARDADA.GetComponent<Text>().text);
    }

    [Fact]
    public void B6_ALetterAcceptsItsQuestAndAFullInventoryLeavesTheGiftInTheLetter()
    {
        Letter("cartaNPCEvaDia04Primavera", "Eva", 501, 10, 3, quest: 2);
        var menu = Mail();
        // Quest id 2 is the second entry, so accepting Eva's letter is checked at quests[1].
        Make("QuestManager").AddComponent<Devdog.QuestSystemPro.QuestManager>().quests =
            new[] { Devdog.QuestSystemPro.Quest.Create(1, "Uno", "A"), Devdog.QuestSystemPro.Quest.Create(2, "Dos", "B") };
        var inventario = Make("Canvas/InventoryWindowPlayer").GetComponent<InventoryUI>();
        // Every starting slot is filled with one item each, ids 20 and upward, which leaves no
        // room for the gift of item 10.
        for (uint i = 0; i < inventario.initialCollectionSize; i++) inventario.AddItembyID(inventario, 20 + i, 1);
        VariablesGlobales.DIAGAME = VariablesGlobales.DIAMESGAME = 4;
        moduloscomunes.ActualizaDatosBuzonDiario();
        EngineHost.RunSeconds(1);
        // Reading the first mailbox letter must show the accept-quest button, because this letter
        // carries quest 2.
        moduloscomunes.LeerCartaBuzon(0);
        Assert.True(menu.botonaceptarmision.activeSelf);
        menu.AceptarMisionCarta();
        Assert.Equal(Devdog.QuestSystemPro.QuestStatus.Active, Devdog.QuestSystemPro.QuestManager.instance.quests[1].status);
        // With the inventory full, TakeAll adds none of item 10, and the letter keeps its gift
        // marked as not collected.
        menu.TakeAll();
        Assert.Equal(0u, InventoryManager.GetItemCount(10));
        Assert.False(VariablesGlobales.CARTAS[0].GetComponent<Carta>().itemsrecogidos);
    }
}
