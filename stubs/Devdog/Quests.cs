// Stand-in for Devdog Quest System Pro (Devdog.QuestSystemPro: Quest, Task, QuestManager, QuestGiver, SaveLoadManager,
// IRewardGiver, ConditionInfo, WaypointCharacter; .Dialogue: Dialogue, DialogueOwner; .UI: DetailedQuestWindowUI,
// ITextAnimator, RewardRowUI): quests with tasks that progress and complete, rewards given on completion, quest states
// saved to PlayerPrefs and FBPP; written from the callers in src.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Devdog.General;
using Devdog.InventoryPro;
using Devdog.QuestSystemPro.UI;
using UnityEngine;

namespace Devdog.QuestSystemPro
{
    public enum QuestStatus { InActive, Active, Cancelled, Completed }
    public enum TaskStatus { InActive, Active, Cancelled, Completed }
    public enum TaskFilter { All, Active, NotCompleted, Completed }

    public struct ConditionInfo
    {
        public bool status;
        public string message;
        public ConditionInfo(bool status, string message = "") { this.status = status; this.message = message; }
        public static ConditionInfo success => new ConditionInfo(true);
    }

    // The game's Reward*coins classes implement this.
    public interface IRewardGiver
    {
        RewardRowUI rewardUIPrefab { get; }
        ConditionInfo CanGiveRewards(Quest quest);
        void GiveRewards(Quest quest);
    }

    public class Task
    {
        public string key = "";
        public string description = "";
        public float progress;
        public float progressCap = 1f;
        public TaskStatus status;
        public Quest owner;

        public bool isCompleted => status == TaskStatus.Completed;

        public bool Activate()
        {
            if (status == TaskStatus.Active || status == TaskStatus.Completed) return false;
            status = TaskStatus.Active;
            Debug.Log("Task activated: " + key + (owner != null ? " (quest " + owner.ID + ")" : ""));
            return true;
        }

        // Adds progress; reaching progressCap completes the task.
        public bool ChangeProgress(float amount) => SetProgress(progress + amount);
        public bool SetProgress(float value)
        {
            if (status == TaskStatus.Completed || status == TaskStatus.Cancelled) return false;
            progress = Mathf.Clamp(value, 0f, progressCap);
            if (progress >= progressCap) Complete();
            return true;
        }

        // Completing the last open task of an active quest completes the quest.
        public bool Complete()
        {
            if (status == TaskStatus.Completed) return false;
            progress = progressCap;
            status = TaskStatus.Completed;
            Debug.Log("Task completed: " + key + (owner != null ? " (quest " + owner.ID + ")" : ""));
            if (owner != null && owner.status == QuestStatus.Active && owner.tasks.All(t => t.isCompleted)) owner.CompleteAndGiveRewards();
            return true;
        }

        public override string ToString() => key;
    }

    public class Quest : ScriptableObject
    {
        public uint ID;
        public string description = "";
        public QuestStatus status;
        public Task[] tasks = new Task[0];
        public IRewardGiver[] rewardGivers = new IRewardGiver[0];

        // Host side: a quest as the quest database holds it (tasks by key).
        public static Quest Create(uint id, string name, params string[] taskKeys)
        {
            var q = new Quest { ID = id, name = name };
            q.tasks = taskKeys.Select(k => new Task { key = k, description = k, owner = q }).ToArray();
            return q;
        }

        public Task GetTask(string key) => tasks.FirstOrDefault(t => t.key == key);

        public IEnumerable<Task> GetTasks(TaskFilter filter)
        {
            foreach (var t in tasks)
            {
                if (filter == TaskFilter.Active && t.status != TaskStatus.Active) continue;
                if (filter == TaskFilter.Completed && t.status != TaskStatus.Completed) continue;
                if (filter == TaskFilter.NotCompleted && t.status == TaskStatus.Completed) continue;
                yield return t;
            }
        }

