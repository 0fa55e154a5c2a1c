using System.IO;
using System.Reflection;
using System.Linq;
using Devdog.General.UI;
using Devdog.InventoryPro;
using Devdog.QuestSystemPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuestsMinesTests : GameTest
{
    static GameObject Prefab(string path, params string[] children)
    {
        var go = EngineHost.CreatePrefab(path);
        foreach (var c in children) new GameObject(c).transform.SetParent(go.transform);
        EngineHost.RegisterPrefab(path, go);
        return go;
    }

    // LevelControl (moduloscomunes), the player's inventory and the task notices, as the farm scene holds them.
    static void Farm()
    {
        VariablesGlobales.MENUPRINCIPALACTIVADO = false;       // a slot was picked in the main menu
        EngineHost.Build(() =>
        {
            Scenes.Make("EVENTOS");
            Scenes.Make("LevelControl").AddComponent<moduloscomunes>();
            var inv = Scenes.Make("Canvas/InventoryWindowPlayer");
            inv.AddComponent<InventoryUI>(); inv.AddComponent<UIWindow>(); inv.AddComponent<PlayerPrefsCollectionSaverLoader>();
            VariablesGlobales.VENTANACOMPLETEDTASK = Window<ActualizaMenuCompletedTask>("Canvas/CompletedTaskWindow").gameObject;
            VariablesGlobales.VENTANAADDEDTASK = Window<ActualizaMenuAddedTask>("Canvas/AddedTaskWindow").gameObject;
        });
    }

    static T Window<T>(string path) where T : Component
    {
        var go = Scenes.Make(path);
        var c = go.AddComponent<T>();
        Scenes.Wire(c);
        return c;
    }

    // The 3D prompt icon prefab (children Icono and Text) on the 3D canvas, as the scene holds them.
    static void PromptIcon(string path = "IconoEstructuraEBSHarvestDays")
    {
        var icon = EngineHost.CreatePrefab(path);
        new GameObject("Icono").AddComponent<RawImage>().transform.SetParent(icon.transform);
        new GameObject("Text").AddComponent<TMPro.TextMeshProUGUI>().transform.SetParent(icon.transform);
        new GameObject("Regalo").transform.SetParent(icon.transform);
        EngineHost.RegisterPrefab(path, icon);
        VariablesGlobales.canvas3d = Scenes.Make("Canvas3D");
        new GameObject("MainCamera") { tag = "MainCamera" }.AddComponent<Camera>();
    }

    // A villager with its talk and hand-in trigger (its Trigger opens the NPC dialogue window), as the scene holds it.
    static NPC Npc(string name)
    {
        var go = new GameObject(name);
        new GameObject("exclamacion").transform.SetParent(go.transform);
        var npc = go.AddComponent<NPC>();
        npc.nombre = name;
        npc.itemsmeencantan = npc.itemsmegustan = npc.itemsnomegustan = npc.itemsodiados = new InventoryItemBase[0];
        npc.ITEMSqueleencantan = npc.ITEMSquetegustan = npc.ITEMSquenolegustan = npc.ITEMSqueodias = npc.ITEMSotros = "";
        var trigger = go.AddComponent<ActivaTriggeroEntregadeItems>();
        trigger.EsNPC = true;
        trigger.textoAccion = trigger.textoAccionContraria = "";   // Unity gives unset string fields ""
        go.AddComponent<Devdog.General.Trigger>().window = Window<UIWindow>("Canvas/DialogoNPCWindow");
        return npc;
    }

    // The known villager Peter, the mission board and the quest windows, as the farm scene holds them.
    static NPC Board()
    {
        Farm();
        NPC npc = null;
        EngineHost.Build(() =>
        {
            npc = Npc("Peter");
            VariablesGlobales.TABLONDEMISIONES = new GameObject("TablonMisiones");
            Scenes.Wire(VariablesGlobales.TABLONDEMISIONES.AddComponent<ActualizaTablonMisiones>());
            Scenes.Make("exclamacion", VariablesGlobales.TABLONDEMISIONES.transform);
            VariablesGlobales.VENTANANEWQUEST = Window<UIWindow>("Canvas/NewQuestWindow").gameObject;
            VariablesGlobales.VENTANACANCELEDQUEST = Window<UIWindow>("Canvas/CanceledQuestWindow").gameObject;
            VariablesGlobales.VENTANACOMPLETEDQUEST = Window<UIWindow>("Canvas/CompletedQuestWindow").gameObject;
            VariablesGlobales.VENTANAAceptaItemsMisionesWindow = Window<UIWindow>("Canvas/AceptaItemsMisionesWindow").gameObject;
            var quests = Window<ActualizaMenuQuestWindow>("Canvas/QuestWindow");
            quests.containermisionsecundaria = Scenes.Make("Canvas/QuestWindow/Lista").AddComponent<RectTransform>();
            VariablesGlobales.VENTANAQUEST = quests.gameObject;
        });
        var button = EngineHost.CreatePrefab("BotonMisionSecundaria");
        Scenes.Wire(button.AddComponent<ActualizaButtonUISecondaryQuest>());
        VariablesGlobales.VENTANAQUEST.GetComponent<ActualizaMenuQuestWindow>().MisionSecundariaUIPrefab = button;
        var mision = EngineHost.CreatePrefab("QuestSecondary");
        mision.AddComponent<MISIONSECUNDARIA>();
        EngineHost.RegisterPrefab("QuestSecondary", mision);
        moduloscomunes.THISMODULOSCOMUNES.GetComponent<moduloscomunes>().itemsrecompensatablon = new[] { ItemManager.database.items[5] };
        EngineHost.RunSeconds(1f);   // the NPC learns it is known
        return npc;
    }

    static Quest[] Quests(params Quest[] quests)
    {
        new GameObject("QuestManager").AddComponent<QuestManager>().quests = quests;
        return quests;
    }

    static int Count(string prefix) => Object.FindObjectsOfType<Transform>().Count(t => t.name.StartsWith(prefix));

    [Fact]
    public void H2_MineLevelGeneratedSavedAndLoadedBack()
    {
        Prefab("MODULOCENTRALTIPO1", "PUERTA01", "PUERTA02");
        foreach (var m in new[] { "MODULOTIPO1_03", "MODULOTIPO1_09", "MODULOTIPO1_10" })
            Prefab(m, "PUERTASALIDA", "PUERTA", "MINERAL").AddComponent<MODULOMINAS>();
        EngineHost.Build(() => new GameObject("GeneradorMinas").AddComponent<GeneradordeMinas>());
        EngineHost.Step(1);

        VariablesGlobales.GENERADORMINAS.GeneraNiveldeMinas(1);
        Assert.Equal(2, Object.FindObjectsOfType<MODULOMINAS>().Length);
        Assert.Equal(2, Count("HIERRO"));
        Assert.Equal(1, Count("ASCENSORANIVELINFERIOR"));
        var save = File.ReadAllLines(moduloscomunes.pathForDocumentsFile("01-NIVELMINA001.txt"));
        Assert.Equal("1", save[0]);
        Assert.StartsWith("ASCENSOR ", save[7]);

        moduloscomunes.CargarNivelMinas(1);
        Assert.Equal(4, Object.FindObjectsOfType<MODULOMINAS>().Length);
        Assert.Equal(2, Count("ASCENSORANIVELINFERIOR"));
    }

    [Fact]
    public void G2_InitialQuestTasksCompleteInTurnAndPay()
    {
        Farm();
        var completed = VariablesGlobales.VENTANACOMPLETEDTASK.GetComponent<ActualizaMenuCompletedTask>();
        var added = VariablesGlobales.VENTANAADDEDTASK.GetComponent<ActualizaMenuAddedTask>();
        var tutorial = Quest.Create(3, "Tutorial", "Clean", "Plough");
        tutorial.rewardGivers = new IRewardGiver[] { new Reward100coins() };
        Quests(Quest.Create(1, "a"), Quest.Create(2, "b"), tutorial, Quest.Create(4, "c", "Plant"));
        VariablesGlobales.CURSOROCULTO = true;
        moduloscomunes.THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(moduloscomunes.CreaMisionesIniciales());
        EngineHost.RunSeconds(21f);
        Assert.Equal(QuestStatus.Active, tutorial.status);

        moduloscomunes.IntentaCumplirTaskenMisionInicial("Plough");   // not its turn yet
        Assert.Equal(TaskStatus.InActive, tutorial.GetTask("Plough").status);
        moduloscomunes.IntentaCumplirTaskenMisionInicial("Clean");
        Assert.Equal("TEXT 125: Clean", completed.texto1.text);
        EngineHost.Step(2);
        Assert.Equal("TEXT 126: Plough", added.texto1.text);
        moduloscomunes.IntentaCumplirTaskenMisionInicial("Plough");
        Assert.Equal(QuestStatus.Completed, tutorial.status);
        Assert.Equal(100f, InventoryManager.GetCurrencyCount(1));
    }

    // The player's body: tag Player, its animator and character (kept inactive: only looked up here).
    static Collider Player()
    {
        var p = new GameObject("Protagonista") { tag = "Player" };
        p.SetActive(false);
        p.AddComponent<Animator>();
        p.AddComponent<ThirdPersonCharacter>();
        VariablesGlobales.protagonista = p;
        return p.AddComponent<BoxCollider>();
    }

    [Fact]
    public void H4_ClawMachineTakesItsCoinsOrRefuses()
    {
        Farm();
        GameObject machine = null;
        EngineHost.Build(() =>
        {
            machine = new GameObject("MaquinaPeluches");
            machine.AddComponent<ActivaTriggerRecreativaPeluche>();
            var claw = machine.AddComponent<MaquinaGancho>();
            claw.barraGancho = Scenes.Make("Barra", machine.transform);
            claw.gancho = Scenes.Make("Gancho", claw.barraGancho.transform);
            claw.embellecedor = Scenes.Make("Embellecedor", claw.barraGancho.transform);
            claw.PuntoCogerPeluche = claw.gancho.transform;
        });
        var player = Player();
        InventoryManager.AddCurrency(1, 30);
        EngineHost.Step(1);

        VariablesGlobales.m_Action1 = true;
        EngineHost.Send(machine, "OnTriggerStay", player);
        Assert.Equal(10f, InventoryManager.GetCurrencyCount(1));
        Assert.True(machine.GetComponent<MaquinaGancho>().ACTIVADO);
        VariablesGlobales.m_Action1 = true;
        EngineHost.Send(machine, "OnTriggerStay", player);      // busy: no second coin
        Assert.Equal(10f, InventoryManager.GetCurrencyCount(1));

        EngineHost.RunSeconds(12f);
        Assert.False(machine.GetComponent<MaquinaGancho>().ACTIVADO);
        VariablesGlobales.m_Action1 = true;
        EngineHost.Send(machine, "OnTriggerStay", player);      // 10 coins: refused
        Assert.Equal(10f, InventoryManager.GetCurrencyCount(1));
        Assert.False(machine.GetComponent<MaquinaGancho>().ACTIVADO);
    }

    [Fact]
    public void H3_CraftMachineMakesItsItemAfterItsTime()
    {
        Farm();
        PromptIcon();
        CraftMachine machine = null;
        EngineHost.Build(() => machine = new GameObject("CraftMachine-Horno").AddComponent<CraftMachine>());
        machine.CreaItemEnEscenario = false;
        EngineHost.Step(1);
        VariablesGlobales.IDitemcrafting = 5;
        machine.IniciaProcesodeCrafting("Receta", 1, 2f, 2f);
        EngineHost.RunSeconds(1.5f);
        Assert.Equal(0u, InventoryManager.GetItemCount(5));
        EngineHost.RunSeconds(1f);
        Assert.Equal(1u, InventoryManager.GetItemCount(5));
        Assert.Equal("", machine.NombreItemReceta);

        // A machine that drops its item at its output: the item lies there and is kept for the save.
        machine.CreaItemEnEscenario = true;
        machine.SalidaItem = new GameObject("Salida");
        machine.IniciaProcesodeCrafting("Receta", 1, 1f, 1f);
        EngineHost.RunSeconds(1.5f);
        Assert.Equal(5u, VariablesGlobales.objetosMETI[0].ID);
        Assert.Equal(new Vector3(0, 0.5f, 0), VariablesGlobales.objetosMETI[0].transform.position);
    }

    [Fact]
    public void G3_BoardSideQuestAcceptedThenExpiresAfterItsDays()
    {
        var npc = Board();
        VariablesGlobales.DIAGAME = 10;
        moduloscomunes.ActualizaTablondeMisiones();
        Assert.Same(npc.gameObject, VariablesGlobales.NPCOBJETO);
        moduloscomunes.AceptarMisionTablon();
        var mision = VariablesGlobales.MISIONESSEC[0].GetComponent<MISIONSECUNDARIA>();
        Assert.Equal(99999, mision.idMISIONSECUNDARIA);
        Assert.True(npc.MISIONACTIVADA);
        var list = VariablesGlobales.VENTANAQUEST.GetComponent<ActualizaMenuQuestWindow>().containermisionsecundaria;
        Assert.Equal(1, list.childCount);

        VariablesGlobales.DIAGAME = mision.NPCDIALIMITE;          // the last day still counts
        moduloscomunes.CompruebaCaducidadMisionesSecundarias();
        Assert.NotNull(VariablesGlobales.MISIONESSEC[0]);
        VariablesGlobales.DIAGAME++;
        moduloscomunes.CompruebaCaducidadMisionesSecundarias();
        EngineHost.Step(1);
        Assert.Null(VariablesGlobales.MISIONESSEC[0]);
        Assert.False(npc.MISIONACTIVADA);
        Assert.Equal(0, list.childCount);
        Assert.True(VariablesGlobales.VENTANACANCELEDQUEST.activeSelf);
    }

    [Fact]
    public void G1_BoardQuestHandedInForMoneyAndAffinity()
    {
        var npc = Board();
        moduloscomunes.ActualizaTablondeMisiones();
        moduloscomunes.AceptarMisionTablon();
        var reward = VariablesGlobales.NPCRECOMPENSA;
        var trigger = npc.GetComponent<ActivaTriggeroEntregadeItems>();
        trigger.RellenaContenido(VariablesGlobales.NPCNUMERODEITEMS - 1);
        Assert.Equal(0f, InventoryManager.GetCurrencyCount(1));
        trigger.RellenaContenido(1);
        EngineHost.Step(1);
        Assert.Equal((float)reward, InventoryManager.GetCurrencyCount(1));
        Assert.Equal(150f / (VariablesGlobales.PUNTOSPORCORAZON * VariablesGlobales.NUMERODECORAZONES), npc.afinidad, 4);
        Assert.False(npc.MISIONACTIVADA);
        Assert.True(VariablesGlobales.VENTANACOMPLETEDQUEST.activeSelf);
    }

    [Fact]
    public void G4_ThirdHeartWithPeterUnlocksHisRecipe()
    {
        var npc = Board();
        var notice = Window<ActualizaMenuDesbloqueoRecetaNPC>("Canvas/DesbloqueoRecetaNPCWindow");
        Scenes.Wire(notice.Iblueprint);
        var window = notice.gameObject.AddComponent<UIWindow>();
        window.OnShow += notice.ActualizaDatosMenu;      // the window's OnShow event, as the scene sets it
        VariablesGlobales.VENTANAdesbloqueorecetaNPC = window.gameObject;
        npc.afinidad = 0.29f;

        npc.SumaPuntosdeAfinidad(80);                  // 0.29 -> 0.322: third heart
        EngineHost.Step(1);
        Assert.True(window.isVisible);
        Assert.Equal("Onion rings", notice.Iblueprint.itemName.text);
        Assert.True(ItemManager.database.craftingCategories.SelectMany(c => c.blueprints).Single(b => b.customName == "Onion rings").playerLearnedBlueprint);

        window.Hide();
        npc.SumaPuntosdeAfinidad(250);                 // fourth heart: Peter teaches nothing at 4
        EngineHost.Step(1);
        Assert.False(window.isVisible);
        Assert.Null(VariablesGlobales.bpnpc);
    }

    [Fact]
    public void G1_FirstTalkIntroducesTheNpcOnceADay()
    {
        Farm();
        PromptIcon("IconoEBSHarvestDaysNPC");
        var meet = Quest.Create(3, "Conoce al pueblo", "Meet");
        Quests(Quest.Create(1, "a"), Quest.Create(2, "b"), meet, Quest.Create(4, "c"));
        meet.Activate();
        NPC npc = null;
        EngineHost.Build(() => npc = Npc("Anne"));
        npc.idTextoPresentacion = 500;
        var player = Player();
        EngineHost.RunSeconds(1f);
        Assert.False(npc.conocido);

        EngineHost.Send(npc.gameObject, "OnTriggerEnter", player);
        VariablesGlobales.m_Action1 = true;
        EngineHost.Send(npc.gameObject, "OnTriggerStay", player);
        EngineHost.Step(1);
        Assert.Equal("TEXT 500", VariablesGlobales.NPCTEXTODIALOGO);
        Assert.True(npc.conocido && npc.HASHABLADOHOY);
        Assert.Contains("Anne", VariablesGlobales.NPCsCONOCIDOS);
        Assert.Equal(75f / 2500f, npc.afinidad, 4);
        Assert.Equal(QuestStatus.Completed, meet.status);
        Assert.True(npc.GetComponent<Devdog.General.Trigger>().window.isVisible);

        VariablesGlobales.m_Action1 = true;                 // talked to today: a second press does nothing
        EngineHost.Send(npc.gameObject, "OnTriggerStay", player);
        EngineHost.Step(1);
        Assert.Equal(75f / 2500f, npc.afinidad, 4);
    }

    static void SetField(object o, string field, object value) =>
        o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(o, value);

    static Transform Rect(string path, float y)
    {
        var t = Scenes.Make(path).AddComponent<RectTransform>();
        t.localPosition = new Vector3(0, y, 0);
        return t;
    }

    [Fact]
    public void H1_BiteReeledInAndFishPickedUpWithTheBaitUsed()
    {
        Farm();
        var apprentice = Quest.Create(20, "Aprendiz", "Fish");
        Quests(Quest.Create(1, "a"), Quest.Create(2, "b"), Quest.Create(3, "c"), Quest.Create(4, "d"), apprentice);
        apprentice.Activate();
        var root = EngineHost.CreatePrefab("pescadoRoot");
        new GameObject("Punk2").transform.SetParent(root.transform);
        new GameObject("Punk3").transform.SetParent(root.transform);
        EngineHost.RegisterPrefab("pescadoRoot", root);
        var pescado = EngineHost.CreatePrefab("pescado");
        pescado.AddComponent<ParabolaController>();
        pescado.AddComponent<IncluyePesca>();
        EngineHost.RegisterPrefab("pescado", pescado);

        hilodepescarPlayer line = null; FishingMiniGame game = null; DropItemCebo bait = null; GameObject water = null;
        EngineHost.Build(() =>
        {
            var player = new GameObject("Protagonista") { tag = "Player" };
            var character = player.AddComponent<ThirdPersonCharacter>();
            character.enabled = false;                                   // only its animator, rod and stats are read here
            character.m_Animator = player.AddComponent<Animator>();
            var stats = new Devdog.InventoryPro.StatsCollection();
            character.FishingStat = stats.Get("Skills levels", "Fishing");
            character.StaminaStat = stats.Get("Stats", "Stamina");
            character.WCStat = stats.Get("Stats", "WC"); character.HungerStat = stats.Get("Stats", "Hunger"); character.ThirstStat = stats.Get("Stats", "Thirst");
            character.canaactiva = Scenes.Make("Cana", player.transform);
            Scenes.Make("puntacana", character.canaactiva.transform).AddComponent<LineRenderer>();
            var boya = Scenes.Make("boya", character.canaactiva.transform);
            boya.AddComponent<Rigidbody>(); boya.AddComponent<SphereCollider>();
            Scenes.Make("RopeLineRenderer", character.canaactiva.transform);
            line = player.AddComponent<hilodepescarPlayer>();
            line.puntacaña = character.canaactiva.transform.Find("puntacana").gameObject;
            line.Point2 = Scenes.Make("Point2").transform; line.savePoint2 = Scenes.Make("savePoint2").transform;

            game = Window<FishingMiniGame>("Canvas/FishingWindow");
            game.gameObject.AddComponent<UIWindow>();
            game.itemsbasura = new[] { ItemManager.database.items[5] };
            SetField(game, "topPivot", Rect("Canvas/FishingWindow/Top", 40));
            SetField(game, "bottomPivot", Rect("Canvas/FishingWindow/Bottom", -40));
            SetField(game, "hook", Rect("Canvas/FishingWindow/Hook", 0));
            game.fish = Rect("Canvas/FishingWindow/Fish", 0);
            SetField(game, "hookSpriteRenderer", game.transform.Find("Hook").gameObject.AddComponent<Image>());
            SetField(game, "progressBarContainer", Scenes.Make("Canvas/FishingWindow/Progress").AddComponent<Image>());
            SetField(game, "TimeBarContainer", Scenes.Make("Canvas/FishingWindow/Time").AddComponent<Image>());
            VariablesGlobales.VENTANAPESCA = game.gameObject;
            VariablesGlobales.VENTANAHASPESCADO = Window<UIWindow>("Canvas/HasPescadoWindow").gameObject;
            bait = Window<DropItemCebo>("Canvas/CeboWindow");
            bait.parpadeocebo.gameObject.AddComponent<SpriteRenderer>();
            bait.contenidoactual = 5;
            VariablesGlobales.VENTANACEBODEPESCAR = bait.gameObject;
            water = new GameObject("Rio");
            water.AddComponent<WaterTriggerRiverRalentizacion>();
        });
        EngineHost.Step(1);

        line.ActivaHilodePescarYa();                  // the rod in hand
        line.LanzaBoya(1f, 0);                        // cast
        EngineHost.RunSeconds(0.6f);
        EngineHost.Send(water, "OnTriggerEnter", line.boya.GetComponent<Collider>());
        Assert.True(line.BOYAENELAGUA);
        for (int i = 0; i < 3600 && !game.GetComponent<UIWindow>().isVisible; i++)
        {
            VariablesGlobales.m_Fire1 = true;         // strike as soon as it bites
            EngineHost.Step(1);
        }
        Assert.True(VariablesGlobales.PLAYERPESCANDO);
        EngineHost.RunSeconds(6f);                    // the fish stays in the hook's band until the bar fills

        Assert.True(VariablesGlobales.VENTANAHASPESCADO.activeSelf);
        Assert.Equal(0u, bait.contenidoactual);
        Assert.Equal(QuestStatus.Completed, apprentice.status);
        var fish = Object.FindObjectOfType<IncluyePesca>().itempescado.GetComponent<InventoryItemBase>();
        Assert.Equal(VariablesGlobales.itempescado.ID, fish.ID);
        fish.GetComponent<ItemTrigger>().Use();       // the player picks it up
        Assert.Equal(1u, InventoryManager.GetItemCount(fish.ID));
    }
}
