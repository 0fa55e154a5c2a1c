// Jobs C1-C3: the settings shared by every slot, saving a game and continuing a slot, run from their entries on the
// stand-in engine with the objects of the menu and farm scenes that the save and load code looks up.
using System;
using System.IO;
using System.Reflection;
using System.Linq;
using Devdog.General.UI;
using Devdog.InventoryPro;
using Devdog.QuestSystemPro;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;
using Xunit;
using Object = UnityEngine.Object;

public class SaveLoadTests : GameTest
{
    /// <summary>
    /// Builds the path of a file in the save folder under DataPath; the tests use it to check which
    /// slot files exist and to empty, delete or re-date them between a save and a load.
    /// </summary>
    string Save(string name) => Path.Combine(DataPath, "Resources", "save", name);

    // ---- scene pieces ----
    /// <summary>The prefabs of what a game places and the loader instantiates: a coop (sign, feeder, trough), a hen
    /// and the cyber car (plate).</summary>
    static void Prefabs()
    {
        // Once placed, the coop is saved as a "COOP" record, which is the "01-<name>binary" file
        // that C2 looks for.
        var coop = EngineHost.CreatePrefab("Coop");
        var gallinero = coop.AddComponent<Gallinero>();
        gallinero.tipoestructura = "COOP";
        gallinero.EspaciosTransitables = new GameObject[0];
        coop.AddComponent<SAVEobject>().tipoobjeto = "COOP";
        // Scenes.Make takes a slash path under the coop, so both texts sit below the sign; C3
        // reads the first one back through GetComponentInChildren<Cartel>.
        var sign = Scenes.Make("Cartel", coop.transform).AddComponent<Cartel>();
        sign.textocartel = Scenes.Make("Cartel/Texto", coop.transform).AddComponent<TextMeshPro>();
        sign.textocartel2 = Scenes.Make("Cartel/Texto2", coop.transform).AddComponent<TextMeshPro>();
        foreach (var trough in new[] { "Food container", "Water container" })
            Scenes.Wire(Scenes.Make(trough, coop.transform).AddComponent<Alimentador>());
        // Registered under the same name that Place hands to Resources.Load.
        EngineHost.RegisterPrefab("Coop", coop);

        var hen = EngineHost.CreatePrefab("Toon Chickenita");
        hen.AddComponent<Animator>(); hen.AddComponent<UnityEngine.AI.NavMeshAgent>();
        hen.AddComponent<Mascota>().especie = "GALLINA";
        // The hen is saved as an "ANIMAL" record; its Mascota holds the pet name and the coop link
        // that C3 expects back.
        hen.AddComponent<SAVEobject>().tipoobjeto = "ANIMAL";
        EngineHost.RegisterPrefab("Toon Chickenita", hen);

        var car = EngineHost.CreatePrefab("CyberCar");
        car.AddComponent<SAVEobject>().tipoobjeto = "VEHICLE";
        car.AddComponent<Rigidbody>(); car.AddComponent<CarController>(); car.AddComponent<CarAudio>();
        Scenes.Make("Asiento", car.transform);
        car.AddComponent<CarTrigger>().objetosactivables = new GameObject[0];
        // The plate is a second Cartel, on the car; PlayAndSave sets its text and C3 compares it
        // after loading.
        Scenes.Make("Matricula", car.transform).AddComponent<Cartel>().textocartel =
            Scenes.Make("Matricula/Texto", car.transform).AddComponent<TextMeshPro>();
        EngineHost.RegisterPrefab("CyberCar", car);
    }

    /// <summary>
    /// Loads a registered prefab by name, instantiates it and moves it; the positions passed in are
    /// the ones C3 expects on the loaded objects.
    /// </summary>
    static GameObject Place(string prefab, Vector3 at)
    {
        // Resources.Load returns an Object, so the clone is cast back to GameObject.
        var go = (GameObject)Object.Instantiate(Resources.Load(prefab));
        go.transform.position = at;
        return go;
    }

    /// <summary>The player's farm scene with a letter from Marcus.</summary>
    static void FarmScene()
    {
        Scenes.BuildFarmScene();
        // The letter prefab is registered while the farm scene is built, under the name that
        // CreaCartaenBuzon receives in PlayAndSave.
        var carta = EngineHost.CreatePrefab("CartaMarcus");
        carta.AddComponent<Carta>().remitente = "Marcus";
        EngineHost.RegisterPrefab("CartaMarcus", carta);
    }

    /// <summary>
    /// Takes the first Button with that name among the loaded objects and runs its onClick
    /// listeners, as a click would; First throws when no such button exists.
    /// </summary>
    static void Click(string button) => Object.FindObjectsOfType<Button>().First(b => b.name == button).onClick.Invoke();

