// The host's side of the stand-in engine (not a Unity type): what Unity's editor/player would do around the scripts —
// data folder, scenes and prefabs, the frame loop, input, and physics/mouse messages. Used by player/ and tests, not by src.
using System;
using System.IO;

namespace UnityEngine
{
    public static class EngineHost
    {
        static string dataPath;

        /// <summary>Application.dataPath. Default: the repo's Assets/ folder (found from the program's folder upwards).</summary>
        public static string DataPath
        {
            get => dataPath ??= DefaultDataPath();
            set { dataPath = value; PlayerPrefs.Forget(); Resources.ForgetPlaceholders(); }
        }
        static string DefaultDataPath()
        {
            for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
                if (Directory.Exists(Path.Combine(d.FullName, "src")) && Directory.Exists(Path.Combine(d.FullName, "stubs")))
                    return Path.Combine(d.FullName, "Assets").Replace('\\', '/');
            return Path.Combine(Directory.GetCurrentDirectory(), "Assets").Replace('\\', '/');
        }

        /// <summary>Application.systemLanguage (default English).</summary>
        public static SystemLanguage SystemLanguage { get; set; } = SystemLanguage.English;
        /// <summary>Set by Application.Quit().</summary>
        public static bool QuitRequested { get; set; }
        /// <summary>Unscaled length of one frame in seconds (default 1/60).</summary>
        public static float FrameDeltaTime { get => Time.frameDelta; set => Time.frameDelta = value; }

        // ------------------------------------------------------------ frame loop
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++) Engine.Frame();
        }
        public static void RunSeconds(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / Time.frameDelta - 1e-6);
            Step(Math.Max(frames, 0));
        }

        // ------------------------------------------------------------ scenes and prefabs
        public static void RegisterScene(int index, string name, Action build)
            => Scenes.registered[index] = new Scenes.Entry { name = name, build = build };
        /// <summary>Loads a registered scene now (drops the current scene's objects, runs its builder; Awake/OnEnable run after the builder).</summary>
        public static void LoadScene(int index)
        {
            var e = Scenes.ByIndex(index) ?? throw new ArgumentException("No scene registered with index " + index);
            Scenes.Load(e);
        }
        /// <summary>Runs code that creates objects as a scene file would: Awake/OnEnable of the new components run after it returns.</summary>
        public static void Build(Action build)
        {
            Engine.BeginBuild();
            try { build(); } finally { Engine.EndBuild(); }
        }
        /// <summary>A new prefab template: not in the scene, gets no messages; children created and parented under it are templates too.</summary>
        public static GameObject CreatePrefab(string name) => new GameObject(name, true);
        /// <summary>Makes the object (and its children) the prefab that Resources.Load(resourcesPath) returns; it leaves the scene.</summary>
        public static void RegisterPrefab(string resourcesPath, GameObject prefab)
        {
            if (!prefab.isAsset)
            {
                prefab.transform.parentTr?.children.Remove(prefab.transform);
                prefab.transform.parentTr = null;
                Engine.SetAsset(prefab, true);
            }
            Resources.prefabs[(resourcesPath ?? "").Replace('\\', '/').Trim('/')] = prefab;
        }
        /// <summary>Seeds UnityEngine.Random.</summary>
        public static void SeedRandom(int seed) => Random.Seed(seed);

        // ------------------------------------------------------------ input (takes effect at the next Step)
        /// <summary>The key is down for the next frame only (GetKeyDown and GetKey true in it).</summary>
        public static void PressKey(KeyCode key) => Input.PressKey(key);
        public static void PressButton(string buttonName) => Input.PressButton(buttonName);

        // ------------------------------------------------------------ messages
        /// <summary>Calls the message by name (private too) on every MonoBehaviour of the object, as Unity does for
        /// OnTriggerEnter, OnCollisionEnter, OnMouseDown ...; returns how many received it.</summary>
        public static int Send(GameObject target, string message, object arg = null)
        {
            if (Object.IsNull(target)) return 0;
            return Engine.SendToObject(target, message, arg, arg != null);
        }

        // ------------------------------------------------------------ lifetime
        /// <summary>Unity's shutdown: OnApplicationQuit on every behaviour, then every object is destroyed (OnDisable/OnDestroy).</summary>
        public static void Shutdown()
        {
            Engine.CallOnAll("OnApplicationQuit");
            foreach (var g in Engine.live.ToArray()) if (!g.destroyed && g.transform.parentTr == null) Engine.DestroyNow(g);
        }
        /// <summary>For tests: drops every object (DontDestroyOnLoad ones too) without messages, resets time, input,
        /// pending loads, the quit flag and engine statics. Registered scenes and prefabs, DataPath and the frame length stay.</summary>
        public static void Reset()
        {
            Engine.DropEverything();
            Scenes.ResetAll();
            Time.ResetAll();
            Input.ResetAll();
            PlayerPrefs.Forget();
            Resources.ForgetPlaceholders();
            Cursor.visible = true; Cursor.lockState = CursorLockMode.None;
            Screen.width = 1920; Screen.height = 1080;
            QuitRequested = false;
            SystemLanguage = SystemLanguage.English;
            PartsReset.Reset();
            UIReset.Reset();
            VendorsReset.Reset();
        }
    }
}
