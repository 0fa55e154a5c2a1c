// Part of the stand-in engine (not a Unity type): puts the static settings of the Parts stand-ins back to their defaults, for EngineHost.Reset().
namespace UnityEngine
{
    internal static class PartsReset
    {
        internal static void Reset()
        {
            AudioListener.pause = false; AudioListener.volume = 1f;
            RenderSettings.skybox = null; RenderSettings.ambientIntensity = 1f; RenderSettings.ambientLight = default;
            RenderSettings.fog = false; RenderSettings.fogColor = default; RenderSettings.fogDensity = 0f;
            QualitySettings.lodBias = 1f;
            Physics.gravity = new Vector3(0f, -9.81f, 0f);
            GUI.skin = null; GUI.color = Color.white;
        }
    }
}
