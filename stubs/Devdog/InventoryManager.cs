// Stand-in for Devdog Inventory Pro's InventoryManager (items and currencies over all the player's inventories),
// InventoryPlayer, notices (InventoryNoticeMessage, LangDatabase): the player's inventories are the live InventoryUI
// collections, and the money lives in them (saved with them); written from the callers in src.
using System;
using System.Collections.Generic;
using Devdog.General;
using UnityEngine;

namespace Devdog.InventoryPro
{
    public class InventoryManager : ManagerBase<InventoryManager>
    {
        static LangDatabase lang;
        public static LangDatabase langDatabase { get => lang ??= new LangDatabase(); set => lang = value; }

        static List<InventoryUI> Inventories => ItemCollectionBase.Live<InventoryUI>();

        static ulong RoomFor(List<InventoryUI> invs, InventoryItemBase item)
        {
            ulong room = 0;
            foreach (var c in invs) room += c.GetRoomFor(item);
            return room;
        }

        // ---- items ----
        public static bool CanAddItem(InventoryItemBase item)
            => item != null && RoomFor(Inventories, item) >= Math.Max(1u, item.currentStackSize);

        /// <summary>
        /// storedItems and repaint are ignored in this stub: nothing is reported back through
        /// storedItems and no window is repainted, whereas Inventory Pro uses both.
        /// </summary>
        public static bool AddItem(InventoryItemBase item, object storedItems = null, bool repaint = true)
            => item != null && AddAmount(item, Math.Max(1u, item.currentStackSize));

        internal static bool AddAmount(InventoryItemBase item, uint amount)
        {
            var invs = Inventories;
            if (RoomFor(invs, item) < amount) { Debug.Log("Inventory full: cannot add " + amount + " x " + item.name); return false; }
            foreach (var c in invs)
            {
                if (amount == 0) break;
                uint n = Math.Min(amount, c.GetRoomFor(item));
                if (n > 0 && c.AddAmount(item, n)) amount -= n;
            }
            return true;
        }

        public static uint GetItemCount(uint itemID, bool checkChildItems = false)
        {
            uint n = 0;
            foreach (var c in Inventories) n += c.GetItemCount(itemID);
            return n;
        }

        // Removes up to `amount` units from the player's inventories; returns how many were removed.
        public static uint RemoveItem(uint itemID, uint amount, bool alsoFromBank = false)
        {
            // alsoFromBank is ignored: only the player's InventoryUI collections are searched, and
            // no bank collection is ever touched, whatever the flag says.
            uint removed = 0;
            foreach (var c in Inventories) { if (removed >= amount) break; removed += c.RemoveItem(itemID, amount - removed); }
            return removed;
        }

        // ---- currencies (currency 1 is the game's money) ----
        public static float GetCurrencyCount(uint currencyID, bool alsoFromBank = false)
        {
            float n = 0;
            foreach (var c in Inventories) if (c.currencies.TryGetValue(currencyID, out var v)) n += v;
            return n;
        }

        public static void AddCurrency(uint currencyID, float amount)
        {
            var invs = Inventories;
            if (invs.Count == 0) { Debug.LogWarning("AddCurrency: the player has no inventory (InventoryUI)"); return; }
            invs[0].currencies.TryGetValue(currencyID, out var v);
            invs[0].currencies[currencyID] = v + amount;
        }

        /// <summary>
        /// allowCurrencyConversions is ignored: only the balance of currencyID itself counts, with
        /// none of the conversion from other currencies that Inventory Pro can do.
        /// </summary>
        public static bool CanRemoveCurrency(uint currencyID, float amount, bool allowCurrencyConversions = true)
            => GetCurrencyCount(currencyID) >= amount;

        public static bool RemoveCurrency(uint currencyID, float amount)
        {
            if (!CanRemoveCurrency(currencyID, amount)) return false;
            foreach (var c in Inventories)
            {
                if (amount <= 0) break;
                if (!c.currencies.TryGetValue(currencyID, out var v) || v <= 0) continue;
                float n = Math.Min(v, amount);
                c.currencies[currencyID] = v - n;
                amount -= n;
            }
            return true;
        }
    }

    public class InventoryPlayer : MonoBehaviour
    {
        StatsCollection statsValue; object statsOwner;
        public StatsCollection stats
        {
            get { if (!ReferenceEquals(statsOwner, this)) { statsValue = new StatsCollection(); statsOwner = this; } return statsValue; }
        }

        // Makes this the current player of the managers.
        public void Init()
        {
            PlayerManager.instance.currentPlayer = new Player { inventoryPlayer = this };
            Debug.Log("InventoryPlayer initialised: " + name);
        }
    }

    // A notice on screen: here one line of the log.
    public class InventoryNoticeMessage
    {
        public string title, message;
        public NoticeDuration duration;
        public Color color;

        public InventoryNoticeMessage(string title, string message, NoticeDuration duration, Color color)
        {
            this.title = title; this.message = message; this.duration = duration; this.color = color;
        }

        public void Show(params object[] parameters)
        {
            var parts = new List<string>();
            if (!string.IsNullOrEmpty(message)) parts.Add(message);
            foreach (var p in parameters) { var s = p?.ToString(); if (!string.IsNullOrEmpty(s)) parts.Add(s); }
            Debug.Log("[Notice] " + (string.IsNullOrEmpty(title) ? "" : title + ": ") + string.Join(" ", parts));
        }
    }

    // The game's own messages in Inventory Pro's language database (their texts come from the game's text tables).
    public class LangDatabase : ScriptableObject
    {
        public InventoryNoticeMessage MensajeDemasiadaStaminaParaDormir = new InventoryNoticeMessage("", "", NoticeDuration.ExtraLong, Color.white);
        public InventoryNoticeMessage MensajePersonalizadoHarvestDays = new InventoryNoticeMessage("", "", NoticeDuration.ExtraLong, Color.white);
        public InventoryNoticeMessage MensajePersonalizadoHarvestDaysSuperExtraLong = new InventoryNoticeMessage("", "", NoticeDuration.SuperExtraLong, Color.white);
        public InventoryNoticeMessage MensajePersonalizadoHarvestDaysSuperExtraLongBLACK = new InventoryNoticeMessage("", "", NoticeDuration.SuperExtraLong, Color.black);
        public InventoryNoticeMessage MensajeRecogesItem = new InventoryNoticeMessage("", "", NoticeDuration.ExtraLong, Color.white);
        public InventoryNoticeMessage MensajeRegaderaVacia = new InventoryNoticeMessage("", "", NoticeDuration.ExtraLong, Color.white);
    }
}
