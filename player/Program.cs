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
            case "action": InputAction.HostPress(arg); break;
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
                return true;
            case "click":
                var button = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.gameObject.name == arg);
                if (button == null) Console.WriteLine("no button " + arg);
                else button.onClick.Invoke();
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
    public const string Splash = "SplashScreen", Menu = "MenuPrincipal", Farm = "HarvestDays";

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
        Wire(common);
        var principal = Make("MENUPRINCIPAL");
        var menu = principal.AddComponent<MenuPrincipal>();
        Wire(menu);
        principal.AddComponent<moduloscomunes>();
        var manager = Make("MainMenuGeneralManager").AddComponent<MainMenuGeneralManager>();
        manager.commonManager = common;
        Wire(manager);
        Make("Text", manager.loadingText.transform).AddComponent<Text>();
        manager.firstSelectedDeGameSlotsMenu.AddComponent<LeanButton>();
        Make("Play").AddComponent<Button>().onClick.AddListener(manager.ActivateGameSlotsMenu);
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
        // The protagonist prefab that a new or continued game spawns (an asset of the project).
        var protagonist = EngineHost.CreatePrefab("Protagonista");
        protagonist.AddComponent<Animator>();
        protagonist.AddComponent<Rigidbody>();
        protagonist.AddComponent<CapsuleCollider>();
        protagonist.AddComponent<PlayerInput>().defaultActionMap = "Player";
        protagonist.AddComponent<InventoryPlayer>();
        Wire(protagonist.AddComponent<ThirdPersonCharacter>());
        protagonist.AddComponent<hilodepescarPlayer>();
        protagonist.AddComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonUserControl>();
        EngineHost.RegisterPrefab("Protagonista", protagonist);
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
        Scene<Text>("Canvas/UI/MARCADOR/Timer/TextSCRIPT");
        Wire(Scene<Clock>("Canvas/UI/MARCADOR/Timer/TextSCRIPT"));
        foreach (var ambience in new[] { "FX sonido ambiente", "FX sonido ambiente nocturno" })
            Scene<AudioSource>(ambience);
        var seasons = Scene<GestordeEstaciones>("GestordeEstaciones");
        seasons.Materials = new Material[12];
        for (int i = 0; i < 12; i++) seasons.Materials[i] = new Material();
        Wire(seasons);
        Scene<Animator>("Protagonista Rider AC Riding Only HombreMujer");
        Wire(Scene<EscogeSexo>("Protagonista Rider AC Riding Only HombreMujer"));
        Make("Protagonista Rider AC Riding Only HombreMujer/ProtagonistaRider");
        Make("Protagonista Rider AC Riding Only HombreMujer/ProtagonistaFemeninaRider");
        foreach (var window in new[] { "NombreCartelWindow", "ComprarAnimalesRanch", "AdoptarMascotaWindow", "INFOWindowBABY", "CebodePescar" })
            Scene<UIWindow>("Canvas/" + window);
        var common = Scene<CommonManager>("CommonManager");
        common.mainCamera = rig;
        Wire(common);
        var manager = Scene<HarvestDaysGeneralManager>("HarvestDaysGeneralManager");
        manager.characterCustomizationMenu = Make("CharacterCustomizationMenu");
        Wire(manager);
        manager.iconoGenderMale.AddComponent<Image>();
        manager.iconoGenderFemale.AddComponent<Image>();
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
