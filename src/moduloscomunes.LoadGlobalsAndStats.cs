/*
 * Copies saved settings and progress, held as arrays of strings, into the static fields of
 * VariablesGlobales and into the stat components on the player object.
 * LoadVariablesGlobalesTodaslasPartidas reads the array shared by every save.
 * LoadVariablesGlobales reads the current save's array, and CoroutineLoadVariablesGlobales runs it
 * after a short delay. LoadStats scans the documents folder for the save's CONFIG file. For a text
 * file it refills datosficherosave from the lines CargaStringTexto leaves in linesFromfile; for a
 * binary file it uses STAT01 to STAT24. It then pushes the values into the player's stats. Both
 * arrays must be filled before these methods read them.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Net.Http;
using SimpleJSON;
using System.Collections.Generic;
using CI.HttpClient;
using System.Security.Policy;
using System.Security.Cryptography;
using uMod.Saving;
using Aura2API;
using EGULP.Psp;
using UnityEngine.XR;
using System.Linq.Expressions;
using EGULP.UltimateToyboxI;
using System.Linq;
using CatClub;
using UnityEngine.Rendering.PostProcessing;
public partial class moduloscomunes : MonoBehaviour
{
    /// <summary>
    /// Reads the settings shared by all saves from datosficherosavetodaslaspartidas, indexes 1 to
    /// 21. Nothing is assigned unless entry 1 holds text, so an empty or absent shared entry leaves
    /// every field at its current value and only the final log line runs. Inside the block, guarded
    /// optional entries keep the current value when empty, while unguarded ones are always
    /// overwritten.
    /// </summary>
    public static void LoadVariablesGlobalesTodaslasPartidas()
    {
        //CARGA PARA TODAS LAS PARTIDAS (comun )**********************************************************************************************

        if (VariablesGlobales.datosficherosavetodaslaspartidas[1] != "" && VariablesGlobales.datosficherosavetodaslaspartidas[1] != null)
        {
            // Entries 1 and 2 are parsed with no further checks, so once entry 1 is present, entry
            // 2 must hold an integer or int.Parse throws and every later field stays unloaded.
            // float.Parse reads the decimal separator of the current culture.
            VariablesGlobales.VOLUMEGLOBAL = float.Parse(VariablesGlobales.datosficherosavetodaslaspartidas[1]);
            VariablesGlobales.IDIOMA = int.Parse(VariablesGlobales.datosficherosavetodaslaspartidas[2]);
            if (VariablesGlobales.datosficherosavetodaslaspartidas[3] != "" && VariablesGlobales.datosficherosavetodaslaspartidas[3] != null)
            {
                // The new sensitivity is stored before AsignaSensibilidadMouse runs, which
                // receives the number of connected controllers; an empty entry 3 skips both steps
                // and leaves the previous sensitivity in force.
                VariablesGlobales.MOUSESENSITIVITY = float.Parse(VariablesGlobales.datosficherosavetodaslaspartidas[3]);
                moduloscomunes.AsignaSensibilidadMouse(VariablesGlobales.numerodecontroladoresconectados);
            }
            // Score and player name are copied as raw strings with no check, so an empty or null
            // entry replaces the stored ones.
            VariablesGlobales.SPACEINVADERSscore = VariablesGlobales.datosficherosavetodaslaspartidas[4];
            VariablesGlobales.SPACEINVADERSplayername = VariablesGlobales.datosficherosavetodaslaspartidas[5];

            // Canvas scale is optional: an empty entry 6 keeps the current factor.
            if (VariablesGlobales.datosficherosavetodaslaspartidas[6] != "" && VariablesGlobales.datosficherosavetodaslaspartidas[6] != null) VariablesGlobales.FactorEscalaCanvas = float.Parse(VariablesGlobales.datosficherosavetodaslaspartidas[6]);



            // Only the exact text "True" sets the flag; "true", an empty entry or any other text
            // gives false. Unlike entries 9 and 10, entries 7 and 8 have no emptiness guard, so
            // they always overwrite the axis flags, which LoadVariablesGlobales can overwrite
            // again from its entries 32 and 33.
            if (VariablesGlobales.datosficherosavetodaslaspartidas[7] == "True") VariablesGlobales.EJEYINVERTIDO = true;
            else VariablesGlobales.EJEYINVERTIDO = false;

            if (VariablesGlobales.datosficherosavetodaslaspartidas[8] == "True") VariablesGlobales.EJEXINVERTIDO = true;
            else VariablesGlobales.EJEXINVERTIDO = false;

            if (VariablesGlobales.datosficherosavetodaslaspartidas[9] != null && VariablesGlobales.datosficherosavetodaslaspartidas[9] != "")
            {
                // Because of the guard above, an empty entry keeps the current EXCLUSIVEOUTFIT
                // value instead of clearing it; LEGENDARYPETS below behaves the same way.
                if (VariablesGlobales.datosficherosavetodaslaspartidas[9] == "True") VariablesGlobales.EXCLUSIVEOUTFIT = true;
                else VariablesGlobales.EXCLUSIVEOUTFIT = false;
            }

            if (VariablesGlobales.datosficherosavetodaslaspartidas[10] != null && VariablesGlobales.datosficherosavetodaslaspartidas[10] != "")
            {
                if (VariablesGlobales.datosficherosavetodaslaspartidas[10] == "True") VariablesGlobales.LEGENDARYPETS = true;
                else VariablesGlobales.LEGENDARYPETS = false;
            }

            // Entry 11 is only written to the log and changes no state.
            if (VariablesGlobales.datosficherosavetodaslaspartidas[11] != null && VariablesGlobales.datosficherosavetodaslaspartidas[11] != "") Debug.Log("VERSION ACTUAL DEL JUEGO: " + VariablesGlobales.datosficherosavetodaslaspartidas[11]);

            // Three cases: "True" enables auto-detection, a null or empty entry also enables it,
            // and any other text disables it. For example an entry reading "False" gives false,
            // while a missing entry gives true.
            if (VariablesGlobales.datosficherosavetodaslaspartidas[12] != null && VariablesGlobales.datosficherosavetodaslaspartidas[12] == "True")
                VariablesGlobales.AUTODETECTCONTROLLER = true;
            else if (VariablesGlobales.datosficherosavetodaslaspartidas[12] == null || VariablesGlobales.datosficherosavetodaslaspartidas[12] == "")
            {
                VariablesGlobales.AUTODETECTCONTROLLER = true;//en primera version
                Debug.Log("activa el AUTODETECTCONTROLLER por dato vacío en primera version");
            }
            else VariablesGlobales.AUTODETECTCONTROLLER = false;
            Debug.Log("AUTODETECTCONTROLLER: " + VariablesGlobales.AUTODETECTCONTROLLER);

            // Entries 13 to 21 are optional and each is assigned only when non-empty, so an empty
            // entry keeps the running total. Entries 14 to 21 must hold integers when present, or
            // int.Parse throws and the remaining counters stay unloaded.
            if (VariablesGlobales.datosficherosavetodaslaspartidas[13] != null && VariablesGlobales.datosficherosavetodaslaspartidas[13] != "")
                VariablesGlobales.ACHIEVEMENTS = VariablesGlobales.datosficherosavetodaslaspartidas[13];

            if (VariablesGlobales.datosficherosavetodaslaspartidas[14] != null && VariablesGlobales.datosficherosavetodaslaspartidas[14] != "")
                VariablesGlobales.MADERASRECOGIDAS = int.Parse(VariablesGlobales.datosficherosavetodaslaspartidas[14]);

            if (VariablesGlobales.datosficherosavetodaslaspartidas[15] != null && VariablesGlobales.datosficherosavetodaslaspartidas[15] != "")
                VariablesGlobales.ROCASRECOGIDAS = int.Parse(VariablesGlobales.datosficherosavetodaslaspartidas[15]);

            if (VariablesGlobales.datosficherosavetodaslaspartidas[16] != null && VariablesGlobales.datosficherosavetodaslaspartidas[16] != "")
                VariablesGlobales.CULTIVOSRECOGIDOS = int.Parse(VariablesGlobales.datosficherosavetodaslaspartidas[16]);

            if (VariablesGlobales.datosficherosavetodaslaspartidas[17] != null && VariablesGlobales.datosficherosavetodaslaspartidas[17] != "")
                VariablesGlobales.FRUTASRECOGIDAS = int.Parse(VariablesGlobales.datosficherosavetodaslaspartidas[17]);

            if (VariablesGlobales.datosficherosavetodaslaspartidas[18] != null && VariablesGlobales.datosficherosavetodaslaspartidas[18] != "")
                VariablesGlobales.BASURARECICLADA = int.Parse(VariablesGlobales.datosficherosavetodaslaspartidas[18]);

            if (VariablesGlobales.datosficherosavetodaslaspartidas[19] != null && VariablesGlobales.datosficherosavetodaslaspartidas[19] != "")
                VariablesGlobales.PLATOSCOCINADOS = int.Parse(VariablesGlobales.datosficherosavetodaslaspartidas[19]);

            if (VariablesGlobales.datosficherosavetodaslaspartidas[20] != null && VariablesGlobales.datosficherosavetodaslaspartidas[20] != "")
                VariablesGlobales.ITEMSCRAFTEADOS = int.Parse(VariablesGlobales.datosficherosavetodaslaspartidas[20]);

            if (VariablesGlobales.datosficherosavetodaslaspartidas[21] != null && VariablesGlobales.datosficherosavetodaslaspartidas[21] != "")
                VariablesGlobales.PECESPESCADOS = int.Parse(VariablesGlobales.datosficherosavetodaslaspartidas[21]);
        }

        // Logged whether or not entry 1 held data.
        Debug.Log("Cargadas variables comunes a todas las partidas ------------------------");

    }
    /// <summary>
    /// Waits 0.01 seconds of scaled game time, then loads the per-save fields. Being an iterator,
    /// it does nothing until it is handed to StartCoroutine on a MonoBehaviour.
    /// </summary>
    static IEnumerator CoroutineLoadVariablesGlobales()
    {
        yield return new WaitForSeconds(0.01f);
        LoadVariablesGlobales();
    }

    /// <summary>
    /// Reads the current save's fields from datosficherosave, indexes 6 to 38. Entries 6 to 19 have
    /// no guard and must each hold an integer, or int.Parse throws and every later field keeps its
    /// old value. Entries 24 to 38 are optional and keep the current value when null or empty.
    /// </summary>
    public static void LoadVariablesGlobales()
    {
        // DIAGAME is logged here as loaded and again after the decrement at the end, so the two
        // log lines differ by one.
        VariablesGlobales.DIAGAME = int.Parse(VariablesGlobales.datosficherosave[6]);
        Debug.Log("carga dia " + VariablesGlobales.DIAGAME);
        VariablesGlobales.HORAGAME = int.Parse(VariablesGlobales.datosficherosave[7]);
        VariablesGlobales.MINUTOSGAME = int.Parse(VariablesGlobales.datosficherosave[8]);
        VariablesGlobales.idobjeto = int.Parse(VariablesGlobales.datosficherosave[9]);
        VariablesGlobales.HABITANTES = int.Parse(VariablesGlobales.datosficherosave[10]);
        VariablesGlobales.YEARGAME = int.Parse(VariablesGlobales.datosficherosave[11]);
        VariablesGlobales.DIASEMANAGAME = int.Parse(VariablesGlobales.datosficherosave[12]);
        VariablesGlobales.DIAMESGAME = int.Parse(VariablesGlobales.datosficherosave[13]);
        VariablesGlobales.ESTACIONGAME = int.Parse(VariablesGlobales.datosficherosave[14]);
        VariablesGlobales.NUMEROMISIONACTIVA = int.Parse(VariablesGlobales.datosficherosave[15]);
        VariablesGlobales.DIACARTAABIERTA = int.Parse(VariablesGlobales.datosficherosave[16]);
        VariablesGlobales.DIACARTAACTUALIZADA = int.Parse(VariablesGlobales.datosficherosave[17]);
        VariablesGlobales.NPCsCONOCIDOS = VariablesGlobales.datosficherosave[18];//contiene todos los NPCs que el jugador ha encontrado en la puerta
        VariablesGlobales.idCARTA = int.Parse(VariablesGlobales.datosficherosave[19]);
        VariablesGlobales.DINEROACUMULADO = moduloscomunes.FloatParseConComa(VariablesGlobales.datosficherosave[20]);
        VariablesGlobales.FARMNAME = VariablesGlobales.datosficherosave[21];
        VariablesGlobales.PLAYERNAME = VariablesGlobales.datosficherosave[22];
        // The farm name must be assigned before this call so the refreshed text shows the loaded
        // value. GameObject.Find returns null when no active object is named LevelControl, and the
        // call then throws a NullReferenceException before any field from entry 23 on is loaded.
        GameObject.Find("LevelControl").GetComponent<moduloscomunes>().ActualizaTextoFarmName();


        // Entry 23 has no emptiness guard: anything but "True", including an empty entry, sets
        // MOSTRADAINFO9 to false.
        if (VariablesGlobales.datosficherosave[23] == "True")
            VariablesGlobales.MOSTRADAINFO9 = true;
        else VariablesGlobales.MOSTRADAINFO9 = false;

        if (VariablesGlobales.datosficherosave[24] != null && VariablesGlobales.datosficherosave[24] != "")
            VariablesGlobales.RECIBIRCARTADEMARCUS = int.Parse(VariablesGlobales.datosficherosave[24]);

        if (VariablesGlobales.datosficherosave[25] != null && VariablesGlobales.datosficherosave[25] != "")
            VariablesGlobales.ZONASDESCUBIERTAS = VariablesGlobales.datosficherosave[25];

        if (VariablesGlobales.datosficherosave[26] != null && VariablesGlobales.datosficherosave[26] != "")
            VariablesGlobales.OBJETOSCONSTRUIDOS = VariablesGlobales.datosficherosave[26];

        if (VariablesGlobales.datosficherosave[27] != null && VariablesGlobales.datosficherosave[27] != "")
            VariablesGlobales.RECIBIRCARTADEMICHAEL = int.Parse(VariablesGlobales.datosficherosave[27]);

        if (VariablesGlobales.datosficherosave[28] != null && VariablesGlobales.datosficherosave[28] != "")
            VariablesGlobales.RECOMPENSAOBJETOSPERDIDOS = int.Parse(VariablesGlobales.datosficherosave[28]);

        if (VariablesGlobales.datosficherosave[29] != null && VariablesGlobales.datosficherosave[29] != "")
            VariablesGlobales.OBJETOPERDIDO = VariablesGlobales.datosficherosave[29];

        if (VariablesGlobales.datosficherosave[30] != null && VariablesGlobales.datosficherosave[30] != "")
            VariablesGlobales.OBJETOSPERDIDOSDESCUBIERTOS = VariablesGlobales.datosficherosave[30];

        // Guarded unlike entry 23, so an empty entry 31 keeps the current MOSTRADAINFO3 value.
        if (VariablesGlobales.datosficherosave[31] != null && VariablesGlobales.datosficherosave[31] != "")
        {
            if (VariablesGlobales.datosficherosave[31] == "True")
                VariablesGlobales.MOSTRADAINFO3 = true;
            else VariablesGlobales.MOSTRADAINFO3 = false;
        }


        // When present, entries 32 and 33 replace the axis inversion set from the shared array;
        // when empty, the value already held stays.
        if (VariablesGlobales.datosficherosave[32] != null && VariablesGlobales.datosficherosave[32] != "")
        {
            if (VariablesGlobales.datosficherosave[32] == "True") VariablesGlobales.EJEYINVERTIDO = true;
            else VariablesGlobales.EJEYINVERTIDO = false;
        }

        if (VariablesGlobales.datosficherosave[33] != null && VariablesGlobales.datosficherosave[33] != "")
        {
            if (VariablesGlobales.datosficherosave[33] == "True") VariablesGlobales.EJEXINVERTIDO = true;
            else VariablesGlobales.EJEXINVERTIDO = false;
        }

        if (VariablesGlobales.datosficherosave[34] != null && VariablesGlobales.datosficherosave[34] != "")
        {
            if (VariablesGlobales.datosficherosave[34] == "True") VariablesGlobales.GENERACARTAPORSCOOTER = true;
            else VariablesGlobales.GENERACARTAPORSCOOTER = false;
        }

        if (VariablesGlobales.datosficherosave[35] != null && VariablesGlobales.datosficherosave[35] != "")
        {
            // Entry 35 is an integer rather than a "True" flag like entry 34, and the loaded value
            // is logged.
            VariablesGlobales.GENERACARTAPORDESMAYO = int.Parse(VariablesGlobales.datosficherosave[35]);
            Debug.Log("carga Generacartapordesmayo con valor " + VariablesGlobales.GENERACARTAPORDESMAYO);
        }

        if (VariablesGlobales.datosficherosave[36] != null && VariablesGlobales.datosficherosave[36] != "")
            VariablesGlobales.OBJETOSDESTRUIBLESDETUGRANJA = VariablesGlobales.datosficherosave[36];

        if (VariablesGlobales.datosficherosave[37] != null && VariablesGlobales.datosficherosave[37] != "")
            VariablesGlobales.AMPLI = VariablesGlobales.datosficherosave[37];

        if (VariablesGlobales.datosficherosave[38] != null && VariablesGlobales.datosficherosave[38] != "")
            VariablesGlobales.MASCOTASADOPTADAS = VariablesGlobales.datosficherosave[38];

        // The three day counters end one below the saved values: a save holding day 5, weekday 3
        // and day of month 12 leaves DIAGAME 4, DIASEMANAGAME 2 and DIAMESGAME 11. YEARGAME,
        // HORAGAME and MINUTOSGAME stay as loaded.
        VariablesGlobales.DIAGAME--;
        Debug.Log("resta 1 dia " + VariablesGlobales.DIAGAME);
        VariablesGlobales.DIASEMANAGAME--;
        VariablesGlobales.DIAMESGAME--;
    }

    /// <summary>
    /// Loads the player's stats for save number indicepart and returns true at the first file that
    /// passes the checks, or false when none does. A text file supplies its values line by line.
    /// For a binary file, the values are taken from VariablesGlobales.STAT01 to STAT24, which must
    /// already hold them because the file itself is not read here.
    /// </summary>
    public static bool LoadStats(int indicepart)
    {
        // Every file in the documents folder is listed, and GetFiles gives no guaranteed order, so
        // if both a text and a binary CONFIG exist for one save, whichever comes first is the one
        // loaded.
        DirectoryInfo dir = new DirectoryInfo(pathForDocumentsFile("")); // Create a reference to the directory you want to load file from
        FileInfo[] info = dir.GetFiles("*.*");
        string prefijofilename = "";
        foreach (FileInfo f in info)
        {

            if (!f.Name.Contains("autocloud"))
            {

                // The first two characters of every file name, other than files containing
                // "autocloud", give the save number; a name shorter than two characters or with
                // a non-numeric prefix is skipped and the search goes on. For example
                // "03-CONFIG.txt" belongs to save 3.
                if (f.Name.Length < 2) continue;
                prefijofilename = f.Name.Substring(0, 2);
                int prefijonumero;
                // The prefix must be two digits: "3-CONFIG.txt" yields "3-", which TryParse
                // rejects, so that file is never matched for save 3.
                if (int.TryParse(prefijofilename, out prefijonumero) && prefijonumero == indicepart)
                {
                    string ext = Path.GetExtension(f.Name);
                    string sFileName = Path.GetFileNameWithoutExtension(f.Name);

                    // The extension test is case-sensitive, so a file ending in ".TXT" falls to
                    // the binary branch, where its name can never equal the extension-less binary
                    // name and it is passed over.
                    if (ext == ".txt")
                    {                        
                        // The test runs on the full path, so any .txt file whose path contains
                        // CONFIG.txt matches, such as "03-CONFIG.txt" or "03-OLDCONFIG.txt"; other
                        // .txt files of the save are passed over and the search continues.
                        if (f.FullName.Contains("CONFIG.txt"))
                        {
                            Debug.Log("fichero STATS CONFIG.txt encontrado: " + f.FullName + " ----------------------------");
                            // CargaStringTexto returns whether it read the file and leaves the
                            // lines in linesFromfile; on false this file is skipped and the scan
                            // goes on.
                            if (moduloscomunes.CargaStringTexto(f.FullName))//carga automática de int (ver array), float y string;para strings puestos en la posicion correcta en el .TXT
                            {
                                // Copies indexes 0 to camposmaximosficherosave minus 2 into
                                // datosficherosave, replacing the previous save data even when the
                                // header check below fails. Stat entries up to index 102 are read
                                // afterwards, so camposmaximosficherosave must be at least 104 for
                                // all of them to come from this file.
                                for (int i = 0; i < VariablesGlobales.camposmaximosficherosave - 1; i++)
                                {
                                    VariablesGlobales.datosficherosave[i] = VariablesGlobales.linesFromfile[i];
                                }
                                string datosCONFIG = VariablesGlobales.datosficherosave[0];
                                // The first line must read exactly CONFIG; otherwise nothing is
                                // applied and the loop moves on, ending with false if no other
                                // file matches.
                                if (datosCONFIG == "CONFIG")
                                {
                                    Debug.Log("CARGADO DE STATS PLAYER partida " + indicepart);

                                    // Entries 79 to 82 set the current Hunger, Thirst, Stamina and
                                    // WC values directly. Only empty text is tested, so an empty
                                    // entry leaves that stat unchanged, while a non-numeric one
                                    // still reaches the parser.
                                    if (VariablesGlobales.datosficherosave[79] != "")
                                        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().HungerStat.SetCurrentValueRaw(moduloscomunes.FloatParseConComa(VariablesGlobales.datosficherosave[79]));
                                    if (VariablesGlobales.datosficherosave[80] != "")
                                        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().ThirstStat.SetCurrentValueRaw(moduloscomunes.FloatParseConComa(VariablesGlobales.datosficherosave[80]));
                                    if (VariablesGlobales.datosficherosave[81] != "")
                                        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().StaminaStat.SetCurrentValueRaw(moduloscomunes.FloatParseConComa(VariablesGlobales.datosficherosave[81]));
                                    if (VariablesGlobales.datosficherosave[82] != "")
                                        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().WCStat.SetCurrentValueRaw(moduloscomunes.FloatParseConComa(VariablesGlobales.datosficherosave[82]));
                                    // Entries 83 to 92 hold experience for the player level and
                                    // the nine skills, in the same order as the levels in entries
                                    // 93 to 102, and all experience is applied before any level is
                                    // set.
                                    if (VariablesGlobales.datosficherosave[83] != "")
                                        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().PlayerLevelStat.SetExperience(moduloscomunes.FloatParseConComa(VariablesGlobales.datosficherosave[83]), true, true);

                                    if (VariablesGlobales.datosficherosave[84] != "")
                                        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FarmingStat.SetExperience(moduloscomunes.FloatParseConComa(VariablesGlobales.datosficherosave[84]), true, true);
                                    if (VariablesGlobales.datosficherosave[85] != "")
                                        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().GatheringStat.SetExperience(moduloscomunes.FloatParseConComa(VariablesGlobales.datosficherosave[85]), true, true);
                                    if (VariablesGlobales.datosficherosave[86] != "")
                                        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FishingStat.SetExperience(moduloscomunes.FloatParseConComa(VariablesGlobales.datosficherosave[86]), true, true);
                                    if (VariablesGlobales.datosficherosave[87] != "")
                                        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MiningStat.SetExperience(moduloscomunes.FloatParseConComa(VariablesGlobales.datosficherosave[87]), true, true);
                                    if (VariablesGlobales.datosficherosave[88] != "")
                                        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().WoodcuttingStat.SetExperience(moduloscomunes.FloatParseConComa(VariablesGlobales.datosficherosave[88]), true, true);
                                    if (VariablesGlobales.datosficherosave[89] != "")
                                        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CraftingStat.SetExperience(moduloscomunes.FloatParseConComa(VariablesGlobales.datosficherosave[89]), true, true);
                                    if (VariablesGlobales.datosficherosave[90] != "")
                                        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().RecyclingStat.SetExperience(moduloscomunes.FloatParseConComa(VariablesGlobales.datosficherosave[90]), true, true);
                                    if (VariablesGlobales.datosficherosave[91] != "")
                                        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CookingStat.SetExperience(moduloscomunes.FloatParseConComa(VariablesGlobales.datosficherosave[91]), true, true);
                                    if (VariablesGlobales.datosficherosave[92] != "")
                                        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MerchantingStat.SetExperience(moduloscomunes.FloatParseConComa(VariablesGlobales.datosficherosave[92]), true, true);

                                    if (VariablesGlobales.datosficherosave[93] != "")
                                    {
                                        // The player level from entry 93 is also applied to
                                        // StaminaStat, so stamina's level follows the player's;
                                        // the three logs show the result, including the stamina
                                        // maximum after the change.
                                        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().PlayerLevelStat.SetLevel(int.Parse(VariablesGlobales.datosficherosave[93]), true, true);
                                        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().StaminaStat.SetLevel(int.Parse(VariablesGlobales.datosficherosave[93]), true, true);//al tener nivel el player se actualiza los StaminaLvl
                                        Debug.Log("Player Level: " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().PlayerLevelStat.currentLevel);
                                        Debug.Log("StaminaStat MaxVaLue: " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().StaminaStat.currentMaxValue);
                                        Debug.Log("StaminaStat Level: " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().StaminaStat.currentLevel);

                                    }
                                    if (VariablesGlobales.datosficherosave[94] != "")
                                        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FarmingStat.SetLevel(int.Parse(VariablesGlobales.datosficherosave[94]), true, true);
                                    if (VariablesGlobales.datosficherosave[95] != "")
                                        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().GatheringStat.SetLevel(int.Parse(VariablesGlobales.datosficherosave[95]), true, true);
                                    if (VariablesGlobales.datosficherosave[96] != "")
                                        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FishingStat.SetLevel(int.Parse(VariablesGlobales.datosficherosave[96]), true, true);
                                    if (VariablesGlobales.datosficherosave[97] != "")
                                        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MiningStat.SetLevel(int.Parse(VariablesGlobales.datosficherosave[97]), true, true);
                                    if (VariablesGlobales.datosficherosave[98] != "")
                                        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().WoodcuttingStat.SetLevel(int.Parse(VariablesGlobales.datosficherosave[98]), true, true);
                                    if (VariablesGlobales.datosficherosave[99] != "")
                                        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CraftingStat.SetLevel(int.Parse(VariablesGlobales.datosficherosave[99]), true, true);
                                    if (VariablesGlobales.datosficherosave[100] != "")
                                        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().RecyclingStat.SetLevel(int.Parse(VariablesGlobales.datosficherosave[100]), true, true);
                                    if (VariablesGlobales.datosficherosave[101] != "")
                                        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CookingStat.SetLevel(int.Parse(VariablesGlobales.datosficherosave[101]), true, true);
                                    if (VariablesGlobales.datosficherosave[102] != "")
                                        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MerchantingStat.SetLevel(int.Parse(VariablesGlobales.datosficherosave[102]), true, true);

                                    // Returning here ends the scan at the first text file that
                                    // passed every check.
                                    Debug.Log("Stats cargadas correctamente");
                                    return true;
                                }

                            }

                        }

                    }
                    else
                    {
                        // The binary file must be named exactly as the two-digit prefix plus
                        // "-CONFIGbinary", with no extension, for example "03-CONFIGbinary" for
                        // save 3.
                        string nombredatos = prefijofilename + "-CONFIGbinary";
                        if (f.Name == nombredatos)
                        {
                            Debug.Log("encontrado fichero binario de stats " + f.Name);
                            Debug.Log("CARGADO BINARIO DE STATS PLAYER partida " + indicepart);

                            // Same order as the text branch: current values from STAT01 to STAT04,
                            // experience from STAT05 to STAT14, then levels from STAT15 to STAT24.
                            // No value is skipped here, so whatever the STAT fields hold is
                            // applied, including values never loaded.
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().HungerStat.SetCurrentValueRaw(VariablesGlobales.STAT01);
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().ThirstStat.SetCurrentValueRaw(VariablesGlobales.STAT02);
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().StaminaStat.SetCurrentValueRaw(VariablesGlobales.STAT03);
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().WCStat.SetCurrentValueRaw(VariablesGlobales.STAT04);
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().PlayerLevelStat.SetExperience(VariablesGlobales.STAT05, true, true);
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FarmingStat.SetExperience(VariablesGlobales.STAT06, true, true);
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().GatheringStat.SetExperience(VariablesGlobales.STAT07, true, true);
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FishingStat.SetExperience(VariablesGlobales.STAT08, true, true);
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MiningStat.SetExperience(VariablesGlobales.STAT09, true, true);
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().WoodcuttingStat.SetExperience(VariablesGlobales.STAT10, true, true);
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CraftingStat.SetExperience(VariablesGlobales.STAT11, true, true);
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().RecyclingStat.SetExperience(VariablesGlobales.STAT12, true, true);
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CookingStat.SetExperience(VariablesGlobales.STAT13, true, true);
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MerchantingStat.SetExperience(VariablesGlobales.STAT14, true, true);

                            // STAT15 sets both the player level and the stamina level, matching
                            // entry 93 in the text branch.
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().PlayerLevelStat.SetLevel(VariablesGlobales.STAT15, true, true);
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().StaminaStat.SetLevel(VariablesGlobales.STAT15, true, true);//al tener nivel el player se actualiza los StaminaLvl
                            Debug.Log("Player Level: " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().PlayerLevelStat.currentLevel);
                            Debug.Log("StaminaStat MaxVaLue: " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().StaminaStat.currentMaxValue);
                            Debug.Log("StaminaStat Level: " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().StaminaStat.currentLevel);
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FarmingStat.SetLevel(VariablesGlobales.STAT16, true, true);
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().GatheringStat.SetLevel(VariablesGlobales.STAT17, true, true);
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FishingStat.SetLevel(VariablesGlobales.STAT18, true, true);
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MiningStat.SetLevel(VariablesGlobales.STAT19, true, true);
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().WoodcuttingStat.SetLevel(VariablesGlobales.STAT20, true, true);
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CraftingStat.SetLevel(VariablesGlobales.STAT21, true, true);
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().RecyclingStat.SetLevel(VariablesGlobales.STAT22, true, true);
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CookingStat.SetLevel(VariablesGlobales.STAT23, true, true);
                            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MerchantingStat.SetLevel(VariablesGlobales.STAT24, true, true);

                            Debug.Log("Stats cargadas correctamente");
                            return true;
                        }

                    }
                }

            }
        }

        // Reached when no file with the save's prefix passed the checks, including an empty
        // folder. Player stats are then unchanged, though datosficherosave may already have been
        // overwritten by a text file whose first line was not CONFIG.
        return false;
    }//end load Stats





}
