// Stand-in for Devdog General (Devdog.General: ManagerBase, PlayerManager, Trigger, TriggerRangeHandler, AudioManager,
// NoticeDuration, [Required]; Devdog.General.Localization; Devdog.General.ThirdParty.UniLinq): plain working pieces written from the callers in src.
using System;
using System.Collections.Generic;
using Devdog.InventoryPro;
using Devdog.QuestSystemPro.Dialogue;
using UnityEngine;

namespace Devdog.General
{
    // Managers are scene singletons: `instance` is the live one in the scene, created on first use if the host made none.
    public class ManagerBase<T> : MonoBehaviour where T : ManagerBase<T>, new()
    {
        static T _instance;
        public static T instance
        {
            get
            {
                if (_instance == null) _instance = FindObjectOfType<T>();
                if (_instance == null) _instance = new GameObject(typeof(T).Name).AddComponent<T>();
                return _instance;
            }
        }
    }

    // The player the managers work for: the GameObject that holds the InventoryPlayer (the protagonist).
    public class Player
    {
        public InventoryPlayer inventoryPlayer;
        public GameObject gameObject => inventoryPlayer != null ? inventoryPlayer.gameObject : null;
    }

    public class PlayerManager : ManagerBase<PlayerManager>
    {
        Player player;
        // Set by InventoryPlayer.Init(); before that the first InventoryPlayer in the scene is taken.
        public Player currentPlayer
        {
            get
            {
                if (player == null || player.inventoryPlayer == null)
                {
                    var ip = FindObjectOfType<InventoryPlayer>();
                    player = ip != null ? new Player { inventoryPlayer = ip } : null;
                }
                return player;
            }
            set => player = value;
        }
    }

    // Inspector marker ([Required] on fields in src).
    [AttributeUsage(AttributeTargets.Field)]
    public class RequiredAttribute : Attribute { }

    public enum NoticeDuration { Short, Medium, Long, ExtraLong, SuperExtraLong }

    public abstract class TriggerBase : MonoBehaviour
    {
        // The window the trigger opens when used (set by the host, as in the scene); may be null.
        public Devdog.General.UI.UIWindow window;
        public virtual void Use()
        {
            Debug.Log("Trigger used: " + name);
            if (window != null) window.Show();
            var owner = GetComponent<DialogueOwner>();
            if (owner != null && owner.enabled) owner.ActivaDialogo();
        }
    }

    public class Trigger : TriggerBase { }

    public class TriggerRangeHandler : MonoBehaviour
    {
        public float useRange = 5f; // placeholder range; the scene's value is not in the scripts
    }

    public class AudioClipInfo
    {
        public AudioClip audioClip;
        public float volume = 1f;
    }

    public class AudioManager : ManagerBase<AudioManager>
    {
        public static void AudioPlayOneShot(AudioClipInfo clip)
        {
            if (clip != null) Debug.Log("AudioPlayOneShot " + (clip.audioClip != null ? clip.audioClip.name : "(no clip)"));
        }
    }
}

namespace Devdog.General.Localization
{
    public static class LocalizationManager
    {
        public static string currentLanguage = "en-US";
        public static void SetLanguage(string language) { currentLanguage = language; Debug.Log("Localization language: " + language); }
    }
}

namespace Devdog.General.ThirdParty.UniLinq
{
    public static class Enumerable
    {
        public static TSource FirstOrDefault<TSource>(this IEnumerable<TSource> source, Func<TSource, bool> predicate)
        {
            foreach (var s in source) if (predicate(s)) return s;
            return default;
        }
    }
}
