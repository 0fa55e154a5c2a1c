// Stand-in for Devdog Inventory Pro's player stats (StatsCollection, IStat, StatLevel): values with a maximum,
// experience and levels; written from the callers in src. The level table of the "Skills levels" stats is the one the
// game's own code assumes (moduloscomunes.DevuelvePuntosInicialesSkillLevel: level i ends where level i+1 starts);
// the maximum values (100) and the single level of the other stats are placeholders.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Devdog.InventoryPro
{
    public class StatLevel
    {
        public float maxValue = 100f;
        public float experienceRequired;
    }

    public class StatDefinition
    {
        public string category = "";
        public string statName = "";
        public override string ToString() => statName;
    }

    public interface IStat
    {
        StatDefinition definition { get; }
        float currentValue { get; }
        float currentMaxValue { get; }
        float currentExperience { get; }
        int currentLevelIndex { get; }
        StatLevel currentLevel { get; }
        void ChangeCurrentValueRaw(float amount, bool fireEvents = true);
        void SetCurrentValueRaw(float value, bool fireEvents = true);
        void ChangeExperience(float amount, bool fireEvents = true);
        void SetExperience(float value, bool fireEvents = true, bool checkLevel = true);
        void SetLevel(int levelIndex, bool fireEvents = true, bool flag = false);
    }

    public class Stat : IStat
    {
        public StatDefinition definition { get; set; }
        public List<StatLevel> levels = new List<StatLevel>();
        public float currentValue { get; private set; }
        public float currentExperience { get; private set; }
        public int currentLevelIndex { get; private set; }
        public StatLevel currentLevel => levels[Mathf.Clamp(currentLevelIndex, 0, levels.Count - 1)];
        public float currentMaxValue => currentLevel.maxValue;

        public void ChangeCurrentValueRaw(float amount, bool fireEvents = true) => SetCurrentValueRaw(currentValue + amount, fireEvents);
        public void SetCurrentValueRaw(float value, bool fireEvents = true) => currentValue = Mathf.Clamp(value, 0f, currentMaxValue);

        // Experience past the current level's requirement moves up the levels (the last level is the top).
        public void ChangeExperience(float amount, bool fireEvents = true)
        {
            currentExperience += amount;
            while (currentLevelIndex < levels.Count - 1 && currentExperience >= levels[currentLevelIndex].experienceRequired) currentLevelIndex++;
        }

        public void SetExperience(float value, bool fireEvents = true, bool checkLevel = true)
        {
            currentExperience = value;
            if (!checkLevel) return;
            currentLevelIndex = 0;
            ChangeExperience(0f, fireEvents);
        }

        // The game's loads (the three-argument callers) set the experience first, then the level: both are kept.
        public void SetLevel(int levelIndex, bool fireEvents = true, bool flag = false)
        {
            currentLevelIndex = Math.Max(0, levelIndex);
        }

        public override string ToString() => definition + " " + currentValue + "/" + currentMaxValue + " (level " + currentLevelIndex + ", xp " + currentExperience + ")";
    }

    public class StatsCollection
    {
        static readonly float[] skillLevelEnds = { 100, 380, 770, 1300, 2150, 3300, 4800, 6900, 10000, 15000 };
        readonly Dictionary<string, Stat> stats = new Dictionary<string, Stat>();

        // A stat is made on first use; those of category "Skills levels" get the game's skill level table.
        public IStat Get(string category, string statName)
        {
            string key = category + "/" + statName;
            if (!stats.TryGetValue(key, out var s))
            {
                s = new Stat { definition = new StatDefinition { category = category, statName = statName } };
                if (category == "Skills levels") foreach (var e in skillLevelEnds) s.levels.Add(new StatLevel { experienceRequired = e });
                else s.levels.Add(new StatLevel());
                s.SetCurrentValueRaw(0f);
                stats[key] = s;
            }
            return s;
        }
    }
}
