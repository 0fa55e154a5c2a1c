/*
 * Saves and loads farm buildings, animals, vehicles, crafting machines and garden plots, in two
 * formats. The older text format uses the shared string array VariablesGlobales.datosficherosave:
 * SaveSTABLE fills numbered slots from a live object, and LoadBARN and LoadSTABLE instantiate a
 * prefab from Resources and read the same slots back, so that array must be filled before either
 * loader runs. The binary format starts at SaveFile, which deletes any older .txt/.meta file for
 * the object and then calls a per-type writer. Each writer lays out a tag string, the object's
 * fields and a padding block of sixteen placeholders in a MemoryStream and hands the bytes to
 * GuardaFicheroSaveBinary.
 */
using Cinemachine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Networking;
using TMPro;
using UnityEngine.Rendering;
using Scripts.Core;
using RedSnail.EasyBuildSystem.Examples;

using UnityEngine.AI;
using UnityEngine.EventSystems;
using GPUInstancerPro;
using RedSnail.EasyBuildSystem;
using Obi;
using Aura2API;
using GeNa.Core;
using static EasyBuildSystem.Runtimes.Internal.Part.Saving.PartSaveData;
using DG.Tweening;


public partial class moduloscomunes : MonoBehaviour
{
    #region SAVE/LOAD COOP
    #region FUNCIONES PARA GUARDAR SAVE
    /// <summary>
    /// Rebuilds one barn from the text slots: slot 11 is the sign text, 12 and 13 feeder and water
    /// contents, 14 the inhabitant count, and 15 and 16 the two upgrade flags.
    /// </summary>
    public static void LoadBARN()
    {       
        UnityEngine.Debug.Log("Load BARN");
        // "as GameObject" gives null when the loaded resource is not a GameObject, and the else
        // branch below handles that case.
        GameObject PrefabBARN = Instantiate(Resources.Load("Barn")) as GameObject;

        if (PrefabBARN != null)
        {
            PrefabBARN.GetComponent<Gallinero>().CARGADO = true;
            // Runs before the slot reads below; with false as its second argument it applies the
            // saved name and transform held in the lower slots.
            LoadNameandTransform(PrefabBARN, false);

            // The contents are set on the component right away and also passed to the delayed
            // coroutine below, which applies them a second time after three seconds.
            PrefabBARN.GetComponent<Gallinero>().comederocontenido = FloatParseConComa(VariablesGlobales.datosficherosave[12]);
            PrefabBARN.GetComponent<Gallinero>().bebederocontenido = FloatParseConComa(VariablesGlobales.datosficherosave[13]);

            UnityEngine.Debug.Log("Carga grano BARN: " + FloatParseConComa(VariablesGlobales.datosficherosave[12]));

            UnityEngine.Debug.Log("Carga agua BARN: " + FloatParseConComa(VariablesGlobales.datosficherosave[13]));
            // An empty or null slot leaves the prefab's default count in place. Any other value
            // must be a plain integer, because Int32.Parse throws on text such as "3.0".
            if (VariablesGlobales.datosficherosave[14] != null && VariablesGlobales.datosficherosave[14] != "")
            {
                PrefabBARN.GetComponent<Gallinero>().HABITANTES = Int32.Parse(VariablesGlobales.datosficherosave[14]);
            }

            if (VariablesGlobales.datosficherosave[15] != null && VariablesGlobales.datosficherosave[15] != "")
            {
                // The comparison is exact and case-sensitive. Only "True" turns the upgrade on, so
                // "true" or "1" set it to false, and an empty slot leaves the prefab default.
                if (VariablesGlobales.datosficherosave[15] == "True")
                {
                    PrefabBARN.GetComponent<Gallinero>().AMPLIACIONCOMEDERO = true;
                }
                else
                {
                    PrefabBARN.GetComponent<Gallinero>().AMPLIACIONCOMEDERO = false;
                }
            }
            if (VariablesGlobales.datosficherosave[16] != null && VariablesGlobales.datosficherosave[16] != "")
            {
                if (VariablesGlobales.datosficherosave[16] == "True")
                {
                    PrefabBARN.GetComponent<Gallinero>().AMPLIACIONBEBEDERO = true;
                }
                else
                {
                    PrefabBARN.GetComponent<Gallinero>().AMPLIACIONBEBEDERO = false;
                }
            }
            // A coroutine needs a MonoBehaviour instance to run on, so this static method borrows
            // the shared THISMODULOSCOMUNES object to start the three-second delayed refresh.
            THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(ActualizaContenidoGallinero(PrefabBARN, FloatParseConComa(VariablesGlobales.datosficherosave[12]), FloatParseConComa(VariablesGlobales.datosficherosave[13])));
            // The same slot 11 text goes to both text fields of the first Cartel found among the
            // children.
            PrefabBARN.GetComponentInChildren<Cartel>().textocartel.text = VariablesGlobales.datosficherosave[11];
            PrefabBARN.GetComponentInChildren<Cartel>().textocartel2.text = VariablesGlobales.datosficherosave[11];

            UnityEngine.Debug.Log("cargado BARN " + PrefabBARN.name);
        }
        else
        {
            // Slot 1 is only used here to say in the log which entry failed.
            UnityEngine.Debug.Log("ERROR CARGANDO BARN: " + VariablesGlobales.datosficherosave[1] + " ------------------------------------");
        }
    }
    /// <summary>
    /// Waits three seconds and then passes the saved food and water amounts to the component's own
    /// ActualizaContenidoGallinero. The object has to still exist when the wait ends, because
    /// GetComponent is called on it then.
    /// </summary>
    static IEnumerator ActualizaContenidoGallinero(GameObject gallinero, float comida, float agua)
    {
        yield return new WaitForSeconds(3f);
        gallinero.GetComponent<Gallinero>().ActualizaContenidoGallinero(comida, agua);
        UnityEngine.Debug.Log("cargados comida/agua de " + gallinero.name + "  -  " + comida + " - " + agua);
    }
    /// <summary>
    /// Fills the text slots that LoadSTABLE reads: slot 0 gets the type tag, SaveNameandTransform
    /// fills the name and transform slots, and slots 12 to 16 get the stable's data.
    /// </summary>
    public static void SaveSTABLE(GameObject objeto)
    {
        VariablesGlobales.datosficherosave[0] = "STABLE";
        //función que guarda datos del personaje, nombre del terreno, coordenadas, etc.                
        SaveNameandTransform(objeto);


        // The floats are written with float.ToString, which follows the current culture. On load
        // they go back through FloatParseConComa.
        VariablesGlobales.datosficherosave[12] = objeto.GetComponent<Gallinero>().comederocontenido.ToString();
        VariablesGlobales.datosficherosave[13] = objeto.GetComponent<Gallinero>().bebederocontenido.ToString();
        VariablesGlobales.datosficherosave[14] = objeto.GetComponent<Gallinero>().HABITANTES.ToString();
        // Slot 15 holds nombrecaballo and slot 16 holds MICABALLO. In LoadSTABLE a non-empty slot
        // 15 starts the horse placement, and a non-empty slot 16 sets the stable sign text.
        VariablesGlobales.datosficherosave[15] = objeto.GetComponent<Gallinero>().nombrecaballo;

        VariablesGlobales.datosficherosave[16] = objeto.GetComponent<Gallinero>().MICABALLO;

        UnityEngine.Debug.Log("guardado STABLE " + objeto.name);
    }


