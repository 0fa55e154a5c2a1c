/*
 * Static helpers for one shared MonoBehaviour cover buying an animal, indexed slot tables, save
 * backups, the full save pass and the reset of global state. Nearly all state lives in static
 * fields and fixed-size arrays of VariablesGlobales. Slot tables share one pattern: an init pass
 * clears every slot, an add fills the first null slot and returns its index (or -1 when full), and
 * a remove nulls a slot. Saving runs as a chain of phases, each in its own try/catch, so one
 * failed phase is logged and the later phases still run. Backups rotate numbered folders before
 * copying the live save files in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Devdog.QuestSystemPro;
using Devdog.InventoryPro;
using EasyBuildSystem.Features.Scripts.Core.Base.Piece;
using Debug = UnityEngine.Debug;

public partial class moduloscomunes : MonoBehaviour
{
    #region COSAS TIENDA COMPRAS

    #region CONEJITO ------------------------

    /// <summary>
    /// Charges buyPrice in currency 1 for a new rabbit and houses it in a coop, or else a barn. All
    /// checks run before anything is spawned, so a failed purchase changes nothing.
    /// </summary>
    public static void CompraConejito(float buyPrice)
    {
        //verifica si hay dinero para la compra---

        if (!InventoryManager.CanRemoveCurrency(1, buyPrice, true))
        {
            // The money check comes first, so a player without funds gets the money message even
            // when no building has room.
            PlaySoundFailed();
            MuestraMensajeNoDineroCompraAnimal();
            return;
        }

        //verifica si hay espacio en alguna estructura libre
        if (!TienesEspacioenEstructura("COOP") && !TienesEspacioenEstructura("BARN"))
        {
            // Both building kinds are tried. The buy is refused only when neither has a free
            // place.
            PlaySoundFailed();
            MuestraMensajeNoEstructuraCompraAnimal();
            return;
        }

        //se queda en la variable VariablesGlobales.estructuraconsitiolibre el espcaio libre
        if (!TienesEspacioenEstructura("COOP"))
            TienesEspacioenEstructura("BARN");

        // TienesEspacioenEstructura leaves the building it found in
        // VariablesGlobales.estructuraconsitiolibre. The coop is tried first, so a coop with room
        // is preferred. The barn call only runs to refill the global when the coop is full.
        if (VariablesGlobales.estructuraconsitiolibre != null)
        {
            // The prefab is loaded by name from a Resources folder and spawned at the building's
            // position.
            GameObject THISCONEJITOnuevocomprado = Instantiate(Resources.Load("Conejito")) as GameObject;
            Vector3 posicioncoop = VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().transform.position;
            THISCONEJITOnuevocomprado.transform.position = posicioncoop;
            // The pet keeps a reference to its building and takes the name held in
            // VariablesGlobales.NOMBREMASCOTA.
            THISCONEJITOnuevocomprado.GetComponent<Mascota>().migallinero = VariablesGlobales.estructuraconsitiolibre;
            THISCONEJITOnuevocomprado.GetComponent<Mascota>().NOMBREMASCOTA = VariablesGlobales.NOMBREMASCOTA;
            THISCONEJITOnuevocomprado.GetComponent<Mascota>().RenombraAnimalNuevo();
            // The building's occupant count goes up by one before the animal is registered with
            // it.
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES = VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES + 1;
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().AsignaAnimalaEstaEstructura(THISCONEJITOnuevocomprado);
            CreaAnimalCompradoenMatrizyLoOculta(THISCONEJITOnuevocomprado, true);
            // Currency is taken only after the animal exists and is registered, so the charge
            // comes after every step that can leave the method early.
            InventoryManager.RemoveCurrency(1, buyPrice);
            PlaySoundMonedas();
            MuestraMensajeCompraAnimal();
            IntentaCumplirTaskenMision(9, "Rabbit");
        }
    }

    #endregion

    #endregion



    #region GESTIONSUBIDASNIVELSKILL

    /// <summary>
    /// Clears the nine per-skill level-up flags and the flag that says any skill went up.
    /// </summary>
    private void InicializaSubidasdeNiveles()
    {

        VariablesGlobales.SUBESDENIVELSKILL01 = false;
        VariablesGlobales.SUBESDENIVELSKILL02 = false;
        VariablesGlobales.SUBESDENIVELSKILL03 = false;
        VariablesGlobales.SUBESDENIVELSKILL04 = false;
        VariablesGlobales.SUBESDENIVELSKILL05 = false;
        VariablesGlobales.SUBESDENIVELSKILL06 = false;
        VariablesGlobales.SUBESDENIVELSKILL07 = false;
        VariablesGlobales.SUBESDENIVELSKILL08 = false;
        VariablesGlobales.SUBESDENIVELSKILL09 = false;

        VariablesGlobales.SUBESALGUNSKILL = false;
    }


    #endregion


    #region FUNCIONES varias

    /// <summary>
    /// Updates the text of the sign attached to the currently selected trigger. It assumes that
    /// object has a Cartel component.
    /// </summary>
    public static void ActualizaTextoCartel()
    {
        VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.GetComponent<Cartel>().ActualizaTextoCartel();
    }
    /// <summary>
    /// Opens the game's store page in the default browser through Application.OpenURL.
    /// </summary>
    public static void Steam()
    {
        Application.OpenURL("https://store.steampowered.com/app/1515320/Harvest_Days/");
    }

    /// <summary>
    /// Opens the crowdfunding project page in the default browser.
    /// </summary>
    public static void KickStarter()
    {
        Application.OpenURL("https://www.kickstarter.com/projects/ralsano/harvest-days-an-open-ended-country-life-rpg");
    }

    /// <summary>
    /// Opens the game's home page in the default browser.
    /// </summary>
    public static void HarvestDaysWeb()
    {
        Application.OpenURL("https://game-homepage.example/");
    }

    /// <summary>
    /// Opens a community chat invite where bugs can be reported.
    /// </summary>
    public static void ReportaBug()
    {
        Application.OpenURL("https://discord.com/invite/DbtDSuxkHx");
    }

    #endregion

    #region METIS-----------------------------------------------------------

    /// <summary>
    /// objetosMETI and objetosMETIobjetos are parallel arrays: slot i holds an item and its
    /// GameObject. Both are cleared over the first objetosmetiposibles slots.
    /// </summary>
    public static void InicializaArrayObjetosMETI()
    {
        for(int i = 0; i < VariablesGlobales.objetosmetiposibles; i++)
        {
            VariablesGlobales.objetosMETI[i] = null;
            VariablesGlobales.objetosMETIobjetos[i] = null;
        }
    }

    /// <summary>
    /// Puts the item in the first empty slot and returns that index. It returns -1 when every slot
    /// is taken, and then the item is not tracked. Emptiness is judged only by objetosMETI.
    /// </summary>
    public static int CreaObjetosMETIEnArray(InventoryItemBase objetito)
    {
        for (int i = 0; i < VariablesGlobales.objetosmetiposibles; i++)
        {
            if ((VariablesGlobales.objetosMETI[i] == null) )
            {
                VariablesGlobales.objetosMETI[i] = objetito;
                VariablesGlobales.objetosMETIobjetos[i] = objetito.gameObject;
                Debug.Log("crea objeto METI: " + objetito.gameObject.name);
                return i;
            }
        }
        return -1;
    }
    /// <summary>
    /// Writes every tracked item through the crafted-item save routine. Empty slots are skipped.
    /// </summary>
    public static void GuardaObjetosMETIEnSave()
    {
        for (int i = 0; i < VariablesGlobales.objetosmetiposibles; i++)
        {
            if (VariablesGlobales.objetosMETI[i] != null)
            {
                GuardaItemCrafteadoenCraftMachineBinary(VariablesGlobales.objetosMETI[i]);

            }
        }
    }

    /// <summary>
    /// Finds the slot holding this exact GameObject reference and frees both arrays at that index.
    /// Only the first match is removed, and an object that is not tracked is ignored.
    /// </summary>
    public static void BorraObjetoMETI(GameObject objeto)
    {
        for (int i = 0; i < VariablesGlobales.objetosmetiposibles; i++)
        {
            if ((VariablesGlobales.objetosMETIobjetos[i] != null) && (VariablesGlobales.objetosMETIobjetos[i] == objeto))
            {
                Debug.Log("borra objeto METI: " + objeto.name);
                BorraObjetosMETIEnArray(i);
                return;
            }
        }

    }



    /// <summary>
    /// Frees slot i in both parallel arrays. i must lie inside the array bounds.
    /// </summary>
    public static void BorraObjetosMETIEnArray(int i)
    {
        VariablesGlobales.objetosMETI[i] = null;
        VariablesGlobales.objetosMETIobjetos[i] = null;
    }

    #endregion


    #region OBJETOSOCULTOS-----------------------------------------------
    /// <summary>
    /// objetosocultos holds hidden objects, and objetosocultosdia holds the game day each one was
    /// hidden. A cleared slot has null and day 0.
    /// </summary>
    public static void InicializaArrayObjetosOcultos()
    {
        for(int i = 0; i < VariablesGlobales.objetosocultosposibles; i++)
        {
            VariablesGlobales.objetosocultos[i] = null;
         
            VariablesGlobales.objetosocultosdia[i] = 0;
        }
    }

    /// <summary>
    /// Stores the object in the first free slot and stamps it with the current DIAGAME. Returns the
    /// slot index, or -1 when the table is full.
    /// </summary>
    public static int CreaObjetoOcultoEnArray(GameObject objetito)
    {
        for (int i = 0; i < VariablesGlobales.objetosocultosposibles; i++)
        {
            if ((VariablesGlobales.objetosocultos[i] == null) )
            {
                VariablesGlobales.objetosocultos[i] = objetito;
    

                VariablesGlobales.objetosocultosdia[i] = VariablesGlobales.DIAGAME;

                return i;
            }
        }
        return -1;
        
    }

    /// <summary>
    /// Frees one slot and resets its day to 0, so it can be reused by CreaObjetoOcultoEnArray.
    /// </summary>
    public static void BorraObjetoOcultoEnArray(int i)
    {
        VariablesGlobales.objetosocultos[i] = null;

        VariablesGlobales.objetosocultosdia[i] = 0;

    }

    /// <summary>
    /// Brings back hidden resources once enough days have passed. Example: hidden on day 12 with
    /// DIASDEREGENERACIONRECURSOS 7, the test is DIAGAME &gt; 19, so it shows again on day 20.
    /// </summary>
    public static void GestionaRegeneracionObjetosOcultos()
    {
        int vecesqueencuentranulyvacioseguidonado = 0;

        for (int i = 0; i < VariablesGlobales.objetosocultosposibles; i++)
        {
            if (VariablesGlobales.objetosocultos[i] != null)
            {
                vecesqueencuentranulyvacioseguidonado = 0;
                // The comparison is strict, so the object stays hidden on the boundary day itself.
                if (VariablesGlobales.DIAGAME > VariablesGlobales.objetosocultosdia[i] + VariablesGlobales.DIASDEREGENERACIONRECURSOS)
                {
                    //regenera recurso y borra la posición del array
                    VariablesGlobales.objetosocultos[i].GetComponent<RompeArbol>().MuestraRecurso();
                    // The slot is freed after MuestraRecurso, so the object is not shown again on
                    // later calls.
                    BorraObjetoOcultoEnArray(i);
                }
            }
            else
            {
                // This counter is reset at each filled slot, so it counts empty slots in a row.
                // After 31 empty slots the scan stops, and later entries wait for another call.
                vecesqueencuentranulyvacioseguidonado = vecesqueencuentranulyvacioseguidonado + 1;
                if (vecesqueencuentranulyvacioseguidonado > 30)
                    return;
            }
        }


    }

    #endregion


    #region COOKINGSKILL

    /// <summary>
    /// Adds 30 experience to the cooking stat of the character component on the protagonist.
    /// </summary>
    public static void SumaExperienciaPorCocinar()
    {

        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CookingStat.ChangeExperience(30, true);
    }
    #endregion


    #region INGRESOS BAUL DE ENVIOS

    /// <summary>
    /// Moves the shipping-bin income into currency 1. The field is zeroed in every case, so a zero
    /// or negative balance is dropped without being paid.
    /// </summary>
    public static void SumaDineroBaulEnvios()
    {
        if (VariablesGlobales.INGRESOSBAULDEENVIOS > 0)
            InventoryManager.AddCurrency(1, VariablesGlobales.INGRESOSBAULDEENVIOS);

        VariablesGlobales.INGRESOSBAULDEENVIOS = 0;
    }

    #endregion




    #region BACKUPS DE PARTIDAS

    /// <summary>
    /// Rotates per-game backup folders named savebackup/&lt;IDPARTIDA&gt;&lt;n&gt;, where n runs 1
    /// to 9, then fills folder 1 with the current save. Example: game 3 uses folders 31 to 39.
    /// </summary>
    public static void GuardarPartidaBackups()
    {
        Debug.Log("Inicia guardado de backup de partida");
        string PATH;
        string PATH2;

        VariablesGlobales.PATHMASTER = Application.dataPath;

        PATH = VariablesGlobales.PATHMASTER + "/Resources/save/";

        PATH2 = VariablesGlobales.PATHMASTER + "/Resources/savebackup/";
        if (!Directory.Exists(PATH2))
        {
            Directory.CreateDirectory(PATH2);
        }

        ///////inicia borrado de directorio solo de saves en backup
        string PATHLIMPIACHEBACKUPSAVEXX;
        // The oldest slot, 9, is removed first so that slot 8 can be moved into its place.
        PATHLIMPIACHEBACKUPSAVEXX = VariablesGlobales.PATHMASTER + "/Resources/savebackup/" + VariablesGlobales.IDPARTIDA.ToString() + "9" + "/";
        Debug.Log("comprueba existencia de path9: " + PATHLIMPIACHEBACKUPSAVEXX);
        if (Directory.Exists(PATHLIMPIACHEBACKUPSAVEXX))
        {
            DirectoryInfo dir = new DirectoryInfo(PATHLIMPIACHEBACKUPSAVEXX);

            foreach (FileInfo file in dir.GetFiles("*.*"))
            {
                file.Delete();
            }
            //borra el contenido

            Debug.Log("Vaciado de directorio: " + PATHLIMPIACHEBACKUPSAVEXX);
            Directory.Delete(PATHLIMPIACHEBACKUPSAVEXX, true);
        }


        // The loop counts down from 8 to 1, so each target slot has already been vacated: 8→9,
        // then 7→8, and so on down to 1→2.
        for (int i = 8; i > 0; i = i - 1)
        {
            PATH = VariablesGlobales.PATHMASTER + "/Resources/savebackup/" + VariablesGlobales.IDPARTIDA.ToString() + i.ToString() + "/";
            PATH2 = VariablesGlobales.PATHMASTER + "/Resources/savebackup/" + VariablesGlobales.IDPARTIDA.ToString() + (i + 1) + "/";

            // Cutting at the last '/' strips the trailing slash, so Directory.Move receives plain
            // folder paths.
            PATH = PATH.Substring(0, PATH.LastIndexOf('/'));
            PATH2 = PATH2.Substring(0, PATH2.LastIndexOf('/'));


            Debug.Log("comprueba existencia de path: " + PATH);



            if (Directory.Exists(PATH))
            {

                try
                {
                    // If the move throws, the error is logged and the collection, quest and chest
                    // copies below still run for this slot.
                    Directory.Move(PATH, PATH2);
                    Debug.Log("muevo directorio " + PATH + " a dir " + PATH2);
                }
                catch (Exception)
                {
                    Debug.Log("ERROR AL RENOMBRAR DIRECTORIO " + PATH + " a directorio " + PATH2);
                }

                // Inventory, skill bar, quest and chest data are shifted from slot i to i+1 in
                // step with the folder. This only happens for slots whose folder exists.
                VariablesGlobales.COLECCIONINVENTARIO.GetComponent<CollectionSaverLoaderBase>().CopyBackup(i, i + 1);

                VariablesGlobales.COLECCIONSKILLBAR.GetComponent<CollectionSaverLoaderBase>().CopyBackup(i, i + 1);
                Debug.Log("guardados items de inventario y skillbar");

                VariablesGlobales.VENTANAQUEST.GetComponent<SaveLoadManager>().CopyBackupQuest(i, i + 1);

                Debug.Log("guardadas quest");

                // Every object tagged Chest is checked. A chest that fails is logged and does not
                // stop the others.
                GameObject[] chests = GameObject.FindGameObjectsWithTag("Chest");
                Debug.Log("CHEST encontrados: " + chests.Length);
                foreach (GameObject thechest in chests)
                {
                    try
                    {
                        if (thechest.GetComponentInChildren<PlayerPrefsCollectionSaverLoader>() != null)
                        {

                            thechest.GetComponentInChildren<PlayerPrefsCollectionSaverLoader>().CopyBackup(i, i + 1);


                            Debug.Log("guarda contenido backup de chest: " + thechest.name);
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.Log("ERROR al guardar inventarios backup de chest: " + thechest.name);
                        Debug.LogException(e);
                    }
                }


            }
        }



        ////guarda backup original



        string path = pathForDocumentsFile("");

        // Lists the files of the live save directory returned by pathForDocumentsFile.
        DirectoryInfo dirsaves = new DirectoryInfo(path);

        FileInfo[] info = dirsaves.GetFiles("*.*");

        Debug.Log("fichero de cargado/guardado partidas: " + path);

        PATH = VariablesGlobales.PATHMASTER + "/Resources/savebackup/" + VariablesGlobales.IDPARTIDA.ToString() + "1" + "/";

        // Slot 1 is emptied or created so File.Copy below never finds an existing file and throws.
        if (!Directory.Exists(PATH))
        {
            Directory.CreateDirectory(PATH);
        }
        else
        {
            DirectoryInfo dir2 = new DirectoryInfo(PATH);

            foreach (FileInfo file in dir2.GetFiles("*.*"))
            {
                file.Delete();
            }
            //borra el contenido

            Debug.Log("Vaciado de directorio: " + PATH);
            Directory.Delete(PATH, true);
            Directory.CreateDirectory(PATH);

        }
        /////////////copia saves en savebackup1

        foreach (FileInfo f in info)
        {
            // Only files whose name starts with this game's two-digit id are copied, and files
            // named "autocloud" are skipped, as are names that don't begin with two digits.
            int prefijonumero;
            // Example with IDPARTIDA 5: "05data" gives 5 and is copied, "15data" gives 15 and is
            // skipped, and "x1" fails the parse and is skipped.
            if ((!f.Name.Contains("autocloud")) && f.Name.Length >= 2 && int.TryParse(f.Name.Substring(0, 2), out prefijonumero) && prefijonumero == VariablesGlobales.IDPARTIDA)
            {
                Debug.Log("copia fichero: " + f.FullName);
                Debug.Log("a fichero: " + PATH + f.Name);
                File.Copy(f.FullName, PATH + f.Name);
            }
        }

        Debug.Log("copiados ficheros de save a savebackup1");

        ////guarda items de inventario y skillbar
        VariablesGlobales.COLECCIONINVENTARIO.GetComponent<CollectionSaverLoaderBase>().CopyBackupSavePrincipal();

        VariablesGlobales.COLECCIONSKILLBAR.GetComponent<CollectionSaverLoaderBase>().CopyBackupSavePrincipal();

        Debug.Log("guardados items de inventario y skillbar a savebackup1");

        VariablesGlobales.VENTANAQUEST.GetComponent<SaveLoadManager>().CopyBackupQuestSavePrincipal();

        Debug.Log("guardadas quest a savebackup1");




        // guarda inventarios chest

        Debug.Log("copiados ficheros de chets de save a savebackup1");

        GameObject[] chestos = GameObject.FindGameObjectsWithTag("Chest");
        Debug.Log("CHEST encontrados: " + chestos.Length);
        foreach (GameObject thechest in chestos)
        {
            try
            {
                if (thechest.GetComponentInChildren<PlayerPrefsCollectionSaverLoader>() != null)
                {

                    thechest.GetComponentInChildren<PlayerPrefsCollectionSaverLoader>().CopyBackupSavePrincipal();


                    Debug.Log("guarda contenido de chest: " + thechest.name);
                }
            }
            catch (Exception e)
            {
                Debug.Log("ERROR al guardar inventarios de chest: " + thechest.name);
                Debug.LogException(e);
            }
        }

        Debug.Log("guardados items de chest a savebackup1");

        Debug.Log("Finaliza guardado de backup de partida");


    }

    /// <summary>
    /// Copies a folder tree into target. The target is wiped first, then files are copied and each
    /// subfolder is copied by calling this method again.
    /// </summary>
    static void CopyFolder(string path, string target)
    {
        if (!Directory.Exists(target))
        {
            Directory.CreateDirectory(target);
        }
        else
        {
            DirectoryInfo dir = new DirectoryInfo(target);

            foreach (FileInfo file in dir.GetFiles("*.*"))
            {
                file.Delete();
            }
            //borra el contenido

            Debug.Log("Vaciado de directorio: " + target);
            Directory.Delete(target, true);
            Directory.CreateDirectory(target);
        }
        foreach (string file in Directory.GetFiles(path))
        {
            // File.Copy does not overwrite here, and the target has just been emptied, so names
            // cannot clash.
            File.Copy(file, Path.Combine(target, Path.GetFileName(file)));
        }
        foreach (string subdir in Directory.GetDirectories(path))
        {
            CopyFolder(subdir, Path.Combine(target, Path.GetFileName(subdir)));
        }
    }

    #endregion

    #region SAVES


    /// <summary>
    /// Saves all building pieces through the build system's storage singleton. The log reports how
    /// many PieceBehaviour objects are in the scene at that moment.
    /// </summary>
    public static void GuardaStorageEBS()
    {
        Debug.Log("<b>Easy Build System</b> : Saving of " + FindObjectsOfType<PieceBehaviour>().Length + " Part(s) ...");

        EasyBuildSystem.Features.Scripts.Core.Base.Storage.BuildStorage.Instance.SaveStorageFile();

        Debug.Log("<b>Easy Build System</b> : Saved with successfuly !");
    }

    /// <summary>
    /// Writes the whole game state in numbered phases. Each phase has its own try/catch, so a
    /// failure is logged and the later phases still run.
    /// </summary>
    public static void GuardarPartida()
    {

        Debug.Log("llega a guardar partida " + VariablesGlobales.DIAGAME);

        // When the VersionSTEAMPLAYTEST flag is set, nothing is saved, not even the saving window.
        if (VariablesGlobales.VersionSTEAMPLAYTEST)
            return;

        VariablesGlobales.INFOsaving.GetComponent<Devdog.General.UI.UIWindow>().Show();




        ////guarda items de inventario y skillbar
        try
        {
            VariablesGlobales.COLECCIONINVENTARIO.GetComponent<CollectionSaverLoaderBase>().Save();

            VariablesGlobales.COLECCIONSKILLBAR.GetComponent<CollectionSaverLoaderBase>().Save();
            Debug.Log("guardados items de inventario y skillbar");
        }
        catch (Exception e)
        {
            Debug.Log("ERROR al guardar inventario y skillbar");
            Debug.LogException(e);
        }

        try
        {
            GuardaVariablesGlobalesBinary();
            Debug.Log("Guarda Fase 1");
        }
        catch (Exception e)
        {
            Debug.Log("ERROR al guardar GuardaVariablesGlobales");
            Debug.LogException(e);
        }

        try
        { 
        // This phase goes through the component on THISMODULOSCOMUNES because
        // GuardaVariablesGlobalesaTodaslasPartidas is an instance method.
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().GuardaVariablesGlobalesaTodaslasPartidas();
        Debug.Log("Guarda Fase 2");
        }
        catch (Exception e)
        {
            Debug.Log("ERROR al guardar GuardaVariablesGlobalesaTodaslasPartidas");
            Debug.LogException(e);
        }

        try
        {
            // NPC data and NPC dialogue ids are in separate try blocks, so one failing does not
            // skip the other.
            GuardaMatrizNPCBinary();
        }
        catch (Exception e)
        {
            Debug.Log("ERROR al guardar GuardaMatrizNPC");
            Debug.LogException(e);
        }
        try
        {
            GuardaMatrizNPCidDialogosBinary();

            Debug.Log("Guarda Fase 3");
        }
        catch (Exception e)
        {
            Debug.Log("ERROR al guardar GuardaMatrizNPCidDialogos");
            Debug.LogException(e);
        }

        try
        {
            GuardaMatrizPARCELAS();

            Debug.Log("Guarda Fase 4");
        }
        catch (Exception e)
        {
            Debug.Log("ERROR al guardar GuardaMatrizPARCELAS");
            Debug.LogException(e);
        }
        try
        {
            GuardaMatrizCARTAS();
            GuardaCARTASGUARDADAS();

            Debug.Log("Guarda Fase 5");
        }
        catch (Exception e)
        {
            Debug.Log("ERROR al guardar GuardaMatrizCARTAS");
            Debug.LogException(e);
        }
        try
        {
            GuardaMISIONESSECUNDARIAS();
            Debug.Log("Guarda Fase 6");
        }
        catch (Exception e)
        {
            Debug.Log("ERROR al guardar GuardaMISIONESSECUNDARIAS");
            Debug.LogException(e);
        }


        try
        {
            VariablesGlobales.VENTANAQUEST.GetComponent<SaveLoadManager>().GuardarMisionesPrincipales();
            Debug.Log("Guarda Fase 7");
        }
        catch (Exception e)
        {
            Debug.Log("ERROR al guardar GuardarMisionesPrincipales");
            Debug.LogException(e);
        }

        try
        {

            // The table is cleared right after writing, so items are written once per save unless
            // they are created again.
            GuardaObjetosMETIEnSave();
            InicializaArrayObjetosMETI();

            Debug.Log("Guarda Fase 8 objetos meti e inicializa el array");
        }
        catch (Exception e)
        {
            Debug.Log("ERROR al guardar GuardaObjetosMETIEnSave");
            Debug.LogException(e);
        }




        // Scans the active scene's root objects. A root with SAVEobject saves itself. Otherwise
        // each direct child saves either its own SAVEobject or the first one found below it.
        List<GameObject> rootObjects = new List<GameObject>();
        Scene scene = SceneManager.GetActiveScene();
        scene.GetRootGameObjects(rootObjects);




        for (int i = 0; i < rootObjects.Count; ++i)
        {
            GameObject gameObject = rootObjects[i];

            try
            {
                if (gameObject.GetComponent<SAVEobject>() != null)
                {
                   // Both this check and the child branches below test the root's
                   // activeInHierarchy, not the child's.
                   if(gameObject.activeInHierarchy)
                    {
                        Debug.Log("encuentra un objeto SAVEobject");
                        gameObject.GetComponent<SAVEobject>().SaveObjeto();
                    }
                }
                else
                {
                    // Roots whose name contains "Group (" take a branch that matches the generic
                    // one below, apart from the log text.
                    if (gameObject.name.Contains("Group ("))
                    {
                        Debug.Log("encuentra un objeto SAVEobject");
                        foreach (Transform child in gameObject.transform)
                        {
                            if (child.GetComponent<SAVEobject>() != null)
                            {
                                if (gameObject.activeInHierarchy)
                                {
                                    Debug.Log("encuentra un objeto SAVEobject");
                                    child.GetComponent<SAVEobject>().SaveObjeto();
                                }
                            }
                            else if (child.GetComponentInChildren<SAVEobject>() != null)
                            {
                                if (gameObject.activeInHierarchy)
                                {
                                    Debug.Log("encuentra un objeto SAVEobject");
                                    child.GetComponentInChildren<SAVEobject>().SaveObjeto();
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (Transform child in gameObject.transform)
                        {
                            if (child.GetComponent<SAVEobject>() != null)
                            {
                                if (gameObject.activeInHierarchy)
                                {
                                    Debug.Log("encuentra un objeto SAVEobject: " + child.name);
                                    child.GetComponent<SAVEobject>().SaveObjeto();
                                }
                            }
                            else if (child.GetComponentInChildren<SAVEobject>() != null)
                            {
                                if (gameObject.activeInHierarchy)
                                {
                                    Debug.Log("encuentra un objeto SAVEobject: " + child.name);
                                    child.GetComponentInChildren<SAVEobject>().SaveObjeto();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A failure in one root is logged and the scan moves on to the next root.
                Debug.Log("ERROR DE GUARDADO: " + gameObject.name);
                Debug.LogException(e);
            }


        }
        Debug.Log("Guarda Fase 8 - COMPLETADO");

    /////// guarda inventarios chest

        try
        {
            // Chests are only counted and checked here. The phase log says their contents are
            // saved when each chest is closed.
            GameObject[] chests = GameObject.FindGameObjectsWithTag("Chest");
            Debug.Log("CHEST encontrados: " + chests.Length);
            foreach (GameObject thechest in chests)
            {
                try
                {
                    if (thechest.GetComponentInChildren<PlayerPrefsCollectionSaverLoader>() != null)
                    {
                    }
                }
                catch (Exception e)
                {
                    Debug.Log("ERROR al guardar inventarios de chest: " + thechest.name);
                    Debug.LogException(e);
                }
            }
            Debug.Log("Guarda Fase 9 - inventarios de los chest - SE GUARDAN BIEN AL CERRARLOS");
        }
        catch (Exception e)
        {
            Debug.Log("ERROR al guardar inventarios de los chest");
            Debug.LogException(e);
        }
    }
    #endregion

    #region TERRENOS EDITADOS

    public static void EliminaCuadradosTerrenos(GameObject PlacedObject)
    {

    }

    #endregion

    #region INICIALIZACIONVARIABLESGLOBALES

    /// <summary>
    /// Resets every global table and flag for a new session. It does nothing while the main menu is
    /// active.
    /// </summary>
    private void InicializaVariablesGlobales()
    {

        Debug.Log("llega a InicializaVariablesGlobales");
        if (VariablesGlobales.MENUPRINCIPALACTIVADO)
            return;



        Debug.Log("llega a InicializaMatrizTerrenos");
        // The order of these calls decides which tables are empty when later setup code runs.
        InicializaMatrizTerrenos();
        InicializaMatrizTiendas();
        InicializaEventosCalendario();
  
        InicializaArrayObjetosOcultos();
        InicializaArrayObjetosMETI();
        InicializaMatrizAnimalesComprados();
        InicializaMatrizAnimales();
        InicializaMatrizEstructuras();
        Debug.Log("llega a InicializaMatrizNPCs");
        InicializaMatrizNPCS();
        InicializaMatrizPARCELAS();
        InicializaMatrizCartas();
        InicializaMatrizCartasGuardadas();
        InicializaMatrizMisionesSecundarias();
        InicializaMatrizLuces();
        InicializaMatrizObjetosMovibles();
        InicializaMatrizAspersores();
        InicializaMatrizGeneradoresdeRecursos();
        InicializaMatrizArbolesEstaciones();
        InicializaMatrizEmisoresEstaciones();
        InicializaMatrizTejadosEstaciones();
        InicializaMatrizNubes();
        InicializaMatrizScooters();
        InicializaMatrizNPCiddialogos();

        // Day flags, the object id counter, the building-move state and the letter triggers are
        // set back to their starting values.
        VariablesGlobales.DIADELRECICLADO = false;

        VariablesGlobales.DIACARTAACTUALIZADA = 0;

        VariablesGlobales.idobjeto = 0;

        VariablesGlobales.moviendoestructuraEBS = false;
        VariablesGlobales.EstructuraEBSenmovimiento = null;

        VariablesGlobales.GENERACARTAPORDESMAYO = 0;
        VariablesGlobales.GENERACARTAPORSCOOTER = false;

        VariablesGlobales.RECIBIRCARTADEMARCUS = 0;

        Debug.Log("llega a fin InicializaVariablesglobales");
    }

    /// <summary>
    /// Linear search of NPCs for the first whose NPC.nombre equals the given string. Returns that
    /// component, or null when none matches.
    /// </summary>
    public static NPC DevuelveNPCpornombre(string nombrenpc)
    {
        for (int i = 0; i < VariablesGlobales.MAXIMONPCS; i++)
        {
            if ((VariablesGlobales.NPCs[i] != null) && (VariablesGlobales.NPCs[i].GetComponent<NPC>().nombre == nombrenpc))
            {
                return VariablesGlobales.NPCs[i].GetComponent<NPC>();
            }
        }
        return null;
    }

    /// <summary>
    /// Clears every slot of GENERADORESDERECURSOS.
    /// </summary>
    private void InicializaMatrizGeneradoresdeRecursos()
    {
        for (int i = 0; i < VariablesGlobales.TOTALGENERADORESDERECURSOS; i++)
        {
            VariablesGlobales.GENERADORESDERECURSOS[i] = null;
        }
    }

    /// <summary>
    /// Stores the generator in the first free slot. When the table is full the generator is dropped
    /// without notice.
    /// </summary>
    public static void AddMatrizGeneradoresdeRecursos(GameObject generador)
    {
        for (int i = 0; i < VariablesGlobales.TOTALGENERADORESDERECURSOS; i++)
        {
            if (VariablesGlobales.GENERADORESDERECURSOS[i] == null)
            {
                VariablesGlobales.GENERADORESDERECURSOS[i] = generador;
                return;
            }
        }
    }

    /// <summary>
    /// Asks each registered generator to produce its resource for the current season. Empty slots
    /// are skipped.
    /// </summary>
    public static void ActualizaGeneradoresdeRecursos()
    {
        for (int i = 0; i < VariablesGlobales.TOTALGENERADORESDERECURSOS; i++)
        {
            if (VariablesGlobales.GENERADORESDERECURSOS[i] != null)
            {
                VariablesGlobales.GENERADORESDERECURSOS[i].GetComponent<GeneradorDeRecursos>().GeneraRecursoSegunEstacion();
            }
        }
    }

    /// <summary>
    /// Moves the terrain object to layer 11. CambiaLayerTerrainaDefault sets it back to layer 0,
    /// the Unity default layer.
    /// </summary>
    public static void CambiaLayerTerrainaTerrain()
    {
        VariablesGlobales.TERRAIN.layer = 11;
    }


      public static void CambiaLayerTerrainaDefault()
    {
        VariablesGlobales.TERRAIN.layer = 0;
    }

    /// <summary>
    /// Destroys each secondary mission object still held and nulls its slot. The log reports how
    /// many were removed.
    /// </summary>
    private void InicializaMatrizMisionesSecundarias()
    {

        int contador = 0;

        for (int i = 0; i < VariablesGlobales.MAXIMOMISIONESSECUNDARIAS; i++)
        {
            if (VariablesGlobales.MISIONESSEC[i] != null)
            {
           
             // Destroy is deferred until the end of the frame, but the slot is cleared at once.
             Destroy(VariablesGlobales.MISIONESSEC[i]);
             VariablesGlobales.MISIONESSEC[i] = null;
                contador = contador + 1;
            }


        }

        Debug.Log("misiones secundarias inicializadas: " + contador);
    }
    /// <summary>
    /// Clears all NPC slots. It does not destroy the NPC objects.
    /// </summary>
    private void InicializaMatrizNPCS()
    {
        for (int i = 0; i < VariablesGlobales.MAXIMONPCS; i++)
        {
            VariablesGlobales.NPCs[i] = null;
        }
    }

    /// <summary>
    /// Sends each registered NPC to its start-of-day position. It assumes every one has a
    /// WaypointCharacter.
    /// </summary>
    private void InicializaPosicionesInicioDiaNPCS()
    {
        for (int i = 0; i < VariablesGlobales.MAXIMONPCS; i++)
        {
            if (VariablesGlobales.NPCs[i] != null)
            {
                VariablesGlobales.NPCs[i].GetComponent<WaypointCharacter>().ColocaenPosicionInicioDia();
            }
        }
    }

    #endregion




    /// <summary>
    /// Casts a ray up to 10 units along the object's local down direction. On a hit, the rotation
    /// becomes the rotation that turns the current up onto the surface normal. With no hit, the
    /// rotation is unchanged.
    /// </summary>
    public void AlineaAlTerreno(GameObject objeto)
    {

        RaycastHit hitInfo;
        if (Physics.Raycast(objeto.transform.position, objeto.transform.TransformDirection(Vector3.down), out hitInfo, 10))
        {
            Quaternion rot = Quaternion.FromToRotation(objeto.transform.up, hitInfo.normal);
            objeto.transform.rotation = rot;
        }

    }

    /// <summary>
    /// Tells each registered NPC that has a WaypointCharacter to close its shop. Other NPCs are
    /// skipped.
    /// </summary>
    public static void CierraTiendasNPCs()
    {
        for (int i = 0; i < VariablesGlobales.MAXIMONPCS; i++)
        {
            if ((VariablesGlobales.NPCs[i] != null)&&(VariablesGlobales.NPCs[i].GetComponent<WaypointCharacter>() != null))
            {
                VariablesGlobales.NPCs[i].GetComponent<WaypointCharacter>().CierraTiendaNPC();
            }
        }
    }


    /// <summary>
    /// Wakes each registered NPC that has a WaypointCharacter, using the same filter as
    /// CierraTiendasNPCs.
    /// </summary>
    public static void DespiertaNPCs()
    {
        for (int i = 0; i < VariablesGlobales.MAXIMONPCS; i++)
        {
            if ((VariablesGlobales.NPCs[i] != null) && (VariablesGlobales.NPCs[i].GetComponent<WaypointCharacter>() != null))
            {
                VariablesGlobales.NPCs[i].GetComponent<WaypointCharacter>().DespiertaNPC();
            }
        }
    }

}
