// Test host: each test starts the engine afresh on a temporary copy of the data folder, with the game's statics
// back at their initial values, and the scenes of the player registered.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    static readonly string Assets = EngineHost.DataPath;
    protected readonly string DataPath;

    protected GameTest()
    {
        EngineHost.Reset();
        foreach (var type in typeof(VariablesGlobales).Assembly.GetTypes())
            if (!type.ContainsGenericParameters) type.TypeInitializer?.Invoke(null, null);
        DataPath = Path.Combine(Path.GetTempPath(), "farmtest-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(DataPath, "Resources"));
        foreach (var file in Directory.GetFiles(Path.Combine(Assets, "Resources"), "*.txt"))
            File.Copy(file, Path.Combine(DataPath, "Resources", Path.GetFileName(file)));
        EngineHost.DataPath = DataPath;
        EngineHost.SeedRandom(1);
        Scenes.Register();
    }

    public void Dispose()
    {
        EngineHost.Reset();
        try { Directory.Delete(DataPath, true); } catch (IOException) { }
    }
}