    /// <summary>A new game in slot 1 (Ana, a girl, skipping the intro); then a day played: money, hunger,
    /// the calendar, a coop with a hen, the cyber car, a letter from Marcus; then the game saves. Returns the names the coop
    /// and the hen were given.</summary>
    (string coop, string hen) PlayAndSave()
    {
        // The prefabs are registered before any scene loads, so they are available when the slot
        // is saved and later continued.
        Prefabs();
        // Scene 2 is the farm, built by FarmScene; scene 1 is the main menu with the slot buttons.
        EngineHost.RegisterScene(2, Scenes.Farm, FarmScene);
        EngineHost.LoadScene(1);
        Click("Slot1");
        EngineHost.Step(2);
        var manager = Object.FindObjectOfType<HarvestDaysGeneralManager>();
        // The girl is chosen before she is named; C2 expects the record of the female
        // protagonist's clone, and C3 expects ERESHOMBRE to be false.
        manager.ActualizaProtagonistaAChica();
        manager.inputfieldTextPlayerName.text = "Ana";
        manager.PlayButtonCharacterCustomizationMenu();
        EngineHost.Step(1);
        Object.FindObjectOfType<MenuEscogerPersonaje>().SkipVideoIntro();
        // Two seconds let the farm come up before the protagonist's stats are changed on the next
        // lines.
        EngineHost.RunSeconds(2);
        var hero = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>();
        // Hunger drops by 30, and C3 expects 70 after loading; the 30 points of farming experience
        // come back as 30.
        hero.AumentaStatHambrePlayer(-30);
        hero.FarmingStat.ChangeExperience(30f, true);
        GameObject coop = null, hen = null;
        // The objects are placed inside Build. The hen's migallinero points at this coop, and C3
        // checks that the loaded hen points at the loaded coop.
        EngineHost.Build(() =>
        {
            coop = Place("Coop", new Vector3(10, 0.8f, 5));
            hen = Place("Toon Chickenita", new Vector3(12, 0.8f, 7));
            hen.GetComponent<Mascota>().migallinero = coop;
            hen.GetComponent<Mascota>().NOMBREMASCOTA = "Clucky";
            var car = Place("CyberCar", new Vector3(-4, 0.8f, 2));
            // Renamed from its clone name "CyberCar(Clone)", so GameObject.Find("CyberCar") finds
            // it and its record is "01-CyberCarbinary".
            car.name = "CyberCar";
        });
        EngineHost.Step(2);
        // The sign texts and the car's seed fields are set on the live instances after two steps,
        // so the saved values differ from the prefab's.
        coop.GetComponentInChildren<Cartel>().textocartel.text = "Hens";
        GameObject.Find("CyberCar").GetComponentInChildren<Cartel>().textocartel.text = "ANA-01";
        GameObject.Find("CyberCar").GetComponent<CarTrigger>().idSEMILLA = 5;
        GameObject.Find("CyberCar").GetComponent<CarTrigger>().cantidadSEMILLAS = 20;
        // Currency 1 is the money; C3 expects exactly 1234.5 back.
        InventoryManager.AddCurrency(1, 1234.5f);
        // Day 12 of season 2, year 2; C3 expects all three back, with summer's terrain texture for
        // season 2.
        VariablesGlobales.DIAGAME = 12;
        VariablesGlobales.ESTACIONGAME = 2;
        VariablesGlobales.YEARGAME = 2;
        moduloscomunes.CreaCartaenBuzon("CartaMarcus");

        // Writes the slot files that C2 lists, including the shared 00-CONFIGb file.
        moduloscomunes.GuardarPartida();
        // The coop and the hen keep the names the game gave their clones, so callers use these
        // names to find the records and the loaded objects.
        return (coop.name, hen.name);
    }

    /// <summary>The next run: the main menu, the slot's button (EligeNumerodePartida, then the farm scene) and two seconds.</summary>
    static void Continue(int slot)
    {
        // Restart comes before the main menu loads, as in a new run of the game.
        Restart();
        EngineHost.LoadScene(1);
        Click("Slot" + slot);
        EngineHost.RunSeconds(2);
    }

    /// <summary>The first three entries of the saved-letters list.</summary>
    static string[] Letters() => new[] { VariablesGlobales.CARTASGUARDADAS[0, 0], VariablesGlobales.CARTASGUARDADAS[1, 0], VariablesGlobales.CARTASGUARDADAS[2, 0] };

