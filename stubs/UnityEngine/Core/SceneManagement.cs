// Stand-in for Unity's UnityEngine.SceneManagement (Scene, SceneManager): a scene is a builder the
// host registered; loading drops the objects not kept by DontDestroyOnLoad and calls it; written from the callers in src.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal readonly int handle;
        internal Scene(int handle) { this.handle = handle; }
        public string name => Scenes.NameOf(handle);
        public void GetRootGameObjects(List<GameObject> rootGameObjects)
        {
            rootGameObjects.Clear();
            Engine.Purge();
            foreach (var g in Engine.live)
                if (!g.destroyed && g.sceneHandle == handle && g.transform.parent == null) rootGameObjects.Add(g);
        }
        public override bool Equals(object o) => o is Scene s && s.handle == handle;
        public override int GetHashCode() => handle;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene(Scenes.activeHandle);
        /// <summary>
        /// Only index 0 is accepted, as if exactly one scene were ever loaded; Unity accepts any
        /// index below SceneManager.sceneCount.
        /// </summary>
        public static Scene GetSceneAt(int index)
        {
            if (index != 0) throw new ArgumentException("Invalid scene index " + index);
            return GetActiveScene();
        }
        public static void LoadScene(int sceneBuildIndex) => Scenes.Request(Scenes.ByIndex(sceneBuildIndex), "index " + sceneBuildIndex);
        public static void LoadScene(string sceneName) => Scenes.Request(Scenes.ByName(sceneName), "'" + sceneName + "'");
    }
}

namespace UnityEngine
{
    // Scene bookkeeping of the stand-in engine (not a Unity type).
    internal static class Scenes
    {
        internal sealed class Entry { public string name; public Action build; }
        internal const int DontDestroyHandle = 1;
        internal static readonly Dictionary<int, Entry> registered = new Dictionary<int, Entry>();
        static readonly Dictionary<int, Entry> loaded = new Dictionary<int, Entry>();
        static int nextHandle = 2;
        internal static int activeHandle = 2;
        static Entry pending;
        static readonly Entry untitled = new Entry { name = "" };
        static readonly Entry dontDestroy = new Entry { name = "DontDestroyOnLoad" };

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
