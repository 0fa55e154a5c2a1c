// Stand-in for Steamworks.NET's SteamManager sample component: Steam never initialises here, so Initialized stays false.
using UnityEngine;

public class SteamManager : MonoBehaviour
{
    static bool initialized;
    public static bool Initialized => initialized;

    void Awake() { initialized = Steamworks.SteamAPI.Init(); }
}
