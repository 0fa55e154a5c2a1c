using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Devdog.QuestSystemPro;

public partial class moduloscomunes : MonoBehaviour
{

    #region MATRIZ ANIMALES Y SCOOTERS

    //Funciones ANIMALES
    private void InicializaMatrizAnimales()
    {
        for (int i = 0; i < VariablesGlobales.animalesmaximos; i++)
        {
            VariablesGlobales.animales[i] = null;
        }
    }

    //Funciones SCOOTERS
    private void InicializaMatrizScooters()
    {
        for (int i = 0; i < VariablesGlobales.scooters.Length; i++)
        {
            VariablesGlobales.scooters[i] = null;
        }
    }

    #endregion

    #region MATRIZ LUCES

    private void InicializaMatrizLuces()
    {
        for (int i = 0; i < VariablesGlobales.TOTALLUCES; i++)
        {
            VariablesGlobales.LUCES[i] = null;
        }
    }

    /// <summary>
    /// Puts the light in the first empty slot. When the table is full the light is not registered.
    /// </summary>
    public static void AddLuzenMatrizLuces(GameObject luz)
    {
        for (int i = 0; i < VariablesGlobales.TOTALLUCES; i++)
        {
            if (VariablesGlobales.LUCES[i] == null)
            {
                VariablesGlobales.LUCES[i] = luz;
                return;
            }
        }
    }

    /// <summary>
    /// Frees the slot that holds this light.
    /// </summary>
    public static void DeleteLuzenMatrizLuces(GameObject luz)
    {
        for (int i = 0; i < VariablesGlobales.TOTALLUCES; i++)
        {
            if (VariablesGlobales.LUCES[i] == luz)
            {
                VariablesGlobales.LUCES[i] = null;
                return;
            }
        }
    }

    public static void ApagaTodasLasLuces()
    {
        for (int i = 0; i < VariablesGlobales.TOTALLUCES; i++)
        {
            if (VariablesGlobales.LUCES[i] != null)
            {
                VariablesGlobales.LUCES[i].GetComponent<ActualizaMatrizLuces>().ApagaLuz();
            }
        }
    }

    public static void EnciendeTodasLasLuces()
    {
        for (int i = 0; i < VariablesGlobales.TOTALLUCES; i++)
        {
            if (VariablesGlobales.LUCES[i] != null)
            {
                VariablesGlobales.LUCES[i].GetComponent<ActualizaMatrizLuces>().EnciendeLuz();
            }
        }
    }

    #endregion

    #region MATRIZ OBJETOS MOVIBLES

    private void InicializaMatrizObjetosMovibles()
    {
        for (int i = 0; i < VariablesGlobales.TOTALOBJETOSMOVIBLES; i++)
        {
            VariablesGlobales.OBJETOSMOVIBLES[i] = null;
        }
    }

    /// <summary>
    /// Registers an object that changes place every day (CambiaPosicionArdilla) in the first empty
    /// slot of the movable-object table.
    /// </summary>
    public static void AddLuzenMatrizObjetosMovibles(GameObject objeto)
    {
        for (int i = 0; i < VariablesGlobales.TOTALOBJETOSMOVIBLES; i++)
        {
            if (VariablesGlobales.OBJETOSMOVIBLES[i] == null)
            {
                VariablesGlobales.OBJETOSMOVIBLES[i] = objeto;
                return;
            }
        }
    }

    public static void CambiaPosicionObjetosMovibles()
    {
        for (int i = 0; i < VariablesGlobales.TOTALOBJETOSMOVIBLES; i++)
        {
            if (VariablesGlobales.OBJETOSMOVIBLES[i] != null)
            {
                VariablesGlobales.OBJETOSMOVIBLES[i].GetComponent<CambiaPosicionArdilla>().PosicionaAleatoriamenteObjeto();
            }
        }
    }

    #endregion

    #region MATRIZ ASPERSORES

    private void InicializaMatrizAspersores()
    {
        for (int i = 0; i < VariablesGlobales.TOTALASPERSORES; i++)
        {
            VariablesGlobales.ASPERSORES[i] = null;
        }
    }

    public static void AddAspersorenMatrizAspersores(GameObject aspersor)
    {
        for (int i = 0; i < VariablesGlobales.TOTALASPERSORES; i++)
        {
            if (VariablesGlobales.ASPERSORES[i] == null)
            {
                VariablesGlobales.ASPERSORES[i] = aspersor;
                return;
            }
        }
    }

    public static void BorraAspersorenMatrizAspersores(GameObject aspersor)
    {
        for (int i = 0; i < VariablesGlobales.TOTALASPERSORES; i++)
        {
            if (VariablesGlobales.ASPERSORES[i] == aspersor)
            {
                VariablesGlobales.ASPERSORES[i] = null;
                return;
            }
        }
    }