    /// <summary>
    /// Waits 0.01 seconds, so LoadSTABLE runs on a later frame rather than inside the caller's
    /// frame.
    /// </summary>
    static IEnumerator CoroutineLoadSTABLE()
    {
        yield return new WaitForSeconds(0.01f);
        LoadSTABLE();
    }
    /// <summary>
    /// Rebuilds one stable from the text slots that SaveSTABLE wrote. The order matches the barn
    /// loader, but the slots from 14 onward hold horse data instead of upgrade flags.
    /// </summary>
    public static void LoadSTABLE()
    {
        UnityEngine.Debug.Log("Load STABLE");
        GameObject PrefabSTABLE = Instantiate(Resources.Load("Stable")) as GameObject;

        if (PrefabSTABLE != null)
        {
            PrefabSTABLE.GetComponent<Gallinero>().CARGADO = true;
            LoadNameandTransform(PrefabSTABLE, false);

            PrefabSTABLE.GetComponent<Gallinero>().comederocontenido = FloatParseConComa(VariablesGlobales.datosficherosave[12]);
            PrefabSTABLE.GetComponent<Gallinero>().bebederocontenido = FloatParseConComa(VariablesGlobales.datosficherosave[13]);




            // As in the barn loader, an empty slot keeps the prefab default, and any non-numeric
            // text makes Int32.Parse throw.
            if (VariablesGlobales.datosficherosave[14] != null && VariablesGlobales.datosficherosave[14] != "")
            {
                PrefabSTABLE.GetComponent<Gallinero>().HABITANTES = Int32.Parse(VariablesGlobales.datosficherosave[14]);
            }
            // A horse is placed only when this slot has a value. An empty slot 15 means no horse
            // is positioned.
            if (VariablesGlobales.datosficherosave[15] != null && VariablesGlobales.datosficherosave[15] != "")
            {
                        PrefabSTABLE.GetComponent<Gallinero>().nombrecaballo = VariablesGlobales.datosficherosave[15];

                UnityEngine.Debug.Log("tienes un caballo: " + VariablesGlobales.datosficherosave[15]);
                // The coroutine waits two seconds before it places the horse in the stable.
                THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(PosicionaCaballoInicialmente(PrefabSTABLE));
            }
            if (VariablesGlobales.datosficherosave[16] != null && VariablesGlobales.datosficherosave[16] != "")
            {
                PrefabSTABLE.GetComponent<Gallinero>().MICABALLO = VariablesGlobales.datosficherosave[16];
                // transform.Find looks only at direct children, so a child named exactly
                // "cartelESTABLO" with a TextMeshPro component must sit directly under the stable
                // root.
                PrefabSTABLE.transform.Find("cartelESTABLO").GetComponent<TextMeshPro>().text = VariablesGlobales.datosficherosave[16];
                UnityEngine.Debug.Log("tienes un caballo con nombre: " + VariablesGlobales.datosficherosave[16]);
            }
            // Runs last, after all the slot data has been applied to the new stable.
            RemovePreviewFromEBS(PrefabSTABLE);

            UnityEngine.Debug.Log("cargado STABLE " + PrefabSTABLE.name);
        }
        else
        {
            UnityEngine.Debug.Log("ERROR CARGANDO STABLE: " + VariablesGlobales.datosficherosave[1] + " ------------------------------------");
        }
    }
    /// <summary>
    /// Waits two seconds and then lets the component place the horse. The object passed in must
    /// still exist at that point.
    /// </summary>
    static IEnumerator PosicionaCaballoInicialmente(GameObject objeto)
    {
        yield return new WaitForSeconds(2);
        objeto.GetComponent<Gallinero>().PosicionaCaballoenEstablo();
    }


