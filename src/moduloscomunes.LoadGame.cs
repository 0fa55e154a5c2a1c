/*
 * Restores a saved game slot from files on disk into the running scene. EligeNumerodePartida
 * resolves the chosen slot: a number with more than one digit names a backup whose first digit is
 * the main slot, so that slot is cleared and refilled from the backup before the slot id goes into
 * VariablesGlobales.IDPARTIDA and the new-game flags are set. CargarPartida then scans the save
 * folder twice, first reading binary files whose two-digit prefix matches the slot and dispatching
 * each by its leading tag string, then loading or deleting the slot's text files by their write
 * time. Both passes share static state: the dt timestamp taken from the config file, and the
 * VariablesGlobales.datosficherosave array filled after CargaString. CargarNivelMinas rebuilds a
 * mine level by chaining module prefabs door to door, and several coroutines run craft-machine
 * loading and game-day checks after a short delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Devdog.InventoryPro;
using UnityEngine;
using Debug = UnityEngine.Debug;

public partial class moduloscomunes : MonoBehaviour
{
    /// <summary>
    /// Copies a backup slot into the main save folder, first the backup's files and then inventory
    /// and skillbar, quests and chests through the three CopiaBackup...aSavePrincipal helpers, in
    /// that order. The main slot is the first digit of the backup number: backup 21 maps to slot 2
    /// and its files come from savebackup/21/.
    /// </summary>
    public void CopiaBackupenPartidaPrincipal(int numerodepartida)
    {
        // The first decimal character of the number is the main slot; here it is used only in the
        // log messages.
        var PARTIDAPRINCIPAL = numerodepartida.ToString().Substring(0, 1);
        UnityEngine.Debug.Log("inicio de copiado de partida backup " + numerodepartida + " en partida principal " +
                              PARTIDAPRINCIPAL);
        // All slots share one save folder, so files are told apart by their name prefix, not by
        // subfolder.
        var PATH = VariablesGlobales.PATHMASTER + "/Resources/save/";
        var PATHBACKUP = VariablesGlobales.PATHMASTER + "/Resources/savebackup/" + numerodepartida + "/";

        // A missing backup folder skips only the file copy; the three helper copies below still
        // run.
        if (Directory.Exists(PATHBACKUP))
        {
            var info = new DirectoryInfo(PATHBACKUP);
            var fileInfo = info.GetFiles("*.*");
            foreach (var f in fileInfo)
            {
                UnityEngine.Debug.Log("copia fichero: " + f.FullName + " a: " + PATH + f.Name);
                // The two-argument File.Copy does not overwrite, so a file of the same name
                // already in save/ makes it throw; EligeNumerodePartida calls
                // BorraPartidaPrincipal before this method. File names are kept as they are in the
                // backup.
                File.Copy(f.FullName, PATH + f.Name);
            }

            UnityEngine.Debug.Log("Finaliza copiado de ficheros de backup " + numerodepartida +
                                  " en partida principal " + PARTIDAPRINCIPAL);
        }

        UnityEngine.Debug.Log("Inicio de copiado de inventarios, colecciones, misiones principales,...");
        // The helpers get the full backup number, not the one-digit main slot.
        CopiaBackupInventorioySkillbaraSavePrincipal(numerodepartida);
        UnityEngine.Debug.Log("copiados inventorio y skillbar de " + numerodepartida + " a slot save " +
                              PARTIDAPRINCIPAL);
        CopiaBackupQuestaSavePrincipal(numerodepartida);
        UnityEngine.Debug.Log("copiados Quest de " + numerodepartida + " a slot save " + PARTIDAPRINCIPAL);
        CopiaBackupChestaSavePrincipal(numerodepartida);
        UnityEngine.Debug.Log("copiados Chest de " + numerodepartida + " a slot save " + PARTIDAPRINCIPAL);

        UnityEngine.Debug.Log("Finaliza proceso de copiado de backup " + numerodepartida + " en partida principal " +
                              PARTIDAPRINCIPAL);
    }

    /// <summary>
    /// Picks the slot to play and sets the flags the rest of the load reads. For 31, slot 3 is
    /// cleared, backup 31 is copied into it, CopiaBackupeenBackup1 gets 31, and 3 is used from then
    /// on. A one-digit number is used as given.
    /// </summary>
    public void EligeNumerodePartida(int numerodepartida)
    {
        if (numerodepartida.ToString().Length > 1)
        {
            Debug.Log("cargas partida backup " + numerodepartida);
            var PARTIDAPRINCIPAL = numerodepartida.ToString().Substring(0, 1);
            // Clearing runs before the copy, since the copy cannot overwrite files already in
            // place.
            BorraPartidaPrincipal(int.Parse(PARTIDAPRINCIPAL));
            CopiaBackupenPartidaPrincipal(numerodepartida);
            CopiaBackupeenBackup1(numerodepartida);
            // From here on the backup number is replaced by its main slot, so IDPARTIDA never
            // holds the backup number.
            numerodepartida = int.Parse(PARTIDAPRINCIPAL);
        }
        else
        {
            Debug.Log("seleccionas boton partida princiapal " + numerodepartida);
        }

        // CargarPartida turns this id into the two-digit file prefix, so slot 3 reads files
        // starting with "03".
        VariablesGlobales.IDPARTIDA = numerodepartida;
        VariablesGlobales.MENUPRINCIPALACTIVADO = false;
        Debug.Log("Comprueba existencia de datos de partida " + numerodepartida);
        // The check runs after any backup copy, so a restored backup counts as saved data.
        var existepartidaguardada = ExistePartidaGuardada(numerodepartida);
        Debug.Log("hay datos " + existepartidaguardada);
        // With no saved data the slot becomes a new game: character selection stays enabled and
        // the slot is cleared once more. With data, character selection is turned off and
        // NUEVAPARTIDA is false.
        if (!existepartidaguardada)
        {
            VariablesGlobales.NUEVAPARTIDA = true;
            VariablesGlobales.DESACTIVASELECCIONDEPERSONAJE = false;
            BorraPartidaPrincipal(numerodepartida);
        }
        else
        {
            VariablesGlobales.NUEVAPARTIDA = false;
            VariablesGlobales.DESACTIVASELECCIONDEPERSONAJE = true;
        }
    }

    /// <summary>
    /// Rebuilds a mine level from its saved layout file, the one GeneraNiveldeMinas writes for the
    /// slot. The level number is zero-padded to three digits: 7 gives 01-NIVELMINA007.txt in slot 1.
    /// </summary>
    public static void CargarNivelMinas(int numerodenivelminas)
    {
        // The shared save array is reset before CargaString fills it for this level.
        ReiniciaMatrizSave();
        var strnum = "";
        // Padding keeps the name at three digits for levels below 100: 42 gives "042" and 123
        // stays "123". A level above 999 keeps all its digits.
        if (numerodenivelminas > 99)
        {
            strnum = numerodenivelminas.ToString();
        }
        else if (numerodenivelminas > 9)
        {
            strnum = "0" + numerodenivelminas;
        }
        else
        {
            strnum = "00" + numerodenivelminas;
        }

        // The slot prefix comes from DevuelvePartida2Digitos, so the same level number maps to a
        // different file in each slot.
        var filename = DevuelvePartida2Digitos() + "-NIVELMINA" + strnum + ".txt";
        Debug.Log("intenta cargar: " + filename);
        var path = pathForDocumentsFile(filename);
        Debug.Log("intenta cargar: " + path);
        // CargaString returns whether the file was read; on success its lines are copied out of
        // linesFromfile below.
        if (CargaString(path))
        {
            // Copies camposmaximosficherosave - 1 entries, so the last index of datosficherosave
            // is not refreshed by this loop.
            for (var i = 0; i < VariablesGlobales.camposmaximosficherosave - 1; i++)
            {
                VariablesGlobales.datosficherosave[i] = VariablesGlobales.linesFromfile[i];
            }

            var NUMEROMODULOCENTRAL = VariablesGlobales.datosficherosave[0];
            Debug.Log("MODULO CENTRAL " + NUMEROMODULOCENTRAL);
            var MOD_CENTRAL =
                VariablesGlobales.GENERADORMINAS.ColocaModuloCentral(int.Parse(NUMEROMODULOCENTRAL));

            var termina = false;
            var posicion = 1;
            var BUSCA = "";
            GameObject PUERTADESALIDA2 = null;
            // Walks the lines from index 1. Each line is tested against every keyword
            // independently, so one line can trigger several actions. PUERTADESALIDA2 carries the
            // current attach point from one line to the next, and the loop ends only on a line
            // containing "ASCENSOR".
            while (!termina)
            {
                // Declared inside the loop, so it is null again on every line.
                GameObject PUERTACERRADAMINAS2 = null;
                BUSCA = VariablesGlobales.datosficherosave[posicion];

                if (BUSCA.Contains("PUERTADESALIDA"))
                {
                    // "PUERTADESALIDA" is 14 characters, so index 15 skips it plus one separator
                    // character and the next 8 characters are read as the name of a child of the
                    // central module.
                    var NUMEROPUERTA = BUSCA.Substring(15, 8);
                    Debug.Log("busca puerta de salida " + NUMEROPUERTA);
                    PUERTADESALIDA2 = MOD_CENTRAL.transform.Find(NUMEROPUERTA).gameObject;
                    Debug.Log("puerta de salida " + PUERTADESALIDA2);
                }

                if (BUSCA.Contains("PUERTAFINAL"))
                {
                    // The closed door takes the position and rotation of the current exit door; it
                    // needs a PUERTADESALIDA or MODULO line earlier to have set that door.
                    PUERTACERRADAMINAS2 = Instantiate(Resources.Load<GameObject>("PUERTACERRADAMINAS"));
                    PUERTACERRADAMINAS2.transform.position = PUERTADESALIDA2.transform.position;
                    PUERTACERRADAMINAS2.transform.rotation = PUERTADESALIDA2.transform.rotation;
                }

                // The whole line is used as the Resources path of the module prefab. Each module
                // is placed at the current exit door, and its own PUERTASALIDA child becomes the
                // next attach point, so modules chain one after another in file order.
                if (BUSCA.Contains("MODULO"))
                {
                    Debug.Log("coloca módulo " + BUSCA);
                    var cargab = Resources.Load<GameObject>(BUSCA);
                    if (cargab != null)
                    {
                        cargab = Instantiate(cargab);
                        cargab.transform.position = PUERTADESALIDA2.transform.position;
                        cargab.transform.rotation = PUERTADESALIDA2.transform.rotation;
                        PUERTADESALIDA2 = cargab.transform.Find("PUERTASALIDA").gameObject;
                    }
                    else
                    {
                        // On a missing prefab the attach point is unchanged, so the next module is
                        // placed where this one would have gone.
                        Debug.Log("error cargando modulo " + BUSCA);
                    }
                }

                // Because PUERTACERRADAMINAS2 is reset on each line, the closed door is destroyed
                // here only when "PUERTAFINAL" and "ASCENSOR" appear on the same line.
                if (BUSCA.Contains("ASCENSOR"))
                {
                    if (PUERTACERRADAMINAS2 != null)
                    {
                        Destroy(PUERTACERRADAMINAS2);
                    }

                    // The elevator goes at the last attach point and ends the walk; lines after it
                    // are not read.
                    var ASCENSOR = Instantiate(Resources.Load<GameObject>("ASCENSORANIVELINFERIOR"));
                    ASCENSOR.transform.position = PUERTADESALIDA2.transform.position;
                    ASCENSOR.transform.rotation = PUERTADESALIDA2.transform.rotation;

                    termina = true;
                }

                posicion++;
            }

            UnityEngine.Debug.Log("nivel de minas " + numerodenivelminas + " cargado correctamente");
        }
        else
        {
            UnityEngine.Debug.Log("ERROR al cargar nivel de minas " + numerodenivelminas +
                                  ". Fichero no encontrado " + filename);
        }
    }

    /// <summary>
    /// UTF-8 decoding; a null array gives null instead of an exception.
    /// </summary>
    public static string ConvertByteToString(byte[] source)
    {
        if (source == null)
        {
            return null;
        }

        return System.Text.Encoding.UTF8.GetString(source);
    }

    /// <summary>
    /// UTF-8 encoding, the inverse of ConvertByteToString; null gives null.
    /// </summary>
    public static byte[] ConvertStringToByte(string source)
    {
        if (source == null)
        {
            return null;
        }

        return System.Text.Encoding.UTF8.GetBytes(source);
    }

    /// <summary>
    /// Loads every save file of the current slot from the documents folder. It takes the config
    /// file's write time into dt, preferring the binary config over CONFIG.txt, then reads the
    /// binary files and deletes their text twins, then loads or deletes text files by their age
    /// against dt, and finally resets day events and loads main quests.
    /// </summary>
    public static void CargarPartida()
    {
        var path = pathForDocumentsFile("");
        // The folder is listed once and both passes iterate the same array.
        var info = new DirectoryInfo(path);

        var fileInfo = info.GetFiles("*.*");

        Debug.Log("fichero de cargado/guardado partidas: " + path);

        var partidacargada = "";
        var archivoenuso = "";

        // IDPARTIDA 4 gives "04" and 12 gives "12", matching the two-character prefix compared
        // below.
        if (VariablesGlobales.IDPARTIDA > 9)
        {
            archivoenuso = VariablesGlobales.IDPARTIDA.ToString();
        }
        else
        {
            archivoenuso = "0" + VariablesGlobales.IDPARTIDA;
        }

        var fileconfigbinexists = false;
        var PLAYERPATHbinaryconfig = path + "/" + archivoenuso + "-CONFIGbinary";
        UnityEngine.Debug.Log("busca fichero config binario: " + PLAYERPATHbinaryconfig);

        // dt is shared static state. If neither config file exists, dt keeps whatever value it
        // held before this call, and the text-file age checks compare against that.
        if (File.Exists(PLAYERPATHbinaryconfig))
        {
            dt = File.GetLastWriteTime(PLAYERPATHbinaryconfig);
            Debug.Log("The last write time for this file was " + dt);
            fileconfigbinexists = true;
        }

        if (!fileconfigbinexists)
        {
            var PLAYERPATHconfig = path + "/" + archivoenuso + "-CONFIG.txt";
            UnityEngine.Debug.Log("busca fichero config: " + PLAYERPATHconfig);
            if (File.Exists(PLAYERPATHconfig))
            {
                dt = File.GetLastWriteTime(PLAYERPATHconfig);
                Debug.Log("The last write time for this file was " + dt);
            }
        }

//recorre todos los ficheros de carga Binarios

        foreach (var f in fileInfo)
        {
            // The first two characters of every file name are parsed as the slot number. A name
            // that doesn't start with two digits is skipped.
            if (f.Name.Length < 2) continue;
            partidacargada = f.Name.Substring(0, 2);

            Debug.Log("partida: " + partidacargada + " - fichero: " + f.Name + " IDPARTIDA: " +
                      VariablesGlobales.IDPARTIDA);
            int prefijonumero;
            // A file is taken only when its name contains "binary" and its first two characters
            // parse to IDPARTIDA; for slot 4, "04-CONFIGbinary" passes and a file prefixed "14"
            // does not.
            if (f.Name.Contains("binary") && int.TryParse(partidacargada, out prefijonumero) && prefijonumero == VariablesGlobales.IDPARTIDA)
            {
                var extension = Path.GetExtension(f.Name);
                UnityEngine.Debug.Log("file: " + Path.GetFileNameWithoutExtension(f.Name) + " extension: " +
                                      extension);

                // Binary save names such as "04-CONFIGbinary" have no extension and pass this
                // filter; Unity .meta sidecars and .dat or .info files are skipped.
                if (extension != ".meta" && extension != "meta" && extension != ".dat" && extension != ".info")
                {
                    var ultimaescritura = f.LastWriteTime;
                    UnityEngine.Debug.Log("fecha del fichero: " + ultimaescritura);

                    var todoslosficheros = true;
                    if (!todoslosficheros)
                    {
                        var date = ultimaescritura.Day;

                        if (!date.Equals(dt.Day))
                        {
                            UnityEngine.Debug.Log("no carga " + f.Name + " por ser de fecha anterior " +
                                                  ultimaescritura + " - " + dt);
                            continue;
                        }
                    }

                    var diffmins = Math.Abs(ultimaescritura.Minute - dt.Minute);

                    if (!todoslosficheros && diffmins > 10)
                    {
                        UnityEngine.Debug.Log("no carga " + f.Name +
                                              " por ser de más de 10 minutos de diferencia el guardado");
                        continue;
                    }

                    try
                    {
                        var filepath = path + "/" + f.Name;
                        UnityEngine.Debug.Log("filepath: " + filepath);
                        var tipoobjetoprimerdato = "";
                        // The first open reads only the leading tag string and drains the rest
                        // before closing. The file is then reopened so each case re-reads the tag
                        // itself, leaving the stream at the first data field for the type reader.
                        var br = new BinaryReader(File.Open(filepath, FileMode.Open));
                        tipoobjetoprimerdato = br.ReadString();
                        UnityEngine.Debug.Log("tipoobjetoprimerdato: " + tipoobjetoprimerdato);
                        var restodebytes = br.BaseStream.Length - br.BaseStream.Position;
                        br.ReadBytes((int)restodebytes);

                        br.Close();
                        var reader = new BinaryReader(File.Open(filepath, FileMode.Open));
                        // A tag with no case reads nothing more, and ATRACSAVED reads only the
                        // tag. HUERTO, NOSREPON, NOSREPONDIAG, NOISIM and CRAFTMACHINE hand their
                        // helper the file path rather than this reader.
                        switch (tipoobjetoprimerdato)
                        {
                            case "PLAYER":
                                UnityEngine.Debug.Log("tipoobjeto " + reader.ReadString());
                                LoadPlayerReader(reader);
                                break;

                            case "HUERTO":
                                UnityEngine.Debug.Log("tipoobjeto " + reader.ReadString());
                                LoadHuertoReader(filepath);
                                break;

                            case "CONFIG":
                                UnityEngine.Debug.Log("tipoobjeto " + reader.ReadString());
                                LoadVariablesGlobalesReader(reader);
                                break;

                            case "ANIMAL":
                                UnityEngine.Debug.Log("tipoobjeto " + reader.ReadString());
                                LoadAnimalReader(reader, f.FullName);
                                break;

                            case "VEHICLE":
                                UnityEngine.Debug.Log("tipoobjeto " + reader.ReadString());
                                LoadVehicleReader(reader);
                                break;

                            case "CHEST":
                                UnityEngine.Debug.Log("tipoobjeto " + reader.ReadString());
                                LoadCHESTReader(reader);
                                break;

                            case "BEEHIVE":
                                UnityEngine.Debug.Log("tipoobjeto " + reader.ReadString());
                                LoadBEEHIVEReader(reader);
                                break;

                            case "DOGHOUSE":
                                UnityEngine.Debug.Log("tipoobjeto " + reader.ReadString());
                                LoadDOGHOUSEReader(reader);
                                break;

                            case "CATHOUSE":
                                UnityEngine.Debug.Log("tipoobjeto " + reader.ReadString());
                                LoadCATHOUSEReader(reader);
                                break;

                            case "HENHOUSE":
                                UnityEngine.Debug.Log("tipoobjeto " + reader.ReadString());
                                LoadHENHOUSEReader(reader);
                                break;

                            case "COOP":
                                UnityEngine.Debug.Log("tipoobjeto " + reader.ReadString());
                                LoadCOOPReader(reader);
                                break;

                            case "BARN":
                                UnityEngine.Debug.Log("tipoobjeto " + reader.ReadString());
                                LoadBARNReader(reader);
                                break;

                            case "STABLE":
                                UnityEngine.Debug.Log("tipoobjeto " + reader.ReadString());
                                LoadSTABLEReader(reader);
                                break;

                            case "NOSREPON":
                                UnityEngine.Debug.Log("tipoobjeto " + reader.ReadString());
                                LoadNPCsReader(filepath);
                                break;

                            case "NOSREPONDIAG":
                                UnityEngine.Debug.Log("tipoobjeto " + reader.ReadString());
                                LoadNPCsidDialogosReader(filepath);
                                break;

                            case "ALECRAP":
                                UnityEngine.Debug.Log("tipoobjeto " + reader.ReadString());
                                LoadPARCELAReader(reader);
                                break;

                            case "ATRAC":
                                UnityEngine.Debug.Log("tipoobjeto " + reader.ReadString());
                                LoadCARTAReader(reader);
                                break;

                            case "ATRACSAVED":
                                UnityEngine.Debug.Log("tipoobjeto " + reader.ReadString());
                                break;

                            case "NOISIM":
                                UnityEngine.Debug.Log("tipoobjeto " + reader.ReadString());
                                LoadMisionSecundariaReader(filepath);
                                break;

                            case "CRAFTMACHINE":
                                UnityEngine.Debug.Log("tipoobjeto " + reader.ReadString());
                                // Craft machines are loaded through a coroutine on the
                                // THISMODULOSCOMUNES component that waits 3 seconds before calling
                                // LoadCraftMachineReader.
                                THISMODULOSCOMUNES.GetComponent<moduloscomunes>()
                                    .StartCoroutine(CoroutineLoadCraftMachineReader(filepath));
                                break;

                            case "METI":
                                UnityEngine.Debug.Log("intenta cargar item crafteado en craftmachine");
                                UnityEngine.Debug.Log("tipoobjeto " + reader.ReadString());
                                // The reader returns the craft day, or 0 without spawning anything
                                // when the item id is 0. EliminaItemSiNoesDeHoy then deletes this
                                // binary file after 2 seconds unless that day is today or
                                // yesterday.
                                var diadecrafteo = LoadItemCrafteadoenCraftMachineReader(reader);
                                UnityEngine.Debug.Log("carga item crafteado en craftmachine de dia: " +
                                                      diadecrafteo);
                                THISMODULOSCOMUNES.GetComponent<moduloscomunes>()
                                    .StartCoroutine(EliminaItemSiNoesDeHoy(diadecrafteo, f));

                                break;

                            case "HIBERNADERO":
                                UnityEngine.Debug.Log("tipoobjeto " + reader.ReadString());

                                LoadHibernaderoReader(reader);
                                break;
                        }

                        // The reader is closed before the deletions below so the file handle is
                        // released.
                        reader.Close();

                        // Drops the last 6 characters, the length of "binary": "04-CONFIGbinary"
                        // becomes "04-CONFIG", and the matching "04-CONFIG.txt" and
                        // "04-CONFIG.meta" are deleted, so a slot with a binary save keeps only
                        // the binary copy on disk.
                        var NOMBRE = f.Name.Substring(0, f.Name.Length - 6);
                        UnityEngine.Debug.Log("intentará eliminar el fichero no binario " + NOMBRE);

                        var INFO = new DirectoryInfo(path);
                        var fileNOMBRES = INFO.GetFiles(NOMBRE + ".txt");
                        foreach (var NN in fileNOMBRES)
                        {
                            UnityEngine.Debug.Log(
                                "elimina fichero no binario tras cargar el binario: " + NOMBRE + ".txt");
                            NN.Delete();
                        }

                        var fileNOMBRESMETA = INFO.GetFiles(NOMBRE + ".meta");
                        foreach (var NN in fileNOMBRESMETA)
                        {
                            UnityEngine.Debug.Log("elimina fichero no binario tras cargar el binario: " + NOMBRE +
                                                  ".txt.meta");
                            NN.Delete();
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.Log("ERROR CARGANDO FICHERO " + f.Name);
                        Debug.LogException(e);
                    }
                }
            }
        }

//fin de comprobación de carga de ficheros binarios

        Debug.Log("finalizada comprobación de ficheros de carga binarios y borrado de ficheros no binarios existentes");

//recorre todos los ficheros de carga NO Binarios
        Debug.Log("iniciada comprobación de ficheros no binarios");
        // Second pass: text files of the slot, meaning names without "autocloud" or "binary", a
        // two-digit prefix equal to IDPARTIDA and a ".txt" extension.
        foreach (var f in fileInfo)
        {
            Debug.Log("partida: " + partidacargada + " - fichero: " + f.Name + " IDPARTIDA: " +
                      VariablesGlobales.IDPARTIDA);

            if (!f.Name.Contains("autocloud") && !f.Name.Contains("binary"))
            {
                if (f.Name.Length < 2) continue;
                partidacargada = f.Name.Substring(0, 2);

                int prefijonumero;
                if (int.TryParse(partidacargada, out prefijonumero) && prefijonumero == VariablesGlobales.IDPARTIDA)
                {
                    var extension = Path.GetExtension(f.Name);

                    if (extension == ".txt")
                    {
                        var ultimaescritura = f.LastWriteTime;
                        UnityEngine.Debug.Log("fecha del fichero: " + ultimaescritura);

                        // The time span is signed, so both checks use its absolute value.
                        // TotalDays under 1 means within 24 hours either way, not the same
                        // calendar day: with dt at 23:00, a file written at 01:00 the next day is
                        // 2 hours off, passes the day test, fails the 5-minute test and is
                        // deleted.
                        var diferencia = ultimaescritura - dt;

                        // Text files must be written within 5 minutes of the config file, whole
                        // times compared, so 10:58 against 11:02 is 4 minutes. Any other text file
                        // of this slot is deleted.
                        if (Math.Abs(diferencia.TotalDays) < 1)
                        {
                            //el fichero es del día de hoy
                            var diffmins = Math.Abs(diferencia.TotalMinutes);

                            if (diffmins <= 5)
                            {
                                // Only files within 5 minutes reach CargaString; a file that fails
                                // to read is logged and left on disk.
                                var buscaysetea = CargaString(f.FullName);
                                Debug.Log("resultado carga " + f.Name + ": " +
                                          buscaysetea);
                                if (buscaysetea)
                                {
                                    try
                                    {
                                        for (var i = 0; i < VariablesGlobales.camposmaximosficherosave - 1; i++)
                                        {
                                            VariablesGlobales.datosficherosave[i] =
                                                VariablesGlobales.linesFromfile[i];
                                        }

                                        var modocarga = VariablesGlobales.datosficherosave[0];

                                        UnityEngine.Debug.Log("CARGADO DE " + VariablesGlobales.datosficherosave[0] +
                                                              "  -- " + VariablesGlobales.datosficherosave[1]);

                                        // HUERTO receives field 1 and fields 12 to 25 as arguments
                                        // and VEHICLE receives field 1; the other cases pass no
                                        // fields. A tag with no case is read and nothing else
                                        // happens.
                                        switch (modocarga)
                                        {
                                            case "CONFIG":
                                                LoadVariablesGlobales();
                                                break;
                                            case "PLAYER":
                                                LoadPlayer();
                                                break;
                                            case "HUERTO":
                                                LoadHuerto(VariablesGlobales.datosficherosave[1],
                                                    VariablesGlobales.datosficherosave[12],
                                                    VariablesGlobales.datosficherosave[13],
                                                    VariablesGlobales.datosficherosave[14],
                                                    VariablesGlobales.datosficherosave[15],
                                                    VariablesGlobales.datosficherosave[16],
                                                    VariablesGlobales.datosficherosave[17],
                                                    VariablesGlobales.datosficherosave[18],
                                                    VariablesGlobales.datosficherosave[19],
                                                    VariablesGlobales.datosficherosave[20],
                                                    VariablesGlobales.datosficherosave[21],
                                                    VariablesGlobales.datosficherosave[22],
                                                    VariablesGlobales.datosficherosave[23],
                                                    VariablesGlobales.datosficherosave[24],
                                                    VariablesGlobales.datosficherosave[25]);

                                                break;
                                            case "ANIMAL":
                                                LoadAnimal();
                                                break;
                                            case "VEHICLE":
                                                LoadVehicle(VariablesGlobales.datosficherosave[1]);
                                                break;


                                            case "CHEST":
                                                LoadCHEST();
                                                break;
                                            case "BEEHIVE":
                                                LoadBEEHIVE();
                                                break;


                                            case "DOGHOUSE":
                                                LoadDOGHOUSE();
                                                break;
                                            case "CATHOUSE":
                                                LoadCATHOUSE();
                                                break;
                                            case "HENHOUSE":
                                                LoadHENHOUSE();
                                                break;



                                            case "COOP":
                                                LoadCOOP();
                                                break;
                                            case "BARN":
                                                LoadBARN();
                                                break;
                                            case "STABLE":
                                                LoadSTABLE();
                                                break;


                                            case "NOSREPON":
                                                LoadNPCs(f.FullName);
                                                break;
                                            case "NOSREPONDIAG":
                                                LoadNPCsidDialogos(f.FullName);
                                                break;


                                            case "ALECRAP":
                                                LoadPARCELA();
                                                break;
                                            case "ATRAC":
                                                LoadCARTA();
                                                break;
                                            case "ATRACSAVED":
                                                // The saved-card matrix is reset before
                                                // LoadCARTASGUARDADAS fills it.
                                                InicializaMatrizCartasGuardadas();
                                                LoadCARTASGUARDADAS();
                                                break;

                                            case "NOISIM":
                                                LoadMisionSecundaria(f.FullName);
                                                break;

                                            case "CRAFTMACHINE":
                                                UnityEngine.Debug.Log("intento de cargar CraftMachine " +
                                                                      VariablesGlobales.datosficherosave[1]);
                                                // The text case passes only the file name f.Name to
                                                // the coroutine, while the binary case passes the
                                                // full path.
                                                THISMODULOSCOMUNES.GetComponent<moduloscomunes>()
                                                    .StartCoroutine(CoroutineLoadCraftMachine(f.Name));

                                                break;
                                            case "METI":
                                                UnityEngine.Debug.Log(
                                                    "intenta cargar item crafteado en craftmachine");
                                                // A text item file is deleted when
                                                // LoadItemCrafteadoenCraftMachine reports it was not
                                                // created today. It is also deleted when field 3,
                                                // parsed by FloatParseConComa, is below -20; both
                                                // checks run independently.
                                                var creadodehoy = LoadItemCrafteadoenCraftMachine();

                                                UnityEngine.Debug.Log(
                                                    "carga item crafteado en craftmachine - de hoy: " +
                                                    creadodehoy);
                                                if (!creadodehoy)
                                                {
                                                    UnityEngine.Debug.Log("elimina el fichero " + f.FullName);
                                                    f.Delete();
                                                }

                                                if (FloatParseConComa(VariablesGlobales.datosficherosave[3]) < -20)
                                                {
                                                    UnityEngine.Debug.Log("elimina el fichero " + f.FullName +
                                                                          " por caer al vacío");
                                                    f.Delete();
                                                }

                                                break;

                                            case "HIBERNADERO":
                                                LoadHibernadero();
                                                break;
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        Debug.Log("ERROR CARGANDO FICHERO " + f.Name);
                                        Debug.LogException(e);
                                    }
                                }
                            }
                            else
                            {
                                // Files of the slot that are within a day of dt but more than 5
                                // minutes away are deleted, not just skipped.
                                UnityEngine.Debug.Log("no carga " + f.Name +
                                                      " por ser de más de 5 minutos de diferencia el guardado");
                                UnityEngine.Debug.Log("elimina fichero " + f.Name +
                                                      " por ser de más de 5 minutos de diferencia el guardado");
                                f.Delete();
                            }
                        }
                        else
                        {
                            //no es del mismo día, se elimina
                            UnityEngine.Debug.Log("no carga " + f.Name + " por ser de fecha anterior");
                            // Files a day or more away from dt are deleted as well, so after this
                            // pass only text files close to the config time remain.
                            UnityEngine.Debug.Log("elimina fichero " + f.Name +
                                                  " por ser de más de 5 minutos de diferencia el guardado");
                            f.Delete();
                        }
                    }
                }
            }
        }

        Debug.Log("finalizada comprobación de ficheros no binarios");

        //fin de comprobación de carga de ficheros NO binarios

        Debug.Log("finaliza carga de ficheros y reinicia eventos dia");

        // Runs after both passes, so day events are reset with every file of the slot already
        // loaded.
        ReiniciaEventosSegunDia();

        //carga misiones principales
        Debug.Log("llega a la carga de misiones principales");
        // Main quests are loaded last, through the Quest System Pro SaveLoadManager on the quest
        // window object.
        VariablesGlobales.VENTANAQUEST.GetComponent<Devdog.QuestSystemPro.SaveLoadManager>().CargarMisionesPrincipales();
        Debug.Log("finaliza carga de misiones principales");
    }

    /// <summary>
    /// Runs 2 seconds after the binary METI case and deletes the item file unless its craft day is
    /// today or yesterday. With DIAGAME 10, days 10 and 9 are kept and day 8 is deleted. Here
    /// elimina set to true means the file is kept.
    /// </summary>
    private static IEnumerator EliminaItemSiNoesDeHoy(int diadecrafteo, FileInfo f)
    {
        yield return new WaitForSeconds(2f);

        Debug.Log("Comprueba si Elimina el fichero " + f.FullName + " diadecrafteo " + diadecrafteo + " hoy es " +
                  VariablesGlobales.DIAGAME);

        var elimina = false;

        if (diadecrafteo == VariablesGlobales.DIAGAME)
        {
            elimina = true;
        }

        // A craft day of 0, returned when the item id is 0, is kept only when DIAGAME is 0 or 1.
        if (diadecrafteo == VariablesGlobales.DIAGAME - 1)
        {
            elimina = true;
        }

        if (!elimina)
        {
            Debug.Log("elimina el fichero " + f.FullName);
            f.Delete();
        }
        else
        {
            Debug.Log("no elimina el fichero " + f.FullName + " porque es de hoy o ayer");
        }
    }

    /// <summary>
    /// Reads a greenhouse record from a binary save. The name picks the prefab; a name containing
    /// both "Large" and "Small" ends up with the small one because that check runs second. After
    /// the transform it reads IDobjeto and then a block of 4 strings, 4 ints, 4 floats and 4
    /// booleans that is read and discarded.
    /// </summary>
    public static void LoadHibernaderoReader(BinaryReader reader)
    {
        string namehibernadero = reader.ReadString();
        UnityEngine.Debug.Log("Load HIBERNADERO: " + namehibernadero);
        GameObject loadhibernadero = null;
        if (namehibernadero.Contains("Large"))
        {
            loadhibernadero = Instantiate(Resources.Load("HibernaderoLarge_81")) as GameObject;
        }

        if (namehibernadero.Contains("Small"))
        {
            loadhibernadero = Instantiate(Resources.Load("HibernaderoSmall_80")) as GameObject;
        }


        if (loadhibernadero != null)
        {
            // CARGADO is set before the transform is applied, marking the object as coming from a
            // save.
            loadhibernadero.GetComponent<Hibernadero>().CARGADO = true;
            loadhibernadero.name = namehibernadero;
            // The three flags are passed through to LoadNameandTransformBinary unchanged; it reads
            // the transform fields that follow the name in the stream.
            LoadNameandTransformBinary(reader, loadhibernadero, false, false, true);

            loadhibernadero.GetComponent<Hibernadero>().IDobjeto = reader.ReadInt32();
            //cargar variables de hibernadero
            reader.ReadString();
            // These reads follow the record layout written for the greenhouse, so removing any of
            // them would shift later fields.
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
            UnityEngine.Debug.Log("cargado Hibernadero " + loadhibernadero.name);
        }
        else
        {
            // With an unknown name nothing past the name is read; CargarPartida closes the reader
            // right after, so no later record is affected.
            UnityEngine.Debug.Log("ERROR CARGANDO Hibernadero: " + namehibernadero + " ------------------------------------");
        }
    }

    /// <summary>
    /// Reads one crafted-item record: name, a position as three floats, six more floats that are
    /// skipped, the game day and the item database id, then the same 16-field block the greenhouse
    /// reader discards. An id of 0 returns 0 and spawns nothing; otherwise the spawn is deferred to
    /// a coroutine and the craft day is returned.
    /// </summary>
    public static int LoadItemCrafteadoenCraftMachineReader(BinaryReader reader)
    {
        string itemname = reader.ReadString();
        UnityEngine.Debug.Log("Load Item Crafteado en CraftMachine: " + itemname);
        float itemposx = reader.ReadSingle();
        float itemposy = reader.ReadSingle();
        float itemposz = reader.ReadSingle();
        // The six floats after the position are read only to keep the stream aligned with the
        // fields that follow.
        reader.ReadSingle();
        reader.ReadSingle();
        reader.ReadSingle();
        reader.ReadSingle();
        reader.ReadSingle();
        reader.ReadSingle();
        int GAMEDAY = reader.ReadInt32();
        int ITEMDATABASEID = reader.ReadInt32();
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
        int idobjetocraftmachinedatabase = ITEMDATABASEID;
        UnityEngine.Debug.Log("Load item crafteado en CraftMachine id: " + idobjetocraftmachinedatabase);
        if (idobjetocraftmachinedatabase.Equals(0))
        {
            UnityEngine.Debug.Log("No crea item crafteado en CaftMachine id: " + idobjetocraftmachinedatabase);
            return 0;
        }
        int diadecrafteo = GAMEDAY;
        // The spawn waits in a coroutine, so this method returns before the item exists in the
        // scene.
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(DecideSicargaOeliminaItemCraftMachine(diadecrafteo, ITEMDATABASEID, itemname, itemposx, itemposy, itemposz));
        return GAMEDAY;
    }

    /// <summary>
    /// Waits 1 second, then spawns the item only if its craft day is today or yesterday, using D12
    /// as the index into ItemManager.database.items. Otherwise nothing is spawned; the file itself
    /// is deleted by EliminaItemSiNoesDeHoy.
    /// </summary>
    static IEnumerator DecideSicargaOeliminaItemCraftMachine(int diadecrafteo, int D12, string nombre, float posx, float posy, float posz)
    {
        yield return new WaitForSeconds(1f);

        Debug.Log("dia de crafteo " + diadecrafteo + " hoy es dia " +
                    VariablesGlobales.DIAGAME);
        var cargaoelimina = false;
        if (diadecrafteo == VariablesGlobales.DIAGAME)
        {
            cargaoelimina = true;
        }

        if (diadecrafteo == VariablesGlobales.DIAGAME - 1)
        {
            cargaoelimina = true;
        }

        if (!cargaoelimina)
        {
            UnityEngine.Debug.Log("item no cargado porque no es de fecha de hoy ni ayer. Se borrará");
        }
        else
        {
            //creacion del objeto
            var loadobject = Instantiate(ItemManager.database.items[D12] as InventoryItemBase);

            // An item saved below -20 on the y axis is lifted to 10 and keeps its x and z, so a
            // saved (5, -35, 8) spawns at (5, 10, 8).
            if (posy < -20)
            {
                UnityEngine.Debug.Log("se cayó por el escenario y se posiciona: " + nombre);
                posy = 10;
            }

            loadobject.transform.position = new Vector3(posx, posy, posz);
            UnityEngine.Debug.Log("carga item para recoger: " + ItemManager.database.items[D12].name);
            // A new EliminaItemZonaCero instance is created at the world origin for every item
            // spawned.
            Instantiate(Resources.Load("EliminaItemZonaCero"), Vector3.zero, Quaternion.identity);
        }
    }

    /// <summary>
    /// Waits 3 seconds and then loads the craft machine from the binary file at the given path.
    /// </summary>
    static IEnumerator CoroutineLoadCraftMachineReader(string filepath) {
        yield return new WaitForSeconds(3);
        Debug.Log("Intento de cargar CraftMachine " + filepath);
        LoadCraftMachineReader(filepath);
    }
}