    public static void ApagaTodosLosAspersores()
    {
        for (int i = 0; i < VariablesGlobales.TOTALASPERSORES; i++)
        {
            if (VariablesGlobales.ASPERSORES[i] != null)
            {
                VariablesGlobales.ASPERSORES[i].GetComponent<ActualizaMatrizAspersores>().ApagaAspersor();
            }
        }
    }

    public static void EnciendeTodosLosAspersores()
    {
        for (int i = 0; i < VariablesGlobales.TOTALASPERSORES; i++)
        {
            if (VariablesGlobales.ASPERSORES[i] != null)
            {
                VariablesGlobales.ASPERSORES[i].GetComponent<ActualizaMatrizAspersores>().EnciendeAspersor();
            }
        }
    }

    #endregion

    #region MATRIZ NPC ID DIALOGOS

    // NPCiddialogos[i,0] holds the NPC name and NPCiddialogos[i,1] its dialogue in progress.
    private void InicializaMatrizNPCiddialogos()
    {
        for (int i = 0; i < VariablesGlobales.MAXIMONPCS; i++)
        {
            VariablesGlobales.NPCiddialogos[i, 0] = null;
            VariablesGlobales.NPCiddialogos[i, 1] = null;
        }
    }

    /// <summary>
    /// Takes the first empty row, as CreaNPCenMatriz does; a full table registers nothing.
    /// </summary>
    public static void CreaNPCiddialogo(string nombrenpc, int iddialogo)
    {
        for (int i = 0; i < VariablesGlobales.MAXIMONPCS; i++)
        {
            if (VariablesGlobales.NPCiddialogos[i, 0] == null)
            {
                VariablesGlobales.NPCiddialogos[i, 0] = nombrenpc;
                VariablesGlobales.NPCiddialogos[i, 1] = iddialogo.ToString();
                return;
            }
        }
    }

    public static void ActualizaNPCiddialogos(string nombrenpc, int iddialogo)
    {
        for (int i = 0; i < VariablesGlobales.MAXIMONPCS; i++)
        {
            if (VariablesGlobales.NPCiddialogos[i, 0] == nombrenpc)
            {
                VariablesGlobales.NPCiddialogos[i, 1] = iddialogo.ToString();
                return;
            }
        }
    }