        // Makes the quest active and activates its first task (the game activates later tasks itself).
        public bool Activate(bool resetTaskProgress = true)
        {
            if (status == QuestStatus.Active) return false;
            status = QuestStatus.Active;
            foreach (var t in tasks)
            {
                t.owner = this;
                if (resetTaskProgress) { t.progress = 0f; t.status = TaskStatus.InActive; }
                else if (t.status != TaskStatus.Completed) t.status = TaskStatus.InActive;
            }
            var first = tasks.FirstOrDefault(t => !t.isCompleted);
            if (first != null) first.Activate();
            Debug.Log("Quest activated: " + ID + " " + name);
            return true;
        }

        public bool CanComplete() => status == QuestStatus.Active && tasks.All(t => t.isCompleted) && rewardGivers.All(r => r.CanGiveRewards(this).status);

        public bool CompleteAndGiveRewards()
        {
            if (!CanComplete()) return false;
            status = QuestStatus.Completed;
            Debug.Log("Quest completed: " + ID + " " + name);
            foreach (var r in rewardGivers) r.GiveRewards(this);
            return true;
        }
    }

    public class QuestSettingsDatabase : ScriptableObject
    {
        public RewardRowUI defaultRewardRowUI;
    }

    public class QuestManager : MonoBehaviour
    {
        static QuestManager inst;
        public static QuestManager instance
        {
            get { if (inst == null) inst = FindObjectOfType<QuestManager>(); return inst; }
            set => inst = value;
        }

        // The quests of the game in the order of the manager's list (set by the host, as in the scene).
        public Quest[] quests = new Quest[0];
        public QuestSettingsDatabase settingsDatabase = new QuestSettingsDatabase();

        public bool HasActiveQuest(Quest quest) => quest != null && quest.status == QuestStatus.Active;
        public bool HasCompletedQuest(Quest quest) => quest != null && quest.status == QuestStatus.Completed;
    }

    public class QuestGiver : MonoBehaviour
    {
        public Quest[] quests = new Quest[1];
    }

    // The game's saves of the quest states: "NN_QUEST_SYSTEM_PRO_QUEST_STATES_0" (NN the game slot) and the backups
    // "NN_b_QUEST_SYSTEM_PRO_QUEST_STATES_0", in PlayerPrefs and in FBPP.
    public class SaveLoadManager : MonoBehaviour
    {
        const string Name = "QUEST_SYSTEM_PRO_QUEST_STATES_";
        static string Key() => CollectionSaverLoaderBase.SlotPrefix() + "_" + Name + "0";
        static string BackupKey(int b) => CollectionSaverLoaderBase.SlotPrefix() + "_" + CollectionSaverLoaderBase.Cut(b) + "_" + Name + "0";

        // Saved form: one "questID:status:task=progress/status,..." per quest, ';'-separated.
        public void GuardarMisionesPrincipales()
        {
            var qm = QuestManager.instance;
            if (qm == null) return;
            var sb = new StringBuilder();
            foreach (var q in qm.quests)
            {
                if (q == null) continue;
                if (sb.Length > 0) sb.Append(';');
                sb.Append(q.ID).Append(':').Append((int)q.status).Append(':');
                sb.Append(string.Join(",", q.tasks.Select(t => t.key.Replace(",", "").Replace("=", "") + "=" + t.progress.ToString(CultureInfo.InvariantCulture) + "/" + (int)t.status)));
            }
            CollectionSaverLoaderBase.Write(Key(), sb.ToString());
            Debug.Log("Saved quest states " + Key());
        }

        public void CargarMisionesPrincipales()
        {
            var qm = QuestManager.instance;
            var data = CollectionSaverLoaderBase.Read(Key());
            if (qm == null || data.Length == 0) return;
            foreach (var rec in data.Split(';'))
            {
                var f = rec.Split(new[] { ':' }, 3);
                if (f.Length < 3 || !uint.TryParse(f[0], out var id)) continue;
                var q = qm.quests.FirstOrDefault(x => x != null && x.ID == id);
                if (q == null) continue;
                q.status = (QuestStatus)int.Parse(f[1]);
                foreach (var ts in f[2].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var kv = ts.Split('=');
                    var t = kv.Length == 2 ? q.GetTask(kv[0]) : null;
                    if (t == null) continue;
                    var ps = kv[1].Split('/');
                    float.TryParse(ps[0], NumberStyles.Float, CultureInfo.InvariantCulture, out t.progress);
                    if (ps.Length > 1) t.status = (TaskStatus)int.Parse(ps[1]);
                }
            }
            Debug.Log("Loaded quest states " + Key());
        }

