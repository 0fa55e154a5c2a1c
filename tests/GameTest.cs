// Test host: each test starts the engine afresh on a temporary copy of the data folder, with the game's statics
// back at the values they had before the first test, and the scenes of the player registered.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    static List<(FieldInfo f, object v)> initial;
    static object Copy(object v) => v is Array a ? a.Clone() : v;
    static readonly string Assets = EngineHost.DataPath;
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

    public void Dispose()
    {
        EngineHost.Reset();
        try { Directory.Delete(DataPath, true); } catch (IOException) { }
    }
}
