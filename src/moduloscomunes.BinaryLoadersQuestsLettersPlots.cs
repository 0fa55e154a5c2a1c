/*
 * Restores saved game state from binary save files: craft machines, secondary quests, letters and
 * land plots, and starts NPC dialogue loading. Each loader reads its fields in a fixed order that
 * must mirror the writer, ending with a block of sixteen reserved values (four strings, four ints,
 * four floats, four bools) that are read and discarded. Craft machines and plots are matched to
 * objects already in the scene by tag or name and have their fields overwritten; letters are
 * created through CreaCartaenBuzon; secondary quests are instantiated from the "QuestSecondary"
 * resource into the first free slot of VariablesGlobales.MISIONESSEC. Quest loading runs as
 * delayed coroutines on the moduloscomunes component of THISMODULOSCOMUNES, and further coroutines
 * check the quests tied to items 155 and 156 against the main quest state and the player's
 * inventory.
 */
using DuloGames.UI;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using TMPro;
using GeNa.Core;
using System.IO;
using System.Collections;
using EasyBuildSystem.Features.Scripts.Core.Base.Manager;
using System.Collections.Generic;
using System.Linq;
using UnityStandardAssets.Characters.FirstPerson;
using Obi;
using Devdog.QuestSystemPro;
using Devdog.InventoryPro;
using DG.Tweening;
using UnityEngine.Animations.Rigging;
using System;


public partial class moduloscomunes : MonoBehaviour {
    /// <summary>
    /// Loads one craft machine record from a file that holds that record alone. The reader is
    /// opened here and closed at the end, whether or not a matching machine is found. Fields are
    /// read in this order: type tag, machine name, name and transform data, recipe fields, then the
    /// reserved block.
    /// </summary>
    public static void LoadCraftMachineReader(string filepath)
    {
        // FileMode.Open requires the file to exist; File.Open throws if it is missing.
        BinaryReader reader = new BinaryReader(File.Open(filepath, FileMode.Open));
        // The leading string is the record type tag. It is only logged here, but it must be read
        // to move the stream to the machine name.
        string tipocarga = reader.ReadString();
        Debug.Log("tipoobjeto " + tipocarga);

        string nombrecraftmachine = reader.ReadString();
        Debug.Log("Load CRAFT MACHINE: " + nombrecraftmachine);


        string buscapiezacraftmachine = nombrecraftmachine;
        GameObject miplaca = null;
        // Only active objects tagged "CraftMachine" are returned. The match uses Contains, and the
        // loop keeps overwriting miplaca, so the last matching object in the array wins. For
        // example, a saved name "Forge" matches both "Forge" and "ForgeB".
        GameObject[] FILTRODEpiezasBUSCADAS = GameObject.FindGameObjectsWithTag("CraftMachine");
        foreach (GameObject craftmachine in FILTRODEpiezasBUSCADAS)
        {
            if (craftmachine.name.Contains(buscapiezacraftmachine))
            {
                miplaca = craftmachine;
            }


        }

        if (miplaca != null)
        {
            
            // Marks the machine as restored before any other field is applied.
            miplaca.GetComponent<CraftMachine>().CARGADO = true;
            // Renames the matched object to the exact saved name, so an object matched by a
            // partial name ends up with the saved one.
            miplaca.name = nombrecraftmachine;
            // Reads the next part of the record from the same stream. It must run before the
            // recipe fields below, because every read advances the stream position.
            LoadNameandTransformBinary(reader, miplaca,false,false,true);

            // The recipe fields follow in this order: recipe item name, amount, remaining time,
            // original total time, crafting item ID.
            string NombreItemReceta = reader.ReadString();
            int amount = reader.ReadInt32();
            float CraftingRemainingTime = reader.ReadSingle();
            float tiempototaloriginal = reader.ReadSingle();
            uint IDitemcrafting = reader.ReadUInt32();

            miplaca.GetComponent<CraftMachine>().NombreItemReceta = NombreItemReceta;
            miplaca.GetComponent<CraftMachine>().amount = amount;
            miplaca.GetComponent<CraftMachine>().CraftingRemainingTime = CraftingRemainingTime;
            float tiempototal = CraftingRemainingTime;
            // The first assignment is overwritten at once, so tiempototal is always the saved
            // original total. For example, with 30 seconds remaining of 120, the machine and the
            // coroutine get tiempototal = 120 and CraftingRemainingTime = 30.
            tiempototal = tiempototaloriginal;
            miplaca.GetComponent<CraftMachine>().tiempototal = tiempototal;
            miplaca.GetComponent<CraftMachine>().IDitemcrafting = IDitemcrafting;
            // The crafting item ID and, two lines below, its icon are also copied into globals
            // that other code shares.
            VariablesGlobales.IDitemcrafting = IDitemcrafting;

            // The ID is cast to int and used directly as an index into the item database, so it
            // must be a valid index there.
            miplaca.GetComponent<CraftMachine>().itemcrafteando = ItemManager.database.items[(int)miplaca.GetComponent<CraftMachine>().IDitemcrafting].icon.texture;
            VariablesGlobales.iconoitemcrafting = ItemManager.database.items[(int)miplaca.GetComponent<CraftMachine>().IDitemcrafting].icon.texture;
            Debug.Log("icono item " + ItemManager.database.items[(int)miplaca.GetComponent<CraftMachine>().IDitemcrafting].icon.texture);
            RemovePreviewFromEBS(miplaca);
            // Crafting resumes only when time remains. At zero or below, no coroutine starts and
            // the machine just keeps the restored fields. A static method cannot start a coroutine
            // itself, so it is started on the component attached to THISMODULOSCOMUNES.
            if (CraftingRemainingTime > 0)
            {
                THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(ArrancaProcesoCraftMachine(NombreItemReceta, CraftingRemainingTime, amount, miplaca, tiempototal));
            }

            // Consumes the sixteen reserved values (four strings, four ints, four floats, four
            // bools), keeping the reads in the order they were written.
            reader.ReadString();
            reader.ReadString();
            reader.ReadString();
            reader.ReadString();
            reader.ReadInt32();
            reader.ReadInt32();
            reader.ReadInt32();
            reader.ReadInt32();
            reader.ReadSingle();
            reader.ReadSingle();
            reader.ReadSingle();
            reader.ReadSingle();
            reader.ReadBoolean();
            reader.ReadBoolean();
            reader.ReadBoolean();
            reader.ReadBoolean();
            Debug.Log("cargado CRAFT MACHINE " + miplaca.name);
        }
        else
        {
            // When no machine matches, the rest of the record is left unread. The reader is closed
            // right after, so nothing else depends on the stream position.
            Debug.Log("ERROR CARGANDO CRAFT MACHINE: " + nombrecraftmachine + " ------------------------------------");

        }
        reader.Close();

    }
    /// <summary>
    /// Returns at once. The actual load runs as a coroutine that first waits two seconds.
    /// </summary>
    public static void LoadMisionSecundariaReader(string filepath)
    {
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(LoadMisionSecundariaenumeratorReader(filepath));
        
    }


