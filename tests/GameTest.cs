// Test host: each test starts the engine afresh on a temporary copy of the data folder, with the game's statics
// back at the values they had before the first test, and the scenes of the player registered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Devdog.General.UI;
using Devdog.InventoryPro;
using UnityEngine;
using UnityEngine.InputSystem;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    static List<(FieldInfo f, object v)> initial;
    static object Copy(object v) => v is Array a ? a.Clone() : v;
    // The repo's Assets/, found from this file's folder (the build output may lie outside the repo).
    static readonly string Assets = Path.Combine(Path.GetDirectoryName(SourceFile()), "..", "Assets");
    static string SourceFile([CallerFilePath] string path = "") => path;
    protected readonly string DataPath;

    protected GameTest()
    {
        Restart();
        DataPath = Path.Combine(Path.GetTempPath(), "farmtest-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(DataPath, "Resources"));
        foreach (var file in Directory.GetFiles(Path.Combine(Assets, "Resources"), "*.txt"))
            File.Copy(file, Path.Combine(DataPath, "Resources", Path.GetFileName(file)));
        EngineHost.DataPath = DataPath;
        EngineHost.SeedRandom(1);
        Scenes.Register();
    }

    /// <summary>A new run of the program on the same data folder: the engine afresh, the game's statics as it starts.</summary>
    protected static void Restart()
    {
        EngineHost.Reset();
        Devdog.InventoryPro.ItemManager.database = null;
        if (initial == null)
        {
            initial = new List<(FieldInfo, object)>();
            foreach (var type in typeof(VariablesGlobales).Assembly.GetTypes())
                if (!type.ContainsGenericParameters)
                    foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsLiteral && !f.IsInitOnly) initial.Add((f, Copy(f.GetValue(null))));
        }
        else foreach (var (f, v) in initial) f.SetValue(null, Copy(v));
    }

    /// <summary>The protagonist as a game spawns it on the farm (build it inside a scene build): its rider double, the body
    /// tagged Player with its character, inventory, input and fishing line (which reads the bait window), and, unless
    /// left out, the user control that moves it.</summary>
    protected static ThirdPersonCharacter Protagonist(bool userControl = true)
    {
        var rider = Scenes.Make("Protagonista Rider AC Riding Only HombreMujer");
        rider.AddComponent<Animator>();
        Scenes.Wire(rider.AddComponent<EscogeSexo>());
        UnityEngine.Object.FindObjectOfType<moduloscomunes>()?.CargaProtagonistasACaballo(); // as the farm's LevelControl.Awake
        var body = Scenes.Make("Protagonista");
        body.tag = "Player";
        body.AddComponent<Animator>();
        body.AddComponent<Rigidbody>();
        body.AddComponent<CapsuleCollider>();
        body.AddComponent<InventoryPlayer>();
        body.AddComponent<PlayerInput>();
        var line = body.AddComponent<hilodepescarPlayer>();
        Scenes.Wire(line);
        line.puntacaña.AddComponent<LineRenderer>();
        VariablesGlobales.VENTANACEBODEPESCAR = Scenes.Scene<UIWindow>("Canvas/CebodePescar").gameObject;
        var character = body.AddComponent<ThirdPersonCharacter>();
        Scenes.Wire(character);
        character.vehiculoenelquevasmontado = character.cuadradoterreno = character.canaactiva = null; // held at play time
        if (userControl) body.AddComponent<UnityStandardAssets.Characters.ThirdPerson.ThirdPersonUserControl>();
        return character;
    }

    /// <summary>The protagonist's character as the save code reads it: its stats (its scripts do not run).</summary>
    protected static ThirdPersonCharacter SavedCharacter(GameObject body)
    {
        var hero = body.AddComponent<ThirdPersonCharacter>();
        hero.enabled = false;
        var stat = new StatsCollection().Get("Default", "Hunger");
        hero.WCStat = hero.HungerStat = hero.ThirstStat = hero.StaminaStat = hero.PlayerLevelStat = hero.FarmingStat =
            hero.GatheringStat = hero.FishingStat = hero.MiningStat = hero.WoodcuttingStat = hero.CraftingStat =
            hero.RecyclingStat = hero.CookingStat = hero.MerchantingStat = stat;
        return hero;
    }

    public void Dispose()
    {
        EngineHost.Reset();
        try { Directory.Delete(DataPath, true); } catch (IOException) { }
    }
}