    #endregion

    #region guardado binario

    /// <summary>
    /// Deletes the old text-format save file and its .meta companion for this object from
    /// PATHMASTER/Resources/save/, so that a binary save does not leave a stale text copy beside
    /// it.
    /// </summary>
    public void DestruyeFicherosNoBinarios(GameObject objeto)
    {
        string Particula2 = "";
        // Pads the game id to two digits, so id 7 gives "07" and id 12 stays "12". File names then
        // look like "07-Barn".
        if (VariablesGlobales.IDPARTIDA < 10)
        {
            Particula2 = "0" + VariablesGlobales.IDPARTIDA.ToString();
        }
        else
        {
            Particula2 = VariablesGlobales.IDPARTIDA.ToString();
        }
        string TEMP = Particula2 + "-" + objeto.name;
        string GameDirectoryPath = VariablesGlobales.PATHMASTER + "/Resources/save/";
        UnityEngine.Debug.Log("Intenta destruir file: " + TEMP);

        // Strips the last six characters, the length of "binary". For example "07-Barnbinary"
        // becomes "07-Barn". The check looks for "binary" anywhere in the name, but the cut is
        // always taken from the end.
        if (TEMP.Contains("binary"))
        {
            TEMP = TEMP.Substring(0, TEMP.Length - 6);
            UnityEngine.Debug.Log("Intenta destruir file no binary: " + TEMP);
        }

        // GetFiles throws if the save directory does not exist. The name is used as a search
        // pattern, so each extension matches at most one file unless the object name contains
        // wildcard characters.
        DirectoryInfo dir = new DirectoryInfo(GameDirectoryPath);

        FileInfo[] infoTxt = dir.GetFiles(TEMP + ".txt");
        foreach (FileInfo f in infoTxt)
        {
            UnityEngine.Debug.Log("elimina fichero no binario antes de guardar el binario: " + f.ToString());                 
            f.Delete();
        }
        // The .meta file is removed together with the .txt file, so the pair disappears as one.
        FileInfo[] infoTxt2 = dir.GetFiles(TEMP + ".meta");
        foreach (FileInfo f in infoTxt2)
        {
            UnityEngine.Debug.Log("elimina fichero no binario antes de guardar el binario: " + f.ToString());                 
            f.Delete();
        }

    }

    /// <summary>
    /// Entry point for binary saves. It first removes the object's text-format files and then picks
    /// a writer from the type string. An unknown type writes nothing.
    /// </summary>
    public bool SaveFile(GameObject objeto, string tipoobjeto)
    {

       
        // This runs for every type, before the switch, so the text files are deleted even when the
        // type string matches no case.
        DestruyeFicherosNoBinarios(objeto);
     
        switch (tipoobjeto)
        {
            case "PLAYER":
                SavePlayerBinary(objeto);
                break;

            case "CHEST":
                SaveChestBinary(objeto);
                break;

            case "BEEHIVE":
                SaveBEEHIVEBinary(objeto);
                break;
            case "DOGHOUSE":
                SaveDOGHOUSEBinary(objeto);
                break;
            case "CATHOUSE":
                SaveCATHOUSEBinary(objeto);
                break;
            case "HENHOUSE":
                SaveHENHOUSEBinary(objeto);
                break;
            case "COOP":
                SaveCOOPBinary(objeto);
                break;
            case "BARN":
                SaveBARNBinary(objeto);
                break;
            case "STABLE":
                SaveSTABLEBinary(objeto);
                break;
            case "HUERTO":
                SaveHuertoBinary(objeto);
                break;
            case "ANIMAL":
                SaveAnimalBinary(objeto);
                break;
            case "VEHICLE":
                SaveVehicleBinary(objeto);
                break;
            // This type is written by the rideable-horse writer. That writer still tags the record
            // "ANIMAL" and puts "CABALLOABUELO" in field 7.
            case "CABALLOABUELO":
                SaveAnimalCaballoMontableBinary(objeto);
                break;
            case "CRAFTMACHINE":
                SaveCraftMachineBinary(objeto);
                break;
            case "HIBERNADERO":
                SaveHibernaderoBinary(objeto);
                break;

                    }

        // The result is always true, whether or not a writer ran.
        return true;

    }

