/*
 * Reads save-slot headers to fill menu labels, checks whether a slot has a save, fills the shared
 * VariablesGlobales.datosficherosave array with one object's fields, and starts craft machines and
 * pet ball games. Slot headers come first from an "NN-CONFIGbinary" file, then from a matching
 * CONFIG text file, and separately from a per-slot backup folder. Each Save* method tags slot 0,
 * calls SaveNameandTransform, then writes its own fields from slot 11 up. Crafted items are stored
 * as METI records named from the global idobjeto counter, which goes up after each write. The
 * static methods share all their state through VariablesGlobales.
 */
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;
using PixelCrushers.DialogueSystem;
using Controller = Rewired.Player.Controller;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using UnityEngine.Networking;
using Devdog.General.UI;
using InControl;
using Devdog.InventoryPro;
using EasyBuildSystem.Features.Scripts.Core.Base.Builder;
using EasyBuildSystem.Features.Scripts.Core.Base.Manager;
using EasyBuildSystem.Features.Scripts.Core.Base.Part;
using EasyBuildSystem.Features.Scripts.Core.Base.Socket;
using EasyBuildSystem.Features.Scripts.Core.Base.Boundings;
using EasyBuildSystem.Features.Scripts.Core.Base.Socket.Handler;
using EasyBuildSystem.Features.Scripts.Core.Plugins.SaveAndLoad;
using EasyBuildSystem.Features.Scripts.Core.Base.Piece;
using EasyBuildSystem.Features.Scripts.Core.Movement.Finity;
using EasyBuildSystem.Features.Scripts.Core.Bundle;
using EasyBuildSystem.Features.Scripts.Core.Events;
using EasyBuildSystem.Features.Scripts.Core.EventsListener;
using EasyBuildSystem.Features.Scripts.Data.Save;
using TMPro;
using DigitalRuby.RainMaker;
using Sirenix.OdinInspector;
using DG.Tweening;
using EasyRoads3Dv3;
using Obi;
using GPUInstancer;
using gpustylizedgrass1;
using Rewired;
using Rewired.Integration.UnityUI;
using Rewired.AccelerometerToJoystick;
using Rewired.Config;
using Rewired.Data;
using Rewired.Demos;
using Rewired.Internal;
using Rewired.Ref;
using Rewired.Utils;
using Rewired.Utils.Classes.Data;
using Rewired.Utils.Libraries.TinyJson;
using PathologicalGames;
using AC = AmplifyColor;
using MotorolaSystem;
using AdvancedCombatSystem;
using Fhog;

