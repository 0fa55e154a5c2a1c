// Stand-in for Unity's legacy UnityEngine.Input and KeyCode: keys, buttons and mouse buttons are pressed by the host
// for one frame (EngineHost.PressKey ...), axes hold what the host set; written from the callers in src.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadPeriod = 266, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2
    }

    public static class Input
    {
        sealed class Set<T>
        {
            internal HashSet<T> held = new HashSet<T>(), prev = new HashSet<T>();
            internal readonly HashSet<T> next = new HashSet<T>();
            internal void Begin()
            {
                prev = held;
                held = new HashSet<T>(next);
                next.Clear();
            }
            internal bool Down(T k) => held.Contains(k) && !prev.Contains(k);
            internal bool Up(T k) => prev.Contains(k) && !held.Contains(k);
            internal void Clear() { held.Clear(); prev.Clear(); next.Clear(); }
        }
        static readonly Set<KeyCode> keys = new Set<KeyCode>();
        static readonly Set<string> buttons = new Set<string>();
        static readonly Set<int> mouse = new Set<int>();

        public static bool GetKey(KeyCode key) => keys.held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keys.Down(key);
        /// <summary>
        /// Any button name gives false here unless the host pressed it, while Unity throws an
        /// ArgumentException for a button not set up in the Input Manager.
        /// </summary>
        public static bool GetButton(string buttonName) => buttons.held.Contains(buttonName);
        public static bool GetButtonDown(string buttonName) => buttons.Down(buttonName);
        public static bool GetMouseButton(int button) => mouse.held.Contains(button);
        public static bool GetMouseButtonUp(int button) => mouse.Up(button);
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// Always empty in this stub, while Unity lists the connected joysticks.
        /// </summary>
        public static string[] GetJoystickNames() => Array.Empty<string>();

        // host side
        internal static void BeginFrame() { keys.Begin(); buttons.Begin(); mouse.Begin(); }
        internal static void PressKey(KeyCode k) => keys.next.Add(k);
        internal static void PressButton(string b) => buttons.next.Add(b);
        internal static void ResetAll() { keys.Clear(); buttons.Clear(); mouse.Clear(); mousePosition = Vector3.zero; }
    }
}