    /// <summary>
    /// Writes an animal record field by field, without SaveNameandTransformBinary. The numbered
    /// comments give each field's position, and a reader must take the fields in the same order and
    /// with the same types.
    /// </summary>
    public static void SaveAnimalBinary(GameObject objeto)
    {       
        UnityEngine.Debug.Log("intenta guardar fichero binario: " + objeto.name);
        // This is only the stream's starting capacity. MemoryStream grows as needed, so records
        // longer than 100 bytes are still written whole.
        int internalBufferSize = 100;

        using (var stream = new MemoryStream(internalBufferSize))
        {
            BinaryWriter writer = new BinaryWriter(stream);

            // BinaryWriter writes strings with a length prefix, floats and ints as four bytes and
            // bools as one byte. Every field position therefore depends on the exact sequence of
            // Write calls.
            writer.Write("ANIMAL"); //  1
            
            writer.Write(objeto.name); // 2

            // An animal whose coop has an exit point is saved at that point rather than where it
            // stands, so it starts beside its coop on load.
            if (objeto.GetComponent<Mascota>().migallinero != null && objeto.GetComponent<Mascota>().migallinero.GetComponent<Gallinero>().puntodesalida != null) //3 4 5
            {
                Transform puntodetecho = objeto.GetComponent<Mascota>().migallinero.GetComponent<Gallinero>().puntodesalida;
                if (puntodetecho != null)
                {
                    // Each save scatters x and z by up to 2 units either way and keeps the exit
                    // point's height. An exit at (10, 0, 5) is stored somewhere between (8, 0, 3)
                    // and (12, 0, 7).
                    float a = puntodetecho.position.x + UnityEngine.Random.Range(-2f, 2f);
                    float c = puntodetecho.position.z + UnityEngine.Random.Range(-2f, 2f);
                    float b = puntodetecho.position.y;          
                    writer.Write(a);
                    writer.Write(b);
                    writer.Write(c);
                }
            }
            else
            {
                // Without a coop exit point, the animal's current world position is saved.
                writer.Write(objeto.transform.position.x);
                writer.Write(objeto.transform.position.y);
                writer.Write(objeto.transform.position.z);
            }

            // The rotation is stored as Euler angles in degrees.
            writer.Write(objeto.transform.eulerAngles.x); //6
            writer.Write(objeto.transform.eulerAngles.y); //7
            writer.Write(objeto.transform.eulerAngles.z); //8

            // A zero escalafinalbase falls back to the current y scale, so a localScale of (1,
            // 1.5, 1) is stored as 1.5 three times. In either branch all three axes receive the
            // same value.
            if (objeto.GetComponent<Mascota>().escalafinalbase == 0)
            {
                writer.Write(objeto.transform.localScale.y); //9
                writer.Write(objeto.transform.localScale.y); //10
                writer.Write(objeto.transform.localScale.y); //11
            }
            else
            {
                writer.Write(objeto.GetComponent<Mascota>().escalafinalbase); 
                writer.Write(objeto.GetComponent<Mascota>().escalafinalbase); 
                writer.Write(objeto.GetComponent<Mascota>().escalafinalbase); 
            }

            writer.Write(objeto.GetComponent<Mascota>().especie); //12            

            // An empty string is written when there is no mother, so field 13 is always present
            // and the later fields keep their positions.
            if (objeto.GetComponent<Mascota>().madre != null) //13
            {
                writer.Write(objeto.GetComponent<Mascota>().madre.name);
            }
            else { writer.Write(""); }

            // The coop is stored by object name, with an empty string meaning none. A loader has
            // to find the coop again by that name.
            if (objeto.GetComponent<Mascota>().migallinero != null) //14
            {
                writer.Write(objeto.GetComponent<Mascota>().migallinero.name);
            }
            else { writer.Write(""); }
        
            writer.Write(objeto.GetComponent<Mascota>().EdadAdulta); //15
            writer.Write(objeto.GetComponent<Mascota>().DIASNECESARIOSPARALLEGARAEDADADULTA); //16
            writer.Write(objeto.GetComponent<Mascota>().DIASDECRECIMIENTO); //17

            writer.Write(objeto.GetComponent<Mascota>().Alimentacion); //18
            writer.Write(objeto.GetComponent<Mascota>().hidratacion); //19
            writer.Write(objeto.GetComponent<Mascota>().GALLINAINCUBANDO); //20

            writer.Write(objeto.GetComponent<Mascota>().porcentajeincubacionhuevo); //21
            
            writer.Write(objeto.GetComponent<Mascota>().NOMBREMASCOTA);  //22

            writer.Write(objeto.GetComponent<Mascota>().afinidad); //23

            // These placeholder values fill the sixteen trailing fields: four strings, four ints,
            // four floats and four bools, in that order. The same block ends every writer in this
            // file.
            string datos = "-";
            int datosint = 0;
            float datosfloat = 0;
            bool datosbool = false;



            writer.Write(datos); //24
            writer.Write(datos); //25
            writer.Write(datos); //26
            writer.Write(datos); //27

            writer.Write(datosint); //28
            writer.Write(datosint); //29
            writer.Write(datosint); //30
            writer.Write(datosint); //31

            writer.Write(datosfloat); //32
            writer.Write(datosfloat); //33
            writer.Write(datosfloat); //34
            writer.Write(datosfloat); //35

            writer.Write(datosbool); //36
            writer.Write(datosbool); //37
            writer.Write(datosbool); //38
            writer.Write(datosbool); //39


            // GetBuffer returns the whole internal array, which can be longer than the bytes
            // actually written. The stream is passed along as well, so its Length is available for
            // the real size.
            byte[] writtenBuffer = stream.GetBuffer();
            UnityEngine.Debug.Log("guardado fichero binario: " + objeto.name);

            // The record is handed over under the object's name.
            GuardaFicheroSaveBinary(objeto.name, writtenBuffer, stream, internalBufferSize);

            stream.Close();
        }
    }