    /// <summary>
    /// Waits two seconds, then creates the Marcus secondary quest (ID 155) only if no slot already
    /// holds a quest with that ID. This is started from CompruebaExistenciadeItemaEntregar when
    /// main quest index 19 is active.
    /// </summary>
    public static System.Collections.IEnumerator CompruebaMisionSecundariaMarcus()
    {
        yield return new WaitForSeconds(2);
        Debug.Log("aquí deberia comprobar si tienes la misión secundaria de entregar planos a Marcus");
        bool TienesMisionSecundaria = THISMODULOSCOMUNES.GetComponent<moduloscomunes>().TienesMisionSecundariaID(155);
        Debug.Log("Tienes la mision secundaria: " + TienesMisionSecundaria);
        if (TienesMisionSecundaria == false)
        {
            THISMODULOSCOMUNES.GetComponent<moduloscomunes>().CreaMisionSecundariaBorradadeMarcus();
            Debug.Log("crea mision secundaria Marcus porque tienes los planos y la mision principal pero no la secundaria");
        }
    }
    /// <summary>
    /// Builds the Marcus delivery quest by hand rather than from a file. The text comes from
    /// TEXT[327] through SustituyeEtiquetasTextoCarta with name "Marcus", one item, reward 250 and
    /// 2000. The quest goes into the first null slot of MISIONESSEC. If every slot up to
    /// MAXIMOMISIONESSECUNDARIAS is taken, nothing is created.
    /// </summary>
    public void CreaMisionSecundariaBorradadeMarcus()
    {
        // 155 serves both as the secondary quest ID and as the item database index of the item to
        // deliver.
        int id = 155;
        string TEXTOMISIONTABLON = SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXT[327], "Marcus", 1, VariablesGlobales.TEXT[310], 250, 2000);

