// Stand-in for Steamworks.NET (SteamAPI, SteamFriends, SteamUserStats, Callback<>, GameOverlayActivated_t): a platform and
// sign-in service that is not rebuilt. Steam never initialises (SteamAPI.Init() answers false), so it knows of no
// achievement and sets none; nothing is owned or bought (src asks for no purchase). Written from the callers in src.
using System;

namespace Steamworks
{
    public static class SteamAPI
    {
        public static bool Init() => false;
        public static void RunCallbacks() { }
    }

    public static class SteamFriends
    {
        public static string GetPersonaName() => "";
    }

    public static class SteamUserStats
    {
        public static bool RequestCurrentStats() => false; // not logged in
        public static bool StoreStats() => false;

        public static bool GetAchievement(string name, out bool achieved)
        {
            achieved = false;
            return false;
        }

        public static bool SetAchievement(string name) => false;
    }

    public struct GameOverlayActivated_t
    {
        public byte m_bActive;
    }

    public class Callback<T>
    {
        public Action<T> func;
        public static Callback<T> Create(Action<T> func) => new Callback<T> { func = func };
    }
}