public partial class moduloscomunes : MonoBehaviour
{
    /// <summary>
    /// Fills the three labels for save slot indicepart and returns true if a header was found. The
    /// binary file is tried first, and the text scan below runs only when it is missing.
    /// </summary>
    public bool CargarTextosdePartida(Text texto, int indicepart, Text textofarmname, Text textoplayername)
    {

        string thisPath;
        thisPath = pathForDocumentsFile("");
        // The same directory object serves both the binary lookup and the text scan.
        DirectoryInfo dir = new DirectoryInfo(thisPath);
        string tipoobjeto;
        string strfichero = "";

        // Pads the slot number to two digits to match the save names, e.g. 3 gives
        // "03-CONFIGbinary" and 12 gives "12-CONFIGbinary".
        if (indicepart < 10) strfichero = "0" + indicepart.ToString();
        else strfichero = indicepart.ToString();

        strfichero = strfichero + "-CONFIGbinary";
        Debug.Log("intentará buscar archivo: " + strfichero);
        // The pattern has no wildcards, so this only returns a file with exactly that name.
        FileInfo[] fileInf2 = dir.GetFiles(strfichero);

        bool encontradofichero = false;

        foreach (FileInfo fileInfo in fileInf2)
        {
            Debug.Log("fichero encontrado " + fileInfo.FullName);
            encontradofichero = true;
            string filePath = thisPath + "/" + fileInfo.Name;
            Debug.Log("filepath: " + filePath);

            // Reads in a fixed order: a leading type string comes first, then
            // LoadVariablesGlobalesReader takes the rest from the same position. Reading the
            // string first keeps the stream aligned for it.
            BinaryReader reader = new BinaryReader(File.Open(filePath, FileMode.Open));

            tipoobjeto = reader.ReadString();
            Debug.Log("tipoobjeto " + tipoobjeto);

            LoadVariablesGlobalesReader(reader);

            reader.Close();

            // When IDIOMA is 6 the day number goes before the TEXT[44] word, e.g. DIAGAME 12 gives
            // "12 <word> (MES-DIA-ANY)"; otherwise it gives "<word> 12 (MES-DIA-ANY)".
            if (VariablesGlobales.IDIOMA == 6) texto.text = VariablesGlobales.DIAGAME + " " + VariablesGlobales.TEXT[44] + " (" + VariablesGlobales.MES + "-" + VariablesGlobales.DIA + "-" + VariablesGlobales.ANY + ")";
            else texto.text = VariablesGlobales.TEXT[44] + " " + VariablesGlobales.DIAGAME + " (" + VariablesGlobales.MES + "-" + VariablesGlobales.DIA + "-" + VariablesGlobales.ANY + ")";

            // Farm and player names come from the globals that LoadVariablesGlobalesReader has
            // just filled.
            textofarmname.text = VariablesGlobales.FARMNAME;
            textoplayername.text = VariablesGlobales.PLAYERNAME;
        }

        //si ha encontrado un fichero binary eliminamos el fichero txt abierto ahora
        if (encontradofichero == true)
        {
            // Drops the six-character "binary" suffix, so "03-CONFIGbinary" becomes the pattern
            // "03-CONFIG". Any file with exactly that name is then deleted.
            string strficheroelimina = strfichero.Substring(0, strfichero.Length - 6);
            DirectoryInfo dir2 = new DirectoryInfo(thisPath);
            FileInfo[] fileInf3 = dir2.GetFiles(strficheroelimina);

            foreach (FileInfo fileInfo2 in fileInf3)
            {
                Debug.Log("elimina fichero no binario tras cargar el binario: " + strficheroelimina);
                fileInfo2.Delete();
            }

            // A found binary header ends the method here, so the text scan is never reached.
            return true;
        }
        else Debug.Log("no existe todavía fichero binario " + strfichero);

        //ahora si no existe fichero binario buscamos el fichero txt
        if (encontradofichero == false)
        {
            string strfichero2 = "";
            // The text fallback scans every file in the save folder.
            FileInfo[] fileInf3 = dir.GetFiles("*.*");
            foreach (FileInfo fileInfo2 in fileInf3)
            {
                // Names containing "autocloud" never count as a slot save.
                if (fileInfo2.Name.Contains("autocloud") == false)
                {
                    // Every other file in the save folder that doesn't start with two digits is
                    // skipped.
                    if (fileInfo2.Name.Length < 2) continue;
                    // The first two characters must parse to the slot number, e.g. "03-CONFIG.txt"
                    // gives 3. A name such as "3a..." fails TryParse and is skipped.
                    strfichero2 = fileInfo2.Name.Substring(0, 2);
                    int prefijonumero;
                    if (int.TryParse(strfichero2, out prefijonumero) && prefijonumero == indicepart)
                    {
                        if (System.IO.Path.GetExtension(fileInfo2.Name) == ".txt")
                        {
                            // CargaStringTexto loads the file's lines into
                            // VariablesGlobales.linesFromfile. Only a true result lets the fields
                            // be copied.
                            if (CargaStringTexto(fileInfo2.FullName) == true)
                            {
                                //actualiza
                                for (int c = 0; c < VariablesGlobales.camposmaximosficherosave - 1; c++)
                                {
                                    VariablesGlobales.datosficherosave[c] = VariablesGlobales.linesFromfile[c];
                                }

                                //comprobamos si el fichero pertenece a CONFIG
                                tipoobjeto = VariablesGlobales.datosficherosave[0];
                                // Only a record whose slot 0 is "CONFIG" yields the header. Any
                                // other text file with the same prefix lets the scan continue.
                                if (tipoobjeto == "CONFIG")
                                {

                                    // These slots must hold integers, because int.Parse throws on
                                    // any other text. Slot 6 is the game day, and slots 1, 2 and 3
                                    // go into anyo, dia and mes.
                                    int diagame = int.Parse(VariablesGlobales.datosficherosave[6]);
                                    int anyo = int.Parse(VariablesGlobales.datosficherosave[1]);
                                    int dia = int.Parse(VariablesGlobales.datosficherosave[2]);
                                    int mes = int.Parse(VariablesGlobales.datosficherosave[3]);

                                    int diagametr = diagame;

                                    // The same language rule as the binary path, but the date is
                                    // printed as dia-anyo-mes from slots 2, 1 and 3.
                                    if (VariablesGlobales.IDIOMA == 6) texto.text = diagametr + " " + VariablesGlobales.TEXT[44] + " (" + dia + "-" + anyo + "-" + mes + ")";
                                    else texto.text = VariablesGlobales.TEXT[44] + " " + diagametr + " (" + dia + "-" + anyo + "-" + mes + ")";

                                    // The name labels change only when slots 21 and 22 hold text.
                                    // Otherwise they keep whatever they showed before.
                                    if (VariablesGlobales.datosficherosave[21] != "" && VariablesGlobales.datosficherosave[21] != null)
                                    {
                                        textofarmname.text = VariablesGlobales.datosficherosave[21];
                                    }

                                    if (VariablesGlobales.datosficherosave[22] != "" && VariablesGlobales.datosficherosave[22] != null)
                                    {
                                        textoplayername.text = VariablesGlobales.datosficherosave[22];
                                    }

                                    return true;
                                }


                            }
                        }
                    }

                }
            }

        }


        // Reached when neither a binary header nor a CONFIG text record matched the slot.
        return false;
    }

