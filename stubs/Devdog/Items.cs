// Stand-in for Devdog Inventory Pro's items and item database (InventoryItemBase, ItemDatabase, ItemManager, categories,
// rarities, currencies, ItemTrigger ...): the database is game data read from Assets/Resources/ITEM_DATABASE.txt
// (and CRAFTING_DATABASE.txt, see Crafting.cs); written from the callers in src.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Devdog.General;
using UnityEngine;

namespace Devdog.InventoryPro
{
    public class ItemCategory { public uint ID; public string name = ""; public override string ToString() => name; }
    public class ItemRarity { public uint ID; public string name = ""; public override string ToString() => name; }

    public class CurrencyDefinition { public uint ID; public string singleName = ""; public override string ToString() => singleName; }

    public class CurrencyDecorator
    {
        public CurrencyDefinition currency;
        public uint amount;
        public override string ToString() => amount + " " + currency;
    }

    public class InventoryItemBase : MonoBehaviour
    {
        public uint ID;
        public string description = "";
        public Sprite icon;
        public ItemCategory category;
        public ItemRarity rarity;
        public uint maxStackSize = 1;
        public uint currentStackSize = 1;
        public CurrencyDecorator buyPrice;
        public CurrencyDecorator sellPrice;
        public bool isSellable = true;
        public float weight;
        // The game's own fields on its items (tool contents, and var1..var5 whose meaning depends on the item kind).
        public float contenido;
        public uint contenidoMAX;
        public uint var1;
        public int var2;
        public uint var3;
        public int var4;
        public int var5;

        // A copy holding `stack` units, kept outside the scene like the items Inventory Pro keeps in its collections.
        internal InventoryItemBase Clone(uint stack)
        {
            string n = name;
            while (n.EndsWith("(Clone)")) n = n.Substring(0, n.Length - 7);
            var c = ItemDatabase.NewPrefab(n).AddComponent<InventoryItemBase>();
            c.ID = ID; c.description = description; c.icon = icon; c.category = category; c.rarity = rarity;
            c.maxStackSize = maxStackSize; c.currentStackSize = stack; c.buyPrice = buyPrice; c.sellPrice = sellPrice;
            c.isSellable = isSellable; c.weight = weight; c.contenido = contenido; c.contenidoMAX = contenidoMAX;
            c.var1 = var1; c.var2 = var2; c.var3 = var3; c.var4 = var4; c.var5 = var5;
            return c;
        }
    }

    public class ItemDatabase : ScriptableObject
    {
        public InventoryItemBase[] items = new InventoryItemBase[0];
        public CraftingCategory[] craftingCategories = new CraftingCategory[0];
        public static readonly CurrencyDefinition[] currencies = { new CurrencyDefinition { ID = 0, singleName = "Currency 0" }, new CurrencyDefinition { ID = 1, singleName = "Currency 1" } };

        public static CurrencyDefinition Currency(uint id)
        {
            foreach (var c in currencies) if (c.ID == id) return c;
            return new CurrencyDefinition { ID = id, singleName = "Currency " + id };
        }

        // ITEM_DATABASE.txt: '#' lines are comments, the first other line names the columns; then one line per item,
        // columns separated by '|', ids 0..N in order (an item's ID is its index in items).
        public static ItemDatabase Load(string path)
        {
            var db = CreateInstance();
            db.name = "ItemDatabase";
            var list = new List<InventoryItemBase>();
            var categories = new Dictionary<string, ItemCategory>();
            var rarities = new Dictionary<string, ItemRarity>();
            string[] cols = null;
            var icon = new Sprite { name = "blank icon" };
            foreach (var raw in File.ReadAllLines(path))
            {
                var line = raw.TrimEnd('\r');
                if (line.Length == 0 || line.StartsWith("#")) continue;
                var f = line.Split('|');
                if (cols == null) { cols = f; continue; }
                string V(string col) { int i = Array.IndexOf(cols, col); return i >= 0 && i < f.Length ? f[i].Trim() : ""; }
                uint U(string col) => uint.TryParse(V(col), out var u) ? u : 0;
                int I(string col) => int.TryParse(V(col), out var n) ? n : 0;
                float F(string col) => float.TryParse(V(col), NumberStyles.Float, CultureInfo.InvariantCulture, out var x) ? x : 0f;

                uint id = U("ID");
                var go = NewPrefab(V("name"));
                var item = go.AddComponent<InventoryItemBase>();
                go.AddComponent<Rigidbody>(); go.AddComponent<SphereCollider>(); go.AddComponent<ItemTrigger>();   // an item's world body and pick-up trigger, as the item prefabs hold them
                item.ID = id;
                item.description = V("description");
                item.icon = icon;
                string cat = V("category"), rar = V("rarity");
                if (!categories.TryGetValue(cat, out var c)) categories[cat] = c = new ItemCategory { ID = (uint)categories.Count, name = cat };
                if (!rarities.TryGetValue(rar, out var r)) rarities[rar] = r = new ItemRarity { ID = (uint)rarities.Count, name = rar };
                item.category = c;
                item.rarity = r;
                item.maxStackSize = Math.Max(1u, U("maxStackSize"));
                item.currentStackSize = 1;
                item.buyPrice = new CurrencyDecorator { currency = Currency(1), amount = U("buyPrice") };
                item.sellPrice = new CurrencyDecorator { currency = Currency(1), amount = U("sellPrice") };
                item.isSellable = V("isSellable") == "1";
                item.weight = F("weight");
                item.contenido = F("contenido");
                item.contenidoMAX = U("contenidoMAX");
                item.var1 = U("var1"); item.var2 = I("var2"); item.var3 = U("var3"); item.var4 = I("var4"); item.var5 = I("var5");
                while (list.Count < id) list.Add(null);
                if (list.Count == id) list.Add(item); else list[(int)id] = item;
            }
            db.items = list.ToArray();
            return db;
        }

        static ItemDatabase CreateInstance() => new ItemDatabase();

        // A prototype lives outside the scene, like a prefab: it gets no messages and is not found by Find.
        internal static GameObject NewPrefab(string name) => EngineHost.CreatePrefab(name);
    }

    public class ItemManager : ManagerBase<ItemManager>
    {
        static ItemDatabase db;
        public static string databaseFile = "ITEM_DATABASE.txt";
        public static string craftingFile = "CRAFTING_DATABASE.txt";

        // Loaded on first use from Application.dataPath/Resources; loaded again if the host dropped its objects.
        public static ItemDatabase database
        {
            get
            {
                if (db == null || (db.items.Length > 0 && db.items[0] == null))
                {
                    string dir = Path.Combine(Application.dataPath, "Resources");
                    db = ItemDatabase.Load(Path.Combine(dir, databaseFile));
                    string crafting = Path.Combine(dir, craftingFile);
                    if (File.Exists(crafting)) db.craftingCategories = CraftingCategory.Load(crafting, db);
                }
                return db;
            }
            set => db = value;
        }
    }

    // Named only by `using static Devdog.InventoryPro.DatabaseGenerator;` in src.
    public class DatabaseGenerator { }

    public class ItemAmountRow
    {
        public InventoryItemBase item;
        public uint amount = 1;
    }

    // An item lying in the world: using it picks it up into the player's inventory.
    public class ItemTrigger : Trigger
    {
        public int compruebaobjetoperdido; // the game's lost-object index (0: not a lost object)

        public override void Use()
        {
            var item = GetComponent<InventoryItemBase>();
            if (item != null && InventoryManager.AddItem(item))
            {
                Debug.Log("Picked up " + item.name);
                Destroy(gameObject);
            }
            else base.Use();
        }
    }
}