    /// <summary>
    /// Writes a garden plot record: tag, then name and transform in fields 2 to 6, then the plot's
    /// growth, water and fertiliser state in fields 8 to 21, then the padding block.
    /// </summary>
    public static void SaveHuertoBinary(GameObject objeto)
    {
        UnityEngine.Debug.Log("intenta guardar fichero binario: " + objeto.name);
        int internalBufferSize = 100;

        using (var stream = new MemoryStream(internalBufferSize))
        {
            BinaryWriter writer = new BinaryWriter(stream);

            writer.Write("HUERTO"); //  1
            SaveNameandTransformBinary(objeto, writer); // 2-6

            // Field 7 is always this fixed literal, so the fields after it stay in the same
            // positions as the other record types.
            writer.Write("NO SE USA"); //7

            // Each value is written with the writer overload that matches its declared type on
            // CuadradoTerreno, so a reader must use the same types in this order.
            writer.Write(objeto.GetComponent<CuadradoTerreno>().ESUNARBOLFRUTAL); //8
            writer.Write(objeto.GetComponent<CuadradoTerreno>().DIASDECRECIMIENTO); //9
            writer.Write(objeto.GetComponent<CuadradoTerreno>().madurezPlanta); //10
            writer.Write(objeto.GetComponent<CuadradoTerreno>().estadoTerreno); //11
            writer.Write(objeto.GetComponent<CuadradoTerreno>().aguaTerreno); //12
            writer.Write(objeto.GetComponent<CuadradoTerreno>().listoSegar); //13
            writer.Write(objeto.GetComponent<CuadradoTerreno>().DIASNECESARIOSPARASEGAR); //14

            writer.Write(objeto.GetComponent<CuadradoTerreno>().DIASNECESARIOSPARAMADURARFRUTO); //15
            writer.Write(objeto.GetComponent<CuadradoTerreno>().DIADEPLANTACION); //16
            writer.Write(objeto.GetComponent<CuadradoTerreno>().DIAULTIMODECRECIMIENTO); //17
            writer.Write(objeto.GetComponent<CuadradoTerreno>().tipoSemillaPlantada); //18
            writer.Write(objeto.GetComponent<CuadradoTerreno>().fertilizanteTerreno); //19

            writer.Write(objeto.GetComponent<CuadradoTerreno>().fertilizanteIncrementoFruto); //20
            writer.Write(objeto.GetComponent<CuadradoTerreno>().fertilizanteIncrementoRetencionHumedad); //21

            string datos = "-";
            int datosint = 0;
            float datosfloat = 0;
            bool datosbool = false;



            writer.Write(datos); //22
            writer.Write(datos); //23
            writer.Write(datos); //24
            writer.Write(datos); //25

            writer.Write(datosint); //26
            writer.Write(datosint); //27
            writer.Write(datosint); //28
            writer.Write(datosint); //29

            writer.Write(datosfloat); //30
            writer.Write(datosfloat); //31
            writer.Write(datosfloat); //32
            writer.Write(datosfloat); //33

            writer.Write(datosbool); //34
            writer.Write(datosbool); //35
            writer.Write(datosbool); //36
            writer.Write(datosbool); //37


            byte[] writtenBuffer = stream.GetBuffer();
            UnityEngine.Debug.Log("guardado fichero binario: " + objeto.name);
            GuardaFicheroSaveBinary(objeto.name, writtenBuffer, stream, internalBufferSize);

            stream.Close();
        }
    }

    /// <summary>
    /// Writes the smallest record in this file: tag, name and transform, the IDobjeto value in
    /// field 7, then the padding block from field 8.
    /// </summary>
    public static void SaveHibernaderoBinary(GameObject objeto)
    {
        UnityEngine.Debug.Log("intenta guardar fichero binario: " + objeto.name);
        int internalBufferSize = 100;

        using (var stream = new MemoryStream(internalBufferSize))
        {
            BinaryWriter writer = new BinaryWriter(stream);

            writer.Write("HIBERNADERO"); //  1
            SaveNameandTransformBinary(objeto, writer); // 2-6

            writer.Write(objeto.GetComponent<Hibernadero>().IDobjeto); //7
          
            string datos = "-";
            int datosint = 0;
            float datosfloat = 0;
            bool datosbool = false;
           
            writer.Write(datos); //8
            writer.Write(datos); //9
            writer.Write(datos); //10
            writer.Write(datos); //11

            writer.Write(datosint); //12
            writer.Write(datosint); //13
            writer.Write(datosint); //14
            writer.Write(datosint); //15

            writer.Write(datosfloat); //16
            writer.Write(datosfloat); //17
            writer.Write(datosfloat); //18
            writer.Write(datosfloat); //19

            writer.Write(datosbool); //20
            writer.Write(datosbool); //21
            writer.Write(datosbool); //22
            writer.Write(datosbool); //23

            byte[] writtenBuffer = stream.GetBuffer();
            UnityEngine.Debug.Log("guardado fichero binario: " + objeto.name);
            GuardaFicheroSaveBinary(objeto.name, writtenBuffer, stream, internalBufferSize);

            stream.Close();
        }
    }