    /// <summary>
    /// Reads the slot header from Application.dataPath/Resources/savebackup/&lt;indicepart&gt;/.
    /// This folder name has no zero padding, so slot 3 uses folder "3". It also sets the global
    /// PATHMASTER as a side effect.
    /// </summary>
    public bool CargarTextosdePartidaBackup(Text texto, int indicepart, Text textofarmname, Text textoplayername)
    {
        string thisPath;
        VariablesGlobales.PATHMASTER = Application.dataPath;
        // The path ends in "/", and filePath below adds another one.
        thisPath = VariablesGlobales.PATHMASTER + "/Resources/" + "savebackup" + "/" + indicepart.ToString() + "/";
        if (!Directory.Exists(thisPath))
        {
            Debug.Log("NO EXISTE backup: " + indicepart);
            return false;
        }
        else Debug.Log("EXISTE backup: " + indicepart);

        string tipoobjeto;
        DirectoryInfo dir = new DirectoryInfo(thisPath);
        FileInfo[] fileInf2 = dir.GetFiles("*.*");
        string strpartida;
        foreach (FileInfo fileInfo in fileInf2)
        {

            // strpartida is only used in the log line.
            strpartida = fileInfo.Name.Substring(0, 2);
            // Only names containing "CONFIGbinary" are read. Unity .meta files and .dat and .info
            // files are excluded just below.
            if (fileInfo.Name.Contains("CONFIGbinary") == true)
            {

                Debug.Log("partida: " + strpartida + " - fichero: " + fileInfo.Name + " IDPARTIDA: " + VariablesGlobales.IDPARTIDA + " indicepart " + indicepart);
                string extension = System.IO.Path.GetExtension(fileInfo.Name);
                string strfilename = System.IO.Path.GetFileNameWithoutExtension(fileInfo.Name);
                Debug.Log("file: " + System.IO.Path.GetFileNameWithoutExtension(fileInfo.Name) + " extension: " + extension);

                // A name like "03-CONFIGbinary" has an empty extension, so it passes this filter.
                if ((extension != ".meta") && (extension != "meta") && (extension != ".dat") && (extension != ".info"))
                {

                    try
                    {
                        string filePath = thisPath + "/" + fileInfo.Name;
                        Debug.Log("filepath: " + filePath);
                        string tipoobjetoprimerdato = "";
                        // This first pass reads only the type tag and then drains the rest of the
                        // stream before closing. The cast to int limits it to files under 2 GB.
                        BinaryReader reader2 = new BinaryReader(File.Open(filePath, FileMode.Open));
                        tipoobjetoprimerdato = reader2.ReadString();
                        Debug.Log("tipoobjetoprimerdato: " + tipoobjetoprimerdato);
                        long restante = reader2.BaseStream.Length - reader2.BaseStream.Position;
                        reader2.ReadBytes((int)restante);
                        reader2.Close();

                        // The second reader starts again at byte 0, so the tag is read a second
                        // time at the next ReadString.
                        BinaryReader reader = new BinaryReader(File.Open(filePath, FileMode.Open));

                        //primero comprobamos tipo de archivo
                        if (tipoobjetoprimerdato == "CONFIG")
                        {

                            tipoobjeto = reader.ReadString();
                            Debug.Log("tipoobjeto " + tipoobjeto);


                            // The field order must match what the writer produced: three date
                            // strings, a time string, twelve ints from DIAGAME to
                            // DIACARTAACTUALIZADA, the NPC string, idCARTA, a float for money,
                            // then farm and player names.
                            VariablesGlobales.DIA = reader.ReadString();
                            VariablesGlobales.MES = reader.ReadString();
                            VariablesGlobales.ANY = reader.ReadString();
                            string horapartida = reader.ReadString();
                            Debug.Log("hora partida " + horapartida);

                            VariablesGlobales.DIAGAME = reader.ReadInt32();
                            Debug.Log("carga dia " + VariablesGlobales.DIAGAME);
                            VariablesGlobales.HORAGAME = reader.ReadInt32();
                            VariablesGlobales.MINUTOSGAME = reader.ReadInt32();
                            VariablesGlobales.idobjeto = reader.ReadInt32();
                            VariablesGlobales.HABITANTES = reader.ReadInt32();
                            VariablesGlobales.YEARGAME = reader.ReadInt32();
                            VariablesGlobales.DIASEMANAGAME = reader.ReadInt32();
                            VariablesGlobales.DIAMESGAME = reader.ReadInt32();
                            VariablesGlobales.ESTACIONGAME = reader.ReadInt32();
                            VariablesGlobales.NUMEROMISIONACTIVA = reader.ReadInt32();

                            VariablesGlobales.DIACARTAABIERTA = reader.ReadInt32();
                            VariablesGlobales.DIACARTAACTUALIZADA = reader.ReadInt32();
                            VariablesGlobales.NPCsCONOCIDOS = reader.ReadString();
                            VariablesGlobales.idCARTA = reader.ReadInt32();


                            // DINEROACUMULADO is read as a 4-byte float. Reading it with any other
                            // type would shift the two names that follow.
                            VariablesGlobales.DINEROACUMULADO = reader.ReadSingle();
                            VariablesGlobales.FARMNAME = reader.ReadString();
                            VariablesGlobales.PLAYERNAME = reader.ReadString();


                            reader.Close();

                            if (VariablesGlobales.IDIOMA == 6) texto.text = VariablesGlobales.DIAGAME + " " + VariablesGlobales.TEXT[44] + " (" + VariablesGlobales.MES + "-" + VariablesGlobales.DIA + "-" + VariablesGlobales.ANY + ")";
                            else texto.text = VariablesGlobales.TEXT[44] + " " + VariablesGlobales.DIAGAME + " (" + VariablesGlobales.MES + "-" + VariablesGlobales.DIA + "-" + VariablesGlobales.ANY + ")";

                            textofarmname.text = VariablesGlobales.FARMNAME;
                            textoplayername.text = VariablesGlobales.PLAYERNAME;

                            return true;
                        }
                    }
                    catch (Exception ex)
                    {
                        Debug.Log("ERROR CARGANDO FICHERO " + fileInfo.Name);
                        Debug.LogException(ex);
                    }


                }

            }
        }

        // False means no readable CONFIG record was found in the backup folder.
        return false;
    }

