// Part of the stand-in engine (not a Unity type): puts the statics of the UI, EventSystems, Input System and Standard Assets stand-ins back to their defaults, for EngineHost.Reset().
namespace UnityEngine
{
    internal static class UIReset
    {
        internal static void Reset()
        {
            EventSystems.EventSystem.current = null;
            InputSystem.InputSystem.HostReset();
            UnityStandardAssets.Cameras.AbstractTargetFollower.m_Target = null;
        }
    }
}