        for (int i = 0; i < VariablesGlobales.MAXIMOMISIONESSECUNDARIAS; i++)
        {
            Debug.Log("mision secundaria indice " + i + ": " + VariablesGlobales.MISIONESSEC[i]);

            InventoryItemBase itemBuscado = ItemManager.database.items[id];
            if (VariablesGlobales.MISIONESSEC[i] == null)
            {
                NPC personaje = DevuelveNPCpornombre("Marcus");
                // The NPC is given the quest (reward 250, the item, count 1, slot i) before the
                // quest object exists. The slot index ties the NPC to this entry.
                personaje.ActivarMision(250, itemBuscado, 1, i);
                // A new instance of the "QuestSecondary" prefab fills the slot. indiceMATRIZ below
                // records the same slot index.
                VariablesGlobales.MISIONESSEC[i] = Instantiate(Resources.Load("QuestSecondary")) as GameObject;
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().idMISIONSECUNDARIA = id;
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCTEXTOMISION = TEXTOMISIONTABLON;
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCTEXTOMISION1linea = TEXTOMISIONTABLON;
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCOBJETO = personaje.NPCobjecto;
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCIMAGEN = null;
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCNOMBRE = "Marcus";
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCitemaentregar = itemBuscado;
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCNUMERODEITEMS = 1;
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCNUMERODEITEMSENTREGADOS = 0;
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCRECOMPENSA = 250;
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCCREAAFINIDAD = true;
                // The deadline is the current game day plus 2000. For example, DIAGAME 10 gives
                // NPCDIALIMITE 2010.
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCDIALIMITE = VariablesGlobales.DIAGAME + 2000;
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().indiceMATRIZ = i;
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().IDitemregaloalcumplirmision = -1;
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().cantidaditemregaloalcumplirmision = 0;
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().IDdialogoalcumplirmisionsecundaria = -1;
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().IDTextoMisionSecundaria = 327;
                Debug.Log("idTextoMisionSecundaria: " + 327);
                // Adds a button for this quest to the quest window, so it shows in the quest menu.
                VariablesGlobales.VENTANAQUEST.GetComponent<ActualizaMenuQuestWindow>().InsertaBotonMisionSecundariaenMenuQuest(VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>());

                Debug.Log("completa proceso de creación de nueva misión secundaria");
                Debug.Log("id: " + VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().idMISIONSECUNDARIA);
                // Stops after the first free slot, so only one copy is created per call.
                break;
            }
        }

    }
    /// <summary>
    /// Scans every slot in order and returns true at the first non-null slot whose quest ID equals
    /// idmision. It returns false when no slot matches, including when all slots are empty.
    /// </summary>
    public bool TienesMisionSecundariaID(int idmision)
    {
        for (int i = 0; i < VariablesGlobales.MAXIMOMISIONESSECUNDARIAS; i++)
        {
            // The null check comes first, so empty slots are skipped before GetComponent is called
            // on them.
            if (VariablesGlobales.MISIONESSEC[i] != null && VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().idMISIONSECUNDARIA == idmision)
            {
                Debug.Log("tienes esta mision secundaria con ID: " + idmision);
                return true;

            }
        }
        return false;
    }

    /// <summary>
    /// Waits four seconds, then checks a secondary quest whose delivery item is 155 or 156 against
    /// the main quest state. For 155 with main quest 19 active, it ensures the Marcus secondary
    /// quest exists. For 156 with main quest 21 active, it does nothing more. With the main quest
    /// inactive, it cancels the secondary quest when the item is in none of the three item counts.
    /// Any other ID does nothing.
    /// </summary>
    public static System.Collections.IEnumerator CompruebaExistenciadeItemaEntregar(uint id)
    {
        yield return new WaitForSeconds(4);
        uint IDitemaentregar = id;
        switch (IDitemaentregar)
        {
            case 155:
                Debug.Log("Detectada mision secundaria de entrega de planos a Marcus");
                // quests[19] is an index into QuestManager's quest list, not a quest ID.
                if (QuestManager.instance.HasActiveQuest(QuestManager.instance.quests[19]))
                {
                    Debug.Log("Detectada mision principal de entrega de planos a Marcus");
                    THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(CompruebaMisionSecundariaMarcus());
                }
                else
                {
                    Debug.Log("Detectada que NO tienes mision principal de entrega de planos a Marcus");
                    Debug.Log("Comprueba si tienes los planos en tu inventario o skillbar");
                    uint COUNTitemsmochilaanne1 = VariablesGlobales.COLECCIONINVENTARIO.GetItemCount(155);
                    uint COUNTitemsmochilaanne2 = VariablesGlobales.COLECCIONSKILLBAR.GetItemCount(155);
                    uint COUNTitemsmochilaanne3 = InventoryManager.GetItemCount(155, true);
                    // A count above zero in any one of the inventory collection, the skillbar or
                    // InventoryManager is enough to keep the secondary quest.
                    if (COUNTitemsmochilaanne1 > 0 || COUNTitemsmochilaanne2 > 0 || COUNTitemsmochilaanne3 > 0 )
                    {
                        Debug.Log("SÍ tienes los planos en tu inventario o skillbar");
                    }
                    else
                    {
                        Debug.Log("ERROR: Detecta que NO tienes los planos en tu inventario o skillbar y tampoco tienes la misión que los crea, pero SÍ tienes la mision secundaria de entregarlos");
                        // Reached only when the main quest is inactive and every count is zero.
                        CancelarMisionSecundariaPorItemaEntregar(155);
                    }
                }
                break;
            case 156:
                Debug.Log("Detectada mision secundaria de entrega de mochila a Anne");
                // quests[21] is the main quest checked for item 156. When it is active, this
                // branch only logs.
                if (QuestManager.instance.HasActiveQuest(QuestManager.instance.quests[21]))
                {
                    Debug.Log("Detectada mision principal de entrega de mochila a Anne");
                }
                else
                {
                    Debug.Log("Detectada que NO tienes mision principal de entrega de mochila a Anne");
                    Debug.Log("Comprueba si tienes la mochila en tu inventario o skillbar");
                    uint COUNTitemsmochilaanne1 = VariablesGlobales.COLECCIONINVENTARIO.GetItemCount(156);
                    uint COUNTitemsmochilaanne2 = VariablesGlobales.COLECCIONSKILLBAR.GetItemCount(156);
                    uint COUNTitemsmochilaanne3 = InventoryManager.GetItemCount(156, true);
                    if (COUNTitemsmochilaanne1 > 0 || COUNTitemsmochilaanne2 > 0 || COUNTitemsmochilaanne3 > 0)
                    {
                        Debug.Log("SÍ tienes la mochila en tu inventario o skillbar");
                    }
                    else
                    {
                        Debug.Log("ERROR: Detecta que NO tienes la mochila en tu inventario o skillbar y tampoco tienes la misión que la crea, pero SÍ tienes la mision secundaria de entregarla");
                        // Same rule as for item 155: no main quest and no item anywhere cancels
                        // the secondary quest tied to item 156.
                        CancelarMisionSecundariaPorItemaEntregar(156);
                    }
                }
                break;
        }

    }
    /// <summary>
    /// Waits two seconds, then restores one secondary quest from a file that holds that record
    /// alone. An expired quest has its file deleted. Otherwise the quest fills the first free slot
    /// and is wired to its NPC, the quest window and, for ID 99999, the notice board.
    /// </summary>
    public static System.Collections.IEnumerator LoadMisionSecundariaenumeratorReader(string filepath)
    {
        yield return new WaitForSeconds(2);
        BinaryReader reader = new BinaryReader(File.Open(filepath, FileMode.Open));
        // The type tag is read to advance the stream; it is only logged.
        string tipocarga = reader.ReadString();
        Debug.Log("tipoobjeto " + tipocarga);
        
        int idMISIONSECUNDARIA = reader.ReadInt32();
        string NPCTEXTOMISION1linea = reader.ReadString();
        string NPCTEXTOMISION = reader.ReadString();
        // The saved long text stores line breaks as a literal backslash-n, which is turned back
        // into real newlines. The one-line texts are left as read.
        NPCTEXTOMISION = NPCTEXTOMISION.Replace("\\n", "\n");
        // The second one-line text is read to keep the order. It is only logged.
        string NPCTEXTOMISION1linea2 = reader.ReadString();
        string NPCNOMBRE = reader.ReadString();
        uint NPCitemaentregarID = reader.ReadUInt32();
        int NPCNUMERODEITEMS = reader.ReadInt32();
        int NPCNUMERODEITEMSENTREGADOS = reader.ReadInt32();
        int NPCRECOMPENSA = reader.ReadInt32();
        bool NPCCREAAFINIDAD = reader.ReadBoolean();
        // The saved slot index is read to keep the stream aligned, but the restored quest takes
        // whichever slot is free (see where indiceMATRIZ is set to i).
        int indiceMATRIZ = reader.ReadInt32();
        int NPCDIALIMITE = reader.ReadInt32();
        int IDitemregaloalcumplirmision = reader.ReadInt32();
        int cantidaditemregaloalcumplirmision = reader.ReadInt32();
        int IDdialogoalcumplirmisionsecundaria = reader.ReadInt32();
        int IDTextoMisionSecundaria = reader.ReadInt32();

        // P16 to P31 are the sixteen reserved values. They are read only to consume them.
        string P16 = reader.ReadString();
        string P17 = reader.ReadString();
        string P18 = reader.ReadString();
        string P19 = reader.ReadString();
        int P20 = reader.ReadInt32();
        int P21 = reader.ReadInt32();
        int P22 = reader.ReadInt32();
        int P23 = reader.ReadInt32();
        float P24 = reader.ReadSingle();
        float P25 = reader.ReadSingle();
        float P26 = reader.ReadSingle();
        float P27 = reader.ReadSingle();
        bool P28 = reader.ReadBoolean();
        bool P29 = reader.ReadBoolean();
        bool P30 = reader.ReadBoolean();
        bool P31 = reader.ReadBoolean();
        int caducidad = NPCDIALIMITE;
        Debug.Log("comprueba caducidad dia limite " + caducidad);
        // A quest is dropped only when the current day is more than one day past its deadline. For
        // example, with deadline 20, day 21 keeps it and day 22 deletes the file.
        if(VariablesGlobales.DIAGAME > caducidad + 1)
        {
            Debug.Log("El dia limite era " + caducidad + " y hoy es "+VariablesGlobales.DIAGAME);
            Debug.Log("borrará este fichero sin anunciar la caducidad de la mision: " + filepath);
            // The reader is closed before File.Delete, because an open handle on the file would
            // make the delete fail.
            reader.Close();
            // Check if file exists with its full path    
            if (File.Exists(filepath))
            {
                // If file found, delete it    
                File.Delete(filepath);
                Debug.Log("fichero borrado");
            }
            else Debug.Log("fichero no existe: " + filepath);
        }
        else
        {


            // These checks wait four seconds, and the rest of this coroutine runs without further
            // yields. So the slot below is already filled when the check runs, and
            // TienesMisionSecundariaID can see this quest.
            if (NPCitemaentregarID == 155)
            {
                THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(CompruebaExistenciadeItemaEntregar(NPCitemaentregarID));
            }
            if (NPCitemaentregarID == 156)
            {
                THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(CompruebaExistenciadeItemaEntregar(NPCitemaentregarID));
            }


            // The first null slot is used. If none is free, the quest is not restored this
            // session, but its file is kept.
            for (int i = 0; i < VariablesGlobales.MAXIMOMISIONESSECUNDARIAS; i++)
            {
                if (VariablesGlobales.MISIONESSEC[i] == null)
                {
                    Debug.Log("mision secundaria indice libre " + i);
                    VariablesGlobales.MISIONESSEC[i] = Instantiate(Resources.Load("QuestSecondary")) as GameObject;
                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().idMISIONSECUNDARIA = idMISIONSECUNDARIA;
                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCTEXTOMISION = NPCTEXTOMISION;
                    Debug.Log("carga texto mision sec: " + NPCTEXTOMISION);
                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCTEXTOMISION1linea = NPCTEXTOMISION1linea;
                    Debug.Log("carga texto mision1linea sec: " + NPCTEXTOMISION1linea);
                    Debug.Log("carga texto mision1linea2 sec: " + NPCTEXTOMISION1linea2);
                    Debug.Log("mision secundaria busca a " + NPCNOMBRE);
                    NPC person = DevuelveNPCpornombre(NPCNOMBRE);
                    Debug.Log("person " + person);
                    // If no NPC has the saved name, the new instance is destroyed, the slot is
                    // emptied and the loop ends, so the quest is skipped and its file stays.
                    if (person == null)
                    {
                        Destroy(VariablesGlobales.MISIONESSEC[i]);
                        VariablesGlobales.MISIONESSEC[i] = null;
                        break;
                    }
                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCOBJETO = person.NPCobjecto;
                    Debug.Log("NPC objeto " + VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCOBJETO);

                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCIMAGEN = null;
                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCNOMBRE = NPCNOMBRE;
                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCNUMERODEITEMS = NPCNUMERODEITEMS;
                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCNUMERODEITEMSENTREGADOS = NPCNUMERODEITEMSENTREGADOS;
                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCRECOMPENSA = NPCRECOMPENSA;
                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCCREAAFINIDAD = NPCCREAAFINIDAD;
                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().indiceMATRIZ = i;
                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCDIALIMITE = NPCDIALIMITE;
                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().IDitemregaloalcumplirmision = IDitemregaloalcumplirmision;
                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().cantidaditemregaloalcumplirmision = cantidaditemregaloalcumplirmision;
                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().IDdialogoalcumplirmisionsecundaria = IDdialogoalcumplirmisionsecundaria;
                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().IDTextoMisionSecundaria = IDTextoMisionSecundaria;
                    Debug.Log("Item id mision sec: " + NPCitemaentregarID);

                    // The saved item ID is cast to int and used directly as an item database
                    // index.
                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCitemaentregar = ItemManager.database.items[(int)NPCitemaentregarID];
                    Debug.Log("Item mision sec: " + VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCitemaentregar.name);
                    // Registers the quest on the NPC with reward, item, count and slot index, as
                    // CreaMisionSecundariaBorradadeMarcus does.
                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCOBJETO.GetComponent<NPC>().ActivarMision(VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCRECOMPENSA, VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCitemaentregar, VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCNUMERODEITEMS, i);
                    // Restores delivery progress by giving the NPC's delivery trigger the count of
                    // items already delivered.
                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCOBJETO.GetComponent<ActivaTriggeroEntregadeItems>().PrefabItemContenido = VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCNUMERODEITEMSENTREGADOS;

                    VariablesGlobales.VENTANAQUEST.GetComponent<ActualizaMenuQuestWindow>().InsertaBotonMisionSecundariaenMenuQuest(VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>());

                    Debug.Log("completa proceso de creación de nueva misión secundaria");
                    Debug.Log("id: " + VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().idMISIONSECUNDARIA);

                    // ID 99999 marks the quest shown on the notice board. Its fields are copied
                    // into the board's globals and the board is activated.
                    if (idMISIONSECUNDARIA == 99999)
                    {
                        VariablesGlobales.NPCNOMBRE = VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCNOMBRE;
                        VariablesGlobales.NPCitemaentregar = VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCitemaentregar;
                        VariablesGlobales.NPCNUMERODEITEMS = VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCNUMERODEITEMS;
                        VariablesGlobales.TEXTOMISIONTABLON = VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCTEXTOMISION;
                        VariablesGlobales.TEXTOMISIONTABLON1linea = VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCTEXTOMISION1linea;
                        VariablesGlobales.NPCOBJETO = VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCOBJETO;
                        VariablesGlobales.NPCNUMERODEITEMSENTREGADOS = VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCNUMERODEITEMSENTREGADOS;
                        VariablesGlobales.NPCRECOMPENSA = VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCRECOMPENSA;
                        VariablesGlobales.NPCCREAAFINIDAD = VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCCREAAFINIDAD;
                        VariablesGlobales.NPCDIALIMITE = VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCDIALIMITE;
                        // This must follow the line that sets NPCOBJETO, because the image is read
                        // from that NPC's component.
                        VariablesGlobales.NPCIMAGEN = VariablesGlobales.NPCOBJETO.GetComponent<NPC>().imagen;
                        OcultaInterroganteTablonMisiones();
                        VariablesGlobales.TABLONDEMISIONES.GetComponent<ActualizaTablonMisiones>().TablonActivaMision();
                        // Builds the board title as "name: item" plus "x" and the count. For
                        // example, Marcus, an item named "Wood" and 3 items give "Marcus: Woodx3".
                        VariablesGlobales.NOMBREnuevamision = VariablesGlobales.NPCNOMBRE + ": " + VariablesGlobales.NPCitemaentregar.name + "x" + VariablesGlobales.NPCNUMERODEITEMS;
                    }
                    else
                    {
                        // For any other ID, only the global board text is set to this quest's
                        // text.
                        VariablesGlobales.TEXTOMISIONTABLON = VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCTEXTOMISION;
                        SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXTOMISIONTABLON, VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCNOMBRE, VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCNUMERODEITEMS,VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCNOMBRE,VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCRECOMPENSA,VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCDIALIMITE);
                    }
                    // Exits after filling one slot, so a file restores at most one quest.
                    break;
                }
            }

        }
        // Closes the reader at the end of both branches.
        reader.Close();
        Debug.Log("sale de cargado mision secundaria");
    }
    /// <summary>
    /// Reads one letter record from its save file, which holds that record alone. The reads below
    /// must match the write order field by field. When no letter object is created, the rest of
    /// the record is left unread.
    /// </summary>
    public static void LoadCARTAReader(BinaryReader reader)
    {
        string nombrecarta = reader.ReadString();
        Debug.Log("Load carta: " + nombrecarta);



        // The letter object is created from the saved name before any field is read. A null result
        // leaves the rest of the record unread.
        GameObject mipieza = CreaCartaenBuzon(nombrecarta);
        if (mipieza != null)
        {

            Carta micarta = mipieza.GetComponent<Carta>();
           

            // The letter fields follow in a fixed order: read flag, day read, day received, year,
            // weekday and season strings, text ID, sender, type, quest ID, items-collected flag
            // and letter ID.
            micarta.LEIDA = reader.ReadBoolean();
            micarta.dialeida = reader.ReadInt32();
            micarta.diarecepcion = reader.ReadInt32();
            micarta.yearcarta = reader.ReadInt32();
            micarta.diasemanarecepcion = reader.ReadString();
            micarta.estacionrecepcion = reader.ReadString();
            micarta.idTextoCarta = reader.ReadInt32();
            micarta.remitente = reader.ReadString();
            micarta.tipocarta = reader.ReadInt32();
            micarta.idquestqueactiva = reader.ReadInt32();
            micarta.itemsrecogidos = reader.ReadBoolean();
            micarta.idCARTA = reader.ReadInt32();

            micarta.IDitemregaloalcumplirmision = reader.ReadInt32();
            micarta.cantidaditemregaloalcumplirmision = reader.ReadInt32();
            micarta.IDdialogoalcumplirmisionsecundaria = reader.ReadInt32();
            micarta.idTextoMisionSecundaria = reader.ReadInt32();

            micarta.NPCNUMERODEITEMS = reader.ReadInt32();
            micarta.NPCRECOMPENSA = reader.ReadInt32();
            micarta.NPCDIASDEPLAZO = reader.ReadInt32();

            // An item ID of 0 means no item is attached. Any positive ID is used directly as an
            // item database index.
            uint itemaentregarid = reader.ReadUInt32();
            if (itemaentregarid > 0)
            {
                micarta.NPCitemaentregar = ItemManager.database.items[(int)itemaentregarid];
            }
            else
            {
                micarta.NPCitemaentregar = null;
            }
            Debug.Log("micarta.NPCNUMERODEITEMS " + micarta.NPCNUMERODEITEMS);
            if (micarta.NPCNUMERODEITEMS == 0)
            {
                //si no ha encontrado ningún dato inserta el que se genera al azar pues la carta viene de otro juego
                Debug.Log("genera carta de mision secundaria con datos no guardados");

                // Random.Range with ints excludes the upper bound, so the base count is 10 to 19
                // before RandomStepINT. The switch below replaces the count for known text IDs.
                micarta.NPCNUMERODEITEMS = RandomStepINT(UnityEngine.Random.Range(10, 20),5);

                int idTextoMisionSecundaria = micarta.idTextoCarta;
                // Known letter text IDs map to a fixed item and count. For example, text 480 gives
                // item 680 with count 10, and text 489 gives item 171 with count 5.
                switch (idTextoMisionSecundaria)
                {
                    case 478:
                        micarta.NPCitemaentregar = ItemManager.database.items[(int)49];
                        micarta.NPCNUMERODEITEMS = 1;
                        break;
                    case 480:
                        micarta.NPCitemaentregar = ItemManager.database.items[(int)680];
                        micarta.NPCNUMERODEITEMS = 10;
                        break;
                    case 680:
                        micarta.NPCitemaentregar = ItemManager.database.items[(int)15];
                        micarta.NPCNUMERODEITEMS = 1;
                        break;
                    case 487:
                        micarta.NPCitemaentregar = ItemManager.database.items[(int)693];
                        micarta.NPCNUMERODEITEMS = 1;
                        break;
                    case 476:
                        micarta.NPCitemaentregar = ItemManager.database.items[(int)16];
                        micarta.NPCNUMERODEITEMS = 1;
                        break;
                    case 328:
                        micarta.NPCitemaentregar = ItemManager.database.items[(int)25];
                        micarta.NPCNUMERODEITEMS = 1;
                        break;
                    case 489:
                        micarta.NPCitemaentregar = ItemManager.database.items[(int)171];
                        micarta.NPCNUMERODEITEMS = 5;
                        break;
                    case 479:
                        micarta.NPCitemaentregar = ItemManager.database.items[(int)682];
                        micarta.NPCNUMERODEITEMS = 2;
                        break;
                    case 681:
                        micarta.NPCitemaentregar = ItemManager.database.items[(int)14];
                        micarta.NPCNUMERODEITEMS = 1;
                        break;
                    case 486:
                        micarta.NPCitemaentregar = ItemManager.database.items[(int)131];
                        micarta.NPCNUMERODEITEMS = 1;
                        break;
                    // Unknown text IDs pick a random entry from itemsrecompensatablon. The loop
                    // stops when index reaches the drawn position, so it selects element
                    // itemposrandom. With an empty array, Range(0, 0) returns 0, the loop does not
                    // run, and the item stays as it was read.
                    default:
                        Debug.Log("no encuentra carta de mision secundaria y asigna item aleatorio");
                        // The moduloscomunes component on the "LevelControl" object supplies the
                        // reward item list.
                        int itemsrecomipensatabloncount = GameObject.Find("LevelControl").GetComponent<moduloscomunes>().itemsrecompensatablon.Length;
                        int itemposrandom = UnityEngine.Random.Range(0, itemsrecomipensatabloncount);
                        int index = 0;
                        for (int i = 0; i < itemsrecomipensatabloncount; i++)
                        {
                            if (index == itemposrandom)
                            {

                                micarta.NPCitemaentregar = GameObject.Find("LevelControl").GetComponent<moduloscomunes>().itemsrecompensatablon[i];
                                Debug.Log("item a entregar: " + micarta.NPCitemaentregar.name);
                                break;
                            }
                            index++;
                        }
                        break;
                }
                Debug.Log("item a entregar: " + micarta.NPCitemaentregar.name);
                // The reward is four times the count times the item's sell price cast to int. For
                // example, 5 items at price 12 give 240.
                micarta.NPCRECOMPENSA = 4 * micarta.NPCNUMERODEITEMS * (int)micarta.NPCitemaentregar.sellPrice.amount;
                // The int Range excludes its upper bound, so the deadline is 3 or 4 days.
                micarta.NPCDIASDEPLAZO = UnityEngine.Random.Range(3, 5);
            }
            // Lowers the global letter counter by one for each letter that is loaded successfully.
            VariablesGlobales.idCARTA = VariablesGlobales.idCARTA - 1;

            // These sixteen reserved values (four strings, four ints, four floats and four bools)
            // are read in the order they are written.
            reader.ReadString();
            reader.ReadString();
            reader.ReadString();
            reader.ReadString();
            reader.ReadInt32();
            reader.ReadInt32();
            reader.ReadInt32();
            reader.ReadInt32();
            reader.ReadSingle();
            reader.ReadSingle();
            reader.ReadSingle();
            reader.ReadSingle();
            reader.ReadBoolean();
            reader.ReadBoolean();
            reader.ReadBoolean();
            reader.ReadBoolean();
            // A letter whose name contains "regalo" gets a gift item from
            // DevuelveRegaloAleatorioNPC and a quantity of 1 or 2. These are drawn anew on each
            // load, not read from the file.
            if(nombrecarta.Contains("regalo"))
            {
                Debug.Log("es una caja con regalo");
                int creaNPCaleatorio = DevuelveRegaloAleatorioNPC();
                micarta.iditemregalo1 = creaNPCaleatorio;
                micarta.cantidadregalo1 = UnityEngine.Random.Range(1, 3);
            }

            Debug.Log("cargada carta " + mipieza.name);
        }
        else
        {
            // The file holds only this record, so leaving its remaining fields unread has no
            // effect on any later read.
            Debug.Log("ERROR CARGANDO carta: " + nombrecarta + " ------------------------------------");

        }

    }
    /// <summary>
    /// Reads one land plot record from its save file, which holds that record alone. Fields are
    /// read only when the scene object named with the "PARCELAENVENTA" suffix is found.
    /// </summary>
    public static void LoadPARCELAReader(BinaryReader reader)
    {
        string nombreparcela = reader.ReadString();
        Debug.Log("Load PARCELA: " + nombreparcela);
        // The scene object's name is the saved name plus a fixed suffix. For example, "Lot3" is
        // looked up as "Lot3PARCELAENVENTA". GameObject.Find only finds active objects.
        string BuscaobjetoPARCELA = nombreparcela + "PARCELAENVENTA";
        Debug.Log("intenta cargar PARCELA " + BuscaobjetoPARCELA);
        GameObject laparcela = GameObject.Find(BuscaobjetoPARCELA);
        if (laparcela != null)
        {

            // The plot fields follow in this order: state, house model name, last payment day,
            // house model ID, rental earnings.
            laparcela.GetComponent<Parcela>().ESTADO = reader.ReadInt32();
            laparcela.GetComponent<Parcela>().MODELOcasa = reader.ReadString();
            laparcela.GetComponent<Parcela>().diaultimopago = reader.ReadInt32();
            laparcela.GetComponent<Parcela>().idmodelocasa = reader.ReadInt32();
            laparcela.GetComponent<Parcela>().beneficiosalquiler = reader.ReadInt32();
            // A saved state of -1 skips construction. Any higher state is lowered by one before
            // ConstruyeParcela runs; for example, a saved 2 becomes 1 when ConstruyeParcela is
            // called.
            if (laparcela.GetComponent<Parcela>().ESTADO > -1)
            {
                laparcela.GetComponent<Parcela>().ESTADO = laparcela.GetComponent<Parcela>().ESTADO - 1;
                laparcela.GetComponent<Parcela>().ConstruyeParcela();
            }

            // Consumes the sixteen reserved values in write order.
            reader.ReadString();
            reader.ReadString();
            reader.ReadString();
            reader.ReadString();
            reader.ReadInt32();
            reader.ReadInt32();
            reader.ReadInt32();
            reader.ReadInt32();
            reader.ReadSingle();
            reader.ReadSingle();
            reader.ReadSingle();
            reader.ReadSingle();
            reader.ReadBoolean();
            reader.ReadBoolean();
            reader.ReadBoolean();
            reader.ReadBoolean();

            Debug.Log("cargada Parcela " + laparcela.name);
        }
        else
        {
            // When no plot object is found, the rest of the record is left unread.
            Debug.Log("ERROR CARGANDO Parcela: " + nombreparcela + " ------------------------------------");

        }

    }
    /// <summary>
    /// Returns at once. The NPC dialogue data is loaded by a coroutine started on the
    /// moduloscomunes component of THISMODULOSCOMUNES.
    /// </summary>
    public static void LoadNPCsidDialogosReader(string filepath)
    {
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(LoadNPCidDialogosenumeratorReader(filepath));

    }

}