    /// <summary>
    /// Returns true if the save folder holds "NN-CONFIG.txt" or "NN-CONFIGbinary" for the slot.
    /// Slots are compared by parsed prefix, so "03" matches indicepart 3.
    /// </summary>
    public bool ExistePartidaGuardada(int indicepart)
    {
        string thisPath;

        thisPath = pathForDocumentsFile("");

        DirectoryInfo dir = new DirectoryInfo(thisPath);
        // Every file in the save folder is listed. The same two-digit prefix rule as in
        // CargarTextosdePartida applies here: any other prefix is skipped.
        FileInfo[] fileInf2 = dir.GetFiles("*.*");

        // The expected names are built from the file's own prefix, so "03" stays "03" and is not
        // rebuilt from indicepart.
        string txt_fichero = "";

        foreach (FileInfo fileInfo2 in fileInf2)
        {
            if (fileInfo2.Name.Contains("autocloud") == false)
            {
                if (fileInfo2.Name.Length < 2) continue;
                txt_fichero = fileInfo2.Name.Substring(0, 2);
                int prefijonumero;
                if (int.TryParse(txt_fichero, out prefijonumero) && prefijonumero == indicepart)
                {
                    //primero comprobamos si existe version .txt
                    if (System.IO.Path.GetExtension(fileInfo2.Name) == ".txt")
                    {
                        // A .txt file counts only if its name is exactly "NN-CONFIG.txt". Object
                        // files such as "03-PLAYER.txt" do not count.
                        string fichero_a_buscar = txt_fichero + "-CONFIG.txt";

                        if (fileInfo2.Name == fichero_a_buscar)
                        {
                            Debug.Log("encontrada partida en fichero " + fileInfo2.Name);
                            return true;
                        }

                    }
                    else
                    {
                        //comprobamos si existe una version binaria
                        string fichero_a_buscar2 = txt_fichero + "-CONFIGbinary";
                        // Files with any extension other than .txt reach this branch. The binary
                        // header has no extension, so only an exact name match returns true.
                        Debug.Log("ficherobuscado = " + thisPath + " " + fichero_a_buscar2);
                        if (fileInfo2.Name == fichero_a_buscar2)
                        {
                            Debug.Log("encontrada partida en fichero binario " + fileInfo2.Name);
                            return true;
                        }
                    }

                }

            }
        }

        // No matching header in the folder means the slot is empty.
        return false;
    }


    /// <summary>
    /// Tags the record as PLAYER and stores the sex and appearance string in slots 11 and 12, which
    /// LoadPlayer reads back.
    /// </summary>
    public static void SavePlayer(GameObject objeto)
    {

        VariablesGlobales.datosficherosave[0] = "PLAYER";
        // Detaches the protagonist from any parent before the transform is recorded.
        // SetParent(null) keeps the world position, so the stored values are scene-root values.
        VariablesGlobales.protagonista.transform.SetParent(null);
        SaveNameandTransform(objeto);
        //ACTUALIZAMOS ADEMÁS EL SEXO
        VariablesGlobales.datosficherosave[11] = VariablesGlobales.ERESHOMBRE.ToString();
        VariablesGlobales.datosficherosave[12] = VariablesGlobales.PERSONALIZACIONJUGADOR.ToString();

    }

    /// <summary>
    /// Waits 0.01 seconds so LoadPlayer runs in a later frame, not in the frame that started the
    /// coroutine.
    /// </summary>
    static IEnumerator CoroutineLoadPlayer()
    {
        yield return new WaitForSeconds(0.01f);
        LoadPlayer();
    }