    /// <summary>
    /// For an NPC without dialogues of its own: picks at random the dialogue in progress of one of
    /// the registered NPCs that have one (id above 0), puts it in NPCTEXTODIALOGO with its tags
    /// replaced (the sender is the NPC being talked to, NPCNOMBRE) and returns it.
    /// </summary>
    public static string DevuelveNPCDialogoAleatorio()
    {
        List<int> iddialogos = new List<int>();
        for (int i = 0; i < VariablesGlobales.MAXIMONPCS; i++)
        {
            if (VariablesGlobales.NPCiddialogos[i, 0] != null && int.Parse(VariablesGlobales.NPCiddialogos[i, 1]) > 0)
            {
                iddialogos.Add(int.Parse(VariablesGlobales.NPCiddialogos[i, 1]));
            }
        }
        if (iddialogos.Count > 0)
        {
            int iddialogo = iddialogos[UnityEngine.Random.Range(0, iddialogos.Count)];
            Debug.Log("dialogo aleatorio: " + iddialogo);
            VariablesGlobales.NPCTEXTODIALOGO = SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXT[iddialogo], VariablesGlobales.NPCNOMBRE, 0, "", 0, 0);
        }
        return VariablesGlobales.NPCTEXTODIALOGO;
    }

    #endregion

    #region TASKS DE MISIONES

    /// <summary>
    /// Advances by one the active task named nombretask of the quest with this ID. Nothing happens
    /// when the quest has no such active task (the quest is not active, or the task is done).
    /// A task that completes becomes TaskActiva for the completed-task notice, and the quest's
    /// next task not yet active is activated (ActiveTaskConRetraso).
    /// </summary>
    public static void IntentaCumplirTaskenMision(int idquest, string nombretask)
    {
        foreach (Quest quest in QuestManager.instance.quests)
        {
            if (quest.ID == idquest)
            {
                CumpleTaskActivaenQuest(quest, nombretask);
                return;
            }
        }
    }

    /// <summary>
    /// The initial missions are the two that CreaMisionesIniciales activates on the first day
    /// (quests[2] and quests[3]); the task is looked for in both.
    /// </summary>
    public static void IntentaCumplirTaskenMisionInicial(string nombretask)
    {
        for (int i = 2; i <= 3; i++)
        {
            if (CumpleTaskActivaenQuest(QuestManager.instance.quests[i], nombretask))
            {
                return;
            }
        }
    }

    /// <summary>
    /// Friends Forever is named by no ID in the code, so its active task is looked for in every
    /// quest; the first active one with that name advances.
    /// </summary>
    public static void IntentaCumplirTaskenMisionFriendsForever(string nombretask)
    {
        foreach (Quest quest in QuestManager.instance.quests)
        {
            if (CumpleTaskActivaenQuest(quest, nombretask))
            {
                return;
            }
        }
    }

    /// <summary>
    /// Each NPC met for the first time advances the initial mission's task of meeting the NPCs.
    /// </summary>
    public static void IntentaConocerNPSenMisionInicial()
    {
        IntentaCumplirTaskenMisionInicial("Meet");
    }

    private static bool CumpleTaskActivaenQuest(Quest quest, string nombretask)
    {
        foreach (var task in quest.GetTasks(TaskFilter.Active))
        {
            if (task.key.ToString() == nombretask)
            {
                Debug.Log("cumple task " + nombretask + " de quest id " + quest.ID);
                task.ChangeProgress(1f);
                if (task.isCompleted)
                {
                    VariablesGlobales.TaskActiva = task;
                    MuestraVENTANACOMPLETEDTASK();
                    foreach (var siguiente in quest.tasks)
                    {
                        if (siguiente.status == TaskStatus.InActive)
                        {
                            ActiveTaskConRetraso(siguiente);
                            break;
                        }
                    }
                }
                return true;
            }
        }
        return false;
    }

    #endregion

    #region BORRADO DE PARTIDAS

    /// <summary>
    /// Deletes the slot's files in the save folder: every file whose name starts with the slot
    /// number padded to two digits and a dash (for slot 3, "03-...").
    /// </summary>
    public static void BorraFicherosPartida(int partidaaborrar)
    {
        string Nombrepartida = "";
        if (partidaaborrar < 10)
        {
            Nombrepartida = "0" + partidaaborrar.ToString();
        }
        else
        {
            Nombrepartida = partidaaborrar.ToString();
        }

        DirectoryInfo directorio = new DirectoryInfo(pathForDocumentsFile(""));
        foreach (FileInfo file in directorio.GetFiles(Nombrepartida + "-*"))
        {
            Debug.Log("fichero borrado de partida " + file.FullName);
            file.Delete();
        }
    }

    /// <summary>
    /// Deletes the backup folders of the slot, savebackup/N1 to savebackup/N9 (the nine that
    /// GuardarPartidaBackups rotates).
    /// </summary>
    public static void BorraFicherosPartidaBackup(int partidaaborrar)
    {
        for (int i = 1; i < 10; i++)
        {
            BorraDirectorioBackup(int.Parse(partidaaborrar.ToString() + i.ToString()), true);
        }
    }

    /// <summary>
    /// Empties the folder savebackup/numerobackup; with borradirectorio the folder itself is
    /// removed too, otherwise it stays (empty) for the copy that follows.
    /// </summary>
    public static void BorraDirectorioBackup(int numerobackup, bool borradirectorio)
    {
        string PATHBACKUP = VariablesGlobales.PATHMASTER + "/Resources/savebackup/" + numerobackup.ToString() + "/";
        if (Directory.Exists(PATHBACKUP))
        {
            DirectoryInfo dir = new DirectoryInfo(PATHBACKUP);
            foreach (FileInfo file in dir.GetFiles("*.*"))
            {
                file.Delete();
            }
            Debug.Log("Vaciado de directorio: " + PATHBACKUP);
            if (borradirectorio)
            {
                Directory.Delete(PATHBACKUP, true);
            }
        }
    }

    /// <summary>
    /// Deletes the slot's quest states, saved under "NN_QUEST_SYSTEM_PRO_QUEST_STATES_0" in FBPP
    /// and in PlayerPrefs.
    /// </summary>
    public static void BorraQuestSystemProMisiones(int partidaaborrar)
    {
        string Nombrepartida = "";
        if (partidaaborrar < 10)
        {
            Nombrepartida = "0" + partidaaborrar.ToString();
        }
        else
        {
            Nombrepartida = partidaaborrar.ToString();
        }

        string PlayerPrefsQuest = Nombrepartida + "_QUEST_SYSTEM_PRO_QUEST_STATES_0";

        Debug.Log("Intenta borrar misiones: " + PlayerPrefsQuest);
        if (FBPP.HasKey(PlayerPrefsQuest))
        {
            Debug.Log("borradas misiones con PlayerPrefs FBPP: " + PlayerPrefsQuest);
            FBPP.DeleteKey(PlayerPrefsQuest);
        }
        if (PlayerPrefs.HasKey(PlayerPrefsQuest))
        {
            Debug.Log("borradas misiones en PlayerPrefs: " + PlayerPrefsQuest);
            PlayerPrefs.DeleteKey(PlayerPrefsQuest);
        }
    }

    #endregion
}
