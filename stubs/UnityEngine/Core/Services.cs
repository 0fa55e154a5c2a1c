// Stand-in for Unity's Time, Debug, Application, SystemLanguage, SystemInfo, Screen, Cursor and CursorLockMode:
// written from the callers in src; time advances with the stand-in frame loop.
using System;

namespace UnityEngine
{
    public static class Time
    {
        internal static double timeD, realtimeD, fixedTimeD;
        /// <summary>
        /// Each frame advances by this fixed step, 1/60 s unless the host changes it; Unity
        /// measures the real time between frames.
        /// </summary>
        internal static float frameDelta = 1f / 60f;
        public static int frameCount { get; private set; }
        public static float time => (float)timeD;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedTime => (float)fixedTimeD;
        public static float maximumDeltaTime { get; set; } = 1f / 3f;

        internal static void Advance()
        {
            frameCount++;
            unscaledDeltaTime = frameDelta;
            deltaTime = Math.Min(frameDelta, maximumDeltaTime) * timeScale;
            timeD += deltaTime;
            realtimeD += frameDelta;
        }
        internal static void ResetAll()
        {
            timeD = realtimeD = fixedTimeD = 0;
            frameCount = 0; deltaTime = 0f; unscaledDeltaTime = 0f;
            timeScale = 1f; fixedDeltaTime = 0.02f; maximumDeltaTime = 1f / 3f;
        }
    }

    public static class Debug
    {
        static void Write(string prefix, object message)
        {
            var s = message == null ? "Null" : message.ToString();
            // Output is one line on standard output, with line breaks turned into spaces and no
            // stack trace, unlike Unity's console and log file.
            Console.Out.WriteLine(prefix + s.Replace("\r\n", "\n").Replace('\n', ' '));
            Console.Out.Flush();
        }
        public static void Log(object message) => Write("", message);
        public static void LogWarning(object message) => Write("Warning: ", message);
        /// <summary>
        /// The context object is ignored here and in LogException; in Unity it links the message to
        /// that object in the editor.
        /// </summary>
        public static void LogWarning(object message, Object context) => Write("Warning: ", message);
        public static void LogError(object message) => Write("Error: ", message);
        public static void LogException(Exception exception) => LogException(exception, null);
        public static void LogException(Exception exception, Object context)
        {
            if (exception == null) { Write("Exception: ", "null"); return; }
            var where = "";
            var st = exception.StackTrace;
            // The first frame with a source line: the game's own code rather than the framework's.
            var frames = string.IsNullOrEmpty(st) ? null : st.Trim().Split('\n');
            if (frames != null) where = " " + (Array.Find(frames, f => f.Contains(":line ")) ?? frames[0]).Trim();
            Write("Exception: ", exception.GetType().Name + ": " + exception.Message + where);
        }
    }

    public enum SystemLanguage
    {
        Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7, Danish = 8,
        Dutch = 9, English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15, Greek = 16, Hebrew = 17,
        Hungarian = 18, Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23, Latvian = 24, Lithuanian = 25,
        Norwegian = 26, Polish = 27, Portuguese = 28, Romanian = 29, Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33,
        Spanish = 34, Swedish = 35, Thai = 36, Turkish = 37, Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40,
        ChineseTraditional = 41, Unknown = 42
    }

    public static class Application
    {
        public static string dataPath => EngineHost.DataPath;
        public static SystemLanguage systemLanguage => EngineHost.SystemLanguage;
        /// <summary>
        /// Only logs the address; Unity opens it with the system's default handler.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL: " + url);
        public static void Quit()
        {
            // Nothing shuts down here: the host is only flagged, whereas Unity quits the player.
            Debug.Log("Application.Quit()");
            EngineHost.QuitRequested = true;
        }
    }

    public static class SystemInfo
    {
        public static string operatingSystem => System.Runtime.InteropServices.RuntimeInformation.OSDescription;
    }

    public static class Screen
    {
        /// <summary>
        /// The width and height are fixed values unless the host sets them; Unity reports the real
        /// screen or window size.
        /// </summary>
        public static int width { get; internal set; } = 1920;
        public static int height { get; internal set; } = 1080;
    }

    public enum CursorLockMode { None = 0, Locked = 1, Confined = 2 }

    public static class Cursor
    {
        /// <summary>
        /// These only store the value, and nothing changes on screen as it would in Unity.
        /// </summary>
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; } = CursorLockMode.None;
    }
}