    /// <summary>
    /// Restores sex and appearance from slots 11 and 12 of the already loaded array. It then
    /// applies them on the character after a delay.
    /// </summary>
    public static void LoadPlayer()
    {
        Debug.Log("Posiciona Player desde moduloscomunes - LoadPlayer()--------------------------------");

        string txt = VariablesGlobales.datosficherosave[11];
        // Any value other than exactly "True", including null or "true", loads as not male.
        if (txt == "True") VariablesGlobales.ERESHOMBRE = true;
        else VariablesGlobales.ERESHOMBRE = false;
        if (VariablesGlobales.datosficherosave[12] != null && VariablesGlobales.datosficherosave[12] != "")
        {
            VariablesGlobales.PERSONALIZACIONJUGADOR = VariablesGlobales.datosficherosave[12];
            Debug.Log("detecta personalizacion guardada: " + VariablesGlobales.PERSONALIZACIONJUGADOR);
        }
        else
        {
            // An empty slot 12 falls back to a fixed default appearance string chosen by the sex
            // just read.
            if (txt == "True")
            {
                VariablesGlobales.PERSONALIZACIONJUGADOR = "0000151110110000181110000000000000";
                Debug.Log("asigna personalizacion hombre por defecto: " + VariablesGlobales.PERSONALIZACIONJUGADOR);
            }
            else
            {
                VariablesGlobales.PERSONALIZACIONJUGADOR = "0000391110110200181110000000000000";
                Debug.Log("asigna personalizacion mujer por defecto: " + VariablesGlobales.PERSONALIZACIONJUGADOR);
            }

        }

        // A static method cannot start a coroutine itself, so it borrows the moduloscomunes
        // component on THISMODULOSCOMUNES.
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(AsignaPersonalizacionLoadPlayer(VariablesGlobales.PERSONALIZACIONJUGADOR, VariablesGlobales.ERESHOMBRE));
    }

    /// <summary>
    /// Waits one second before applying the appearance. The character is assigned to the editor
    /// before AsignaPersonalizacion runs, and the rider appearance is refreshed last.
    /// </summary>
    static IEnumerator AsignaPersonalizacionLoadPlayer(string persona, bool hombre)
    {
        yield return new WaitForSeconds(1f);

        VariablesGlobales.PERSONALIZACIONJUGADOR = persona;
        Debug.Log("Asigna personalización player: " + VariablesGlobales.PERSONALIZACIONJUGADOR);
        VariablesGlobales.EDITORPERSONAJEMANAGER.GetComponent<EditorPersonajeManager>().AsignaPersonajeaPersonalizar(VariablesGlobales.protagonista, hombre);
        VariablesGlobales.EDITORPERSONAJEMANAGER.GetComponent<EditorPersonajeManager>().AsignaPersonalizacion();
        AsignaPersonalizacionRider();
    }


    /// <summary>
    /// The object must carry a Mascota component, because every field from slot 8 on is read from
    /// it.
    /// </summary>
    public static void SaveAnimal(GameObject objeto)
    {
        Debug.Log(objeto);
        VariablesGlobales.datosficherosave[0] = "ANIMAL";
        SaveNameandTransform(objeto);

        // An animal that belongs to a coop is stored at the coop's exit point instead of its
        // current place. Slots 2 to 4 are overwritten after SaveNameandTransform.
        if (objeto.GetComponent<Mascota>().migallinero != null)
        {
            Transform origen;
            origen = objeto.GetComponent<Mascota>().migallinero.GetComponent<Gallinero>().puntodesalida;
            if (origen != null)
            {
                float px, pz;
                // Adds a random offset in [-2, 2] on x and z and keeps y, e.g. an exit at (10, 0,
                // 5) gives x between 8 and 12 and z between 3 and 7.
                px = origen.position.x + UnityEngine.Random.Range(-2f, 2f);
                pz = origen.position.z + UnityEngine.Random.Range(-2f, 2f);

                VariablesGlobales.datosficherosave[2] = px.ToString();
                VariablesGlobales.datosficherosave[3] = origen.position.y.ToString();
                VariablesGlobales.datosficherosave[4] = pz.ToString();

            }
        }

        // All three scale slots get the same base scale.
        VariablesGlobales.datosficherosave[8] = objeto.GetComponent<Mascota>().escalafinalbase.ToString();
        VariablesGlobales.datosficherosave[9] = objeto.GetComponent<Mascota>().escalafinalbase.ToString();
        VariablesGlobales.datosficherosave[10] = objeto.GetComponent<Mascota>().escalafinalbase.ToString();
        // A base scale that reads back as 0 is replaced with localScale.y in each slot.
        // FloatParseConComa is the parser used elsewhere to read these strings.
        if (FloatParseConComa(VariablesGlobales.datosficherosave[8]) == 0) VariablesGlobales.datosficherosave[8] = objeto.transform.localScale.y.ToString();
        if (FloatParseConComa(VariablesGlobales.datosficherosave[9]) == 0) VariablesGlobales.datosficherosave[9] = objeto.transform.localScale.y.ToString();
        if (FloatParseConComa(VariablesGlobales.datosficherosave[10]) == 0) VariablesGlobales.datosficherosave[10] = objeto.transform.localScale.y.ToString();
        VariablesGlobales.datosficherosave[11] = objeto.GetComponent<Mascota>().especie;
        // Mother and coop are saved by GameObject name, and an empty string marks that there is
        // none.
        if (objeto.GetComponent<Mascota>().madre != null)
        {
            VariablesGlobales.datosficherosave[12] = objeto.GetComponent<Mascota>().madre.name;
        }
        else VariablesGlobales.datosficherosave[12] = "";

        if (objeto.GetComponent<Mascota>().migallinero != null)
        {
            VariablesGlobales.datosficherosave[13] = objeto.GetComponent<Mascota>().migallinero.name;
        }
        else VariablesGlobales.datosficherosave[13] = "";

        // Slots 14 to 22 hold growth, food and water, incubation, pet name and affinity in that
        // fixed order, which any loader must match.
        VariablesGlobales.datosficherosave[14] = objeto.GetComponent<Mascota>().EdadAdulta.ToString();
        VariablesGlobales.datosficherosave[15] = objeto.GetComponent<Mascota>().DIASNECESARIOSPARALLEGARAEDADADULTA.ToString();
        VariablesGlobales.datosficherosave[16] = objeto.GetComponent<Mascota>().DIASDECRECIMIENTO.ToString();

        VariablesGlobales.datosficherosave[17] = objeto.GetComponent<Mascota>().Alimentacion.ToString();
        VariablesGlobales.datosficherosave[18] = objeto.GetComponent<Mascota>().hidratacion.ToString();

        VariablesGlobales.datosficherosave[19] = objeto.GetComponent<Mascota>().GALLINAINCUBANDO.ToString();
        VariablesGlobales.datosficherosave[20] = objeto.GetComponent<Mascota>().porcentajeincubacionhuevo.ToString();

        VariablesGlobales.datosficherosave[21] = objeto.GetComponent<Mascota>().NOMBREMASCOTA.ToString();
        VariablesGlobales.datosficherosave[22] = objeto.GetComponent<Mascota>().afinidad.ToString();

        Debug.Log("Guardado completo de animal " + objeto.name);
    }

