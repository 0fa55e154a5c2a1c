/*
 * Scripted runs of farm life check quests, villager talks and gifts, fishing, the mine lift,
 * crafting machines and arcade machines. Private helpers build each part of the scene as the farm
 * holds it, through EngineHost.Build, Scenes.Make and Window, which makes, adds and wires a
 * component. They stand in for player input by setting m_Action1 or m_Fire1 and sending trigger
 * messages with a player collider. Many helpers build on each other: Board calls Farm, and quests
 * and gifts need the inventory collection it loads. Results are read from VariablesGlobales, the
 * inventory and currency counts, and the save files.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using Devdog.General.UI;
using Devdog.InventoryPro;
using Devdog.QuestSystemPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuestsMinesTests : GameTest
{
    // LevelControl (moduloscomunes), the player's inventory and the task notices, as the farm scene holds them.
    static void Farm()
    {
        // The farm scene is built as if reached from the main menu after a slot was picked, not
        // with the main menu open.
        VariablesGlobales.MENUPRINCIPALACTIVADO = false;       // a slot was picked in the main menu
        EngineHost.Build(() =>
        {
            Scenes.Make("EVENTOS");
            Scenes.Make("LevelControl").AddComponent<moduloscomunes>();
            var inv = Scenes.Make("Canvas/InventoryWindowPlayer");
            inv.AddComponent<InventoryUI>(); inv.AddComponent<UIWindow>(); inv.AddComponent<PlayerPrefsCollectionSaverLoader>();
            // The task-notice windows are created and stored in the shared statics, where the
            // quest code looks for them.
            VariablesGlobales.VENTANACOMPLETEDTASK = Window<ActualizaMenuCompletedTask>("Canvas/CompletedTaskWindow").gameObject;
            VariablesGlobales.VENTANAADDEDTASK = Window<ActualizaMenuAddedTask>("Canvas/AddedTaskWindow").gameObject;
        });
    }

    /// <summary>
    /// Makes the object at the given path, adds T and wires it in one call, and returns the
    /// component. Most windows in these tests are made this way.
    /// </summary>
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
        // The prompt prefab needs the children Icono, Text and Regalo and must be registered under
        // its path before any trigger creates it. The 3D canvas and a camera tagged MainCamera
        // give the icon a parent and a camera to face.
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
        // The gift lists are set to empty arrays and the item strings to "", as an unset scene
        // object would hold them. Code that looks through them then gets no null.
        npc.itemsmeencantan = npc.itemsmegustan = npc.itemsnomegustan = npc.itemsodiados = new InventoryItemBase[0];
        npc.ITEMSqueleencantan = npc.ITEMSquetegustan = npc.ITEMSquenolegustan = npc.ITEMSqueodias = npc.ITEMSotros = "";
        var trigger = go.AddComponent<ActivaTriggeroEntregadeItems>();
        trigger.EsNPC = true;
        trigger.textoAccion = trigger.textoAccionContraria = "";   // Unity gives unset string fields ""
        // The talk trigger opens a shared NPC dialogue window, which is made and wired here.
        go.AddComponent<Devdog.General.Trigger>().window = Window<UIWindow>("Canvas/DialogoNPCWindow");
        return npc;
    }

    // The known villager Peter, the mission board, the quest windows and the hand-in window, as the farm scene holds them.
    static NPC Board()
    {
        // The board needs the farm's common module, inventory and task notices, so Farm is built
        // first.
        Farm();
        NPC npc = null;
        EngineHost.Build(() =>
        {
            npc = Npc("Peter");
            VariablesGlobales.TABLONDEMISIONES = new GameObject("TablonMisiones");
            Scenes.Wire(VariablesGlobales.TABLONDEMISIONES.AddComponent<ActualizaTablonMisiones>());
            Scenes.Make("exclamacion", VariablesGlobales.TABLONDEMISIONES.transform);
            var sign = VariablesGlobales.TABLONDEMISIONES.AddComponent<ActivaTrigger>();
            sign.ESTABLON = true;
            sign.textoAccion = sign.textoAccionContraria = "";
            var menu = Window<ActualizaMenuTablonMisiones>("Canvas/TablonMisionesWindow");
            var window = menu.gameObject.AddComponent<UIWindow>();
            // The board window refreshes its menu when it is shown, through the OnShow event, as
            // the scene sets it.
            window.OnShow += menu.ActualizaMenuTablon;                 // the window's OnShow event, as the scene sets it
            VariablesGlobales.TABLONDEMISIONES.AddComponent<Devdog.General.Trigger>().window = window;
            VariablesGlobales.VENTANANEWQUEST = Window<UIWindow>("Canvas/NewQuestWindow").gameObject;
            VariablesGlobales.VENTANACANCELEDQUEST = Window<UIWindow>("Canvas/CanceledQuestWindow").gameObject;
            VariablesGlobales.VENTANACOMPLETEDQUEST = Window<UIWindow>("Canvas/CompletedQuestWindow").gameObject;
            VariablesGlobales.VENTANAAceptaItemsMisionesWindow = Window<UIWindow>("Canvas/AceptaItemsMisionesWindow").gameObject;
            var quests = Window<ActualizaMenuQuestWindow>("Canvas/QuestWindow");
            // Secondary quests are listed under the Lista container. Its child count is how the
            // tests see whether a quest entry exists.
            quests.containermisionsecundaria = Scenes.Make("Canvas/QuestWindow/Lista").AddComponent<RectTransform>();
            quests.DatosQuest.AddComponent<UIWindowPage>();
            quests.DatosSecondaryQuest.AddComponent<UIWindowPage>();
            var details = quests.DatosSecondaryQuest.AddComponent<ActualizaUIWindowSecondaryQuest>();
            Scenes.Wire(details);
            details.imagennpc.AddComponent<Image>(); details.imagenitem.AddComponent<Image>();
            VariablesGlobales.VENTANAQUEST = quests.gameObject;
        });
        // The button and quest prefabs are made outside Build. The quest prefab is registered, so
        // accepting a request can create a quest from it.
        var button = EngineHost.CreatePrefab("BotonMisionSecundaria");
        Scenes.Wire(button.AddComponent<ActualizaButtonUISecondaryQuest>());
        VariablesGlobales.VENTANAQUEST.GetComponent<ActualizaMenuQuestWindow>().MisionSecundariaUIPrefab = button;
        var mision = EngineHost.CreatePrefab("QuestSecondary");
        mision.AddComponent<MISIONSECUNDARIA>();
        EngineHost.RegisterPrefab("QuestSecondary", mision);
        Scenes.Wire(VariablesGlobales.VENTANAAceptaItemsMisionesWindow.AddComponent<DropItemEnMisiones>());
        VariablesGlobales.VENTANAAceptaItemsMisionesWindow.SetActive(false);
        // The inventory collection is loaded before the board's reward item is set, since both
        // come from the item database.
        moduloscomunes.THISMODULOSCOMUNES.GetComponent<moduloscomunes>().CargaColeccionInventario();
        moduloscomunes.THISMODULOSCOMUNES.GetComponent<moduloscomunes>().itemsrecompensatablon = new[] { ItemManager.database.items[5] };
        PromptIcon("IconoEBSHarvestDaysNPC");
        // One second of run time lets the villager learn that it is already known. The board then
        // offers its request.
        EngineHost.RunSeconds(1f);   // the NPC learns it is known
        return npc;
    }

    // The player reads the mission board (its sign opens the board window with today's request) and accepts it,
    // as the window's accept button does.
    static void AcceptTheBoardRequest()
    {
        var player = Player();
        // m_Action1 is the action press. It is set before the player's collider is sent to the
        // board's trigger, so the stay reads the press.
        VariablesGlobales.m_Action1 = true;
        EngineHost.Send(VariablesGlobales.TABLONDEMISIONES, "OnTriggerStay", player);
        var board = GameObject.Find("Canvas/TablonMisionesWindow").GetComponent<ActualizaMenuTablonMisiones>();
        // The board window shows the request count as "x" followed by NPCNUMERODEITEMS. Checking
        // it shows that the window opened with today's request.
        Assert.Equal("x" + VariablesGlobales.NPCNUMERODEITEMS, board.npccantidad.text);
        board.AceptarMision();
    }

    // The player talks to the villager with a quest (the hand-in window opens) and drops the items one at a time.
    static void HandIn(NPC npc, uint id, int count)
    {
        var inventory = VariablesGlobales.COLECCIONINVENTARIO;
        // The items are added before the talk, so they are in the inventory when the hand-in
        // window opens.
        inventory.AddItembyID(inventory, id, count);
        var player = Player();
        // The player enters the villager's trigger, then presses action while inside it. After 0.1
        // s the hand-in window must be visible.
        EngineHost.Send(npc.gameObject, "OnTriggerEnter", player);
        VariablesGlobales.m_Action1 = true;
        EngineHost.Send(npc.gameObject, "OnTriggerStay", player);
        EngineHost.RunSeconds(0.1f);
        Assert.True(VariablesGlobales.VENTANAAceptaItemsMisionesWindow.GetComponent<UIWindow>().isVisible);
        // Each item is dragged into the window on its own, with 0.3 s after each drop for it to be
        // counted.
        for (int i = 0; i < count; i++)
        {
            moduloscomunes.ArrastraItemaDragandDropWindow(inventory.Find(id), inventory);
            EngineHost.RunSeconds(0.3f);
        }
    }

    static Quest[] Quests(params Quest[] quests)
    {
        // The quest manager gets the given quests in order. Each call makes a new manager object
        // for the current test.
        new GameObject("QuestManager").AddComponent<QuestManager>().quests = quests;
        return quests;
    }

    // The player's body: tag Player, its animator and character (kept inactive: only looked up here).
    static Collider Player()
    {
        // The player object stays inactive, so its character's scripts don't run. The code under
        // test only reads its tag, animator and character.
        var p = new GameObject("Protagonista") { tag = "Player" };
        p.SetActive(false);
        p.AddComponent<Animator>();
        p.AddComponent<ThirdPersonCharacter>();
        VariablesGlobales.protagonista = p;
        return p.AddComponent<BoxCollider>();
    }

    /// <summary>
    /// Sets an instance field by name, public or private. If no such field exists, GetField returns
    /// null and SetValue throws.
    /// </summary>
    static void SetField(object o, string field, object value) =>
        o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(o, value);

    static Transform Rect(string path, float y)
    {
        // A RectTransform at height y is added at the path. The fishing bar's pivots, hook and
        // fish are placed this way.
        var t = Scenes.Make(path).AddComponent<RectTransform>();
        t.localPosition = new Vector3(0, y, 0);
        return t;
    }

    // The player holding a rod (its float, line and stats), the fishing minigame window (its bar from -band to
    // +band), the bait window and a river, as the farm scene holds them; bait is put on, the rod cast and a bite struck.
    static (hilodepescarPlayer line, FishingMiniGame game, DropItemCebo bait) CastIntoTheRiver(float band)
    {
        // The fish prefabs are registered before the scene is built, so a catch can create its
        // fish and the fish's parabola and pickup parts.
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
            // The character is disabled, so only its animator, rod and stats are read. None of its
            // updates run.
            character.enabled = false;                                   // only its animator, rod and stats are read here
            character.m_Animator = player.AddComponent<Animator>();
            var stats = new Devdog.InventoryPro.StatsCollection();
            // The stats come from a new collection by category and name, as the character reads
            // them.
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
            // The bar runs from -band at the bottom pivot to +band at the top. The hook and fish
            // start at 0. Only band differs between the two fishing tests: 40 in one and 2000 in
            // the other.
            SetField(game, "topPivot", Rect("Canvas/FishingWindow/Top", band));
            SetField(game, "bottomPivot", Rect("Canvas/FishingWindow/Bottom", -band));
            SetField(game, "hook", Rect("Canvas/FishingWindow/Hook", 0));
            game.fish = Rect("Canvas/FishingWindow/Fish", 0);
            SetField(game, "hookSpriteRenderer", game.transform.Find("Hook").gameObject.AddComponent<Image>());
            SetField(game, "progressBarContainer", Scenes.Make("Canvas/FishingWindow/Progress").AddComponent<Image>());
            SetField(game, "TimeBarContainer", Scenes.Make("Canvas/FishingWindow/Time").AddComponent<Image>());
            VariablesGlobales.VENTANAPESCA = game.gameObject;
            VariablesGlobales.VENTANAHASPESCADO = Window<UIWindow>("Canvas/HasPescadoWindow").gameObject;
            VariablesGlobales.VENTANAachievements = Window<ActualizaMenuAchievements>("Canvas/AchievementsWindow").gameObject;
            VariablesGlobales.VENTANAachievements.AddComponent<UIWindow>();
            bait = Window<DropItemCebo>("Canvas/CebodePescar");
            bait.parpadeocebo.gameObject.AddComponent<SpriteRenderer>();
            // Item 47 is the bait the scene uses. One bait item is expected to give 10 uses, seen
            // as contenidoactual 10 with none left in the inventory.
            bait.PrefabItem = ItemManager.database.items[47];            // the scene's bait item
            VariablesGlobales.VENTANACEBODEPESCAR = bait.gameObject;
            water = new GameObject("Rio");
            water.AddComponent<WaterTriggerRiverRalentizacion>();
        });
        EngineHost.Step(1);
        moduloscomunes.THISMODULOSCOMUNES.GetComponent<moduloscomunes>().CargaColeccionInventario();
        var inventory = VariablesGlobales.COLECCIONINVENTARIO;
        inventory.AddItembyID(inventory, 47, 1);
        moduloscomunes.ArrastraItemaDragandDropWindow(inventory.Find(47), inventory);   // bait put on the hook
        EngineHost.RunSeconds(0.3f);
        Assert.Equal(10u, bait.contenidoactual);
        Assert.Equal(0u, inventory.GetItemCount(47));

        // The rod is taken in hand, then the float is cast. After 0.6 s the float's collider is
        // sent into the river trigger, which marks the float as in the water.
        line.ActivaHilodePescarYa();                  // the rod in hand
        line.LanzaBoya(1f, 0);                        // cast
        EngineHost.RunSeconds(0.6f);
        EngineHost.Send(water, "OnTriggerEnter", line.boya.GetComponent<Collider>());
        Assert.True(line.BOYAENELAGUA);
        // Strike is pressed every frame until the fishing window opens, with at most 3600 frames
        // allowed. The test then requires the player to be fishing.
        for (int i = 0; i < 3600 && !game.GetComponent<UIWindow>().isVisible; i++)
        {
            VariablesGlobales.m_Fire1 = true;         // strike as soon as it bites
            EngineHost.Step(1);
        }
        Assert.True(VariablesGlobales.PLAYERPESCANDO);
        return (line, game, bait);
    }

    [Fact]
    public void G1_BoardQuestHandedInForMoneyAndAffinity()
    {
        // The board request is accepted and saved. Exactly one saved quest file must then match
        // the pattern in the slot's documents folder.
        var npc = Board();
        AcceptTheBoardRequest();
        moduloscomunes.GuardaMISIONESSECUNDARIAS();                 // the game saves its quests
        var saved = Directory.GetFiles(Path.GetDirectoryName(moduloscomunes.pathForDocumentsFile("x")), "*NOISIM*");
        Assert.Single(saved);
        var reward = VariablesGlobales.NPCRECOMPENSA;
        // The first hand-in is one item short: no money, and the request stays active. The last
        // item pays the reward and raises affinity by 150 points, 150 / 2500 = 0.06.
        HandIn(npc, 5, VariablesGlobales.NPCNUMERODEITEMS - 1);
        Assert.Equal(0f, InventoryManager.GetCurrencyCount(1));   // one short: nothing yet
        Assert.True(npc.MISIONACTIVADA);
        HandIn(npc, 5, 1);
        Assert.Equal((float)reward, InventoryManager.GetCurrencyCount(1));
        Assert.Equal(0u, InventoryManager.GetItemCount(5));
        Assert.Equal(150f / 2500f, npc.afinidad, 4);
        Assert.False(npc.MISIONACTIVADA);
        Assert.False(VariablesGlobales.TABLONDEMISIONES.GetComponent<ActualizaTablonMisiones>().MISIONACTIVADA);
        Assert.True(VariablesGlobales.VENTANACOMPLETEDQUEST.GetComponent<UIWindow>().isVisible);
        // Once paid, the request's slot is empty and its save file is gone, so it can't expire
        // later or come back with a load.
        Assert.True(VariablesGlobales.MISIONESSEC[0] == null);     // the paid request cannot expire later
        Assert.False(File.Exists(saved[0]));                       // nor come back with a load
        Assert.Equal(0, VariablesGlobales.VENTANAQUEST.GetComponent<ActualizaMenuQuestWindow>().containermisionsecundaria.childCount);
    }

    [Fact]
    public void G1_LetterQuestHandedInForMoneyItemAndAffinity()
    {
        var npc = Board();
        // A letter from the board's villager asks for 3 of item 5. It pays 50 coins and 2 of item
        // 6. The -1 ids give it no dialogue text.
        var letter = new GameObject("Carta").AddComponent<Carta>();
        letter.idCARTA = 12; letter.remitente = "Peter"; letter.idTextoMisionSecundaria = -1; letter.textocarta = letter.textocarta1linea = "TEXT 500";
        letter.NPCitemaentregar = ItemManager.database.items[5]; letter.NPCNUMERODEITEMS = 3; letter.NPCRECOMPENSA = 50;
        letter.IDitemregaloalcumplirmision = 6; letter.cantidaditemregaloalcumplirmision = 2; letter.IDdialogoalcumplirmisionsecundaria = -1;
        ActualizaMenuCarta menu = null;
        EngineHost.Build(() => menu = Window<ActualizaMenuCarta>("Canvas/CartaWindow"));
        menu.AceptarMisionSecundariaCarta(letter);                  // the letter's accept button
        Assert.True(npc.MISIONACTIVADA);
        moduloscomunes.GuardaMISIONESSECUNDARIAS();                 // the game saves its quests
        // The saved file name is the two-digit slot, "-NOISIM", the letter id 12 and "binary". It
        // is removed once the quest is handed in.
        var saved = moduloscomunes.pathForDocumentsFile(moduloscomunes.DevuelvePartida2Digitos() + "-NOISIM12binary");
        Assert.True(File.Exists(saved));

        HandIn(npc, 5, 3);
        Assert.Equal(0u, InventoryManager.GetItemCount(5));
        Assert.Equal(50f, InventoryManager.GetCurrencyCount(1));
        Assert.Equal(2u, InventoryManager.GetItemCount(6));
        Assert.Equal(150f / 2500f, npc.afinidad, 4);
        Assert.False(npc.MISIONACTIVADA);
        Assert.False(File.Exists(saved));
        Assert.Equal(0, VariablesGlobales.VENTANAQUEST.GetComponent<ActualizaMenuQuestWindow>().containermisionsecundaria.childCount);
    }

    [Fact]
    public void G1_FirstTalkIntroducesTheNpcOnceADay()
    {
        Farm();
        PromptIcon("IconoEBSHarvestDaysNPC");
        var meet = Quest.Create(3, "Conoce al pueblo", "Meet");
        // The meet quest is the third of four quests. It is activated before the villager is
        // built, so the first talk can complete its task.
        Quests(Quest.Create(1, "a"), Quest.Create(2, "b"), meet, Quest.Create(4, "c"));
        meet.Activate();
        NPC npc = null;
        EngineHost.Build(() => npc = Npc("Anne"));
        npc.idTextoPresentacion = 500;
        var player = Player();
        // After one second the villager is still not known, so the talk below is the first one.
        EngineHost.RunSeconds(1f);
        Assert.False(npc.conocido);

        EngineHost.Send(npc.gameObject, "OnTriggerEnter", player);
        VariablesGlobales.m_Action1 = true;
        // The first talk shows the intro text 500 and marks the villager as known and as talked to
        // today. It adds 75 points, 75 / 2500 = 0.03, and completes the meet quest.
        EngineHost.Send(npc.gameObject, "OnTriggerStay", player);
        EngineHost.Step(1);
        Assert.Equal("TEXT 500", VariablesGlobales.NPCTEXTODIALOGO);
        Assert.True(npc.conocido && npc.HASHABLADOHOY);
        Assert.Contains("Anne", VariablesGlobales.NPCsCONOCIDOS);
        Assert.Equal(75f / 2500f, npc.afinidad, 4);
        Assert.Equal(QuestStatus.Completed, meet.status);
        Assert.True(npc.GetComponent<Devdog.General.Trigger>().window.isVisible);

        // A second action press on the same day leaves affinity at 0.03.
        VariablesGlobales.m_Action1 = true;                 // talked to today: a second press does nothing
        EngineHost.Send(npc.gameObject, "OnTriggerStay", player);
        EngineHost.Step(1);
        Assert.Equal(75f / 2500f, npc.afinidad, 4);
    }

    [Theory]
    [InlineData(1, 80f)]    // loved
    [InlineData(2, 45f)]    // liked
    [InlineData(3, -20f)]   // disliked
    [InlineData(4, -40f)]   // hated
    [InlineData(6, 20f)]    // anything else
    public void G1_GiftTiersAndOneGiftADay(int item, float points)
    {
        var npc = Board();
        // The friendship quest with a Gift task is active, so the first gift completes it.
        var friends = Quest.Create(30, "Friends Forever", "Gift");
        Quests(friends);
        friends.Activate();
        var db = ItemManager.database.items;
        // Items 1 to 4 fill the four gift lists in turn. Item 6 is in none of them and falls into
        // the "anything else" tier.
        npc.itemsmeencantan = new[] { db[1] }; npc.itemsmegustan = new[] { db[2] };
        npc.itemsnomegustan = new[] { db[3] }; npc.itemsodiados = new[] { db[4] };
        var bar = Scenes.Make("Canvas/Skillbar").AddComponent<SkillbarUI>();
        VariablesGlobales.VENTANASKILLBAR = bar.gameObject;
        // Two of the item go into the first skill-bar slot, which is selected. One gift takes one,
        // leaving 1.
        bar.AddItembyID(bar, item, 2);
        bar.SelectSlot(0);
        var player = Player();
        // The animator flag regalando is set, so the action press is a gift and not a talk. It is
        // set again before the second try, so only the once-a-day rule can refuse it.
        player.GetComponent<Animator>().SetBool("regalando", true);
        VariablesGlobales.DIAGAME = 1;

        EngineHost.Send(npc.gameObject, "OnTriggerEnter", player);
        VariablesGlobales.m_Action1 = true;
        EngineHost.Send(npc.gameObject, "OnTriggerStay", player);
        EngineHost.Step(1);
        // A loved item gives 80 points, 80 / 2500 = 0.032. A hated one gives -40, -40 / 2500 =
        // -0.016.
        Assert.Equal(points / 2500f, npc.afinidad, 4);
        Assert.Equal(1u, bar.GetItemCount(item));
        Assert.Equal(QuestStatus.Completed, friends.status);

        player.GetComponent<Animator>().SetBool("regalando", true);   // a second gift the same day is not taken
        VariablesGlobales.m_Action1 = true;
        EngineHost.Send(npc.gameObject, "OnTriggerStay", player);
        EngineHost.Step(1);
        Assert.Equal(1u, bar.GetItemCount(item));
    }

    [Fact]
    public void G2_InitialQuestTasksCompleteInTurnAndPay()
    {
        Farm();
        var completed = VariablesGlobales.VENTANACOMPLETEDTASK.GetComponent<ActualizaMenuCompletedTask>();
        var added = VariablesGlobales.VENTANAADDEDTASK.GetComponent<ActualizaMenuAddedTask>();
        var tutorial = Quest.Create(3, "Tutorial", "Clean", "Plough");
        // The tutorial quest has the tasks Clean and Plough and pays 100 coins. It is the third of
        // four quests.
        tutorial.rewardGivers = new IRewardGiver[] { new Reward100coins() };
        Quests(Quest.Create(1, "a"), Quest.Create(2, "b"), tutorial, Quest.Create(4, "c", "Plant"));
        VariablesGlobales.CURSOROCULTO = true;
        // The initial quests are started by the common module's coroutine. After 21 s the tutorial
        // is expected to be active.
        moduloscomunes.THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(moduloscomunes.CreaMisionesIniciales());
        EngineHost.RunSeconds(21f);
        Assert.Equal(QuestStatus.Active, tutorial.status);

        // Plough comes before its turn, so it stays inactive. Clean shows its completed notice.
        // Two frames later the added-task notice names Plough, and Plough can then complete the
        // quest.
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

    [Fact]
    public void G2_MainQuestDialogueGivenToItsNpcStartsWhenTalkedTo()
    {
        var npc = Board();
        // The dialogue owner is added to the villager before the story object is built. The story
        // object gives that villager the named dialogue.
        var owner = npc.gameObject.AddComponent<Devdog.QuestSystemPro.Dialogue.DialogueOwner>();
        var dialogue = new Devdog.QuestSystemPro.Dialogue.Dialogue { name = "Marcus planos" };
        EngineHost.Build(() =>
        {
            var story = new GameObject("Quest07").AddComponent<ActivateNPCdialogueQuestPrimary>();
            story.minpc = npc.gameObject;
            story.midialogue = dialogue;
        });
        // After 4.1 s the main quest is set on the villager: its owner is enabled and its question
        // mark shown. Talking to the villager then starts the dialogue and clears all three.
        EngineHost.RunSeconds(4.1f);
        Assert.True(npc.MISIONPRINCIPALACTIVADA && owner.enabled && npc.interrogantemision.activeSelf);

        var player = Player();
        EngineHost.Send(npc.gameObject, "OnTriggerEnter", player);
        VariablesGlobales.m_Action1 = true;
        EngineHost.Send(npc.gameObject, "OnTriggerStay", player);
        Assert.True(dialogue.isActive);
        Assert.False(npc.MISIONPRINCIPALACTIVADA || owner.enabled || npc.interrogantemision.activeSelf);
    }

    [Fact]
    public void G3_BoardSideQuestAcceptedThenExpiresAfterItsDays()
    {
        var npc = Board();
        // Day 10 is set before the request is accepted, so its last day is counted from there.
        VariablesGlobales.DIAGAME = 10;
        AcceptTheBoardRequest();
        Assert.Same(npc.gameObject, VariablesGlobales.NPCOBJETO);
        var mision = VariablesGlobales.MISIONESSEC[0].GetComponent<MISIONSECUNDARIA>();
        // The board request is created with the id 99999 and one entry in the quest list.
        Assert.Equal(99999, mision.idMISIONSECUNDARIA);
        Assert.True(npc.MISIONACTIVADA);
        var list = VariablesGlobales.VENTANAQUEST.GetComponent<ActualizaMenuQuestWindow>().containermisionsecundaria;
        Assert.Equal(1, list.childCount);
        EngineHost.Step(1);
        // Clicking the quest's list entry fills the details page. The count reads "0/<needed>
        // (0%)" because nothing has been handed in yet.
        list.GetChild(0).GetComponent<ActualizaButtonUISecondaryQuest>().button.onClick.Invoke();   // its entry in the quest window
        var details = VariablesGlobales.VENTANAQUEST.GetComponent<ActualizaMenuQuestWindow>().DatosSecondaryQuest.GetComponent<ActualizaUIWindowSecondaryQuest>();
        Assert.Equal("0/" + mision.NPCNUMERODEITEMS + " (0%)", details.npccantidad.text);
        Assert.Equal("TEXT 204", details.HELPWANTED.text);

        // On the last day, NPCDIALIMITE, the request is kept. One day later the check removes it:
        // the slot empties, the list entry goes and the cancelled notice shows.
        VariablesGlobales.DIAGAME = mision.NPCDIALIMITE;          // the last day still counts
        moduloscomunes.CompruebaCaducidadMisionesSecundarias();
        Assert.NotNull(VariablesGlobales.MISIONESSEC[0]);
        VariablesGlobales.DIAGAME++;
        moduloscomunes.CompruebaCaducidadMisionesSecundarias();
        EngineHost.Step(1);
        Assert.Null(VariablesGlobales.MISIONESSEC[0]);
        Assert.False(npc.MISIONACTIVADA);
        Assert.Equal(0, list.childCount);
        Assert.True(VariablesGlobales.VENTANACANCELEDQUEST.GetComponent<UIWindow>().isVisible);
    }

    [Fact]
    public void G4_ThirdHeartWithPeterUnlocksHisRecipe()
    {
        var npc = Board();
        var notice = Window<ActualizaMenuDesbloqueoRecetaNPC>("Canvas/DesbloqueoRecetaNPCWindow");
        // The blueprint inside the unlock notice is wired on its own, so its name label is there.
        Scenes.Wire(notice.Iblueprint);
        var window = notice.gameObject.AddComponent<UIWindow>();
        window.OnShow += notice.ActualizaDatosMenu;      // the window's OnShow event, as the scene sets it
        VariablesGlobales.VENTANAdesbloqueorecetaNPC = window.gameObject;
        npc.afinidad = 0.29f;

        // The window refreshes when shown, the same as the board window. Starting at 0.29, 80
        // points add 80 / 2500 = 0.032 and reach 0.322, which the test treats as the third heart.
        // The notice shows the Onion rings recipe and marks that blueprint as learned.
        npc.SumaPuntosdeAfinidad(80);                  // 0.29 -> 0.322: third heart
        EngineHost.Step(1);
        Assert.True(window.isVisible);
        Assert.Equal("Onion rings", notice.Iblueprint.itemName.text);
        Assert.Equal(VariablesGlobales.TEXT[2876], notice.info.text);   // the cooking station
        Assert.True(ItemManager.database.craftingCategories.SelectMany(c => c.blueprints).Single(b => b.customName == "Onion rings").playerLearnedBlueprint);

        window.Hide();
        // 250 more points add 0.1 and reach 0.422, the fourth heart. No notice opens and bpnpc
        // stays null.
        npc.SumaPuntosdeAfinidad(250);                 // fourth heart: Peter teaches nothing at 4
        EngineHost.Step(1);
        Assert.False(window.isVisible);
        Assert.Null(VariablesGlobales.bpnpc);
    }

    [Fact]
    public void H1_BiteReeledInAndFishPickedUpWithTheBaitUsed()
    {
        Farm();
        // The fishing quest with a Fish task is the fifth of five quests. It is activated, so the
        // catch can complete it.
        var apprentice = Quest.Create(20, "Aprendiz", "Fish");
        Quests(Quest.Create(1, "a"), Quest.Create(2, "b"), Quest.Create(3, "c"), Quest.Create(4, "d"), apprentice);
        apprentice.Activate();
        // Band 40 is used here. After 6 s the catch window shows, the bait is used up, the quest
        // is complete and entry 24 marks the first fish.
        var (_, _, bait) = CastIntoTheRiver(40);
        EngineHost.RunSeconds(6f);                    // the fish stays in the hook's band until the bar fills

        Assert.True(VariablesGlobales.VENTANAHASPESCADO.GetComponent<UIWindow>().isVisible);
        Assert.Equal(0u, bait.contenidoactual);
        Assert.Equal(QuestStatus.Completed, apprentice.status);
        Assert.Equal('1', VariablesGlobales.ACHIEVEMENTS[24]);       // first fish
        // The fish created for the catch holds the item given by itempescado. Using its trigger
        // puts one of that item in the inventory.
        var fish = Object.FindObjectOfType<IncluyePesca>().itempescado.GetComponent<InventoryItemBase>();
        Assert.Equal(VariablesGlobales.itempescado.ID, fish.ID);
        fish.GetComponent<ItemTrigger>().Use();       // the player picks it up
        Assert.Equal(1u, InventoryManager.GetItemCount(fish.ID));
    }

    [Fact]
    public void H1_FishOutsideTheHookEscapesWithTheBait()
    {
        Farm();
        Quests(Quest.Create(1, "a"));
        // Band 2000 is the only change from the catch test. After 6 s the fishing has stopped with
        // no catch window, no fish, no bait left and no fish counted.
        var (line, game, bait) = CastIntoTheRiver(2000);
        EngineHost.RunSeconds(6f);
        Assert.False(VariablesGlobales.PLAYERPESCANDO);
        Assert.False(game.GetComponent<UIWindow>().isVisible);
        Assert.False(VariablesGlobales.VENTANAHASPESCADO.GetComponent<UIWindow>().isVisible);
        Assert.Null(Object.FindObjectOfType<IncluyePesca>());
        Assert.Equal(0u, bait.contenidoactual);
        Assert.Equal(0, VariablesGlobales.PECESPESCADOS);
    }

    [Fact]
    public void H2_MineLiftRisesThenComesDownAndOpensItsDoor()
    {
        AscensorMinas lift = null;
        EngineHost.Build(() =>
        {
            lift = new GameObject("AscensorMinas").AddComponent<AscensorMinas>();
            lift.gameObject.AddComponent<AudioSource>();
            lift.plataforma = Scenes.Make("Plataforma", lift.transform);
            lift.puerta = Scenes.Make("Puerta", lift.transform);
            lift.topesuperior = Scenes.Make("TopeSuperior", lift.transform);
            // The top marker is placed at height 10. The bottom marker stays at the origin.
            lift.topesuperior.transform.position = new Vector3(0, 10, 0);
            lift.topeinferior = Scenes.Make("TopeInferior", lift.transform);
            lift.velocidad = 5;
        });
        EngineHost.Step(1);
        // The first call raises the platform, which is in state 2 at the top after 2.5 s. The
        // second call brings it back to state 0 and stops it. After 1.2 s more the door has risen
        // at least 2.
        lift.ActivarAscensor();
        EngineHost.RunSeconds(2.5f);
        Assert.Equal(2, lift.estado);                              // at the top
        Assert.True(lift.plataforma.transform.position.y >= 10);
        lift.ActivarAscensor();
        EngineHost.RunSeconds(2.5f);
        Assert.Equal(0, lift.estado);                              // back down: stopped, door opening
        Assert.False(lift.ACTIVADO);
        EngineHost.RunSeconds(1.2f);
        Assert.True(lift.puerta.transform.localPosition.y >= 2);
    }

    [Fact]
    public void H2_PlayerAtTheMineEntranceOpensTheLiftDoor()
    {
        AscensorMinas lift = null; GameObject entrance = null;
        EngineHost.Build(() =>
        {
            lift = new GameObject("AscensorMinas").AddComponent<AscensorMinas>();
            lift.puerta = Scenes.Make("Puerta", lift.transform);
            lift.topesuperior = Scenes.Make("TopeSuperior", lift.transform);
            lift.topeinferior = Scenes.Make("TopeInferior", lift.transform);
            entrance = new GameObject("PuertaAscensor");
            entrance.AddComponent<PuertaAscensorMinas>().scriptascensor = lift;
        });
        // A collider on an object not tagged Player enters first, and the door stays at height 0.
        // Only the Player collider afterwards opens it.
        EngineHost.Send(entrance, "OnTriggerEnter", new GameObject("Gallina").AddComponent<BoxCollider>());
        EngineHost.RunSeconds(1.2f);
        Assert.Equal(0f, lift.puerta.transform.localPosition.y);  // only the player opens it
        EngineHost.Send(entrance, "OnTriggerEnter", Player());
        EngineHost.RunSeconds(1.2f);
        Assert.True(lift.puerta.transform.localPosition.y >= 2);
    }

    [Fact]
    public void H3_CraftMachineMakesItsItemAfterItsTime()
    {
        Farm();
        PromptIcon();
        CraftMachine machine = null;
        EngineHost.Build(() => machine = new GameObject("CraftMachine-Horno").AddComponent<CraftMachine>());
        // The machine starts with its item going to the inventory, not into the scene.
        machine.CreaItemEnEscenario = false;
        EngineHost.Step(1);
        VariablesGlobales.IDitemcrafting = 5;
        // Item 5 is the one crafted. A craft with time 2 hasn't given it after 1.5 s but has after
        // 2.5 s, and the recipe name is then cleared.
        machine.IniciaProcesodeCrafting("Receta", 1, 2f, 2f);
        EngineHost.RunSeconds(1.5f);
        Assert.Equal(0u, InventoryManager.GetItemCount(5));
        EngineHost.RunSeconds(1f);
        Assert.Equal(1u, InventoryManager.GetItemCount(5));
        Assert.Equal("", machine.NombreItemReceta);

        // Switched off and on again mid-craft, it still makes its item, once.
        machine.IniciaProcesodeCrafting("Receta", 1, 2f, 2f);
        EngineHost.RunSeconds(0.5f);
        // Switching the machine off and on during a craft must neither lose nor double its item:
        // the count goes from 1 to 2.
        machine.gameObject.SetActive(false);
        machine.gameObject.SetActive(true);
        EngineHost.RunSeconds(3f);
        Assert.Equal(2u, InventoryManager.GetItemCount(5));

        // With the inventory and the skill bar full, the machine keeps its item until there is room.
        var barra = Scenes.Make("Canvas/Skillbar").AddComponent<SkillbarUI>();
        VariablesGlobales.VENTANASKILLBAR = barra.gameObject;      // as CargaSkillBar finds them
        VariablesGlobales.COLECCIONSKILLBAR = barra;
        // Forty of item 1 fill both the skill bar and the inventory. The finished item is then
        // held, with the recipe name kept, until one slot is freed and the item lands on the bar.
        for (int i = 0; i < 40; i++) { barra.AddItem(ItemManager.database.items[1]); InventoryManager.AddItem(ItemManager.database.items[1]); }
        machine.IniciaProcesodeCrafting("Receta", 1, 1f, 1f);
        EngineHost.RunSeconds(2f);
        Assert.Equal("Receta", machine.NombreItemReceta);
        barra.RemoveItem(1, 1);
        EngineHost.RunSeconds(1.5f);
        Assert.Equal(1u, barra.GetItemCount(5));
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
        // With 30 coins, one play costs 20 and leaves 10. A press while the claw is busy takes no
        // coins.
        InventoryManager.AddCurrency(1, 30);
        EngineHost.Step(1);

        VariablesGlobales.m_Action1 = true;
        EngineHost.Send(machine, "OnTriggerStay", player);
        Assert.Equal(10f, InventoryManager.GetCurrencyCount(1));
        Assert.True(machine.GetComponent<MaquinaGancho>().ACTIVADO);
        VariablesGlobales.m_Action1 = true;
        EngineHost.Send(machine, "OnTriggerStay", player);      // busy: no second coin
        Assert.Equal(10f, InventoryManager.GetCurrencyCount(1));

        // After 12 s the claw has finished. A press with 10 coins left is refused and the claw
        // stays off.
        EngineHost.RunSeconds(12f);
        Assert.False(machine.GetComponent<MaquinaGancho>().ACTIVADO);
        VariablesGlobales.m_Action1 = true;
        EngineHost.Send(machine, "OnTriggerStay", player);      // 10 coins: refused
        Assert.Equal(10f, InventoryManager.GetCurrencyCount(1));
        Assert.False(machine.GetComponent<MaquinaGancho>().ACTIVADO);
    }

    [Fact]
    public void H4_ArcadeMachineStartsSpaceInvaders()
    {
        moduloscomunes game = null; SpaceInvadersManager invaders = null; GameObject arcade = null;
        VariablesGlobales.MENUPRINCIPALACTIVADO = false;
        EngineHost.Build(() =>
        {
            Scenes.Make("EVENTOS");
            Scenes.Make("FreeLookCameraRig");
            game = Scenes.Make("LevelControl").AddComponent<moduloscomunes>();
            // The two Space Invaders objects are expected to be switched off once the farm has
            // started, after 5.5 s.
            game.SpaceInvaders1 = Scenes.Make("SpaceInvaders/Layer3dAudio");
            game.SpaceInvaders2 = Scenes.Make("SpaceInvaders/Environment");
            invaders = Window<SpaceInvadersManager>("SpaceInvaders/Manager");
            arcade = new GameObject("RecreativaSpaceInvaders");
            arcade.AddComponent<ActivaTriggerRecreativaSpaceInvaders>();
            foreach (var path in new[] { "Skillbar", "PlayerInfoRancher", "UI", "PREALFA" }) Scenes.Make("Canvas/" + path);
        });
        // The HUD windows are stored in the shared statics by hand, as CargaSkillBar would find
        // them. Starting the arcade game can then hide them.
        VariablesGlobales.VENTANASKILLBAR = GameObject.Find("Canvas/Skillbar");      // as CargaSkillBar finds them
        VariablesGlobales.VENTANAICONOS = GameObject.Find("Canvas/PlayerInfoRancher");
        VariablesGlobales.VENTANARELOJ = GameObject.Find("Canvas/UI");
        VariablesGlobales.VENTANAALFA = GameObject.Find("Canvas/PREALFA");
        EngineHost.RunSeconds(5.5f);
        Assert.False(game.SpaceInvaders1.activeSelf);                 // switched off once the farm is up

        var player = Player();
        EngineHost.Send(arcade, "OnTriggerEnter", player);
        VariablesGlobales.m_Action1 = true;
        // Using the arcade switches on the game's objects, its game container and in-game UI. It
        // hides its menus, the main camera and the skill bar.
        EngineHost.Send(arcade, "OnTriggerStay", player);
        Assert.True(game.SpaceInvaders1.activeSelf && game.SpaceInvaders2.activeSelf);
        Assert.True(invaders.gameContainer.activeSelf && invaders.inGameUI.activeSelf);
        Assert.False(invaders.mainMenuPanel.activeSelf || invaders.pauseMenuPanel.activeSelf);
        Assert.False(moduloscomunes.camaraprincipal.activeSelf);
        Assert.False(VariablesGlobales.VENTANASKILLBAR.activeSelf);
    }
}
