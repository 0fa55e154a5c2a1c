/*
 * Saves the settings and counters shared by every save slot and loads them back. They are written
 * twice: as a newline-separated text file "00-CONFIG.txt" and as a binary-serialized
 * VariablesGlobalesTodasLasPartidas in "00-CONFIGb". Loading prefers the binary file and falls
 * back to the text file. The rest restores a slot from its backups: files are copied from a
 * savebackup directory into the documents save directory, then the InventoryPro inventory and
 * skillbar, quest state and chest collections are copied between key names in Unity PlayerPrefs
 * and FBPP. Those key names take their slot prefix from VariablesGlobales.IDPARTIDA, so it must be
 * set before any copy runs.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

using UnityEngine.UI;
using System.Globalization; //CULTUREINFO PARA CAMBIO DECIMAL A TIPO ESPAÑOL, PARA PLAYERPREFS FBPP.GetSTRING
using Obi;


using Devdog.InventoryPro;
using Devdog.InventoryPro.UI;


using System.Reflection; //esto es para pasar parametros de funciones por string

using DG.Tweening;

public partial class moduloscomunes : MonoBehaviour
{
    //FUNCION PARA GUARDAR VARIABLES GLOBALES COMUNES A TODAS LAS PARTIDAS
    public void GuardaVariablesGlobalesaTodaslasPartidas()
    {
        ReiniciaMatrizSaveparaTodaslasPartidas();
        string fullstringvariables = "";
        // The fixed "00" prefix keeps these files apart from the per-slot prefixes that
        // DevuelvePrefijoPartida builds from IDPARTIDA. CargadoDeVariablesGlobalesTodaslasPartidas
        // searches for these exact two names, so a rename here has to be matched there.
        string prefijopartida = "00";
        string savenamefile = prefijopartida + "-CONFIG.txt";
        //Guardamos el fichero anterior de variables globales string txt en caso de que un persona no lo haya actualizado esté tipo de savegame
        string savenamefilebinary = prefijopartida + "-CONFIGb";



        //esto se carga (si es que existen sus valores) en moduloscomunes.cargadoordenadoescenaprincipal();
        VariablesGlobales.datosficherosavetodaslaspartidas[0] = "CONFIGTODASLASPARTIDAS";
        // Index 0 is a marker string and indexes 1 to 21 hold the values in a fixed order. The
        // text loader copies file lines back into this array by position, so moving a field
        // changes what every later line means. Float values go through ToString() and are
        // formatted with the current culture.
        VariablesGlobales.datosficherosavetodaslaspartidas[1] = VariablesGlobales.VOLUMEGLOBAL.ToString();
        VariablesGlobales.datosficherosavetodaslaspartidas[2] = VariablesGlobales.IDIOMA.ToString();
        VariablesGlobales.datosficherosavetodaslaspartidas[3] = VariablesGlobales.MOUSESENSITIVITY.ToString();
        VariablesGlobales.datosficherosavetodaslaspartidas[4] = VariablesGlobales.SPACEINVADERSscore;
        VariablesGlobales.datosficherosavetodaslaspartidas[5] = VariablesGlobales.SPACEINVADERSplayername;
        VariablesGlobales.datosficherosavetodaslaspartidas[6] = VariablesGlobales.FactorEscalaCanvas.ToString();
        VariablesGlobales.datosficherosavetodaslaspartidas[7] = VariablesGlobales.EJEYINVERTIDO.ToString();
        VariablesGlobales.datosficherosavetodaslaspartidas[8] = VariablesGlobales.EJEXINVERTIDO.ToString();
        VariablesGlobales.datosficherosavetodaslaspartidas[9] = VariablesGlobales.EXCLUSIVEOUTFIT.ToString();
        VariablesGlobales.datosficherosavetodaslaspartidas[10] = VariablesGlobales.LEGENDARYPETS.ToString();
        VariablesGlobales.datosficherosavetodaslaspartidas[11] = VariablesGlobales.VERSION;

        VariablesGlobales.datosficherosavetodaslaspartidas[12] = VariablesGlobales.AUTODETECTCONTROLLER.ToString();
        VariablesGlobales.datosficherosavetodaslaspartidas[13] = VariablesGlobales.ACHIEVEMENTS;
        VariablesGlobales.datosficherosavetodaslaspartidas[14] = VariablesGlobales.MADERASRECOGIDAS.ToString();
        VariablesGlobales.datosficherosavetodaslaspartidas[15] = VariablesGlobales.ROCASRECOGIDAS.ToString();
        VariablesGlobales.datosficherosavetodaslaspartidas[16] = VariablesGlobales.CULTIVOSRECOGIDOS.ToString();
        VariablesGlobales.datosficherosavetodaslaspartidas[17] = VariablesGlobales.FRUTASRECOGIDAS.ToString();
        VariablesGlobales.datosficherosavetodaslaspartidas[18] = VariablesGlobales.BASURARECICLADA.ToString();
        VariablesGlobales.datosficherosavetodaslaspartidas[19] = VariablesGlobales.PLATOSCOCINADOS.ToString();
        VariablesGlobales.datosficherosavetodaslaspartidas[20] = VariablesGlobales.ITEMSCRAFTEADOS.ToString();
        VariablesGlobales.datosficherosavetodaslaspartidas[21] = VariablesGlobales.PECESPESCADOS.ToString();


        for (int k = 0; k < VariablesGlobales.camposmaximosficherosavetodaslaspartidas; k++)
        {
            fullstringvariables = fullstringvariables + VariablesGlobales.datosficherosavetodaslaspartidas[k].ToString() + "\n";
        }


        // The text file is written first and the binary file second, so both exist after a normal
        // save.
        EscribeStringTexto(savenamefile, fullstringvariables);
        Debug.Log(savenamefile + ": " + fullstringvariables);

        Debug.Log("guardadas variables comunes a todas las partidas ------------------------");

        //Guardamos el fichero nuevo de variables comundes en tipo binary
        GuardaVariablesGlobalesaTodaslasPartidasBinary(savenamefilebinary);
        Debug.Log(savenamefilebinary + ": " + fullstringvariables);
        Debug.Log("guardadas variables comunes binarias a todas las partidas ------------------------");
    }

    //FUNCION PARA GUARDAR VARIABLES GLOBALES COMUNES A TODAS LAS PARTIDAS EN TIPO BINARIO
    public void GuardaVariablesGlobalesaTodaslasPartidasBinary(string filename)
    {
        // The path is resolved through pathForDocumentsFile, the same helper the loader uses to
        // list the save directory.
        string pathfilename = pathForDocumentsFile(filename);
        Debug.Log(pathfilename);
        BinaryFormatter bf = new BinaryFormatter();
        // FileMode.Create creates the file, or truncates it if it already exists, so each save
        // replaces the previous binary file completely.
        FileStream file = File.Open(pathfilename, FileMode.Create, FileAccess.Write);
        VariablesGlobalesTodasLasPartidas infosavegame = new VariablesGlobalesTodasLasPartidas();

        // A freshly constructed VariablesGlobalesTodasLasPartidas is serialized. The loader's
        // binder accepts only this type's full name, so its fields must not bring other custom
        // types into the stream.
        bf.Serialize(file, infosavegame);
        file.Close();
    }

    public void SaveSwitch(string filename)
    {
    }
    public static byte[] LoadSwitchDataByte(string filename)
    {
        return null;

    }
    public static void LoadSwitch(string filename)
    {
    }

    //SOLO PERMITE DESERIALIZAR EL TIPO DE VARIABLES GLOBALES COMUNES
    private sealed class VariablesGlobalesBinder : SerializationBinder
    {
        /// <summary>
        /// The formatter calls this for each type name it reads from the stream. The assembly name
        /// is ignored and only the full type name is compared. A stream naming any other type, for
        /// example through a field that holds another class, stops with SerializationException
        /// before any global is changed.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == typeof(VariablesGlobalesTodasLasPartidas).FullName)
            {
                return typeof(VariablesGlobalesTodasLasPartidas);
            }
            throw new SerializationException("Tipo no permitido: " + typeName);
        }
    }

    //FUNCION PARA CARGAR VARIABLES GLOBALES COMUNES A TODAS LAS PARTIDAS EN TIPO BINARIO
    public static void LoadVariablesGlobalesTodaslasPartidasBinary(string filename)
    {

        string pathfilename = pathForDocumentsFile(filename);
        Debug.Log(pathfilename);

        BinaryFormatter bf = new BinaryFormatter();
        // The binder must be set before Deserialize so that the type check applies to the whole
        // stream.
        bf.Binder = new VariablesGlobalesBinder();
        // FileMode.Open throws if the file is missing. Callers reach this only after finding it.
        // If the stream is empty or malformed, Deserialize throws and the using closes the file.
        using FileStream file = File.Open(pathfilename, FileMode.Open);
        VariablesGlobalesTodasLasPartidas savedata = (bf.Deserialize(file) as VariablesGlobalesTodasLasPartidas);

        // The stream is closed before the globals are assigned. The using declaration disposes it
        // again when the method ends, which does nothing on a closed FileStream.
        file.Close();

        // These 20 fields are copied back. VERSION is not among them even though the text save
        // writes it, so after a binary load the running build's VERSION is kept.
        VariablesGlobales.VOLUMEGLOBAL = savedata.VOLUMEGLOBAL;
        VariablesGlobales.IDIOMA = savedata.IDIOMA;
        VariablesGlobales.MOUSESENSITIVITY = savedata.MOUSESENSITIVITY;
        VariablesGlobales.SPACEINVADERSscore = savedata.SPACEINVADERSscore;
        VariablesGlobales.SPACEINVADERSplayername = savedata.SPACEINVADERSplayername;
        VariablesGlobales.FactorEscalaCanvas = savedata.FactorEscalaCanvas;
        VariablesGlobales.EJEYINVERTIDO = savedata.EJEYINVERTIDO;
        VariablesGlobales.EJEXINVERTIDO = savedata.EJEXINVERTIDO;
        VariablesGlobales.EXCLUSIVEOUTFIT = savedata.EXCLUSIVEOUTFIT;
        VariablesGlobales.LEGENDARYPETS = savedata.LEGENDARYPETS;
        VariablesGlobales.AUTODETECTCONTROLLER = savedata.AUTODETECTCONTROLLER;
        VariablesGlobales.ACHIEVEMENTS = savedata.ACHIEVEMENTS;
        VariablesGlobales.MADERASRECOGIDAS = savedata.MADERASRECOGIDAS;
        VariablesGlobales.ROCASRECOGIDAS = savedata.ROCASRECOGIDAS;
        VariablesGlobales.CULTIVOSRECOGIDOS = savedata.CULTIVOSRECOGIDOS;
        VariablesGlobales.FRUTASRECOGIDAS = savedata.FRUTASRECOGIDAS;
        VariablesGlobales.BASURARECICLADA = savedata.BASURARECICLADA;
        VariablesGlobales.PLATOSCOCINADOS = savedata.PLATOSCOCINADOS;
        VariablesGlobales.ITEMSCRAFTEADOS = savedata.ITEMSCRAFTEADOS;
        VariablesGlobales.PECESPESCADOS = savedata.PECESPESCADOS;


    }


    //FUNCION PARA COMPROBAR SI EXISTEN OBJETOS COMO DLCs
    public static void CompruebaDLCs()
    {
        Debug.Log("Llega a comprobacion DLCs");
        //Inicializamos la variable a false

        VariablesGlobales.DLCDSP = false;
        string fileonhddsp = Application.dataPath;
        Debug.Log("Application.dataPath: " + Application.dataPath);
        // The DLC counts as present only when a "DigitalSupporterPack" directory exists directly
        // under Application.dataPath. No file inside it is checked.
        if (System.IO.Directory.Exists(fileonhddsp + "/DigitalSupporterPack"))
        {
            VariablesGlobales.DLCDSP = true;
            Debug.Log("DigitalSupporterPack detectado");
            // This guard makes repeated calls append the suffix only once: "1.2" becomes "1.2-DSP"
            // and then stays that way. Contains matches "DSP" anywhere in VERSION.
            if (!VariablesGlobales.VERSION.Contains("DSP"))
            {
                VariablesGlobales.VERSION = VariablesGlobales.VERSION + "-DSP";
            }


        }




    }
    /// <summary>
    /// Reinterprets the float's four bytes as an Int32 and writes it in base 2, padded to 32
    /// characters. For example, 1.0f has the bits 0x3F800000 and gives
    /// "00111111100000000000000000000000". Negative floats already give 32 characters because the
    /// sign bit is set.
    /// </summary>
    static string ToBinaryString(float value)
    {
        return Convert.ToString(BitConverter.ToInt32(BitConverter.GetBytes(value), 0), 2).PadLeft(32, '0');
    }

    /// <summary>
    /// Reverses ToBinaryString: Convert.ToInt32 with base 2 accepts all 32 bits, sign bit included,
    /// and the bytes are reread as a float in the same byte order, so a value survives the round
    /// trip unchanged.
    /// </summary>
    static float FromBinaryString(string bstra)
    {
        return BitConverter.ToSingle(BitConverter.GetBytes(Convert.ToInt32(bstra, 2)), 0);
    }


    //FUNCION PARA CARGAR VARIABLES GLOBALES COMUNES A TODAS LAS PARTIDAS
    public static void CargadoDeVariablesGlobalesTodaslasPartidas()
    {
        //Primero comprobamos que exista el fichero de configuración tipo binary
        string rutafilesave = pathForDocumentsFile("");
        Debug.Log("CargadoDeVariablesGlobalesTodaslasPartidas buscará ficheros en el directorio " + rutafilesave);

        // The binary file is tried first. The method returns as soon as it is loaded, so when
        // "00-CONFIGb" exists the text file is never read.
        DirectoryInfo info = new DirectoryInfo(rutafilesave);
        Debug.Log("CargadoDeVariablesGlobalesTodaslasPartidas buscará fichero 00-CONFIGb");
        //si si existe el cargamos porque es mucho más seguro que el ansiguo tipo TXT
        foreach (FileInfo file in info.GetFiles("00-CONFIGb"))
        {
            // Used to get the extension of the files
            string extn = Path.GetExtension(file.Name);
            Debug.Log("extension: " + extn);


            string NombreExtraidodelFichero = Path.GetFileNameWithoutExtension(file.Name);
            Debug.Log("file: " + Path.GetFileNameWithoutExtension(file.Name) + " extension: " + extn);
            // "00-CONFIGb" has no extension, so Path.GetExtension returns an empty string and
            // passes this filter. Only a name with one of the listed extensions would be skipped.
            if (extn != ".meta" && extn != "meta" && extn != ".dat" && extn != ".info")
            {
                Debug.Log("ENCONTRADO FICHERO BINARIO CONFIG GLOBAL: " + file.Name);
                LoadVariablesGlobalesTodaslasPartidasBinary(file.FullName);
                Debug.Log("YA NO CARGA EL SISTEMA DE VARIABLES GLOBALES TIPO STRING");
                return;
            }
        }


        // This is reached only when no binary file was loaded. GetFiles with this exact name
        // returns the text file if it exists, or an empty array.
        foreach (FileInfo file in info.GetFiles("00-CONFIG.txt"))
        {
            // Used to get the extension of the files
            string extn = Path.GetExtension(file.Name);
            Debug.Log("extension: " + extn);


            string NombreExtraidodelFichero = Path.GetFileNameWithoutExtension(file.Name);
            Debug.Log("file: " + Path.GetFileNameWithoutExtension(file.Name) + " extension: " + extn);
            if (extn == ".txt")
            {

                // When CargaStringTexto succeeds, the values are taken by position from
                // VariablesGlobales.linesFromfile and copied into the same array that the save
                // writes.
                if (CargaStringTexto(file.FullName))
                {
                    // This copies one entry fewer than the save loop writes, so the last line of
                    // the file is not copied into the array before
                    // LoadVariablesGlobalesTodaslasPartidas runs.
                    for (int k = 0; k < VariablesGlobales.camposmaximosficherosavetodaslaspartidas - 1; k++)
                    { //le falta un campo, el número de idioma da o no da resultado, por eso el total campos es -1, para tener cuenta el +1 del array
                        VariablesGlobales.datosficherosavetodaslaspartidas[k] = VariablesGlobales.linesFromfile[k];
                    }
                    Debug.Log("ENCONTRADO FICHERO CONFIG GLOBAL: " + file.Name);
                    LoadVariablesGlobalesTodaslasPartidas();
                }



            }
        }
    }
    //FUNCION PARA COMPROBAR EL NUMERO DE PARTIDA MAXIMO BACK-UP, EN MENU INICIAL UNICAMENTE 6 PARTIDAS POSIBLES
    //0,10,20,30,40,50 y las horas (llegaríamos solo al 62,72,82,92,102,112) PARTIDA 1
    //0,10,20,30,40,50 y las horas (llegaríamos solo al 63,73,83,93,103,113) PARTIDA 2
    //0,10,20,30,40,50 y las horas (llegaríamos solo al 64,74,84,94,104,114) PARTIDA 3
    //0,10,20,30,40,50 y las horas (llegaríamos solo al 65,75,85,95,105,115) PARTIDA 4
    //0,10,20,30,40,50 y las horas (llegaríamos solo al 66,76,86,96,106,116) PARTIDA 5
    //0,10,20,30,40,50 y las horas (llegaríamos solo al 67,77,87,97,107,117) PARTIDA 6
    //la partida uno utiiza números de backups 00-06 al 111, pero no se puede llegar porque sería después de 100 horas de juego

    public void EligeNumerodePartidaBackup(string numerodepartida)
    {
        //primero debemos saber la primera posición del número de partida es decir el de los 60 o 70
        int partidabackup = int.Parse(numerodepartida.Substring(0, 1));

        // The string is a two-digit backup number whose first digit is the slot: for "32", the
        // slot is 3 and the backup is 2. IDPARTIDA is set before anything else because every key
        // name and prefix used below is built from it.
        VariablesGlobales.IDPARTIDA = partidabackup;

        Debug.Log("borrado de partida: " + partidabackup);
        // Runs before the copy, because File.Copy in CopiaBackupaSavePrincipal is called without
        // overwrite and throws IOException if a file of the same name is already at the
        // destination.
        BorraPartidaPrincipal(partidabackup);
        Debug.Log("completa borrado de partida: " + partidabackup);
        Debug.Log("inicia copiado de backup " + numerodepartida + " a partida: " + partidabackup);

        // The full number, for example 32, is passed on because it names the backup directory
        // "savebackup/32/".
        CopiaPartidaBackup(int.Parse(numerodepartida));
    }
    /// <summary>
    /// Restores in four steps: files, then inventory and skillbar, then quests, then chests. An
    /// exception in any step stops the later ones. Every step builds its key names from IDPARTIDA,
    /// so it must already be the target slot.
    /// </summary>
    public static void CopiaPartidaBackup(int numerodepartidabackup)
    {

        //primero copiamos los ficheros de backup a principal
        CopiaBackupaSavePrincipal(numerodepartidabackup);
        Debug.Log("copiados ficheros de backup de " + numerodepartidabackup + " a slot save " + VariablesGlobales.IDPARTIDA);

        //segundo copiamos los items de inventario
        CopiaBackupInventorioySkillbaraSavePrincipal(numerodepartidabackup);
        Debug.Log("copiados inventorio y skillbar de " + numerodepartidabackup + " a slot save " + VariablesGlobales.IDPARTIDA);

        //tercero copiamos las quest
        CopiaBackupQuestaSavePrincipal(numerodepartidabackup);
        Debug.Log("copiados Quest de " + numerodepartidabackup + " a slot save " + VariablesGlobales.IDPARTIDA);

        //cuarto copiamos los chests
        CopiaBackupChestaSavePrincipal(numerodepartidabackup);
        Debug.Log("copiados Chest de " + numerodepartidabackup + " a slot save " + VariablesGlobales.IDPARTIDA);

    }

    /// <summary>
    /// Copies backup N of a slot into backup 1 of the same slot. For example, 34 is copied into 31:
    /// the files go to "savebackup/31/" and the FBPP collections go from backup 4 to backup 1.
    /// </summary>
    public static void CopiaBackupeenBackup1(int numerodepartida)
    { //la numerodepartida viene completa de 2 números
        string PartidaBackup1 = numerodepartida.ToString().Substring(0, 1);
        PartidaBackup1 = PartidaBackup1 + "1";
        // Backup 1 chosen itself: it is already backup 1, and emptying it below would lose the files to copy.
        if (PartidaBackup1 == numerodepartida.ToString()) return;

        string currentpatchto = VariablesGlobales.PATHMASTER + "/Resources/savebackup/" + numerodepartida.ToString() + "/";
        DirectoryInfo info = new DirectoryInfo(currentpatchto);
        // The source file list is read before the target directory is handled below.
        FileInfo[] FileError = info.GetFiles("*.*");

        string currentpatchbackup1 = VariablesGlobales.PATHMASTER + "/Resources/savebackup/" + PartidaBackup1.ToString() + "/";

        // Runs on the target before copying, because File.Copy below does not overwrite existing
        // files.
        BorraDirectorioBackup(int.Parse(PartidaBackup1), false);

        Debug.Log("copia ficheros de: " + currentpatchto + " en " + currentpatchbackup1);
        foreach (FileInfo file in FileError)
        {
            Debug.Log("copia fichero: " + file.FullName);
            Debug.Log("a fichero: " + currentpatchbackup1 + file.Name);
            File.Copy(file.FullName, currentpatchbackup1 + file.Name);

        }
        //segundo copiamos los items de inventario
        string backup1 = numerodepartida.ToString().Substring(1, 1);

        CopyBackupInventario(int.Parse(backup1), 1);
        CopyBackupSkillbar(int.Parse(backup1), 1);

        Debug.Log("guardados items de inventario y skillbar de " + backup1 + " a 1");
        //cuarto copiamos las quest
        CopyBackupQuest(int.Parse(backup1), 1);
        Debug.Log("guardadas quest " + backup1 + " a " + PartidaBackup1);

        //quinto copiamos los chests
        CopiaBackupChestaBackup1(numerodepartida);
        Debug.Log("finaliza copiado de Backup " + numerodepartida.ToString() + " en Backup " + PartidaBackup1);
    }



    /// <summary>
    /// Reads the quest state from Unity PlayerPrefs and writes it to FBPP under the target id, then
    /// saves FBPP. With prefix "03", the key "03_4_QUEST_SYSTEM_PRO_QUEST_STATES_0" becomes
    /// "03_1_QUEST_SYSTEM_PRO_QUEST_STATES_0". A missing PlayerPrefs key reads as "", and that
    /// empty string is written. This requires a GameObject named MENUPRINCIPAL that has a
    /// moduloscomunes component.
    /// </summary>
    public static void CopyBackupQuest(int idBackup, int ToidBackup)
    {
        string coleccionname = "QUEST_SYSTEM_PRO_QUEST_STATES_";
        string coleccionmicaname = PlayerPrefs.GetString(GameObject.Find("MENUPRINCIPAL").GetComponent<moduloscomunes>().DevuelvePrefijoPartida() + "_" + idBackup.ToString() + "_" + coleccionname + "0");
        FBPP.SetString(GameObject.Find("MENUPRINCIPAL").GetComponent<moduloscomunes>().DevuelvePrefijoPartida() + "_" + ToidBackup.ToString() + "_" + coleccionname + "0", coleccionmicaname);
        FBPP.Save();
        Debug.Log("Save Quest con PlayerPrefs FBPP de " + idBackup + " a " + ToidBackup);
    }
    public static void CopiaBackupChestaBackup1(int numerodepartidabackup)
    {
        // Only the second digit is kept: 34 becomes 4, while a single digit such as 4 stays as it
        // is.
        if (numerodepartidabackup.ToString().Length > 1)
        {
            numerodepartidabackup = int.Parse(numerodepartidabackup.ToString().Substring(1, 1));
        }
        string sacanumerochest = "";
        string partidaprincipal = GameObject.Find("MENUPRINCIPAL").GetComponent<moduloscomunes>().DevuelvePrefijoPartida();
        // Chest indexes 0 to 1999 are probed. Both branches give the plain unpadded number, so
        // chest 5 is written as "5", not "05".
        for (int i = 0; i < 2000; i++)
        {
            if (i < 10)
            {
                sacanumerochest = i.ToString();
            }
            else
            {
                sacanumerochest = i.ToString();
            }

            // With prefix "03" and backup 4, chest 5 is read from
            // "03-4-InventoryPro_Collection_03-5-chest" and written to
            // "03-1-InventoryPro_Collection_03-5-chest". Only keys that already exist in FBPP are
            // copied.
            string coleccionname = partidaprincipal + "-" + numerodepartidabackup + "-InventoryPro_Collection_" + partidaprincipal + "-" + sacanumerochest + "-chest";
            string coleccionbackup1 = partidaprincipal + "-1-InventoryPro_Collection_" + partidaprincipal + "-" + sacanumerochest + "-chest";
            if (FBPP.HasKey(coleccionname))
            {
                Debug.Log("Tienes chest backup guardado con PlayerPrefs FBPP " + coleccionname);
                GameObject.Find("MENUPRINCIPAL").GetComponent<moduloscomunes>().CopyBackupaBackup1CHESTS(coleccionname, coleccionbackup1);
            }
        }
        Debug.Log("guardados chest de savebackup " + numerodepartidabackup + " a save principal");
    }

    /// <summary>
    /// Copies one FBPP value from one key to another and saves FBPP. A missing source key makes the
    /// target an empty string.
    /// </summary>
    public void CopyBackupaBackup1CHESTS(string coleccionname, string coleccionbackup1)
    {

        Debug.Log("CHEST: copiará coleccion: " + coleccionname);

        //ahora guardamos el string que contiene la coleccion en nuestro fbpp file que no dependerá de Unity
        string coleccionmica = FBPP.GetString(coleccionname, "");
        FBPP.SetString(coleccionbackup1, coleccionmica);
        FBPP.Save();
        Debug.Log("micoleccionFBPP " + coleccionname + ": " + coleccionmica);

        Debug.Log("Save coleccion con PlayerPrefs FBPP " + coleccionname + " a " + coleccionbackup1);
    }
    public static void CopyBackupInventario(int idBackup, int ToidBackup)
    {
        // The source is read before the target is deleted, so it is still read correctly when
        // idBackup equals ToidBackup. If the source key is missing, the target ends up holding "".
        string coleccionname = FBPP.GetString(saveNameBackup(idBackup, "InventoryPro_Collection_inventorywindowplayer"), "");
        if (FBPP.HasKey(saveNameBackup(ToidBackup, "InventoryPro_Collection_inventorywindowplayer")))
        {
            FBPP.DeleteKey(saveNameBackup(ToidBackup, "InventoryPro_Collection_inventorywindowplayer"));
        };
        FBPP.SetString(saveNameBackup(ToidBackup, "InventoryPro_Collection_inventorywindowplayer"), coleccionname);
        FBPP.Save();
        Debug.Log("Save coleccion InventoryPro_Collection_inventorywindowplayer con PlayerPrefs FBPP");
    }
    public static void CopyBackupSkillbar(int idBackup, int ToidBackup)
    {
        string coleccionname = FBPP.GetString(saveNameBackup(idBackup, "InventoryPro_Collection_skillbar"), "");
        if (FBPP.HasKey(saveNameBackup(ToidBackup, "InventoryPro_Collection_skillbar")))
        {
            FBPP.DeleteKey(saveNameBackup(ToidBackup, "InventoryPro_Collection_skillbar"));
        };
        FBPP.SetString(saveNameBackup(ToidBackup, "InventoryPro_Collection_skillbar"), coleccionname);
        FBPP.Save();
        Debug.Log("Save coleccion InventoryPro_Collection_skillbar con PlayerPrefs FBPP");
    }
    /// <summary>
    /// With IDPARTIDA 3 and idBackup 4, this returns
    /// "03-4-InventoryPro_Collection_inventorywindowplayer". The slot is padded to two digits below
    /// 10, while 12 stays "12"; the backup id is never padded.
    /// </summary>
    public static string saveNameBackup(int idBackup, string SaveNamePrefix)
    {
        string partidaprincipal = "";

        if (VariablesGlobales.IDPARTIDA < 10)
        {
            partidaprincipal = "0" + VariablesGlobales.IDPARTIDA.ToString();
        }
        else
        {
            partidaprincipal = VariablesGlobales.IDPARTIDA.ToString();
        }
        Debug.Log("saveNameBackup: " + partidaprincipal + "-" + idBackup + "-" + SaveNamePrefix);
        return partidaprincipal + "-" + idBackup + "-" + SaveNamePrefix;
    }
    public static void CopiaPartidaPrincipalenBackup1(int partidaprincipal)
    {
        // Backup 1 of slot 3 is the directory named "31", made by appending "1" to the slot
        // number.
        string PartidaBackup1 = partidaprincipal.ToString();
        PartidaBackup1 = PartidaBackup1 + "1";

        //primero en vez de para guardar, para copiar, sacmos la ruta donde se guardan todos los ficheros en modlocomun desde cargadoordenadoscenaprincipal
        string rutafilesave = pathForDocumentsFile("");
        DirectoryInfo info = new DirectoryInfo(rutafilesave);
        //en este directorio obtenemos todos los ficheros y filtramos los que nos interesan
        FileInfo[] fileInfo = info.GetFiles("*.*");

        string currentpatchbackup1 = VariablesGlobales.PATHMASTER + "/Resources/savebackup/" + PartidaBackup1.ToString() + "/";

        Debug.Log("copia ficheros de: " + rutafilesave + " en " + currentpatchbackup1);
        foreach (FileInfo file in fileInfo)
        {
            // Only files whose first two characters form this slot's number, for example "03-..."
            // for slot 3, are copied; a shorter or non-numeric name is skipped.
            int prefijonumero;
            if (file.Name.Length >= 2 && int.TryParse(file.Name.Substring(0, 2), out prefijonumero) && prefijonumero == partidaprincipal)
            {
                Debug.Log("copia fichero: " + file.FullName);
                Debug.Log("a fichero: " + currentpatchbackup1 + file.Name);
                // File.Copy is called without overwrite, so a file of the same name already in the
                // backup directory makes it throw and stops the remaining copies.
                File.Copy(file.FullName, currentpatchbackup1 + file.Name);
            }

        }
    }
    public static void CopiaBackupaSavePrincipal(int numerodepartidabackup)
    {

        string prefijopartida = "";

        //primero en vez de para guardar, para copiar, sacmos la ruta donde se guardan todos los ficheros en modlocomun desde cargadoordenadoscenaprincipal
        string rutafilesave = VariablesGlobales.PATHMASTER + "/Resources/savebackup/" + numerodepartidabackup.ToString() + "/";
        DirectoryInfo info = new DirectoryInfo(rutafilesave);
        //en este directorio obtenemos todos los ficheros y filtramos los que nos interesan
        FileInfo[] fileInfo = info.GetFiles("*.*");
        Debug.Log("fichero de cargado/guardado partidas backup: " + rutafilesave);
        // File names are appended directly to the string that pathForDocumentsFile returns for an
        // empty name, which is the same directory the config loader lists.
        string currentpatchto = pathForDocumentsFile(prefijopartida);
        foreach (FileInfo file in fileInfo)
        {
            Debug.Log("copia fichero: " + file.FullName);
            Debug.Log("a fichero: " + currentpatchto + file.Name);
            File.Copy(file.FullName, currentpatchto + file.Name);

        }
    }

    /// <summary>
    /// With IDPARTIDA 3 and collectionName "Inventory Window Player", this returns
    /// "03-InventoryPro_Collection_inventory_window_player". The name is lower-cased and its spaces
    /// become underscores.
    /// </summary>
    public string saveNameIP(ItemCollectionBase collection)
    {
        string inventoryproprefix = "InventoryPro_";
        string partidaprincipal = "";

        if (VariablesGlobales.IDPARTIDA < 10)
        {
            partidaprincipal = "0" + VariablesGlobales.IDPARTIDA.ToString();
        }
        else
        {
            partidaprincipal = VariablesGlobales.IDPARTIDA.ToString();
        }
        Debug.Log("saveName: " + partidaprincipal + "-" + inventoryproprefix + "Collection_" + collection.collectionName.ToLower().Replace(" ", "_"));
        return partidaprincipal + "-" + inventoryproprefix + "Collection_" + collection.collectionName.ToLower().Replace(" ", "_");
    }
    /// <summary>
    /// Builds the same key as saveNameIP from a plain name, so copies done by name reach the key a
    /// live collection uses.
    /// </summary>
    public string saveNameIPcollectionname(string collectionname)
    {
        string inventoryproprefix = "InventoryPro_";
        string partidaprincipal = "";

        if (VariablesGlobales.IDPARTIDA < 10)
        {
            partidaprincipal = "0" + VariablesGlobales.IDPARTIDA.ToString();
        }
        else
        {
            partidaprincipal = VariablesGlobales.IDPARTIDA.ToString();
        }
        Debug.Log("saveName: " + partidaprincipal + "-" + inventoryproprefix + "Collection_" + collectionname.ToLower().Replace(" ", "_"));
        return partidaprincipal + "-" + inventoryproprefix + "Collection_" + collectionname.ToLower().Replace(" ", "_");
    }

    /// <summary>
    /// Only the second digit of a two-digit id is kept, so 34 gives
    /// "03-4-InventoryPro_Collection_..." and 10 gives backup "0".
    /// </summary>
    public string saveNameBackupIP(int idBackup, ItemCollectionBase collection)
    {
        if (idBackup.ToString().Length > 1)
            {
            idBackup = int.Parse(idBackup.ToString().Substring(1, 1));
        }

        string inventoryproprefix = "InventoryPro_";
        string partidaprincipal = "";

        if (VariablesGlobales.IDPARTIDA < 10)
        {
            partidaprincipal = "0" + VariablesGlobales.IDPARTIDA.ToString();
        }
        else
        {
            partidaprincipal = VariablesGlobales.IDPARTIDA.ToString();
        }
        Debug.Log("saveNameBackup: " + partidaprincipal + "-" + idBackup + "-" + inventoryproprefix + "Collection_" + collection.collectionName.ToLower().Replace(" ", "_"));
        return partidaprincipal + "-" + idBackup + "-" + inventoryproprefix + "Collection_" + collection.collectionName.ToLower().Replace(" ", "_");
    }
    public string saveNameBackupIPcollectionname(int idBackup, string collectionname)
    {
        if (idBackup.ToString().Length > 1)
        {
            idBackup = int.Parse(idBackup.ToString().Substring(1, 1));
        }

        string inventoryproprefix = "InventoryPro_";
        string partidaprincipal = "";

        if (VariablesGlobales.IDPARTIDA < 10)
        {
            partidaprincipal = "0" + VariablesGlobales.IDPARTIDA.ToString();
        }
        else
        {
            partidaprincipal = VariablesGlobales.IDPARTIDA.ToString();
        }
        Debug.Log("saveNameBackup: " + partidaprincipal + "-" + idBackup + "-" + inventoryproprefix + "Collection_" + collectionname.ToLower().Replace(" ", "_"));
        return partidaprincipal + "-" + idBackup + "-" + inventoryproprefix + "Collection_" + collectionname.ToLower().Replace(" ", "_");
    }

    /// <summary>
    /// Copies one collection from the backup key to the main-slot key in two stores. PlayerPrefs is
    /// copied unconditionally, so a missing source writes "". FBPP is copied only when its backup
    /// key exists. The id is reduced here and again inside saveNameBackupIPcollectionname, and the
    /// second reduction leaves a single digit as it is.
    /// </summary>
    private void CopyBackupaSavePrincipalIP(int idBackup, string coleccionname)
    {
        if (idBackup.ToString().Length > 1)
        {
            idBackup = int.Parse(idBackup.ToString().Substring(1, 1));
        }

        //copiamos la coleccion guardada con playerprefs inventorypro y luego la coleccion guardada en FBPP
        string coleccionmica = PlayerPrefs.GetString(saveNameBackupIPcollectionname(idBackup, coleccionname));
        PlayerPrefs.SetString(saveNameIPcollectionname(coleccionname), coleccionmica);
        Debug.Log("---Copiado de colecciones inventorypro--- " + coleccionname);
        Debug.Log("de " + coleccionmica);
        Debug.Log("a " + saveNameIPcollectionname(coleccionname));
        Debug.Log("------");
        //ahora guardamos el string que contiene la coleccion en nuestro fbpp file que no dependerá de Unity
        string coleccionbackuppp = saveNameBackupIPcollectionname(idBackup, coleccionname);
        Debug.Log("busca en FBPP "+ coleccionbackuppp);
        if (FBPP.HasKey(coleccionbackuppp))
        {
            coleccionmica = FBPP.GetString(coleccionbackuppp, "");
            FBPP.SetString(saveNameIPcollectionname(coleccionname), coleccionmica);
            FBPP.Save();
            Debug.Log("Copiado de backup " + idBackup + " a partida principal con PlayerPrefs FBPP " + saveNameIPcollectionname(coleccionname));
        }
    }

    public void CopyBackupQuestBackupaSavePrincipal(int idBackup)
    {

        if (idBackup.ToString().Length > 1)
        {
            idBackup = int.Parse(idBackup.ToString().Substring(1, 1));
        }

        //En quest la cuestión es la misma, primero guardamos en los playerprefs inventorypro
        string coleccionname = "QUEST_SYSTEM_PRO_QUEST_STATES_";
        // With prefix "03" and backup 4, the key "03_4_QUEST_SYSTEM_PRO_QUEST_STATES_0" is copied
        // to "03_QUEST_SYSTEM_PRO_QUEST_STATES_0". Quest keys use underscores, unlike the hyphens
        // in the inventory keys.
        string coleccionPrePPbackup = DevuelvePrefijoPartida() + "_" + idBackup.ToString() + "_" + coleccionname + "0";
        string coleccionmica = PlayerPrefs.GetString(coleccionPrePPbackup);
        string coleccionPrePP = DevuelvePrefijoPartida() + "_" + coleccionname + "0";
        PlayerPrefs.SetString(coleccionPrePP, coleccionmica);
        Debug.Log("---Copiado de colecciones Questpro---");
        Debug.Log("de savebackup " + idBackup + " a save principal");
        Debug.Log("------");

        //luego guardamos en playerprefs con FBPP
        coleccionPrePPbackup = DevuelvePrefijoPartida() + "_" + idBackup.ToString() + "_" + coleccionname + "0";
        // FBPP is written only when the backup key exists, while PlayerPrefs above was overwritten
        // even when its backup value was empty.
        if (FBPP.HasKey(coleccionPrePPbackup))
        {            
            string coleccionmicaFBPP = FBPP.GetString(coleccionPrePPbackup, "");
            coleccionPrePP = DevuelvePrefijoPartida() + "_" + coleccionname + "0";
            FBPP.SetString(coleccionPrePP, coleccionmicaFBPP);
            FBPP.Save();
            Debug.Log("Copiado de backup " + idBackup + " a partida principal con PlayerPrefs FBPP");
        }
    }
    public string DevuelvePrefijoPartida()
    {//esta función devuelve la id de la partida en formato 00 01 02 sea 09, 10 o 20
        string partidaprincipal = "";

        if (VariablesGlobales.IDPARTIDA < 10)
        {
            partidaprincipal = "0" + VariablesGlobales.IDPARTIDA.ToString();
        }
        else
        {
            partidaprincipal = VariablesGlobales.IDPARTIDA.ToString();
        }
        return partidaprincipal;
    }
    public void CopyBackupSavePrincipalCHESTS(string coleccionname)
    {
        Debug.Log("CHEST: copiará coleccion: " + coleccionname);

        // The target key is the source with the two characters at index 3 and 4 removed.
        // "03-4-InventoryPro_Collection_03-5-chest" keeps "03-" and everything from index 5 on,
        // giving "03-InventoryPro_Collection_03-5-chest". This relies on a one-character backup
        // index, which the caller's reduction provides. A name shorter than 5 characters throws.
        int resta = coleccionname.Length - 5;
        string prefijochest = coleccionname.Substring(5, resta);
        prefijochest = coleccionname.Substring(0, 3) + prefijochest;
        Debug.Log("CHEST: a " + prefijochest);

        // Both PlayerPrefs and FBPP targets are written. A missing source gives "" in either
        // store.
        string coleccionmica = PlayerPrefs.GetString(coleccionname);
        PlayerPrefs.SetString(prefijochest, coleccionmica);
        coleccionmica = FBPP.GetString(coleccionname, "");
        FBPP.SetString(prefijochest, coleccionmica);
        FBPP.Save();
        Debug.Log("micoleccionFBPP " + coleccionname + ": " + coleccionmica);

        Debug.Log("Save coleccion con PlayerPrefs FBPP " + coleccionname + " a " + prefijochest);
    }

    public static void CopiaBackupInventorioySkillbaraSavePrincipal(int numerodepartidabackup)
    {
        Debug.Log("copiados ficheros de savebackup " + numerodepartidabackup + " a save principal");

        // Only these two collection names are restored, and each goes through the same
        // PlayerPrefs-then-FBPP copy.
        GameObject.Find("MENUPRINCIPAL").GetComponent<moduloscomunes>().CopyBackupaSavePrincipalIP(numerodepartidabackup, "inventorywindowplayer");
        GameObject.Find("MENUPRINCIPAL").GetComponent<moduloscomunes>().CopyBackupaSavePrincipalIP(numerodepartidabackup, "skillbar");
        Debug.Log("guardados items de inventario y skillbar de savebackup " + numerodepartidabackup + " a save principal");
    }
    public static void CopiaBackupQuestaSavePrincipal(int numerodepartidabackup)
    {
        GameObject.Find("MENUPRINCIPAL").GetComponent<moduloscomunes>().CopyBackupQuestBackupaSavePrincipal(numerodepartidabackup);
        Debug.Log("guardadas quest de savebackup " + numerodepartidabackup + " a save principal");
    }
    public static void CopiaBackupChestaSavePrincipal(int numerodepartidabackup)
    {
        // Only the second digit is kept, so the chest keys below use the one-character index that
        // CopyBackupSavePrincipalCHESTS expects when it cuts the key.
        if (numerodepartidabackup.ToString().Length > 1)
        {
            numerodepartidabackup = int.Parse(numerodepartidabackup.ToString().Substring(1, 1));
        }
        string sacanumerochest = "";
        string partidaprincipal = GameObject.Find("MENUPRINCIPAL").GetComponent<moduloscomunes>().DevuelvePrefijoPartida();
        for (int i = 0; i < 2000; i++)
        {
            if (i < 10)
            {
                sacanumerochest = i.ToString();
            }
            else
            {
                sacanumerochest = i.ToString();
            }

            string coleccionname = partidaprincipal + "-" + numerodepartidabackup + "-InventoryPro_Collection_" + partidaprincipal + "-" + sacanumerochest + "-chest";
            // A chest is restored only if its backup key exists in FBPP. The PlayerPrefs copy
            // inside the called method then runs for those chests only.
            if (FBPP.HasKey(coleccionname))
            {
                Debug.Log("Tienes chest backup guardado con PlayerPrefs FBPP " + coleccionname);
                GameObject.Find("MENUPRINCIPAL").GetComponent<moduloscomunes>().CopyBackupSavePrincipalCHESTS(coleccionname);
            }
        }
        Debug.Log("guardados chest de savebackup " + numerodepartidabackup + " a save principal");
    }

    public void EligeNumerodePartidaConBackups(int numerodepartida)
    {
        Debug.Log("pulsas sobre escoger partida " + numerodepartida);

        // Only the slot is recorded. The copy and naming methods above read it later through
        // DevuelvePrefijoPartida and the saveName helpers.
        VariablesGlobales.IDPARTIDA = numerodepartida;
    }
}