    /// <summary>
    /// Saves a rideable horse under the same ANIMAL tag, with the fixed species string
    /// "CABALLOABUELO" in slot 11.
    /// </summary>
    public static void SaveAnimalCaballoMontable(GameObject objeto)
    {
        Debug.Log(objeto);
        VariablesGlobales.datosficherosave[0] = "ANIMAL";
        SaveNameandTransform(objeto);

        VariablesGlobales.datosficherosave[11] = "CABALLOABUELO";
        // Without a CABALLOscript component, slots 12 and 13 are not written here and keep
        // whatever the array already held. The same holds for slot 13 when there is no coop.
        if (objeto.GetComponent<CABALLOscript>() != null)
        {
            VariablesGlobales.datosficherosave[12] = objeto.GetComponent<CABALLOscript>().edad.ToString();
            if (objeto.GetComponent<CABALLOscript>().migallinero != null)
            {
                VariablesGlobales.datosficherosave[13] = objeto.GetComponent<CABALLOscript>().migallinero.name;
            }
        }

        Debug.Log("Guardado completo de animal " + objeto.name);
    }

    /// <summary>
    /// Slot 12 gets a localized type label picked from the object's name. Slot 11 gets the plate
    /// text, and slots 13 and 14 get seed data.
    /// </summary>
    public static void SaveVehicle(GameObject objeto)
    {
        Debug.Log(objeto);
        VariablesGlobales.datosficherosave[0] = "VEHICLE";
        SaveNameandTransform(objeto);
        string nombreobjeto = objeto.name;

        // The checks run in sequence, so a later match wins. A name containing both "Pickup" and
        // "Regador" ends with TEXT[601]. A name with no match leaves slot 12 unchanged.
        if (nombreobjeto.Contains("Pickup") || nombreobjeto.Contains("PickUp")) VariablesGlobales.datosficherosave[12] = VariablesGlobales.TEXT[453];
        if (nombreobjeto.Contains("Arador")) VariablesGlobales.datosficherosave[12] = VariablesGlobales.TEXT[599];
        if (nombreobjeto.Contains("Harvester")) VariablesGlobales.datosficherosave[12] = VariablesGlobales.TEXT[457];
        if (nombreobjeto.Contains("Sembrador")) VariablesGlobales.datosficherosave[12] = VariablesGlobales.TEXT[597];
        if (nombreobjeto.Contains("Regador")) VariablesGlobales.datosficherosave[12] = VariablesGlobales.TEXT[601];
        if (nombreobjeto.Contains("Four-wheel")) VariablesGlobales.datosficherosave[12] = VariablesGlobales.TEXT[579];
        if (nombreobjeto.Contains("Fertilizador")) VariablesGlobales.datosficherosave[12] = VariablesGlobales.TEXT[2890];
        // Plate text comes from the first Cartel found in the children. Without one, the fixed
        // text "My vehicle" is stored.
        if (objeto.GetComponentInChildren<Cartel>() != null)
        {
            VariablesGlobales.datosficherosave[11] = objeto.GetComponentInChildren<Cartel>().textocartel.text;
            Debug.Log("vehiculo con matricula " + VariablesGlobales.datosficherosave[11]);
        }
        else
        {
            VariablesGlobales.datosficherosave[11] = "My vehicle";
            Debug.Log("vehiculo sin matricula");
        }


        // Only vehicles with a CarTrigger store a seed id and seed count.
        if (objeto.GetComponent<CarTrigger>() != null)
        {
            VariablesGlobales.datosficherosave[13] = objeto.GetComponent<CarTrigger>().idSEMILLA.ToString();
            VariablesGlobales.datosficherosave[14] = objeto.GetComponent<CarTrigger>().cantidadSEMILLAS.ToString();
        }

        Debug.Log("Guardado completo de vehiculo " + objeto.name);
    }

