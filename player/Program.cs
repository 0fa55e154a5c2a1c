// The host's part of the game, as Unity plays it: sets the data folder, builds scenes 0-2 with the objects that
// their start scripts read, loads scene 0 and runs the frame loop with the player's input read from standard input.
// Scene content (art, world, prefabs) is not here: only the objects and inspector fields the start classes read.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Devdog.General.UI;
using Devdog.InventoryPro;
using Devdog.QuestSystemPro;
using Lean.Gui;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityStandardAssets.Cameras;
using UnityEngine.UI;

public static class Player
{
    public static int Main(string[] args)
    {
        if (args.Length > 0) EngineHost.DataPath = Path.GetFullPath(args[0]);
        Scenes.Register();
        EngineHost.LoadScene(0);
        string line;
        while ((line = Console.ReadLine()) != null && !EngineHost.QuitRequested)
        {
            if (!Run(line.Trim())) break;
        }
        EngineHost.Shutdown();
        return 0;
    }

    /// <summary>One input line: a number of frames, "key K", "action A", "click NAME", "type FIELD TEXT", "texts" (the UI texts on screen), "quit".</summary>
    public static bool Run(string line)
    {
        var parts = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0) return true;
        var arg = parts.Length > 1 ? parts[1] : "";
        switch (parts[0].ToLowerInvariant())
        {
            case "quit": return false;
            case "key": EngineHost.PressKey(Enum.Parse<KeyCode>(arg, true)); break;
            case "action":
                // An input action, and the message of the same action that PlayerInput sends (On<action>).
                InputAction.HostPress(arg);
                PlayerInput.HostSend(arg);
                break;
            case "type":
                var words = arg.Split(' ', 2);
                var field = GameObject.Find(words[0]);
                if (field == null) { Console.WriteLine("no field " + words[0]); return true; }
                var typed = words.Length > 1 ? words[1] : "";
                if (field.GetComponent<InputField>() is InputField input) input.text = typed;
                else field.GetComponent<Text>().text = typed;
                break;
            case "texts":
                foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>())
                    Console.WriteLine(text.gameObject.name + ": " + text.text);
                foreach (var text in UnityEngine.Object.FindObjectsOfType<TMP_Text>())
                    Console.WriteLine(text.gameObject.name + ": " + text.text);
                return true;
            case "click":
                var button = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.gameObject.name == arg);
                if (button == null) Console.WriteLine("no button " + arg);
                else
                {
                    // As the event system delivers a click: an exception in its handler is logged.
                    try { button.onClick.Invoke(); }
                    catch (Exception e) { Debug.LogException(e); }
                }
                break;
            default:
                if (int.TryParse(parts[0], out var frames)) EngineHost.Step(frames);
                else Console.WriteLine("unknown input: " + line);
                return true;
        }
        EngineHost.Step(1);
        return true;
    }
}

/// <summary>The builders of scenes 0 (splash), 1 (main menu) and 2 (the farm).</summary>
public static class Scenes
{
    public const string Splash = "SplashScreen", Menu = "MenuPrincipal", Farm = "Farm";

    public static void Register()
    {
        EngineHost.RegisterScene(0, Splash, BuildSplash);
        EngineHost.RegisterScene(1, Menu, BuildMenu);
        EngineHost.RegisterScene(2, Farm, BuildFarmScene);
    }

    public static void BuildSplash()
    {
        Make("SplashScreen").AddComponent<SplashScreen>().escena = Menu;
    }