    /// <summary>
    /// Writes a crafting machine record. Fields 7 to 11 hold the recipe item name, the amount, the
    /// remaining and total crafting times, and the item id being crafted.
    /// </summary>
    public static void SaveCraftMachineBinary(GameObject objeto)
    {
        UnityEngine.Debug.Log("intenta guardar fichero binario: " + objeto.name);
        int internalBufferSize = 100;

        using (var stream = new MemoryStream(internalBufferSize))
        {
            BinaryWriter writer = new BinaryWriter(stream);

            writer.Write("CRAFTMACHINE"); //  1
            SaveNameandTransformBinary(objeto, writer); // 2-6

            writer.Write(objeto.GetComponent<CraftMachine>().NombreItemReceta); //7
            writer.Write(objeto.GetComponent<CraftMachine>().amount); //8
            writer.Write(objeto.GetComponent<CraftMachine>().CraftingRemainingTime); //9
            writer.Write(objeto.GetComponent<CraftMachine>().tiempototal); //10
            writer.Write(objeto.GetComponent<CraftMachine>().IDitemcrafting); //11
            string datos = "-";
            int datosint = 0;
            float datosfloat = 0;
            bool datosbool = false;

            writer.Write(datos); //12
            writer.Write(datos); //13
            writer.Write(datos); //14
            writer.Write(datos); //15

            writer.Write(datosint); //16
            writer.Write(datosint); //17
            writer.Write(datosint); //18
            writer.Write(datosint); //19

            writer.Write(datosfloat); //20
            writer.Write(datosfloat); //21
            writer.Write(datosfloat); //22
            writer.Write(datosfloat); //23

            writer.Write(datosbool); //24
            writer.Write(datosbool); //25
            writer.Write(datosbool); //26
            writer.Write(datosbool); //27

            byte[] writtenBuffer = stream.GetBuffer();
            UnityEngine.Debug.Log("guardado fichero binario: " + objeto.name);
            GuardaFicheroSaveBinary(objeto.name, writtenBuffer, stream, internalBufferSize);

            stream.Close();
        }
    }

    /// <summary>
    /// Writes a rideable horse under the same "ANIMAL" tag as ordinary animals. Unlike
    /// SaveAnimalBinary, it stores the transform through SaveNameandTransformBinary.
    /// </summary>
    public static void SaveAnimalCaballoMontableBinary(GameObject objeto)
    {
        UnityEngine.Debug.Log("intenta guardar fichero binario: " + objeto.name);
        int internalBufferSize = 100;

        using (var stream = new MemoryStream(internalBufferSize))
        {
            BinaryWriter writer = new BinaryWriter(stream);

            writer.Write("ANIMAL"); //  1
            SaveNameandTransformBinary(objeto, writer); // 2-6

            // This fixed marker in field 7 is what separates this record from the other records
            // tagged "ANIMAL".
            writer.Write("CABALLOABUELO"); //7
          

            // Without a CABALLOscript component, fields 8 and 9 are not written at all, so the
            // padding block then starts right after field 7.
            if (objeto.GetComponent<CABALLOscript>() != null) 
            {

                writer.Write(objeto.GetComponent<CABALLOscript>().edad); //8

                if (objeto.GetComponent<CABALLOscript>().migallinero != null) //9
                {
                    writer.Write(objeto.GetComponent<CABALLOscript>().migallinero.name);
                }
                else { writer.Write(""); }
            }

            // The padding numbers in these comments assume the CABALLOscript branch above ran.
            string datos = "-";
            int datosint = 0;
            float datosfloat = 0;
            bool datosbool = false;



            writer.Write(datos); //10
            writer.Write(datos); //11
            writer.Write(datos); //12
            writer.Write(datos); //13

            writer.Write(datosint); //14
            writer.Write(datosint); //15
            writer.Write(datosint); //16
            writer.Write(datosint); //17

            writer.Write(datosfloat); //18
            writer.Write(datosfloat); //19
            writer.Write(datosfloat); //20
            writer.Write(datosfloat); //21

            writer.Write(datosbool); //22
            writer.Write(datosbool); //23
            writer.Write(datosbool); //24
            writer.Write(datosbool); //25


            byte[] writtenBuffer = stream.GetBuffer();
            UnityEngine.Debug.Log("guardado fichero binario: " + objeto.name);
            GuardaFicheroSaveBinary(objeto.name, writtenBuffer, stream, internalBufferSize);

            stream.Close();
        }
    }

