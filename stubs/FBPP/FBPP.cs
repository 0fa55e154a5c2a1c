// Stand-in for File Based Player Prefs (FBPP, FBPPConfig): string prefs kept in a real file, written from the callers in src.
// The file is plain JSON (key -> value). Scrambling/encryption is NOT implemented: the data is always stored
// plainly, even when the config asks for ScrambleSaveData (the game passes false anyway).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

public class FBPPConfig
{
    public string SaveFileName;
    public string SaveFilePath;
    public bool AutoSaveData;
    public bool ScrambleSaveData;   // accepted, not honoured (see above)
    public string EncryptionSecret; // accepted, not used
    public Action OnLoadError;
}

public static class FBPP
{
    internal static FBPPConfig config;
    internal static Dictionary<string, string> data = new Dictionary<string, string>();

    static string FilePath => config == null ? null : Path.Combine(config.SaveFilePath ?? "", config.SaveFileName ?? "FBPP.txt");

    // Reads the file named by the config (if it exists); until Start is called prefs live in memory only.
    public static void Start(FBPPConfig cfg)
    {
        config = cfg;
        data = new Dictionary<string, string>();
        if (!File.Exists(FilePath)) return;
        try { data = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) ?? new Dictionary<string, string>(); }
        catch (Exception) { data = new Dictionary<string, string>(); config.OnLoadError?.Invoke(); }
    }

    public static bool HasKey(string key) => data.ContainsKey(key);

    public static string GetString(string key, string defaultValue = "") => data.TryGetValue(key, out var v) ? v : defaultValue;

    public static void SetString(string key, string value) { data[key] = value; Changed(); }

    public static void DeleteKey(string key) { if (data.Remove(key)) Changed(); }

    public static void Save()
    {
        if (config == null) return;
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
        File.WriteAllText(FilePath, JsonSerializer.Serialize(data, new JsonSerializerOptions { WriteIndented = true }));
    }

    static void Changed() { if (config != null && config.AutoSaveData) Save(); }
}