    [Fact]
    public void C1_SharedSettingsReadBackFromBinaryThenText()
    {
        // The menu scene is loaded first, so the LevelControl that the save call is found on
        // exists.
        EngineHost.LoadScene(1);
        VariablesGlobales.VOLUMEGLOBAL = 0.25f;
        VariablesGlobales.MOUSESENSITIVITY = 3.5f;
        VariablesGlobales.EJEYINVERTIDO = true;
        VariablesGlobales.SPACEINVADERSplayername = "ANA";
        VariablesGlobales.ACHIEVEMENTS = "0101";
        VariablesGlobales.MADERASRECOGIDAS = 42;
        GameObject.Find("LevelControl").GetComponent<moduloscomunes>().GuardaVariablesGlobalesaTodaslasPartidas();

        // The first pass reads the binary file. The second pass deletes it before restarting, so
        // the same six values must come from the text file alone; deleting in the first pass would
        // leave nothing to test the binary read.
        foreach (var binary in new[] { true, false })
        {
            if (!binary) File.Delete(Save("00-CONFIGb"));
            Restart();
            EngineHost.LoadScene(1);
            Assert.Equal(0.25f, VariablesGlobales.VOLUMEGLOBAL);
            Assert.Equal(3.5f, VariablesGlobales.MOUSESENSITIVITY);
            Assert.True(VariablesGlobales.EJEYINVERTIDO);
            Assert.Equal("ANA", VariablesGlobales.SPACEINVADERSplayername);
            Assert.Equal("0101", VariablesGlobales.ACHIEVEMENTS);
            Assert.Equal(42, VariablesGlobales.MADERASRECOGIDAS);
        }
    }

    [Fact]
    public void C1_MissingOrUnreadableSettingsKeepTheDefaults()
    {
        // The default volume is read after Restart and before any settings load, so it is the
        // value when there is no shared file.
        Restart();
        float volume = VariablesGlobales.VOLUMEGLOBAL;
        EngineHost.LoadScene(1);                                   // no shared file yet
        Assert.Equal(volume, VariablesGlobales.VOLUMEGLOBAL);

        // The text file holds a volume of 0.1; the volume staying at its default shows that it was
        // not read beside the empty binary file.
        File.WriteAllText(Save("00-CONFIG.txt"), "CONFIGTODASLASPARTIDAS\n0.1\n0\n");
        File.WriteAllText(Save("00-CONFIGb"), "");                // an empty binary file wins and fails: no text fallback
        Restart();
        EngineHost.LoadScene(1);
        EngineHost.Step();
        Assert.Equal(volume, VariablesGlobales.VOLUMEGLOBAL);
        // The menu's play label is still filled after the failed read.
        Assert.Equal("TEXT 100", Object.FindObjectOfType<MenuPrincipal>().textoplay.text);

        VariablesGlobales.MADERASRECOGIDAS = 7;                   // the damaged file is written again in that run
        GameObject.Find("LevelControl").GetComponent<moduloscomunes>().GuardaVariablesGlobalesaTodaslasPartidas();
        Restart();
        EngineHost.LoadScene(1);
        Assert.Equal(7, VariablesGlobales.MADERASRECOGIDAS);
    }

    [Fact]
    public void C2_SavingWritesTheSlotFiles()
    {
        var (coop, hen) = PlayAndSave();

        // Slot files carry the "01-" prefix and end in "binary": one each for the settings, the
        // protagonist, the coop, the hen and the car. The letters go to a text record, and
        // 00-CONFIGb holds the shared settings.
        foreach (var file in new[] { "01-CONFIGbinary", "01-ProtagonistaFemenina(Clone)binary", "01-" + coop + "binary", "01-" + hen + "binary",
                     "01-CyberCarbinary", "01-ATRACSAVED.txt", "00-CONFIGb" })
            Assert.True(File.Exists(Save(file)), file);
        // The player's inventory collection goes to FBPP under a key with the slot prefix, not to
        // a file.
        Assert.True(FBPP.HasKey("01-InventoryPro_Collection_inventorywindowplayer"));
    }