    public static void BuildMenu()
    {
        Make("EventSystem").AddComponent<EventSystem>();
        Wire(Make("TEXTOINICIAL").AddComponent<ActualizaMenuTEXTOINICIAL>());
        var level = Make("LevelControl");
        level.AddComponent<moduloscomunes>();
        level.AddComponent<CargaTextosIdiomas>();
        Make("FBPP").AddComponent<FBPPInitializationManager>();
        Make("SelectKeyboardOrGamepadMenu");
        Scene<UIWindow>("ControllerManager/INFOgamepad");
        Scene<ControllerManager>("ControllerManager");
        var common = Make("CommonManager").AddComponent<CommonManager>();
        Settings(common);
        var principal = Make("MENUPRINCIPAL");
        var menu = principal.AddComponent<MenuPrincipal>();
        Wire(menu);
        principal.AddComponent<moduloscomunes>();
        var manager = Make("MainMenuGeneralManager").AddComponent<MainMenuGeneralManager>();
        manager.commonManager = common;
        Wire(manager);
        Make("Text", manager.loadingText.transform).AddComponent<Text>();
        manager.firstSelectedDeGameSlotsMenu.AddComponent<LeanButton>();
        manager.firstSelectedDeMainMenu.AddComponent<LeanButton>();
        manager.AchievementsMenu.SetActive(false);
        Make("Play").AddComponent<Button>().onClick.AddListener(manager.ActivateGameSlotsMenu);
        // The menu's other buttons, and the ones that close what they open.
        Button(principal, "Settings", common.ActivateSettingsMenu);
        Button(common.settingsMenu, "CloseSettings", common.DeactivateSettingsMenu);
        Button(principal, "Achievements", manager.ActivateAchievementsMenu);
        Button(manager.AchievementsMenu, "CloseAchievements", manager.DeactivateAchievementsMenu);
        Button(principal, "Exit", manager.Exit);
        // The save slots (backup n of slot s is number s*10+n); each picks its slot and loads the farm, as the
        // scene's slot buttons do.
        var slots = new[] { manager.gameSlots1, manager.gameSlots2, manager.gameSlots3 };
        for (int s = 1; s <= 3; s++)
        {
            int n = s;
            var slot = slots[s - 1].AddComponent<CargaTextoBotonPlayLoad>();
            slot.indiceslot = s;
            Wire(slot);
            for (int b = 1; b <= 9; b++)
            {
                var field = typeof(CargaTextoBotonPlayLoad).GetField("slotbackup" + b);
                var backup = ((GameObject)field.GetValue(slot)).AddComponent<CargaTextoBotonPlayLoadBackup>();
                backup.indiceslotbackup = s * 10 + b;
                Wire(backup);
            }
            Make("Slot" + n, manager.gameSlotsMenu.transform).AddComponent<Button>().onClick.AddListener(() =>
            {
                level.GetComponent<moduloscomunes>().EligeNumerodePartida(n);
                menu.LoadLevel(Farm);
            });
        }
    }

    public static void BuildFarm()
    {
        Make("EventSystem").AddComponent<EventSystem>();
        var level = Make("LevelControl");
        var game = level.AddComponent<moduloscomunes>();
        game.textoFARMname = Make("FARMNAME", level.transform).AddComponent<TextMeshPro>();
        game.textoFARMname2 = Make("FARMNAME2", level.transform).AddComponent<TextMeshPro>();
        game.textoFARMname3 = Make("FARMNAME3", level.transform).AddComponent<TextMeshPro>();
        game.textoYOURNAME = Make("YOURNAME", level.transform).AddComponent<TextMeshPro>();
        level.AddComponent<CargaTextosIdiomas>();
        level.AddComponent<LevelControl>();
        Make("EVENTOS");
        foreach (var path in new[] { "NOMONEY", "NOESTRUCTURA", "COMPRA ACEPTADA" })
            Make("Canvas/ComprarGallinasWindow/" + path).AddComponent<Text>();
        foreach (var path in new[] { "BookCanvas", "ReportaBug", "AceleradorTiempo", "ModoFoto", "PlayerInfoRancher", "UI", "PREALFA" })
            Make("Canvas/" + path);
        Make("Canvas/INFOsaving").AddComponent<UIWindow>();
        Make("Canvas/DetailedQuestWindow_PFB").AddComponent<SaveLoadManager>();
        var inventory = Make("Canvas/InventoryWindowPlayer");
        inventory.AddComponent<InventoryUI>();
        inventory.AddComponent<UIWindow>();
        inventory.AddComponent<PlayerPrefsCollectionSaverLoader>();
        var skillbar = Make("Canvas/Skillbar");
        skillbar.AddComponent<SkillbarUI>();
        skillbar.AddComponent<PlayerPrefsCollectionSaverLoader>();
    }

