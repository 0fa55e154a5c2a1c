// Stand-in for Devdog Inventory Pro's item collections (ItemCollectionBase and its UIs: InventoryUI, SkillbarUI, BankUI,
// plain collections for chests and letters), their savers (CollectionSaverLoaderBase, PlayerPrefsCollectionSaverLoader)
// and the vendor and slot pieces: slots of item stacks that really add, stack, remove, count and save; written from the
// callers in src.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Devdog.General;
using Devdog.General.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Devdog.InventoryPro
{
    public interface ICollectionItem
    {
        InventoryItemBase item { get; set; }
        void Repaint();
    }

    public class ItemCollectionSlot : ICollectionItem
    {
        public InventoryItemBase item { get; set; }
        public virtual void Repaint() { }
        public override string ToString() => item == null ? "(empty)" : item.name + " x" + item.currentStackSize;
    }

    public abstract class ItemCollectionBase : MonoBehaviour, IEnumerable<ICollectionItem>
    {
        static readonly List<ItemCollectionBase> all = new List<ItemCollectionBase>();
        // The live collections of one kind (the player's inventories are the InventoryUI ones).
        internal static List<T> Live<T>() where T : ItemCollectionBase
        {
            all.RemoveAll(c => c == null);
            var r = new List<T>();
            foreach (var c in all) if (c is T t && c.gameObject != null && !c.gameObject.isAsset) r.Add(t);
            return r;
        }

        protected ItemCollectionBase() { all.Add(this); }

        string collName;
        public string collectionName
        {
            get => collName ?? (gameObject != null ? gameObject.name : "");
            set { if (collName == value) return; collName = value; OnCollectionNameChanged(); }
        }
        protected virtual void OnCollectionNameChanged() { }

        public uint initialCollectionSize = 20; // placeholder size; the scene's sizes are not in the scripts
        public Dictionary<uint, float> currencies = new Dictionary<uint, float>();

        ItemCollectionSlot[] slots;
        object builtBy;
        // The slots, built on first use with initialCollectionSize slots (a copy made by Instantiate gets its own).
        public ICollectionItem[] items { get { EnsureSlots(); return slots; } }

        void EnsureSlots()
        {
            if (!ReferenceEquals(builtBy, this))
            {
                if (!all.Contains(this)) all.Add(this);
                var old = slots;
                slots = null;
                currencies = new Dictionary<uint, float>(currencies);
                builtBy = this;
                if (old != null)
                {
                    slots = new ItemCollectionSlot[old.Length];
                    for (int i = 0; i < old.Length; i++)
                        slots[i] = new ItemCollectionSlot { item = old[i].item == null ? null : old[i].item.Clone(old[i].item.currentStackSize) };
                }
            }
            int size = (int)initialCollectionSize;
            if (slots == null) slots = new ItemCollectionSlot[0];
            if (slots.Length < size)
            {
                int n = slots.Length;
                Array.Resize(ref slots, size);
                for (int i = n; i < size; i++) slots[i] = new ItemCollectionSlot();
            }
        }

        protected virtual void Awake() { EnsureSlots(); }

        public IEnumerator<ICollectionItem> GetEnumerator() { EnsureSlots(); return ((IEnumerable<ICollectionItem>)slots).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        // Room for `amount` of this item: free space in its unfull stacks plus empty slots times the max stack.
        public uint GetRoomFor(InventoryItemBase item)
        {
            EnsureSlots();
            ulong room = 0, max = Math.Max(1u, item.maxStackSize);
            foreach (var s in slots)
            {
                if (s.item == null) room += max;
                else if (s.item.ID == item.ID && s.item.currentStackSize < max) room += max - s.item.currentStackSize;
            }
            return (uint)Math.Min(room, uint.MaxValue);
        }

        public bool CanAddItem(InventoryItemBase item) => item != null && GetRoomFor(item) >= Math.Max(1u, item.currentStackSize);

        // Adds item.currentStackSize units of the item (a copy of it: the item given is left as it was), filling the
        // unfull stacks of the same id first, then empty slots. Nothing is added, and false returned, when it does not fit.
        public bool AddItem(InventoryItemBase item, object storedItems = null, bool repaint = true, bool fireEvents = true)
            => item != null && AddAmount(item, Math.Max(1u, item.currentStackSize));

        internal bool AddAmount(InventoryItemBase item, uint amount)
        {
            if (item == null || amount == 0 || GetRoomFor(item) < amount) return false;
            uint max = Math.Max(1u, item.maxStackSize);
            foreach (var s in slots)
            {
                if (amount == 0) break;
                if (s.item != null && s.item.ID == item.ID && s.item.currentStackSize < max)
                {
                    uint n = Math.Min(amount, max - s.item.currentStackSize);
                    s.item.currentStackSize += n;
                    amount -= n;
                }
            }
            foreach (var s in slots)
            {
                if (amount == 0) break;
                if (s.item == null)
                {
                    uint n = Math.Min(amount, max);
                    s.item = item.Clone(n);
                    amount -= n;
                }
            }
            return true;
        }

        // The game's addition: adds `amount` units of the database item `id` to the collection given; false when it does not fit.
        public bool AddItembyID(ItemCollectionBase collection, long id, long amount)
        {
            var db = ItemManager.database;
            if (collection == null || id < 0 || id >= db.items.Length || amount <= 0) return false;
            bool ok = collection.AddAmount(db.items[id], (uint)Math.Min(amount, uint.MaxValue));
            if (!ok) Debug.Log("AddItembyID: no room for " + amount + " x item " + id + " in " + collection.collectionName);
            return ok;
        }

        // Removes up to `amount` units of the item id, from the last stacks first; returns how many were removed.
        public uint RemoveItem(long itemID, long amount = 1)
        {
            EnsureSlots();
            uint left = (uint)Math.Max(0, Math.Min(amount, uint.MaxValue)), removed = 0;
            for (int i = slots.Length - 1; i >= 0 && left > 0; i--)
            {
                var it = slots[i].item;
                if (it == null || it.ID != itemID) continue;
                uint n = Math.Min(left, it.currentStackSize);
                it.currentStackSize -= n;
                left -= n; removed += n;
                if (it.currentStackSize == 0) slots[i].item = null;
            }
            return removed;
        }

        // Removes that very stack; an item that is not in this collection removes one unit of its id.
        public bool RemoveItem(InventoryItemBase item)
        {
            if (item == null) return false;
            EnsureSlots();
            foreach (var s in slots)
                if (ReferenceEquals(s.item, item)) { s.item = null; return true; }
            return RemoveItem(item.ID, 1) > 0;
        }

        public uint GetItemCount(long itemID)
        {
            EnsureSlots();
            uint n = 0;
            foreach (var s in slots) if (s.item != null && s.item.ID == itemID) n += s.item.currentStackSize;
            return n;
        }

        public InventoryItemBase Find(long itemID)
        {
            EnsureSlots();
            foreach (var s in slots) if (s.item != null && s.item.ID == itemID) return s.item;
            return null;
        }

        public uint GetEmptySlotsCount()
        {
            EnsureSlots();
            uint n = 0;
            foreach (var s in slots) if (s.item == null) n++;
            return n;
        }

        public float GetWeight()
        {
            EnsureSlots();
            float w = 0;
            foreach (var s in slots) if (s.item != null) w += s.item.weight * s.item.currentStackSize;
            return w;
        }

        public void Clear(bool fireEvents = true)
        {
            EnsureSlots();
            foreach (var s in slots) s.item = null;
        }

        // Saved form: "slot;slot;...|currency=amount,...", a slot being "id,amount,contenido" or empty.
        public string Serialize()
        {
            EnsureSlots();
            var sb = new StringBuilder();
            for (int i = 0; i < slots.Length; i++)
            {
                if (i > 0) sb.Append(';');
                var it = slots[i].item;
                if (it != null) sb.Append(it.ID).Append(',').Append(it.currentStackSize).Append(',').Append(it.contenido.ToString(CultureInfo.InvariantCulture));
            }
            sb.Append('|').Append(string.Join(",", currencies.Select(c => c.Key + "=" + c.Value.ToString(CultureInfo.InvariantCulture))));
            return sb.ToString();
        }

        public void Deserialize(string data)
        {
            Clear();
            currencies.Clear();
            if (string.IsNullOrEmpty(data)) return;
            var parts = data.Split('|');
            var db = ItemManager.database;
            var cells = parts[0].Split(';');
            if (cells.Length > slots.Length) { initialCollectionSize = Math.Max(initialCollectionSize, (uint)cells.Length); EnsureSlots(); }
            for (int i = 0; i < cells.Length; i++)
            {
                var f = cells[i].Split(',');
                if (f.Length < 2 || !uint.TryParse(f[0], out var id) || id >= db.items.Length || !uint.TryParse(f[1], out var n) || n == 0) continue;
                var it = db.items[id].Clone(n);
                if (f.Length > 2) float.TryParse(f[2], NumberStyles.Float, CultureInfo.InvariantCulture, out it.contenido);
                slots[i].item = it;
            }
            if (parts.Length > 1)
                foreach (var c in parts[1].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var kv = c.Split('=');
                    if (kv.Length == 2 && uint.TryParse(kv[0], out var cid) && float.TryParse(kv[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var amt)) currencies[cid] = amt;
                }
        }

        public override string ToString() => collectionName + " (" + GetType().Name + ")";
    }

    // The player's inventory window: InventoryManager's helpers and currencies work on the InventoryUI collections.
    public class InventoryUI : ItemCollectionBase { }

    // A collection that is not the player's: chests, letters, the NPC gift lists ...
    public class ItemCollection : ItemCollectionBase { }

    public class SkillbarUI : ItemCollectionBase
    {
        // The slot the player has selected (-1: none).
        public int selectedSlot = -1;
        public bool selectorAmpliado;

        internal static uint CountAll(uint id) { uint n = 0; foreach (var s in Live<SkillbarUI>()) n += s.GetItemCount(id); return n; }
        internal static uint RemoveAll(uint id, uint amount) { uint n = 0; foreach (var s in Live<SkillbarUI>()) n += s.RemoveItem(id, amount - n); return n; }

        public InventoryItemBase selectedItem => selectedSlot >= 0 && selectedSlot < items.Length ? items[selectedSlot].item : null;

        public void InicializaSeleccionSlots() { selectedSlot = 0; selectorAmpliado = false; Debug.Log("Skillbar: selection reset to slot 0"); }

        // Host side: the player picks a slot (keys 1..9, wheel); SelectSlot() re-selects the current one.
        public void SelectSlot(int index) { selectedSlot = index; SelectSlot(); }
        public void SelectSlot() { Debug.Log("Skillbar: slot " + selectedSlot + " selected: " + (selectedItem != null ? selectedItem.name : "(empty)")); }

        public void RepaintOfID(uint id) { }
        public void RestauraSelector() { selectorAmpliado = false; }
        public void CompruebasiAmpliaSelector(GameObject slot) { selectorAmpliado = slot != null; }

        // The game's addition: ends the "giving a gift" pose of the player.
        public void DesactivaAnimacionRegalar()
        {
            var go = PlayerManager.instance.currentPlayer?.gameObject;
            var anim = go != null ? go.GetComponent<Animator>() : null;
            if (anim != null) anim.SetBool("regalando", false);
        }

        // The game's addition: hands over one unit of the selected item as a gift and returns its id (-1: nothing selected).
        public int EntregaRegalo()
        {
            var it = selectedItem;
            DesactivaAnimacionRegalar();
            if (it == null) { Debug.Log("EntregaRegalo: no item selected"); return -1; }
            uint id = it.ID;
            it.currentStackSize--;
            if (it.currentStackSize == 0) items[selectedSlot].item = null;
            return (int)id;
        }
    }

    // The chest window: shows the collection named by collectionName (loaded from its save key) and saves it when hidden.
    public class BankUI : ItemCollectionBase
    {
        public RectTransform container;

        protected override void OnCollectionNameChanged() { Clear(); Deserialize(CollectionSaverLoaderBase.Read(CollectionSaverLoaderBase.KeyFor(collectionName))); }

        void Start()
        {
            var w = GetComponent<UIWindow>();
            if (w != null) w.OnHide += () => CollectionSaverLoaderBase.Write(CollectionSaverLoaderBase.KeyFor(collectionName), Serialize());
        }
    }

    // The game's savers write a collection to PlayerPrefs and to FBPP under "NN-InventoryPro_Collection_<name>"
    // (NN the game slot), and read it back from FBPP (PlayerPrefs when FBPP lacks it) when they start.
    public abstract class CollectionSaverLoaderBase : MonoBehaviour
    {
        public ItemCollectionBase collection;
        public bool loadOnStart = true;

        static PropertyInfo slotProp; static FieldInfo slotField; static bool looked;
        // The game slot is the game's VariablesGlobales.IDPARTIDA (read by name: the game's own code is not referenced).
        public static string SlotPrefix()
        {
            if (!looked)
            {
                looked = true;
                foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    var t = a.GetType("VariablesGlobales");
                    if (t == null) continue;
                    slotField = t.GetField("IDPARTIDA", BindingFlags.Public | BindingFlags.Static);
                    slotProp = t.GetProperty("IDPARTIDA", BindingFlags.Public | BindingFlags.Static);
                    break;
                }
            }
            object v = slotField != null ? slotField.GetValue(null) : slotProp?.GetValue(null);
            int id = v is int i ? i : 0;
            return id < 10 ? "0" + id : id.ToString();
        }

        internal static string Cut(int backup) => backup.ToString().Length > 1 ? backup.ToString().Substring(1, 1) : backup.ToString();
        public static string KeyFor(string collectionName) => SlotPrefix() + "-InventoryPro_Collection_" + collectionName.ToLower().Replace(" ", "_");
        public static string BackupKeyFor(int backup, string collectionName) => SlotPrefix() + "-" + Cut(backup) + "-InventoryPro_Collection_" + collectionName.ToLower().Replace(" ", "_");

        internal static string Read(string key) => FBPP.HasKey(key) ? FBPP.GetString(key, "") : PlayerPrefs.GetString(key, "");
        internal static void Write(string key, string data) { PlayerPrefs.SetString(key, data); FBPP.SetString(key, data); FBPP.Save(); }
        internal static void Copy(string from, string to)
        {
            if (!FBPP.HasKey(from) && !PlayerPrefs.HasKey(from)) return;
            Write(to, Read(from));
        }

        ItemCollectionBase Collection
        {
            get
            {
                if (collection == null) collection = GetComponent<ItemCollectionBase>() ?? GetComponentInParent<ItemCollectionBase>() ?? GetComponentInChildren<ItemCollectionBase>(true);
                return collection;
            }
        }

        public string saveName => KeyFor(Collection.collectionName);

        protected virtual void Start() { if (loadOnStart) Load(); }

        public virtual void Save() { Write(saveName, Collection.Serialize()); Debug.Log("Saved collection " + saveName); }

        public virtual void Load()
        {
            var data = Read(saveName);
            if (data.Length > 0) { Collection.Deserialize(data); Debug.Log("Loaded collection " + saveName); }
        }

        // The game's additions: backup rotation (backup i to backup j) and the main save to backup 1.
        public void CopyBackup(int from, int to) => Copy(BackupKeyFor(from, Collection.collectionName), BackupKeyFor(to, Collection.collectionName));
        public void CopyBackupSavePrincipal() => Copy(saveName, BackupKeyFor(1, Collection.collectionName));
    }

    public class PlayerPrefsCollectionSaverLoader : CollectionSaverLoaderBase { }

    public class VendorTrigger : MonoBehaviour
    {
        public string uniqueName = "";
        public float buyPriceFactor = 1f;
        public float sellPriceFactor = 1f;
        // What the vendor sells (set by the host, as in the scene).
        public InventoryItemBase[] items = new InventoryItemBase[0];

        // The game's addition: does this shop trade this item (by id)?
        public bool ItemSeVendeEnEstaTienda(InventoryItemBase item)
        {
            if (item == null) return false;
            foreach (var i in items) if (i != null && i.ID == item.ID) return true;
            return false;
        }

        // Host side (the vendor window's buy button): pays buyPrice x buyPriceFactor per unit and adds the items.
        public bool BuyFromVendor(InventoryItemBase item, uint amount = 1)
        {
            if (item == null || amount == 0) return false;
            float price = (item.buyPrice != null ? item.buyPrice.amount : 0) * buyPriceFactor * amount;
            uint currency = item.buyPrice?.currency?.ID ?? 1;
            if (!InventoryManager.CanRemoveCurrency(currency, price, true)) { Debug.Log("Vendor " + uniqueName + ": not enough money for " + item.name); return false; }
            bool ok = InventoryManager.AddAmount(item, amount);
            if (!ok) { Debug.Log("Vendor " + uniqueName + ": no room for " + item.name); return false; }
            InventoryManager.RemoveCurrency(currency, price);
            Debug.Log("Bought " + amount + " x " + item.name + " for " + price);
            return true;
        }
    }

    public class ItemCollectionSlotUI : MonoBehaviour
    {
        public Image icon;
        public Text itemName;
    }

    public class ItemCollectionSlotUIKeyTrigger : MonoBehaviour
    {
        public InventoryItemBase item;
    }

    public class InfoBoxUI : MonoBehaviour
    {
        public InventoryItemBase currentItem;
        public void HandleInfoBox(InventoryItemBase item) { currentItem = item; }
    }

    public static class InventoryUIUtility
    {
        public static void PositionRectTransformAtPosition(RectTransform rectTransform, Vector3 position)
        {
            if (rectTransform != null) rectTransform.position = position;
        }
    }
}