    /// <summary>
    /// Writes a vehicle record. Field 7 is the sign text, field 8 a display name chosen from the
    /// object's name, fields 9 and 10 the seed id and seed count, then the padding block.
    /// </summary>
    public static void SaveVehicleBinary(GameObject objeto)
    {
        UnityEngine.Debug.Log("intenta guardar fichero binario: " + objeto.name);
        int internalBufferSize = 100;

        using (var stream = new MemoryStream(internalBufferSize))
        {
            BinaryWriter writer = new BinaryWriter(stream);

            writer.Write("VEHICLE"); //  1
            SaveNameandTransformBinary(objeto, writer); // 2-6

            // The first Cartel among the children supplies the plate text. Without one, a fixed
            // default label is stored.
            if (objeto.GetComponentInChildren<Cartel>() != null)
            {
                writer.Write(objeto.GetComponentInChildren<Cartel>().textocartel.text); //7
                UnityEngine.Debug.Log("vehiculo con matricula " + objeto.GetComponentInChildren<Cartel>().textocartel.text);
            }
            else
            {
                writer.Write("My vehicle"); //7
                UnityEngine.Debug.Log("vehiculo sin matricula");
            }

            string nombrevehicle = objeto.name;
            UnityEngine.Debug.Log("nombrevehicle " + nombrevehicle);
            // These checks are separate ifs, not an else-if chain. A name that matches none writes
            // nothing for field 8, and a name containing two keys, for example both "Pickup" and
            // "Arador", writes two strings, which shifts every later field. The matches are
            // case-sensitive; only "Pickup" and "PickUp" are both accepted.
            if (nombrevehicle.Contains("Pickup") || nombrevehicle.Contains("PickUp")) { writer.Write(VariablesGlobales.TEXT[453]); }//8
            if (nombrevehicle.Contains("Arador")) { writer.Write(VariablesGlobales.TEXT[599]); }
            if (nombrevehicle.Contains("Harvester")) { writer.Write(VariablesGlobales.TEXT[457]); }
            if (nombrevehicle.Contains("Sembrador")) { writer.Write(VariablesGlobales.TEXT[597]); }
            if (nombrevehicle.Contains("Regador")) { writer.Write(VariablesGlobales.TEXT[601]); }
            if (nombrevehicle.Contains("Four-wheel")) { writer.Write(VariablesGlobales.TEXT[579]); }
            if (nombrevehicle.Contains("Fertilizador")) { writer.Write(VariablesGlobales.TEXT[2890]); }
            if (nombrevehicle.Contains("QuadG")) { writer.Write(VariablesGlobales.TEXT[2908]); }
            if (nombrevehicle.Contains("QuadP")) { writer.Write(VariablesGlobales.TEXT[2910]); }
            if (nombrevehicle.Contains("CyberCar")) { writer.Write(VariablesGlobales.TEXT[2912]); }



            // Seed data is written only when a CarTrigger component is present.
            if (objeto.GetComponent<CarTrigger>() != null) 
            {



                writer.Write(objeto.GetComponent<CarTrigger>().idSEMILLA); //9
                writer.Write(objeto.GetComponent<CarTrigger>().cantidadSEMILLAS); //10

            }
            else
            {
                // The literal 0 is an int, so each placeholder here is a four-byte integer.
                writer.Write(0); //9
                writer.Write(0); //10

            }

            string datos = "-";
            int datosint = 0;
            float datosfloat = 0;
            bool datosbool = false;

            writer.Write(datos); //11
            writer.Write(datos); //12
            writer.Write(datos); //13
            writer.Write(datos); //14

            writer.Write(datosint); //15
            writer.Write(datosint); //16
            writer.Write(datosint); //17
            writer.Write(datosint); //18

            writer.Write(datosfloat); //19
            writer.Write(datosfloat); //20
            writer.Write(datosfloat); //21
            writer.Write(datosfloat); //22

            writer.Write(datosbool); //23
            writer.Write(datosbool); //24
            writer.Write(datosbool); //25
            writer.Write(datosbool); //26


            byte[] writtenBuffer = stream.GetBuffer();
            UnityEngine.Debug.Log("guardado fichero binario: " + objeto.name);
            GuardaFicheroSaveBinary(objeto.name, writtenBuffer, stream, internalBufferSize);

            stream.Close();
        }
    }

    /// <summary>
    /// Writes a stable record, which holds the same horse data as SaveSTABLE puts into text slots
    /// 12 to 16.
    /// </summary>
    public static void SaveSTABLEBinary(GameObject objeto)
    {
        UnityEngine.Debug.Log("intenta guardar fichero binario: " + objeto.name);
        int internalBufferSize = 100;

        using (var stream = new MemoryStream(internalBufferSize))
        {
            BinaryWriter writer = new BinaryWriter(stream);

            writer.Write("STABLE"); //  1
            SaveNameandTransformBinary(objeto, writer); // 2-6

            // Field 7 is a "-" placeholder, because stables store no sign text at this position,
            // unlike barns and coops.
            writer.Write("-"); // 7

            // Taken from the Gallinero fields themselves; the barn and coop writers read their
            // feeder contents from the Alimentador components instead.
            writer.Write(objeto.GetComponent<Gallinero>().comederocontenido); //8
            writer.Write(objeto.GetComponent<Gallinero>().bebederocontenido); //9
            writer.Write(objeto.GetComponent<Gallinero>().HABITANTES); //10
            writer.Write(objeto.GetComponent<Gallinero>().nombrecaballo); //11
            writer.Write(objeto.GetComponent<Gallinero>().MICABALLO); //12

            string datos = "-";
            int datosint = 0;
            float datosfloat = 0;
            bool datosbool = false;

            writer.Write(datos); //13
            writer.Write(datos); //14
            writer.Write(datos); //15
            writer.Write(datos); //16

            writer.Write(datosint); //17
            writer.Write(datosint); //18
            writer.Write(datosint); //19
            writer.Write(datosint); //20

            writer.Write(datosfloat); //21
            writer.Write(datosfloat); //22
            writer.Write(datosfloat); //23
            writer.Write(datosfloat); //24

            writer.Write(datosbool); //25
            writer.Write(datosbool); //26
            writer.Write(datosbool); //27
            writer.Write(datosbool); //28

            byte[] writtenBuffer = stream.GetBuffer();
            UnityEngine.Debug.Log("guardado fichero binario: " + objeto.name);
            GuardaFicheroSaveBinary(objeto.name, writtenBuffer, stream, internalBufferSize);

            stream.Close();
        }
    }