    /// <summary>Scene 2 as it loads: the farm, the camera rig, the clock, the seasons, the character menu with its
    /// editor and the intro (placeholder styles, colours and materials of the sizes its ids use).</summary>
    public static void BuildFarmScene()
    {
        // The protagonist prefabs, man and woman, that a new or continued game spawns (assets of the project).
        foreach (var name in new[] { "Protagonista", "ProtagonistaFemenina" })
        {
            var protagonist = EngineHost.CreatePrefab(name);
            protagonist.AddComponent<Animator>();
            protagonist.AddComponent<Rigidbody>();
            protagonist.AddComponent<CapsuleCollider>();
            protagonist.AddComponent<PlayerInput>().defaultActionMap = "Player";
            protagonist.AddComponent<InventoryPlayer>();
            protagonist.AddComponent<SAVEobject>().tipoobjeto = "PLAYER";
            var character = protagonist.AddComponent<ThirdPersonCharacter>();
            Wire(character);
            character.vehiculoenelquevasmontado = character.cuadradoterreno = character.canaactiva = null; // held at play time
            protagonist.AddComponent<hilodepescarPlayer>();
            protagonist.AddComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonUserControl>();
            EngineHost.RegisterPrefab(name, protagonist);
        }
        // The letter prefabs that the mailbox creates (placeholders: their senders, texts and gifts are assets).
        var letters = "carta006desmayo cartaNPC cartaNPCpaqueteconregalo cartaNPCmisionsecundaria cartaObjetoPerdido " +
            "cartaParcelaComprada cartaParcelaConstruida carta007scooter carta006desmayocansancio " +
            "cartaNPCPeterDia07StreetMarket cartaNPCPeterDia09StreetMarket cartaNPCPeterDia23ArtisanMarket " +
            "cartaNPCPeterDia01Primavera cartaNPCRachelDia03Primavera cartaNPCEvaDia04Primavera " +
            "cartaNPCAnneDia05Primavera cartaNPCMarcusDia06Primavera cartaNPCSeanDia06Primavera " +
            "cartaNPCmisionprincipalMarcusDia08Primavera cartaNPCmisionsecundariaMaryDia12Primavera " +
            "cartaNPCmisionprincipalAnneDia17Primavera cartaNPCMatthewDia28Primavera cartaNPCEvaDia04Verano " +
            "cartaNPCSeanDia06Verano cartaNPCmisionsecundariaKikoDia08Verano " +
            "cartaNPCmisionsecundariaSarahDia12Verano cartaNPCMatthewDia28Verano " +
            "cartaNPCmisionsecundariaMaryDia02Fall cartaNPCEvaDia04Fall cartaNPCSeanDia06Fall " +
            "cartaNPCmisionsecundariaAnneDia12Fall cartaNPCmisionsecundariaMichaelDia17Fall " +
            "cartaNPCmisionsecundariaEvaDia22Fall cartaNPCMatthewDia28Fall cartaNPCEvaDia04Invierno " +
            "cartaNPCSeanDia06Invierno cartaNPCmisionsecundariaSeanDia08Invierno " +
            "cartaNPCmisionsecundariaLydiaDia12Invierno cartaNPCmisionsecundariaMatthewDia22Invierno " +
            "cartaNPCMatthewDia28Invierno";
        foreach (var name in letters.Split(' '))
        {
            var letter = EngineHost.CreatePrefab(name);
            letter.AddComponent<Carta>().remitente = name;
            EngineHost.RegisterPrefab(name, letter);
        }
        // The seasons start before LevelControl (the project's script order): the sun (its light, moon and dusk
        // light), the terrain with one layer and the season marker.
        Scene<Light>("Sol/sol");
        Scene<Light>("Sol/moon");
        Scene<Light>("atardecer");
        Scene<sunrotation>("Sol");
        var terrain = Scene<Terrain>("Terrain Grande");
        terrain.terrainData = new TerrainData { terrainLayers = new[] { new TerrainLayer() } };
        terrain.transform.position = new Vector3(0, 0.8f, 0); // flat, at the height where the protagonist spawns
        terrain.gameObject.layer = 11;
        new GameObject("estacionesselector", typeof(RectTransform)).transform.SetParent(Make("Canvas/UI/MARCADOR/estaciones").transform);
        var seasons = Scene<GestordeEstaciones>("GestordeEstaciones");
        seasons.Materials = new Material[14];
        for (int i = 0; i < 14; i++) seasons.Materials[i] = new Material();
        seasons.Texturas = new Texture2D[4];
        for (int i = 0; i < 4; i++) seasons.Texturas[i] = new Texture2D();
        seasons.Prefabs = new[] { Make("Arbol0"), Make("Arbol1") }; // the trees whose material follows the season
        foreach (var tree in seasons.Prefabs) tree.AddComponent<MeshRenderer>();
        Wire(seasons);
        seasons.RAYOprefab.AddComponent<ParticleSystem>();
        BuildFarm();
        var level = UnityEngine.Object.FindObjectOfType<moduloscomunes>();
        // Unity serializes an unset array as empty.
        foreach (var field in typeof(moduloscomunes).GetFields())
            if (field.FieldType.IsArray && !field.IsStatic && field.GetValue(level) == null)
                field.SetValue(level, System.Array.CreateInstance(field.FieldType.GetElementType(), 0));
        var camera = Make("FreeLookCameraRig/Pivot/Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        var rig = Make("FreeLookCameraRig");
        rig.AddComponent<Rigidbody>();
        rig.AddComponent<FreeLookCamRancher>();
        rig.AddComponent<ProtectCameraFromWallClip>();
        Scene<Text>("Canvas/UI/MARCADOR/background/dia/DIA");
        Scene<Text>("Canvas/UI/MARCADOR/background/dia/ESTACION");
        Scene<Text>("Canvas/UI/MARCADOR/Timer/TextSCRIPT");
        Wire(Scene<Clock>("Canvas/UI/MARCADOR/Timer/TextSCRIPT"));
        foreach (var ambience in new[] { "FX sonido ambiente", "FX sonido ambiente nocturno" })
            Scene<AudioSource>(ambience);
        Scene<AudioSource>("LevelControl");
        Wire(Scene<MusicManager>("LevelControl"));
        Scene<Animator>("Protagonista Rider AC Riding Only HombreMujer");
        Wire(Scene<EscogeSexo>("Protagonista Rider AC Riding Only HombreMujer"));
        Make("Protagonista Rider AC Riding Only HombreMujer/ProtagonistaRider");
        Make("Protagonista Rider AC Riding Only HombreMujer/ProtagonistaFemeninaRider");
        foreach (var window in new[] { "NombreCartelWindow", "ComprarAnimalesRanch", "AdoptarMascotaWindow", "INFOWindowBABY", "CebodePescar",
                     "AffinityWindowPlayer/InfoNPC", "INFOWindow", "INFOWindow01b",
                     "ItemIntValDialog", "ItemBuySellDialog", "InventoryWindow" })
            Scene<UIWindow>("Canvas/" + window);
        for (int i = 1; i <= 9; i++) Scene<UIWindow>("Canvas/INFOWindow0" + i); // the clock's tips
        // The day's summary windows, filled when they are shown.
        var summary = Scene<ActualizaMenuResumenDia>("Canvas/ResumenDiaWindow");
        Wire(summary);
        Scene<UIWindow>("Canvas/ResumenDiaWindow").OnShow += summary.ActualizaDatosMenuResumenDia;
        var skills = Scene<ActualizaMenuResumenSkillsDia>("Canvas/ResumenSkillsDiaWindow");
        Wire(skills);
        Scene<UIWindow>("Canvas/ResumenSkillsDiaWindow").OnShow += skills.ActualizaDatosMenuResumenSkillsDia;
        // The achievement notice, the building storage and the markets that the day shows or hides.
        Scene<UIWindow>("Canvas/Achievement");
        Wire(Scene<ActualizaMenuAchievements>("Canvas/Achievement"));
        Scene<EasyBuildSystem.Features.Scripts.Core.Base.Storage.BuildStorage>("BuildStorage");
        Make("ARTISANMARKET");
        Make("MERCADILLO");
        // The mailbox, where the day's letters arrive.
        Wire(Make("BUZON").AddComponent<Buzon>());
        Make("BUZON/exclamacion");
        Make("BUZON/nuevacarta");
        // The quest list (the first quests start on day 1) and the rewards a letter's request draws from.
        Scene<QuestManager>("QuestManager").quests = Enumerable.Range(1, 4).Select(i => Quest.Create((uint)i, "Quest" + i, "Task")).ToArray();
        level.itemsrecompensatablon = new[] { ItemManager.database.items[5] };
        var common = Scene<CommonManager>("CommonManager");
        common.mainCamera = rig;
        Settings(common);
        var manager = Scene<HarvestDaysGeneralManager>("HarvestDaysGeneralManager");
        manager.characterCustomizationMenu = Make("CharacterCustomizationMenu");
        Wire(manager);
        manager.iconoGenderMale.AddComponent<Image>();
        manager.iconoGenderFemale.AddComponent<Image>();
        manager.pauseMenu.SetActive(false);
        manager.exitMessage.SetActive(false);
        var intro = Make("3DCanvasVideoIntro");
        intro.AddComponent<AudioSource>();
        var slides = intro.AddComponent<ActualizaVideoIntroImagenes>();
        slides.textos = new Text[9];
        for (int i = 0; i < 9; i++) slides.textos[i] = Make("Text" + i, intro.transform).AddComponent<Text>();
        slides.diapositiva = new[] { Make("Slide", intro.transform) };
        Wire(slides);
        var editor = Scene<EditorPersonajeManager>("CharacterCustomizationMenu/Editor");
        GameObject[] Styles(int n)
        {
            var styles = new GameObject[n];
            for (int i = 0; i < n; i++) styles[i] = Make("Style" + i, editor.transform);
            return styles;
        }
        editor.estilosDePelo = Styles(44);
        editor.estilosDeCejas = editor.estilosDeOjos = editor.estilosDeVellosFaciales = editor.estilosDeBoca = Styles(20);
        editor.coloresDePelo = editor.coloresDePiel = editor.coloresDeOjos = editor.coloresDeCejas = editor.coloresDeVelloFacial = new Color[12];
        editor.coloresDeRopaFemale = new Color[9];
        editor.texturasDeRopaMale = new Texture[9];
        editor.colorDePiel = editor.colorDePelo = editor.colorDeOjos = editor.colorDeCejas = editor.colorDeVelloFacial = new Material();
        editor.colorDeRopaMale = editor.colorDeRopaFemale = new Material();
        Wire(editor);
        Wire(Scene<MenuEscogerPersonaje>("MenuEscogerPersonaje"));
        var play = Make("PlayCharacter", manager.characterCustomizationMenu.transform).AddComponent<Button>();
        play.onClick.AddListener(manager.PlayButtonCharacterCustomizationMenu);
        Button(manager.characterCustomizationMenu, "Man", manager.ActualizaProtagonistaAChico);
        Button(manager.characterCustomizationMenu, "Woman", manager.ActualizaProtagonistaAChica);
        // The pause menu's buttons and its exit message.
        Button(manager.pauseMenu, "Continue", manager.DeActivatePauseMenu);
        Button(manager.pauseMenu, "Settings", common.ActivateSettingsMenu);
        Button(manager.pauseMenu, "Exit", manager.ActivateExitMessage);
        Button(manager.exitMessage, "ExitNo", manager.DeActivateExitMessage);
    }

    /// <summary>The common manager with the settings menu, its manager and options, hidden until a Settings button opens it.</summary>
    static void Settings(CommonManager common)
    {
        var settings = Make("SettingsManager").AddComponent<SettingsManager>();
        settings.gameObject.AddComponent<bl_AllOptionsPro>();
        common.settingsManager = settings.gameObject;
        Wire(common);
        Wire(settings);
        common.settingsMenu.SetActive(false);
        common.controlsSettingsSelectTabKeyboardAndMouse.AddComponent<ActualizaMenuINFO01b>();
        foreach (var slider in settings.GetComponentsInChildren<Slider>())
            Make("Text", slider.transform).AddComponent<Text>();
    }

    /// <summary>A button under the parent whose click calls the handler, as the scene wires its buttons.</summary>
    static void Button(GameObject parent, string name, UnityEngine.Events.UnityAction handler)
    {
        Make(name, parent.transform).AddComponent<Button>().onClick.AddListener(handler);
    }

    /// <summary>The component of the object at the path, added unless the scene already holds it.</summary>
    public static T Scene<T>(string path) where T : Component
    {
        var go = Make(path);
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    /// <summary>A GameObject at a "A/B/C" path, making the missing parents.</summary>
    public static GameObject Make(string path, Transform parent = null)
    {
        GameObject go = null;
        foreach (var name in path.Split('/'))
        {
            var found = parent != null ? parent.Find(name) : GameObject.Find(name)?.transform;
            go = found != null ? found.gameObject : new GameObject(name);
            if (found == null && parent != null) go.transform.SetParent(parent, false);
            parent = go.transform;
        }
        return go;
    }

    /// <summary>
    /// Fills the inspector fields of a scene component that the scene wires: every unset GameObject, UI or
    /// scene-component field gets a child object of that name (an existing component of the type is used when
    /// the scene already holds one); unset arrays become empty, as Unity serializes them.
    /// </summary>
    public static void Wire(Component component)
    {
        foreach (var field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.GetValue(component) is object value && !(value is UnityEngine.Object o && o == null)) continue;
            var type = field.FieldType;
            if (type.IsArray) { field.SetValue(component, Array.CreateInstance(type.GetElementType(), 0)); continue; }
            if (type == typeof(GameObject))
                field.SetValue(component, Make(field.Name, component.transform));
            else if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
            {
                var existing = typeof(MonoBehaviour).IsAssignableFrom(type) && type.Assembly != typeof(Graphic).Assembly
                    ? UnityEngine.Object.FindObjectOfType(type) as Component : null;
                field.SetValue(component, existing ?? Make(field.Name, component.transform).AddComponent(type));
            }
        }
    }
}
