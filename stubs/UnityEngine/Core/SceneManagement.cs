// Stand-in for Unity's UnityEngine.SceneManagement (Scene, SceneManager, LoadSceneMode): a scene is a builder the
// host registered; loading drops the objects not kept by DontDestroyOnLoad and calls it; written from the callers in src.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        internal readonly int handle;
        internal Scene(int handle) { this.handle = handle; }
        public string name => Scenes.NameOf(handle);
        public int buildIndex => Scenes.IndexOf(handle);
        public bool isLoaded => handle == Scenes.activeHandle || handle == Scenes.DontDestroyHandle;
        public bool IsValid() => Scenes.Known(handle);
        public int rootCount => GetRootGameObjects().Length;
        public GameObject[] GetRootGameObjects() { var l = new List<GameObject>(); GetRootGameObjects(l); return l.ToArray(); }
        public void GetRootGameObjects(List<GameObject> rootGameObjects)
        {
            rootGameObjects.Clear();
            Engine.Purge();
            foreach (var g in Engine.live)
                if (!g.destroyed && g.sceneHandle == handle && g.transform.parent == null) rootGameObjects.Add(g);
        }
        public static bool operator ==(Scene a, Scene b) => a.handle == b.handle;
        public static bool operator !=(Scene a, Scene b) => a.handle != b.handle;
        public override bool Equals(object o) => o is Scene s && s.handle == handle;
        public override int GetHashCode() => handle;
    }

    public static class SceneManager
    {
        public static int sceneCount => 1;
        public static Scene GetActiveScene() => new Scene(Scenes.activeHandle);
        public static Scene GetSceneAt(int index)
        {
            if (index != 0) throw new ArgumentException("Invalid scene index " + index);
            return GetActiveScene();
        }
        public static void LoadScene(int sceneBuildIndex) => Scenes.Request(Scenes.ByIndex(sceneBuildIndex), "index " + sceneBuildIndex);
        public static void LoadScene(string sceneName) => Scenes.Request(Scenes.ByName(sceneName), "'" + sceneName + "'");
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => LoadScene(sceneBuildIndex);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => LoadScene(sceneName);
    }
}

namespace UnityEngine
{
    // Scene bookkeeping of the stand-in engine (not a Unity type).
    internal static class Scenes
    {
        internal sealed class Entry { public int index; public string name; public Action build; }
        internal const int DontDestroyHandle = 1;
        internal static readonly Dictionary<int, Entry> registered = new Dictionary<int, Entry>();
        static readonly Dictionary<int, Entry> loaded = new Dictionary<int, Entry>();
        static int nextHandle = 2;
        internal static int activeHandle = 2;
        static Entry pending;
        static readonly Entry untitled = new Entry { index = -1, name = "" };
        static readonly Entry dontDestroy = new Entry { index = -1, name = "DontDestroyOnLoad" };

        static Scenes() { ResetAll(); }

        internal static Entry ByIndex(int i) => registered.TryGetValue(i, out var e) ? e : null;
        internal static Entry ByName(string n)
        {
            if (n == null) return null;
            foreach (var e in registered.Values)
                if (e.name == n || e.name.EndsWith("/" + n) || System.IO.Path.GetFileNameWithoutExtension(e.name) == n) return e;
            return null;
        }
        static Entry Of(int handle) => handle == DontDestroyHandle ? dontDestroy : loaded.TryGetValue(handle, out var e) ? e : null;
        internal static string NameOf(int handle) => Of(handle)?.name;
        internal static int IndexOf(int handle) => Of(handle)?.index ?? -1;
        internal static bool Known(int handle) => Of(handle) != null;

        internal static void Request(Entry e, string what)
        {
            if (e == null)
            {
                Debug.LogError("Scene " + what + " couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return;
            }
            pending = e;
        }
        internal static void RunPending()
        {
            var e = pending;
            pending = null;
            if (e != null) Load(e);
        }
        internal static void Load(Entry e)
        {
            Engine.UnloadSceneObjects();
            loaded.Remove(activeHandle);
            activeHandle = nextHandle++;
            loaded[activeHandle] = e;
            Engine.BeginBuild();
            try { e.build?.Invoke(); }
            catch (Exception ex) { Debug.LogException(ex); }
            finally { Engine.EndBuild(); }
        }
        internal static void ResetAll()
        {
            loaded.Clear();
            pending = null;
            activeHandle = nextHandle++;
            loaded[activeHandle] = untitled;
        }
    }
}
