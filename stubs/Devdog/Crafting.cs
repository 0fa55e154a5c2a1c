// Stand-in for Devdog Inventory Pro's crafting (CraftingCategory, CraftingBlueprint, CraftingProgressContainer,
// CraftingWindowStandardUI): blueprints are game data read from Assets/Resources/CRAFTING_DATABASE.txt; written from
// the callers in src.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Devdog.General;
using UnityEngine;

namespace Devdog.InventoryPro
{
    public class CraftingBlueprint
    {
        public string name = "";
        public string customName = "";
        public bool playerLearnedBlueprint;
        public float craftingTimeDuration;
        public ItemAmountRow[] resultItems = new ItemAmountRow[0];
        public ItemAmountRow[] requiredItems = new ItemAmountRow[0];
        public override string ToString() => name;
    }

    public class CraftingCategory
    {
        public string name = "";
        public CraftingBlueprint[] blueprints = new CraftingBlueprint[0];
        public override string ToString() => name;

        // CRAFTING_DATABASE.txt: '#' comments, a column line, then one line per blueprint:
        // category|blueprint|resultItemID|resultAmount|craftingTime|requiredItems ("id:amount,id:amount", may be empty).
        // A result id of '-' (not revealed by the scripts) gives a placeholder result item named after the blueprint.
        public static CraftingCategory[] Load(string path, ItemDatabase db)
        {
            var cats = new List<CraftingCategory>();
            var bps = new Dictionary<CraftingCategory, List<CraftingBlueprint>>();
            bool header = true;
            foreach (var raw in File.ReadAllLines(path))
            {
                var line = raw.TrimEnd('\r');
                if (line.Length == 0 || line.StartsWith("#")) continue;
                if (header) { header = false; continue; }
                var f = line.Split('|');
                var cat = cats.Find(c => c.name == f[0].Trim());
                if (cat == null) { cat = new CraftingCategory { name = f[0].Trim() }; cats.Add(cat); bps[cat] = new List<CraftingBlueprint>(); }
                var bp = new CraftingBlueprint { name = f[1].Trim(), customName = f[1].Trim() };
                uint.TryParse(f[3].Trim(), out var resultAmount);
                float.TryParse(f[4].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out bp.craftingTimeDuration);
                InventoryItemBase result;
                if (uint.TryParse(f[2].Trim(), out var rid) && rid < db.items.Length) result = db.items[rid];
                else
                {
                    result = ItemDatabase.NewPrefab(bp.name).AddComponent<InventoryItemBase>();
                    result.ID = uint.MaxValue;
                    result.icon = db.items.Length > 0 ? db.items[0].icon : null;
                    result.category = new ItemCategory { name = cat.name };
                    result.rarity = new ItemRarity();
                    result.sellPrice = new CurrencyDecorator { currency = ItemDatabase.Currency(1) };
                    result.buyPrice = new CurrencyDecorator { currency = ItemDatabase.Currency(1) };
                }
                bp.resultItems = new[] { new ItemAmountRow { item = result, amount = Math.Max(1u, resultAmount) } };
                var req = new List<ItemAmountRow>();
                if (f.Length > 5)
                    foreach (var part in f[5].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        var p = part.Split(':');
                        if (uint.TryParse(p[0].Trim(), out var id) && id < db.items.Length)
                            req.Add(new ItemAmountRow { item = db.items[id], amount = p.Length > 1 && uint.TryParse(p[1].Trim(), out var a) ? a : 1 });
                    }
                bp.requiredItems = req.ToArray();
                bps[cat].Add(bp);
            }
            foreach (var c in cats) c.blueprints = bps[c].ToArray();
            return cats.ToArray();
        }
    }

    // The crafting queue of the player. The machine (the game's CraftMachine) delivers the crafted item itself,
    // so a queue entry only counts down and is then dropped.
    public class CraftingProgressContainer
    {
        public class Entry
        {
            public CraftingCategory category;
            public CraftingBlueprint blueprint;
            public int amount;
            public float remainingTime;
            public GameObject machine;
        }

        public readonly List<Entry> craftingQueue = new List<Entry>();
        // The blueprint chosen in the crafting window (the window's asset sets it; no script does).
        public CraftingBlueprint currentBlueprint;

        public void AddBlueprintToCraftingQueue(InventoryPlayer player, CraftingCategory category, CraftingBlueprint blueprint, int amount)
        {
            if (blueprint == null) return;
            craftingQueue.Add(new Entry { category = category, blueprint = blueprint, amount = amount, remainingTime = blueprint.craftingTimeDuration * amount });
            Debug.Log("Crafting queued: " + blueprint.name + " x" + amount);
        }

        // The game's addition: puts back a craft that was saved half done (by blueprint name, with its remaining time).
        public void AddBlueprintToCraftingQueueSaved(GameObject machine, InventoryPlayer player, string blueprintName, int amount, object category, object blueprint, float remainingTime)
        {
            CraftingCategory cat = category as CraftingCategory;
            CraftingBlueprint bp = blueprint as CraftingBlueprint;
            if (bp == null)
                foreach (var c in ItemManager.database.craftingCategories)
                    foreach (var b in c.blueprints)
                        if (bp == null && (b.name.Trim() == blueprintName?.Trim() || b.customName.Trim() == blueprintName?.Trim())) { bp = b; cat = c; }
            craftingQueue.Add(new Entry { category = cat, blueprint = bp, amount = amount, remainingTime = remainingTime, machine = machine });
            Debug.Log("Crafting restored: " + blueprintName + " x" + amount + " remaining " + remainingTime);
        }

        // The game's addition: true when the player holds the ingredients of the current blueprint for `amount` crafts;
        // the ingredients are then taken (inventory first, then the skill bar).
        public bool CompruebaSiPuedesCraftearItem(int amount)
        {
            var bp = currentBlueprint;
            if (bp == null) return false;
            foreach (var row in bp.requiredItems)
                if (InventoryManager.GetItemCount(row.item.ID) + SkillbarUI.CountAll(row.item.ID) < row.amount * (uint)amount) return false;
            foreach (var row in bp.requiredItems)
            {
                uint need = row.amount * (uint)amount;
                need -= InventoryManager.RemoveItem(row.item.ID, need);
                if (need > 0) SkillbarUI.RemoveAll(row.item.ID, need);
            }
            return true;
        }
    }

    public class CraftingWindowStandardUI : MonoBehaviour
    {
        public CraftingCategory currentCategory;

        public void SetCraftingCategory(CraftingCategory category) { currentCategory = category; }
    }
}