    [Fact]
    public void C3_ContinuingTheSlotLoadsWhatWasSaved()
    {
        var (coop, hen) = PlayAndSave();

        Continue(1);

        // NUEVAPARTIDA is false for a slot that has a save.
        Assert.False(VariablesGlobales.NUEVAPARTIDA);
        Assert.Equal(1234.5f, InventoryManager.GetCurrencyCount(1));
        Assert.Equal(12, VariablesGlobales.DIAGAME);            // the loader steps the saved day back one, the start begins it
        Assert.Equal(2, VariablesGlobales.ESTACIONGAME);
        Assert.Same(Object.FindObjectOfType<GestordeEstaciones>().Texturas[1], Terrain.activeTerrain.terrainData.terrainLayers[0].diffuseTexture); // summer's look
        Assert.Equal(2, VariablesGlobales.YEARGAME);
        // The farm name is the player name with "'s Farm" after it, and the loaded scene's
        // farm-name label shows the same text.
        Assert.Equal("Ana's Farm", VariablesGlobales.FARMNAME);
        Assert.Equal("Ana", VariablesGlobales.PLAYERNAME);
        Assert.Equal("Ana's Farm", Object.FindObjectOfType<moduloscomunes>().textoFARMname.text);
        Assert.False(VariablesGlobales.ERESHOMBRE);
        var hero = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>();
        Assert.Equal(70f, hero.HungerStat.currentValue);
        Assert.Equal(30f, hero.FarmingStat.currentExperience);
        // The first letter is one the game places itself; the saved letter follows, and the third
        // row is empty.
        Assert.Equal(new[] { "cartaNPCPeterDia01Primavera", "CartaMarcus", "" }, Letters());
        var coopGo = GameObject.Find(coop);
        Assert.Equal(new Vector3(10, 0.8f, 5), coopGo.transform.position);
        Assert.Equal("Hens", coopGo.GetComponentInChildren<Cartel>().textocartel.text);
        var henGo = GameObject.Find(hen);
        Assert.Equal(new Vector3(12, 0.8f, 7), henGo.transform.position);
        Assert.Equal("Clucky", henGo.GetComponent<Mascota>().NOMBREMASCOTA);
        // The hen's coop link points at the coop object loaded in this run.
        Assert.Equal(coopGo, henGo.GetComponent<Mascota>().migallinero);
        var car = GameObject.Find("CyberCar");
        Assert.Equal(new Vector3(-4, 0.8f, 2), car.transform.position);
        Assert.Equal("ANA-01", car.GetComponentInChildren<Cartel>().textocartel.text);
        Assert.Equal((5, 20), (car.GetComponent<CarTrigger>().idSEMILLA, car.GetComponent<CarTrigger>().cantidadSEMILLAS));
    }

    [Fact]
    public void C3_ATextRecordSavedAcrossTheHourIsLoaded()
    {
        PlayAndSave();
        // Ten o'clock on the day the settings file was written. The settings file is set to 09:58
        // and the letter record to 10:02, four minutes apart but on either side of the hour, and
        // the record still loads.
        var hora = File.GetLastWriteTime(Save("01-CONFIGbinary")).Date.AddHours(10);
        File.SetLastWriteTime(Save("01-CONFIGbinary"), hora.AddMinutes(-2));
        File.SetLastWriteTime(Save("01-ATRACSAVED.txt"), hora.AddMinutes(2));
        Continue(1);

        Assert.True(File.Exists(Save("01-ATRACSAVED.txt")));
        Assert.Equal(new[] { "cartaNPCPeterDia01Primavera", "CartaMarcus", "" }, Letters());
    }

    [Fact]
    public void C3_ABrokenOrStaleRecordIsSkippedAndAnEmptySlotStartsNew()
    {
        var (coop, _) = PlayAndSave();
        // The empty car record cannot be read, so the car is missing while the coop from the same
        // save still loads.
        File.WriteAllBytes(Save("01-CyberCarbinary"), new byte[0]);
        // The letter record is dated one day before the settings file.
        File.SetLastWriteTime(Save("01-ATRACSAVED.txt"), File.GetLastWriteTime(Save("01-CONFIGbinary")).AddDays(-1));
        File.WriteAllText(Save("notes.txt"), "");                   // a file that is no record is passed over
        Continue(1);

        Assert.NotNull(GameObject.Find(coop));
        Assert.Null(GameObject.Find("CyberCar"));
        // The letters are compared after an ordinal sort, so only which letters are present is
        // checked, not their order.
        Assert.Equal(new[] { "", "CartaMarcus", "cartaNPCPeterDia01Primavera" }, Letters().OrderBy(l => l, StringComparer.Ordinal)); // the mailbox's letters only
        Assert.False(File.Exists(Save("01-ATRACSAVED.txt")));      // a text record from another day is deleted

        // Slot 2 has no files at all.
        Continue(2);                                               // a slot without a save is a new game
        Assert.True(VariablesGlobales.NUEVAPARTIDA);
        Assert.NotEqual("Ana's Farm", VariablesGlobales.FARMNAME);
        // The coop from slot 1 does not appear in slot 2.
        Assert.Null(GameObject.Find(coop));
    }
}