    /// <summary>
    /// Stores the recipe name, amount, remaining time, total time and item id of the machine's
    /// current craft in slots 11 to 15. The object must carry a CraftMachine component.
    /// </summary>
    public static void SaveCraftMachine(GameObject objeto)
    {
        Debug.Log(objeto);
        VariablesGlobales.datosficherosave[0] = "CRAFTMACHINE";
        SaveNameandTransform(objeto);
        VariablesGlobales.datosficherosave[11] = objeto.GetComponent<CraftMachine>().NombreItemReceta;
        VariablesGlobales.datosficherosave[12] = objeto.GetComponent<CraftMachine>().amount.ToString();
        VariablesGlobales.datosficherosave[13] = objeto.GetComponent<CraftMachine>().CraftingRemainingTime.ToString();
        VariablesGlobales.datosficherosave[14] = objeto.GetComponent<CraftMachine>().tiempototal.ToString();
        VariablesGlobales.datosficherosave[15] = objeto.GetComponent<CraftMachine>().IDitemcrafting.ToString();

        Debug.Log("Guardado completo de Craft Machine " + objeto.name);
    }

    /// <summary>
    /// Stores only the Hibernadero's IDobjeto in slot 11, after the shared name and transform
    /// fields.
    /// </summary>
    public static void SaveHibernadero(GameObject objeto)
    {
        Debug.Log(objeto);
        VariablesGlobales.datosficherosave[0] = "HIBERNADERO";
        SaveNameandTransform(objeto);
        VariablesGlobales.datosficherosave[11] = objeto.GetComponent<Hibernadero>().IDobjeto.ToString();
        Debug.Log("Guardado completo de Hibernadero " + objeto.name);
    }

    /// <summary>
    /// Hands the whole save of the crafted item to CreaObjetosMETIEnArray.
    /// </summary>
    public static void SaveItemCrafteadoenCraftMachine(Devdog.InventoryPro.InventoryItemBase objeto)
    {


        CreaObjetosMETIEnArray(objeto);



    }

    /// <summary>
    /// Writes a crafted item as a binary METI record. Strings are length-prefixed by BinaryWriter,
    /// and the record is saved under "METI-&lt;idobjeto&gt;".
    /// </summary>
    public static void GuardaItemCrafteadoenCraftMachineBinary(Devdog.InventoryPro.InventoryItemBase objeto)
    {
        Debug.Log("intenta guardar fichero binario: " + objeto.name);
        // 100 is only the starting capacity, because a MemoryStream built this way grows as data
        // is written.
        int taman = 100;
        MemoryStream memStream = new MemoryStream(taman);
        using (memStream)
        {
            BinaryWriter binStream = new BinaryWriter(memStream);

            // The tag comes first so a reader can tell the record type before reading anything
            // else. The game day and item ID follow the name and transform.
            binStream.Write("METI");
            SaveNameandTransformBinary(objeto.gameObject, binStream);
            binStream.Write(VariablesGlobales.DIAGAME);
            binStream.Write(objeto.ID);

            // Sixteen placeholder values follow in a fixed order: four "-" strings, four zero
            // ints, four zero floats and four false bools. A reader must consume all of them to
            // stay aligned.
            string strfalso = "-";
            int numfalso = 0;
            float floatfalso = 0f;
            bool boolfalso = false;

            binStream.Write(strfalso);
            binStream.Write(strfalso);
            binStream.Write(strfalso);
            binStream.Write(strfalso);

            binStream.Write(numfalso);
            binStream.Write(numfalso);
            binStream.Write(numfalso);
            binStream.Write(numfalso);

            binStream.Write(floatfalso);
            binStream.Write(floatfalso);
            binStream.Write(floatfalso);
            binStream.Write(floatfalso);

            binStream.Write(boolfalso);
            binStream.Write(boolfalso);
            binStream.Write(boolfalso);
            binStream.Write(boolfalso);

            // GetBuffer returns the stream's backing array, which can be longer than the bytes
            // written. The stream and taman are passed along with it.
            byte[] paraguardar = memStream.GetBuffer();
            Debug.Log("guardado fichero binario: " + objeto.name);
            GuardaFicheroSaveBinary("METI-" + VariablesGlobales.idobjeto.ToString(), paraguardar, memStream, taman);


            // Raising the counter after the write gives the next record a new name, e.g. "METI-7"
            // then "METI-8".
            VariablesGlobales.idobjeto++;
            memStream.Close();
        }




    }

    /// <summary>
    /// Text form of the same METI record: slot 11 holds the game day and slot 12 the item ID.
    /// </summary>
    public static void GuardaItemCrafteadoenCraftMachine(Devdog.InventoryPro.InventoryItemBase objeto)
    {
        Debug.Log(objeto.name);
        // Clearing the array first keeps fields left over from a previously saved object out of
        // this record.
        ReiniciaMatrizSave();
        VariablesGlobales.datosficherosave[0] = "METI";
        SaveNameandTransform(objeto.gameObject);
        VariablesGlobales.datosficherosave[11] = VariablesGlobales.DIAGAME.ToString();
        VariablesGlobales.datosficherosave[12] = objeto.ID.ToString();

        Debug.Log("Guardado completo de Item de Craft Machine " + objeto.name);
        // Uses the same "METI-<idobjeto>" naming and increment as the binary writer.
        GuardaFicheroSave("METI-" + VariablesGlobales.idobjeto.ToString());
        VariablesGlobales.idobjeto++;
    }