    /// <summary>
    /// Writes a barn record: sign text, feeder and water contents, inhabitant count and the two
    /// upgrade flags, then the padding block. The layout is the same as SaveCOOPBinary except for
    /// the tag.
    /// </summary>
    public static void SaveBARNBinary(GameObject objeto)
    {
        UnityEngine.Debug.Log("intenta guardar fichero binario: " + objeto.name);
        int internalBufferSize = 100;

        using (var stream = new MemoryStream(internalBufferSize))
        {
            BinaryWriter writer = new BinaryWriter(stream);

            writer.Write("BARN"); //  1
            SaveNameandTransformBinary(objeto, writer); // 2-6

            // This assumes a Cartel child exists; there is no fallback like the one in the vehicle
            // writer.
            writer.Write(objeto.GetComponentInChildren<Cartel>().textocartel.text); //7
            // The contents are read live from the Alimentador components on the feeder and water
            // trough objects, not from the Gallinero's stored comederocontenido and
            // bebederocontenido.
            writer.Write(objeto.GetComponent<Gallinero>().comedero.GetComponent<Alimentador>().contenido); //8
            writer.Write(objeto.GetComponent<Gallinero>().bebedero.GetComponent<Alimentador>().contenido); //9
            UnityEngine.Debug.Log("Save barn " + objeto.name + " comederocontenido: " + objeto.GetComponent<Gallinero>().comedero.GetComponent<Alimentador>().contenido);
            writer.Write(objeto.GetComponent<Gallinero>().HABITANTES); //10
            // The two upgrade flags are written as one-byte bools.
            writer.Write(objeto.GetComponent<Gallinero>().AMPLIACIONCOMEDERO); //11
            writer.Write(objeto.GetComponent<Gallinero>().AMPLIACIONBEBEDERO); //12

            string datos = "-";
            int datosint = 0;
            float datosfloat = 0;
            bool datosbool = false;



            writer.Write(datos); //13
            writer.Write(datos); //14
            writer.Write(datos); //15
            writer.Write(datos); //16

            writer.Write(datosint); //17
            writer.Write(datosint); //18
            writer.Write(datosint); //19
            writer.Write(datosint); //20

            writer.Write(datosfloat); //21
            writer.Write(datosfloat); //22
            writer.Write(datosfloat); //23
            writer.Write(datosfloat); //24

            writer.Write(datosbool); //25
            writer.Write(datosbool); //26
            writer.Write(datosbool); //27
            writer.Write(datosbool); //28

            byte[] writtenBuffer = stream.GetBuffer();
            UnityEngine.Debug.Log("guardado fichero binario: " + objeto.name);
            GuardaFicheroSaveBinary(objeto.name, writtenBuffer, stream, internalBufferSize);

            stream.Close();
        }
    }

    /// <summary>
    /// Writes a coop record with the same field layout as SaveBARNBinary. Only the tag in field 1
    /// differs, so a reader can share one parsing routine for both.
    /// </summary>
    public static void SaveCOOPBinary(GameObject objeto)
    {
        UnityEngine.Debug.Log("intenta guardar fichero binario: " + objeto.name);
        int internalBufferSize = 100;

        using (var stream = new MemoryStream(internalBufferSize))
        {
            BinaryWriter writer = new BinaryWriter(stream);

            writer.Write("COOP"); //  1


            SaveNameandTransformBinary(objeto, writer); // 2-6

            // As in the barn writer, a Cartel child and both feeder objects must exist, because
            // each is dereferenced directly.
            writer.Write(objeto.GetComponentInChildren<Cartel>().textocartel.text); //7
            writer.Write(objeto.GetComponent<Gallinero>().comedero.GetComponent<Alimentador>().contenido); //8
            writer.Write(objeto.GetComponent<Gallinero>().bebedero.GetComponent<Alimentador>().contenido); //9
            UnityEngine.Debug.Log("Save coop " + objeto.name + " comederocontenido: " + objeto.GetComponent<Gallinero>().comedero.GetComponent<Alimentador>().contenido);
            writer.Write(objeto.GetComponent<Gallinero>().HABITANTES); //10
            writer.Write(objeto.GetComponent<Gallinero>().AMPLIACIONCOMEDERO); //11
            writer.Write(objeto.GetComponent<Gallinero>().AMPLIACIONBEBEDERO); //12

            string datos = "-";
            int datosint = 0;
            float datosfloat = 0;
            bool datosbool = false;



            writer.Write(datos); //13
            writer.Write(datos); //14
            writer.Write(datos); //15
            writer.Write(datos); //16

            writer.Write(datosint); //17
            writer.Write(datosint); //18
            writer.Write(datosint); //19
            writer.Write(datosint); //20

            writer.Write(datosfloat); //21
            writer.Write(datosfloat); //22
            writer.Write(datosfloat); //23
            writer.Write(datosfloat); //24

            writer.Write(datosbool); //25
            writer.Write(datosbool); //26
            writer.Write(datosbool); //27
            writer.Write(datosbool); //28

            byte[] writtenBuffer = stream.GetBuffer();
            UnityEngine.Debug.Log("guardado fichero binario: " + objeto.name);
            GuardaFicheroSaveBinary(objeto.name, writtenBuffer, stream, internalBufferSize);

            stream.Close();
        }
    }



    #endregion
    #endregion

}