        public void CopyBackupQuest(int from, int to) => CollectionSaverLoaderBase.Copy(BackupKey(from), BackupKey(to));
        public void CopyBackupQuestSavePrincipal() => CollectionSaverLoaderBase.Copy(Key(), BackupKey(1));
    }

    // An NPC or car walking its waypoints; the game's additions move it to its start-of-day spot, put it to sleep ...
    public class WaypointCharacter : MonoBehaviour
    {
        public bool ERESunCOCHE;
        public GameObject puertaareiniciar;   // the door the NPC closes when its day is reset
        public GameObject conductor;          // the driver shown in a car
        public Transform posicionInicioDia;   // start-of-day spot (default: where it was at Start)
        public int currentWaypointIndex;
        public bool dormido, tiendaAbierta = true, enMarcha = true;
        Vector3 startPos; Quaternion startRot; bool started;

        void Start() { startPos = transform.position; startRot = transform.rotation; started = true; }

        public void ColocaenPosicionInicioDia()
        {
            if (posicionInicioDia != null) { transform.position = posicionInicioDia.position; transform.rotation = posicionInicioDia.rotation; }
            else if (started) { transform.position = startPos; transform.rotation = startRot; }
        }
        /// <summary>
        /// This stub moves nothing along any waypoint. dormido, enMarcha, tiendaAbierta and
        /// currentWaypointIndex are only flags, and no code here reads them.
        /// </summary>
        public void DuermeNPC() { dormido = true; enMarcha = false; }
        public void DespiertaNPC() { dormido = false; enMarcha = true; }
        public void DespiertaNPCHeidienHospital() { DespiertaNPC(); }
        public void CierraTiendaNPC() { tiendaAbierta = false; }
        public void DetieneTrayectoriaparaReinicioCoche() { enMarcha = false; }
        public void MuestraConductor(bool show) { if (conductor != null) conductor.SetActive(show); }
        public void ReiniciacurrentWaypointIndex() { currentWaypointIndex = 0; enMarcha = true; }
    }
}

namespace Devdog.QuestSystemPro.Dialogue
{
    public class Dialogue : ScriptableObject
    {
        public bool isActive;
        /// <summary>
        /// This stub only sets isActive and logs. No dialogue nodes run and no dialogue window
        /// opens, unlike in Quest System Pro, and nothing here sets isActive back to false.
        /// </summary>
        public void StartDialogue() { isActive = true; Debug.Log("Dialogue started: " + name); }
    }

    public class DialogueOwner : MonoBehaviour
    {
        public Dialogue dialogue;
        // The game's addition: starts the owner's dialogue.
        public void ActivaDialogo() { if (dialogue != null) dialogue.StartDialogue(); else Debug.Log("Dialogue owner " + name + " has no dialogue"); }
    }
}

namespace Devdog.QuestSystemPro.UI
{
    public interface ITextAnimator
    {
        void AnimateText(string text);
    }

    // Host side: a text animator that shows the whole text at once (in the Text on its GameObject, if any).
    public class TextAnimator : MonoBehaviour, ITextAnimator
    {
        public string text = "";
        public void AnimateText(string text)
        {
            this.text = text;
            var t = GetComponent<UnityEngine.UI.Text>();
            if (t != null) t.text = text;
        }
    }

    public class DetailedQuestWindowUI : MonoBehaviour
    {
        public Quest selectedQuest;
        /// <summary>
        /// This stub only remembers the quest and draws no window content, unlike the library's
        /// window, which rebuilds its UI for the given quest.
        /// </summary>
        public void Repaint(Quest quest) { selectedQuest = quest; }
    }

    public class RewardRowUI : MonoBehaviour { }
}