    /// <summary>
    /// Checks the ingredients in craft-machine mode, hides the crafting window and queues one
    /// blueprint. It then starts the machine and grants crafting experience.
    /// </summary>
    public static void ActivaCraftMachine()
    {
        // The flag is true only around this one check, so CompruebaSiPuedesCraftearItem sees
        // machine mode and later calls do not.
        VariablesGlobales.esunacraftmachine = true;
        bool si_puede_craftearla = VariablesGlobales.progressContainerGlobal.CompruebaSiPuedesCraftearItem(1);
        VariablesGlobales.esunacraftmachine = false;

        // When the check fails the method returns before anything is queued, the window hidden or
        // experience granted.
        if (si_puede_craftearla == false)
        {
            Debug.Log("no tienes lo necesario para activar la maquina");
            return;
        }

        Debug.Log("al comprobar si puedes craftear ya te ha restado los items");
        VariablesGlobales.VENTANACRAFTINGMACHINE.GetComponent<UIWindow>().Hide();
        VariablesGlobales.progressContainerGlobal.AddBlueprintToCraftingQueue(VariablesGlobales.InventorioPlayer, VariablesGlobales.currentcategory, VariablesGlobales.currentblueprint, 1);

        Debug.Log("inicia proceso de craft - SELECTEDTRIGGERRANGERHANDLER: " + VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER + " " + VariablesGlobales.currentCraftMachine);

        // The machine is handed to the coroutine as an argument before the global is cleared, so
        // clearing currentCraftMachine does not affect the started process.
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(NotificaInicioProcesodeCraftMachine(VariablesGlobales.currentCraftMachine));
        VariablesGlobales.currentCraftMachine = null;
        // Each started machine craft adds 5 crafting experience.
        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CraftingStat.ChangeExperience(5, true);

    }

    /// <summary>
    /// Shows the transparent icon on the machine at once, then starts its crafting 0.5 seconds
    /// later.
    /// </summary>
    public static IEnumerator NotificaInicioProcesodeCraftMachine(GameObject machine)
    {
        if (machine != null && machine.GetComponent<CraftMachine>() != null)
        {
            machine.GetComponent<CraftMachine>().itemcrafteando = VariablesGlobales.ICONOTRANSPARENTE.texture;
        }
        yield return new WaitForSeconds(0.5f);
        // Unity's null check is also true for a machine destroyed during the wait.
        if (machine != null)
        {
            // The recipe name, amount and crafting time are read from globals after the wait, so
            // values set during those 0.5 seconds are used. The time is passed for both time
            // parameters.
            machine.GetComponent<CraftMachine>().IniciaProcesodeCrafting(VariablesGlobales.NombreReceta, VariablesGlobales.cantidadcrafteada, VariablesGlobales.tiempodecrafteo, VariablesGlobales.tiempodecrafteo, false);
        }

    }

    /// <summary>
    /// Offers the ball with this id to every pet in the first animalesmaximos slots. Empty slots
    /// are skipped, and each pet decides for itself.
    /// </summary>
    public static void CompruebaMascotasQueJuegan(uint idbola)
    {
        for (int c = 0; c < VariablesGlobales.animalesmaximos; c++)
        {
            if (VariablesGlobales.animales[c] != null) VariablesGlobales.animales[c].GetComponent<Mascota>().MascotadeCompaniaDecideSiJuegaContigo(idbola);
        }
    }

    /// <summary>
    /// Tells every pet in the animal array to stop looking for the ball.
    /// </summary>
    public static void TodaslasMascotasDejandeBuscarlaBola()
    {
        for (int c = 0; c < VariablesGlobales.animalesmaximos; c++)
        {
            if (VariablesGlobales.animales[c] != null) VariablesGlobales.animales[c].GetComponent<Mascota>().MascotadeCompaniaDejadeBuscarlaBola();
        }
    }

    /// <summary>
    /// Passes the thrown ball and its id to each pet, skipping empty slots. Every filled slot must
    /// hold an object with a Mascota component.
    /// </summary>
    public static void LanzasBolaParaJugarConMascota(uint idbola, GameObject bola)
    {
        for (int c = 0; c < VariablesGlobales.animalesmaximos; c++)
        {
            if (VariablesGlobales.animales[c] != null) VariablesGlobales.animales[c].GetComponent<Mascota>().LanzaBolaParaJugarConMascota(idbola, bola);
        }
    }



    /// <summary>
    /// Waits 0.01 seconds so LoadAnimal runs in a later frame.
    /// </summary>
    static IEnumerator CoroutineLoadAnimal()
    {
        yield return new WaitForSeconds(0.01f);
        LoadAnimal();
    }
}
