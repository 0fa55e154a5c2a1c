// Stand-in for Unity's PlayerPrefs (a file under <data>/Resources/save/), Resources (text assets read from
// <data>/Resources, prefabs registered by the host, blank placeholders otherwise) and TextAsset: written from the callers in src.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        const string FileName = "00-PlayerPrefs.txt"; // the save folder's names start with their slot (00: shared), as the game's own files do
        static Dictionary<string, (char kind, string value)> values;
        static string loadedFrom;

        static string FilePath => Path.Combine(EngineHost.DataPath, "Resources", "save", FileName);
        static Dictionary<string, (char kind, string value)> Values
        {
            get
            {
                var p = FilePath;
                if (values != null && loadedFrom == p) return values;
                values = new Dictionary<string, (char, string)>();
                loadedFrom = p;
                if (File.Exists(p))
                    foreach (var line in File.ReadAllLines(p))
                    {
                        var parts = line.Split('\t');
                        if (parts.Length == 3 && parts[0].Length == 1) values[Unescape(parts[1])] = (parts[0][0], Unescape(parts[2]));
                    }
                return values;
            }
        }
        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }
        public static void Save()
        {
            var p = FilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(p));
            var sb = new StringBuilder();
            foreach (var kv in Values) sb.Append(kv.Value.kind).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value.value)).Append('\n');
            File.WriteAllText(p, sb.ToString());
        }
        /// <summary>
        /// Each set writes the whole file at once, where Unity keeps changes in memory until Save
        /// or quit.
        /// </summary>
        static void Set(string key, char kind, string v) { Values[key] = (kind, v); Save(); }
        static string Get(string key, char kind) => Values.TryGetValue(key, out var e) && e.kind == kind ? e.value : null;

        /// <summary>
        /// Only string prefs exist in this stub; Unity also stores ints and floats.
        /// </summary>
        public static void SetString(string key, string value) => Set(key, 's', value ?? "");
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Get(key, 's') ?? defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }

        internal static void Forget() { values = null; loadedFrom = null; }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;
        internal TextAsset(byte[] bytes) { data = bytes; }
        public string text
        {
            get
            {
                int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(data, skip, data.Length - skip);
            }
        }
        public override string ToString() => text;
    }

    public static class Resources
    {
        static readonly string[] textExtensions = { ".txt", ".json", ".bytes", ".csv", ".xml", ".html", ".htm", ".yaml", ".fnt" };
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<(string, Type), Object> placeholders = new Dictionary<(string, Type), Object>();

        static string Norm(string path) => (path ?? "").Replace('\\', '/').Trim('/');
        static string LastSegment(string path) { var p = Norm(path); int i = p.LastIndexOf('/'); return i < 0 ? p : p.Substring(i + 1); }

        static TextAsset LoadText(string path)
        {
            var baseName = Path.Combine(EngineHost.DataPath, "Resources", Norm(path));
            foreach (var ext in textExtensions)
            {
                var f = baseName + ext;
                if (File.Exists(f)) return new TextAsset(File.ReadAllBytes(f)) { name = LastSegment(path) };
            }
            return null;
        }
        static GameObject LoadPrefab(string path)
        {
            var key = Norm(path);
            if (prefabs.TryGetValue(key, out var g) && !Object.IsNull(g)) return g;
            // A path with no registered prefab gives a blank placeholder GameObject here, unlike
            // Unity, whose Resources.Load returns null for a missing asset.
            return (GameObject)Placeholder(key, typeof(GameObject));
        }
        static Object Placeholder(string key, Type type)
        {
            if (placeholders.TryGetValue((key, type), out var o) && !Object.IsNull(o)) return o;
            if (type == typeof(GameObject)) o = new GameObject(LastSegment(key), true);
            else if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) return null;
            else { o = (Object)Activator.CreateInstance(type); o.name = LastSegment(key); }
            placeholders[(key, type)] = o;
            return o;
        }

        public static Object Load(string path) => (Object)LoadText(path) ?? LoadPrefab(path);
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path, Type systemTypeInstance)
        {
            var t = systemTypeInstance ?? typeof(Object);
            if (t == typeof(Object)) return Load(path);
            if (t == typeof(TextAsset)) return LoadText(path);
            if (t == typeof(GameObject)) return LoadPrefab(path);
            if (typeof(Component).IsAssignableFrom(t))
            {
                var key = Norm(path);
                return prefabs.TryGetValue(key, out var g) && !Object.IsNull(g) ? g.GetComponent(t) : null;
            }
            // Any other type gets a fresh blank instance here, or null when it cannot be built;
            // Unity returns null when no asset is at the path.
            return Placeholder(Norm(path), t);
        }

        internal static void ForgetPlaceholders() => placeholders.Clear();
    }
}
