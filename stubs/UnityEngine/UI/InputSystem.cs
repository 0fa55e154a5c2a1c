// Stand-in for Unity's Input System package (UnityEngine.InputSystem and its Controls, DualShock, Switch, UI, XInput namespaces): actions raise their events when the host presses them, devices come and go when the host connects them; written from the callers in src.
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public class InputControl
    {
        public string name { get; set; }
        public override string ToString() => name;
    }

    public class InputDevice : InputControl
    {
        public bool enabled { get; internal set; } = true;
    }

    public class Gamepad : InputDevice
    {
        public static Gamepad current { get; internal set; }
        public static IReadOnlyList<Gamepad> all => InputSystem.gamepads;
    }

    public enum InputDeviceChange { Added, Removed, Disconnected, Reconnected, Enabled, Disabled }

    public static class InputSystem
    {
        internal static readonly List<Gamepad> gamepads = new List<Gamepad>();
        static readonly List<Gamepad> disconnected = new List<Gamepad>();

        public static event Action<InputDevice, InputDeviceChange> onDeviceChange;

        public static void DisableDevice(InputDevice device)
        {
            if (!device.enabled) return;
            device.enabled = false;
            onDeviceChange?.Invoke(device, InputDeviceChange.Disabled);
        }

        public static void EnableDevice(InputDevice device)
        {
            if (device.enabled) return;
            device.enabled = true;
            onDeviceChange?.Invoke(device, InputDeviceChange.Enabled);
        }

        // Host side: plugs in a gamepad (its class follows the name: XInput/Xbox, DualShock, Switch, else a plain Gamepad),
        // makes it Gamepad.current and raises Added, or Reconnected for a pad of that name unplugged before.
        public static Gamepad HostConnectGamepad(string name = "XInputControllerWindows")
        {
            Gamepad pad = disconnected.Find(p => p.name == name);
            InputDeviceChange change = InputDeviceChange.Reconnected;
            if (pad != null) disconnected.Remove(pad);
            else
            {
                change = InputDeviceChange.Added;
                if (name.Contains("XInput") || name.Contains("Xbox")) pad = new XInput.XInputController();
                else if (name.Contains("DualShock")) pad = new DualShock.DualShockGamepad();
                else if (name.Contains("Switch")) pad = new Switch.SwitchProControllerHID();
                else pad = new Gamepad();
                pad.name = name;
            }
            gamepads.Add(pad);
            Gamepad.current = pad;
            onDeviceChange?.Invoke(pad, change);
            return pad;
        }

        // Host side: unplugs a gamepad (default: Gamepad.current) and raises `change` (Removed, or Disconnected).
        public static void HostDisconnectGamepad(Gamepad pad = null, InputDeviceChange change = InputDeviceChange.Removed)
        {
            pad = pad ?? Gamepad.current;
            if (pad == null || !gamepads.Remove(pad)) return;
            disconnected.Add(pad);
            if (Gamepad.current == pad) Gamepad.current = gamepads.Count > 0 ? gamepads[gamepads.Count - 1] : null;
            onDeviceChange?.Invoke(pad, change);
        }

        // Host side: no device, no listener, no enabled action (for EngineHost.Reset or a test's start).
        public static void HostReset()
        {
            gamepads.Clear(); disconnected.Clear(); Gamepad.current = null; onDeviceChange = null;
            InputAction.enabledActions.Clear();
        }
    }

    public enum InputActionType { Value, Button, PassThrough }

    public enum InputActionPhase { Disabled, Waiting, Started, Performed, Canceled }

    public sealed class InputAction
    {
        internal static readonly List<InputAction> enabledActions = new List<InputAction>();
        readonly List<string> bindings = new List<string>();

        public struct CallbackContext
        {
            public InputAction action { get; internal set; }
            public InputActionPhase phase { get; internal set; }
        }

        public InputAction(string name = null, InputActionType type = default, string binding = null,
            string interactions = null, string processors = null, string expectedControlType = null)
        {
            this.name = name;
            this.type = type;
            if (binding != null) bindings.Add(binding);
        }

        public string name { get; }
        public InputActionType type { get; }
        public bool enabled => enabledActions.Contains(this);

        public event Action<CallbackContext> started;
        public event Action<CallbackContext> performed;
        public event Action<CallbackContext> canceled;

        public InputAction AddBinding(string path) { bindings.Add(path); return this; }
        public void Enable() { if (!enabled) enabledActions.Add(this); }
        public void Disable() { enabledActions.Remove(this); }

        public override string ToString() => name;

        // Host side: presses and releases, within the current frame, every enabled action whose name or
        // binding path (e.g. "<Keyboard>/escape") matches (ignoring case): started, performed, then canceled.
        // Returns how many actions were pressed.
        public static int HostPress(string nameOrBindingPath)
        {
            var hits = enabledActions.FindAll(a => a.Matches(nameOrBindingPath));
            foreach (var a in hits)
            {
                a.started?.Invoke(new CallbackContext { action = a, phase = InputActionPhase.Started });
                a.performed?.Invoke(new CallbackContext { action = a, phase = InputActionPhase.Performed });
                a.canceled?.Invoke(new CallbackContext { action = a, phase = InputActionPhase.Canceled });
            }
            return hits.Count;
        }

        bool Matches(string s)
        {
            var ic = StringComparison.OrdinalIgnoreCase;
            if (string.Equals(name, s, ic)) return true;
            foreach (var b in bindings) if (string.Equals(b, s, ic)) return true;
            return false;
        }
    }

    // A map is known by its name only: the game's actions (PAUInputActions) are made without one.
    public class InputActionMap
    {
        public InputActionMap(string name = null) { this.name = name; }
        public string name { get; }
        public InputActionAsset asset { get; internal set; }

        // As Unity prints it: "<asset name> (UnityEngine.InputSystem.InputActionAsset):<map>", or the bare name.
        public override string ToString() =>
            asset != null ? asset.name + " (" + typeof(InputActionAsset).FullName + "):" + name : name;
    }

    public class InputActionAsset : ScriptableObject
    {
        readonly List<InputActionMap> maps = new List<InputActionMap>();

        public InputActionMap AddActionMap(string name)
        {
            var m = new InputActionMap(name) { asset = this };
            maps.Add(m);
            return m;
        }
        public InputActionMap FindActionMap(string nameOrId) =>
            maps.Find(m => string.Equals(m.name, nameOrId, StringComparison.OrdinalIgnoreCase));
    }

    // The value an action hands to an On<Action>(InputValue) message of PlayerInput.
    public class InputValue
    {
        readonly object value;
        public InputValue(object value = null) { this.value = value; }

        // A press with no value reads as 1 (a pressed button), as Unity gives it.
        public TValue Get<TValue>() where TValue : struct
        {
            object v = value ?? 1f;
            if (v is TValue t) return t;
            if (v is IConvertible && typeof(IConvertible).IsAssignableFrom(typeof(TValue)))
                return (TValue)Convert.ChangeType(v, typeof(TValue));
            return default;
        }
    }

    public class PlayerInput : MonoBehaviour
    {
        public InputActionAsset actions { get; set; }
        public string defaultActionMap { get; set; }
        public string currentControlScheme { get; set; }
        public InputActionMap currentActionMap { get; set; }

        public void SwitchCurrentActionMap(string mapNameOrId)
        {
            if (actions == null) actions = new InputActionAsset();
            currentActionMap = actions.FindActionMap(mapNameOrId) ?? actions.AddActionMap(mapNameOrId);
        }

        void OnEnable()
        {
            if (currentActionMap == null && !string.IsNullOrEmpty(defaultActionMap)) SwitchCurrentActionMap(defaultActionMap);
        }

        // Host side: what PlayerInput does in Unity when one of its actions fires (behaviour "Send Messages"): sends
        // On<actionName>(InputValue) to the GameObject of every active PlayerInput. value: e.g. a Vector2 for Move/Look,
        // a float for a trigger; none means a pressed button. Returns how many PlayerInputs got it.
        public static int HostSend(string actionName, object value = null)
        {
            int n = 0;
            foreach (var p in FindObjectsOfType<PlayerInput>())
            {
                if (!p.isActiveAndEnabled) continue;
                p.gameObject.SendMessage("On" + actionName, new InputValue(value), SendMessageOptions.DontRequireReceiver);
                n++;
            }
            return n;
        }
    }
}

namespace UnityEngine.InputSystem.Controls
{
    public class ButtonControl : InputControl { }
    public class KeyControl : ButtonControl { }
}

namespace UnityEngine.InputSystem.DualShock
{
    public class DualShockGamepad : Gamepad { }
}

namespace UnityEngine.InputSystem.Switch
{
    public class SwitchProControllerHID : Gamepad { }
}

namespace UnityEngine.InputSystem.XInput
{
    public class XInputController : Gamepad { }
}

namespace UnityEngine.InputSystem.UI
{
    public class VirtualMouseInput : MonoBehaviour { }
}
