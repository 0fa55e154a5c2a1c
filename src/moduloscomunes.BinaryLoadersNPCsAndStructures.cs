/*
 * Restores saved game state from binary data: NPC dialogue progress, NPC affinity, known and gift
 * state, and placed structures and vehicles. The two NPC loaders are coroutines that open the file
 * themselves, wait a fixed delay, and then match saved names against NPCs already in the scene,
 * writing into VariablesGlobales.NPCs entries. The structure and vehicle loaders each take a
 * BinaryReader already positioned at a record. They instantiate a prefab from Resources and read
 * fields in the exact order they were stored. Most records end with a block of four strings, four
 * ints, four floats and four bools that is read and discarded so the next record starts at its
 * name, and THISMODULOSCOMUNES hosts the coroutines these static methods start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using Zoo.ObiSoftbodyColliders.Demo;
using Highlighters;
using Obi;
using EasyBuildSystem.Features.Scripts.Core.Base.EBS;
using EasyBuildSystem.Features.Scripts.Core.Base.Manager;

public partial class moduloscomunes : MonoBehaviour
{
    /// <summary>
    /// After the wait, it opens the file, reads the type header, and then reads MAXIMONPCS records,
    /// each a name string followed by an Int32 dialogue id. Each id goes into idDIALOGOENCURSO of
    /// the NPC returned by DevuelveNPCpornombre. Records whose name matches no NPC are still fully
    /// read, so later records stay aligned.
    /// </summary>
    public static IEnumerator LoadNPCidDialogosenumeratorReader(string filepath) //corutina para poder introducir tiempo de espera, para que cargue después de que los NPC terminen de cargar (el factor tiempo de espera deberia estudiarse)
    {
        yield return new WaitForSeconds(3);//les doy 3 segundos para que carguen, por temas de posibles variaciones en factores ajenos porque a veces si no no pilla al NPC a efectos de actualizar sus ids de diálogos

        // The reader is closed after the loop, and every read in between advances through the same
        // stream in order.
        BinaryReader reader = new(System.IO.File.Open(filepath, FileMode.Open));

        // The first string is a type tag that is only logged; reading it is what moves the stream
        // to the first NPC record.
        Debug.Log("tipoobjeto " + reader.ReadString());

        // The bound is MAXIMONPCS * pasos and the step is pasos, so the loop runs exactly
        // MAXIMONPCS times. For example, with MAXIMONPCS = 10, i takes 0, 2, ..., 18. The number
        // of fields read per record comes from the reads inside the loop, not from this value.
        int pasos = 2;//SI SE AUMENTAN O MODIFICAN LOS DATOS(55) HAY QUE MODIFICAR ESTO TAMBIÉN
        for (int i = 0; i < VariablesGlobales.MAXIMONPCS * pasos; i += pasos)
        {
            string nombreNPC = reader.ReadString();

            int idDialogoEncursoNPC = reader.ReadInt32();

            Debug.Log("cargado NPC " + nombreNPC + " a: " + i + " con idDialogo: " + idDialogoEncursoNPC);

            // A null result means no loaded NPC has that name; the id is then dropped, both values
            // having already been read from the stream.
            NPC NPCencontrado = DevuelveNPCpornombre(nombreNPC);

            if (NPCencontrado != null)
            {
                Debug.Log("Asigna dialogo a " + nombreNPC + ": " + idDialogoEncursoNPC);
                NPCencontrado.idDIALOGOENCURSO = idDialogoEncursoNPC;
            }


        }

        reader.Close();
        Debug.Log("sale de cargado indice dialogos NPC");
    }

    /// <summary>
    /// StartCoroutine is an instance method of MonoBehaviour, so this static entry point uses the
    /// moduloscomunes component on THISMODULOSCOMUNES as the coroutine host. The call returns
    /// immediately, and loading happens after the coroutine's one-second wait.
    /// </summary>
    public static void LoadNPCsReader(string filepath) { THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(LoadNPCenumeratorReader(filepath)); } //hago estar runción para poder lanzar esta subrutina como corutina

    /// <summary>
    /// Each of the MAXIMONPCS records holds a name, a float affinity, a known string, a gift-state
    /// string and a string of gifted items, in that order. A record whose name is "---" or matches
    /// no NPC in VariablesGlobales.NPCs has its four value fields read and thrown away. Otherwise
    /// the fields are applied to the matching NPC, and known NPCs then have recipes unlocked up to
    /// their affinity level.
    /// </summary>
    public static IEnumerator LoadNPCenumeratorReader(string filepath) //esta subrutina es una corutina, para poder introducir tiempo de espera, para que detecte después de que carguen los NPC, NPCsDetectados que lo necesitan
    {
        yield return new WaitForSeconds(1); //por temas de posibles variaciones en factores ajenos porque a veces si no no carga bien
        BinaryReader reader = new(System.IO.File.Open(filepath, FileMode.Open));

        Debug.Log("tipoobjeto " + reader.ReadString());

        // As in the dialogue loader, the loop runs MAXIMONPCS times whatever pasos is; one record
        // here takes five reads.
        int pasos = 5;//SI SE AUMENTAN O MODIFICAN LOS DATOS(55) HAY QUE MODIFICAR ESTO TAMBIÉN
        for (int i = 0; i < VariablesGlobales.MAXIMONPCS * pasos; i += pasos)
        {
            string nombreNPC = reader.ReadString();
            Debug.Log("cargado NPC " + nombreNPC + " a: " + i);
            // "---" marks an empty NPC slot in the saved file.
            if (nombreNPC != "---")
            {
                bool NPCencontradoCargar = false;
                // This is a linear search over the scene NPC array: null slots are skipped, and
                // the first NPC whose nombre matches takes the record.
                for (int indexEscena = 0; indexEscena < VariablesGlobales.MAXIMONPCS; indexEscena++)
                {
                    if (VariablesGlobales.NPCs[indexEscena] != null)
                    {
                        if (VariablesGlobales.NPCs[indexEscena].GetComponent<NPC>().nombre == nombreNPC)
                        {
                            NPCencontradoCargar = true;

                            // The affinity is read only after a match, so the unmatched branch
                            // below must read the same four fields to keep the stream aligned.
                            float afinidadNPC = reader.ReadSingle();

                            Debug.Log("cargado NPC afinidad " + afinidadNPC);

                            VariablesGlobales.NPCs[indexEscena].GetComponent<NPC>().afinidad = afinidadNPC;

                            // This clamps the loaded affinity to the range 0 to 1, so a saved 1.3
                            // becomes 1 and -0.2 becomes 0. The level computed further down
                            // therefore stays between 0 and 10.
                            if (VariablesGlobales.NPCs[indexEscena].GetComponent<NPC>().afinidad < 0)
                            {
                                VariablesGlobales.NPCs[indexEscena].GetComponent<NPC>().afinidad = 0;

                                Debug.Log("corregida afinidad NPC menor a 0: " + VariablesGlobales.NPCs[indexEscena].GetComponent<NPC>().nombre);
                            }
                            if (VariablesGlobales.NPCs[indexEscena].GetComponent<NPC>().afinidad > 1)
                            {
                                VariablesGlobales.NPCs[indexEscena].GetComponent<NPC>().afinidad = 1;

                                Debug.Log("corregida afinidad NPC mayor a 1: " + VariablesGlobales.NPCs[indexEscena].GetComponent<NPC>().nombre);
                            }

                            Debug.Log("cargado NPC " + VariablesGlobales.NPCs[indexEscena].GetComponent<NPC>().nombre + " afinidad " + VariablesGlobales.NPCs[indexEscena].GetComponent<NPC>().afinidad);



                            string conocidoNPC = reader.ReadString();

                            // Only the exact string "1" marks the NPC as known; any other value,
                            // including an empty string, sets conocido to false.
                            if (conocidoNPC == "1")
                            {
                                VariablesGlobales.NPCs[indexEscena].GetComponent<NPC>().conocido = true;
                            }
                            else
                            {
                                VariablesGlobales.NPCs[indexEscena].GetComponent<NPC>().conocido = false;
                            }

                            // The gift string must have at least six characters: four digits for
                            // the day of the last gift, then one flag character for each of the
                            // two weekly gifts. For example, "012310" gives diaultimoregalo 123
                            // (int.Parse drops the leading zero), regalosemanal1 true and
                            // regalosemanal2 false. A shorter string makes Substring throw, and
                            // non-digits in the first four make int.Parse throw.
                            string regalosDatos = reader.ReadString();

                            String regalosDatosDiaultimoregalo = regalosDatos.Substring(0, 4);
                            String regalosDatosRegalosemanal1 = regalosDatos.Substring(4, 1);
                            String regalosDatosRegalosemanal2 = regalosDatos.Substring(5, 1);

                            Debug.Log("diaultimoregalo: " + regalosDatosDiaultimoregalo);
                            Debug.Log("regalosemana1: " + regalosDatosRegalosemanal1 + " - " + "regalosemana2: " + regalosDatosRegalosemanal2);

                            VariablesGlobales.NPCs[indexEscena].GetComponent<NPC>().diaultimoregalo = int.Parse(regalosDatosDiaultimoregalo);

                            // Both flags are reset to false first, so any character other than "1"
                            // in a flag position leaves that gift unset.
                            VariablesGlobales.NPCs[indexEscena].GetComponent<NPC>().regalosemanal1 = false;
                            if (regalosDatosRegalosemanal1 == "1")
                            {
                                VariablesGlobales.NPCs[indexEscena].GetComponent<NPC>().regalosemanal1 = true;
                            }

                            VariablesGlobales.NPCs[indexEscena].GetComponent<NPC>().regalosemanal2 = false;
                            if (regalosDatosRegalosemanal2 == "1")
                            {
                                VariablesGlobales.NPCs[indexEscena].GetComponent<NPC>().regalosemanal2 = true;
                            }



                            string strRegalados = reader.ReadString();//LOS REGALOS CONCRETOS SE DISTRIBUYEN, POR CANTIDAD EN TODOS LOS NPC MAL REPARTIDOS, PERO NO ES PROBLEMA PORQUE YA QUE SI TIENEN menos regalos se vuelven a repartir bien, SON MEJORAS INNECESARIAS
                                                                      //SIMPLEMENTE HAY QUE TENER CUIDADO CON LOS ITEMS, ASIGNANDOSELOS BIEN, MIRANDO LA INDICE DE ITEMS, ESPECIALMENTE CUANDO AÑADAS O QUITAS ITEMS, ASIGNARLES ARMAS PRINCIPALES Y SECUNDARIAS Y TAL
                            DivideitemsRegaladosaNPC(VariablesGlobales.NPCs[indexEscena].GetComponent<NPC>(), strRegalados);


                            // An NPC that is not known stops here, with its affinity, known flag
                            // and gifts already applied but no recipes unlocked. This break leaves
                            // the scene search after all four fields of the record have been read.
                            if (!VariablesGlobales.NPCs[indexEscena].GetComponent<NPC>().conocido)
                            {
                                break;
                            }

                            Debug.Log("NPC conocido: " + VariablesGlobales.NPCs[indexEscena].GetComponent<NPC>().nombre);

                            // The level is the affinity times 10, rounded down. For example,
                            // affinity 0.37 gives 3, so CompruebaDesbloqueodeRecetasNPC is called
                            // for levels 1, 2 and 3, while affinity 1 gives all 10 levels.
                            int nivelactual = (int)(Math.Floor(VariablesGlobales.NPCs[indexEscena].GetComponent<NPC>().afinidad * 10));
                            Debug.Log("nivel actual NPC" + nivelactual + " - Afinidad " + "(de 0 a 1): " + VariablesGlobales.NPCs[indexEscena].GetComponent<NPC>().afinidad);
                            for (int i2 = 0; i2 < nivelactual; i2++)
                            {
                                CompruebaDesbloqueodeRecetasNPC(VariablesGlobales.NPCs[indexEscena].GetComponent<NPC>().nombre, (i2 + 1));
                            }




                            break; //utilizo el break para que si ya encuentra entre los NPC escenas, el NPC detectado no siga buscando más NPC escenas
                        }
                    }

                }
                // These reads consume the four value fields without using them, so the next
                // record's name is read from the right offset.
                if (!NPCencontradoCargar)
                {
                    reader.ReadSingle();
                    reader.ReadString();
                    reader.ReadString();
                    reader.ReadString();
                }
                Debug.Log("NPC " + nombreNPC + " encontrado: " + NPCencontradoCargar);
            }
            else
            {
                // These are the same four reads as in the unmatched case; the values of an empty
                // slot are discarded.
                float afinidadNPCinservible = reader.ReadSingle();
                string conocidoNPCinservible = reader.ReadString();
                string regalosDatosinservible = reader.ReadString();

                string regalosinservible = reader.ReadString();
            }

        }

        // The reader is closed after the MAXIMONPCS records, and nothing past them is read from
        // the file.
        reader.Close();
        Debug.Log("sale de cargado NPC");
    }

    /// <summary>
    /// After its name, the stable record holds the data consumed by LoadNameandTransformBinary, an
    /// ignored string, feeder and water amounts, the number of inhabitants, and two horse strings.
    /// These are followed by the discarded trailing block.
    /// </summary>
    public static void LoadSTABLEReader(BinaryReader reader)
    {

        string _name = reader.ReadString();
        Debug.Log("Load STABLE: " + _name);

        // The as-cast yields null when the loaded asset is not a GameObject. In that case only an
        // error is logged and the rest of the record is left unread.
        GameObject MiSTABLE = Instantiate(Resources.Load("Stable")) as GameObject;

        if (MiSTABLE != null)
        {
            // The Gallinero is flagged as loaded right after instantiation, before any saved
            // values are applied to it.
            MiSTABLE.GetComponent<Gallinero>().CARGADO = true;
            MiSTABLE.name = _name;

            // The flags false, false, true are the same combination used by every loader in this
            // file that calls LoadNameandTransformBinary.
            LoadNameandTransformBinary(reader, MiSTABLE, false, false, true);

            // The stable reads and ignores this string, while barn and coop read their sign text
            // from the same position.
            reader.ReadString();
            MiSTABLE.GetComponent<Gallinero>().comederocontenido = reader.ReadSingle();
            MiSTABLE.GetComponent<Gallinero>().bebederocontenido = reader.ReadSingle();

            MiSTABLE.GetComponent<Gallinero>().HABITANTES = reader.ReadInt32();

            //estas líneas son del caballo
            MiSTABLE.GetComponent<Gallinero>().nombrecaballo = reader.ReadString();
            Debug.Log("tienes un caballo: " + MiSTABLE.GetComponent<Gallinero>().nombrecaballo);
            // PosicionaCaballoenEstablo runs after nombrecaballo is set and before MICABALLO is
            // read, so at that point only the horse name has been loaded.
            MiSTABLE.GetComponent<Gallinero>().PosicionaCaballoenEstablo();
            MiSTABLE.GetComponent<Gallinero>().MICABALLO = reader.ReadString();
            Debug.Log("tienes un caballo con nombre: " + MiSTABLE.GetComponent<Gallinero>().MICABALLO);
            // This relies on the prefab having a child named "cartelESTABLO"; its TextMeshPro text
            // is set to the MICABALLO value just read.
            MiSTABLE.transform.Find("cartelESTABLO").GetComponent<TMPro.TextMeshPro>().text = MiSTABLE.GetComponent<Gallinero>().MICABALLO;

            // Among the loaders here, RemovePreviewFromEBS is called only for the stable, the
            // beehive and the chest.
            RemovePreviewFromEBS(MiSTABLE);

            // This is the trailing block of four strings, four ints, four floats and four bools.
            // None of the values are used, but they must be consumed so the next record starts at
            // its name.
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

            Debug.Log("cargado STABLE " + MiSTABLE.name);
        }
        else
        {
            Debug.Log("ERROR CARGANDO STABLE: " + _name + " ------------------------------------");
        }

    }

    /// <summary>
    /// After the transform, barn records store a sign text, feeder and water amounts, an
    /// inhabitants count and two expansion flags, followed by the discarded trailing block.
    /// </summary>
    public static void LoadBARNReader(BinaryReader reader)
    {

        string _name = reader.ReadString();
        Debug.Log("Load BARN: " + _name);

        GameObject MiBARN = Instantiate(Resources.Load("Barn")) as GameObject;

        if (MiBARN != null)
        {
            MiBARN.GetComponent<Gallinero>().CARGADO = true;
            MiBARN.name = _name;

            LoadNameandTransformBinary(reader, MiBARN, false, false, true);

            // The same text goes to both sign labels, textocartel and textocartel2, of the first
            // Cartel found among the children.
            string nuevocartel = reader.ReadString();
            MiBARN.GetComponentInChildren<Cartel>().textocartel.text = nuevocartel;
            MiBARN.GetComponentInChildren<Cartel>().textocartel2.text = nuevocartel;

            MiBARN.GetComponent<Gallinero>().comederocontenido = reader.ReadSingle();
            MiBARN.GetComponent<Gallinero>().bebederocontenido = reader.ReadSingle();
            Debug.Log("Carga grano BARN: " + MiBARN.GetComponent<Gallinero>().comederocontenido);
            Debug.Log("Carga agua BARN: " + MiBARN.GetComponent<Gallinero>().bebederocontenido);

            MiBARN.GetComponent<Gallinero>().HABITANTES = reader.ReadInt32();

            // The feeder expansion flag is stored before the water one, and swapping these reads
            // would exchange the two values.
            MiBARN.GetComponent<Gallinero>().AMPLIACIONCOMEDERO = reader.ReadBoolean();
            Debug.Log(MiBARN.name + " ampliacion comedero: " + MiBARN.GetComponent<Gallinero>().AMPLIACIONCOMEDERO);
            MiBARN.GetComponent<Gallinero>().AMPLIACIONBEBEDERO = reader.ReadBoolean();
            Debug.Log(MiBARN.name + " ampliacion bebedero: " + MiBARN.GetComponent<Gallinero>().AMPLIACIONBEBEDERO);

            //actualiza los decimales del contenido
            THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(ActualizaContenidoGallinero(MiBARN, MiBARN.GetComponent<Gallinero>().comederocontenido, MiBARN.GetComponent<Gallinero>().bebederocontenido));

            // This trailing block has the same shape as the stable's and is discarded for the same
            // reason.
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

            Debug.Log("cargado BARN " + MiBARN.name);
        }
        else
        {
            Debug.Log("ERROR CARGANDO BARN: " + _name + " ------------------------------------");
        }

    }

    /// <summary>
    /// The coop layout matches the barn's field for field: sign text, feeder, water, inhabitants
    /// and two expansion flags, then the trailing block.
    /// </summary>
    public static void LoadCOOPReader(BinaryReader reader)
    {

        string _name = reader.ReadString();
        Debug.Log("Load COOP: " + _name);

        GameObject MiCOOP = Instantiate(Resources.Load("Coop")) as GameObject;

        if (MiCOOP != null)
        {
            MiCOOP.GetComponent<Gallinero>().CARGADO = true;
            MiCOOP.name = _name;

            LoadNameandTransformBinary(reader, MiCOOP, false, false, true);

            string nuevocartel = reader.ReadString();
            MiCOOP.GetComponentInChildren<Cartel>().textocartel.text = nuevocartel;
            MiCOOP.GetComponentInChildren<Cartel>().textocartel2.text = nuevocartel;

            MiCOOP.GetComponent<Gallinero>().comederocontenido = reader.ReadSingle();
            MiCOOP.GetComponent<Gallinero>().bebederocontenido = reader.ReadSingle();

            MiCOOP.GetComponent<Gallinero>().HABITANTES = reader.ReadInt32();

            MiCOOP.GetComponent<Gallinero>().AMPLIACIONCOMEDERO = reader.ReadBoolean();
            Debug.Log(MiCOOP.name + " ampliacion comedero: " + MiCOOP.GetComponent<Gallinero>().AMPLIACIONCOMEDERO);
            MiCOOP.GetComponent<Gallinero>().AMPLIACIONBEBEDERO = reader.ReadBoolean();
            Debug.Log(MiCOOP.name + " ampliacion bebedero: " + MiCOOP.GetComponent<Gallinero>().AMPLIACIONBEBEDERO);

            //actualiza los decimales del contenido
            THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(ActualizaContenidoGallinero(MiCOOP, MiCOOP.GetComponent<Gallinero>().comederocontenido, MiCOOP.GetComponent<Gallinero>().bebederocontenido));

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

            Debug.Log("cargado COOP " + MiCOOP.name);
        }
        else
        {
            Debug.Log("ERROR CARGANDO COOP: " + _name + " ------------------------------------");
        }
    }

    /// <summary>
    /// Hen house records lack the two expansion flags that barn and coop carry. After the transform
    /// come the sign text, feeder, water and inhabitants, then the trailing block.
    /// </summary>
    public static void LoadHENHOUSEReader(BinaryReader reader)
    {

        string _name = reader.ReadString();
        Debug.Log("Load HENHOUSE: " + _name);

        GameObject MiHENHOUSE = Instantiate(Resources.Load("Hen house")) as GameObject;

        if (MiHENHOUSE != null)
        {
            MiHENHOUSE.GetComponent<Gallinero>().CARGADO = true;
            MiHENHOUSE.name = _name;

            LoadNameandTransformBinary(reader, MiHENHOUSE, false, false, true);

            // Only textocartel is set here, whereas barn and coop fill textocartel2 as well.
            MiHENHOUSE.GetComponentInChildren<Cartel>().textocartel.text = reader.ReadString(); ;

            MiHENHOUSE.GetComponent<Gallinero>().comederocontenido = reader.ReadSingle();
            MiHENHOUSE.GetComponent<Gallinero>().bebederocontenido = reader.ReadSingle();
            Debug.Log("Carga grano HENHOUSE: " + MiHENHOUSE.GetComponent<Gallinero>().comederocontenido);
            Debug.Log("Carga agua HENHOUSE: " + MiHENHOUSE.GetComponent<Gallinero>().bebederocontenido);

            MiHENHOUSE.GetComponent<Gallinero>().HABITANTES = reader.ReadInt32();

            //actualiza los decimales del contenido
            THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(ActualizaContenidoGallinero(MiHENHOUSE, MiHENHOUSE.GetComponent<Gallinero>().comederocontenido, MiHENHOUSE.GetComponent<Gallinero>().bebederocontenido));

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

            Debug.Log("cargado HENHOUSE " + MiHENHOUSE.name);
        }
        else
        {
            Debug.Log("ERROR CARGANDO HENHOUSE: " + _name + " ------------------------------------");
        }

    }

    /// <summary>
    /// Cat house records do not go through LoadNameandTransformBinary. They store nine floats for
    /// position, rotation and scale directly, then the sign text, feeder and water amounts and a
    /// flag, then the trailing block. All fields are read before the flag is checked, so the stream
    /// ends at the next record whichever branch runs.
    /// </summary>
    public static void LoadCATHOUSEReader(BinaryReader reader)
    {

        string _name = reader.ReadString();
        Debug.Log("Load CATHOUSE: " + _name);

        GameObject MiCATHOUSE = null;


        //Gets
        float TUFARMposX = reader.ReadSingle();
        float TUFARMposY = reader.ReadSingle();
        float TUFARMposZ = reader.ReadSingle();
        float TUFARMrotX = reader.ReadSingle();
        float TUFARMrotY = reader.ReadSingle();
        float TUFARMrotZ = reader.ReadSingle();
        float TUFARMscaleX = reader.ReadSingle();
        float TUFARMscaleY = reader.ReadSingle();
        float TUFARMscaleZ = reader.ReadSingle();
        string TUFARMstrcartel = reader.ReadString();

        float TUFARMcomederocontenido = reader.ReadSingle();
        float TUFARMbebederocontenido = reader.ReadSingle();

        // When this flag is true, the data is applied to the house already in the scene under the
        // name "TUCat house". Its saved position, rotation and scale are then ignored, and only
        // the sign, feeder and water values are set.
        bool TUFARM = reader.ReadBoolean();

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

        if (TUFARM)
        {
            MiCATHOUSE = GameObject.Find("TUCat house");
        }
        else
        {
            // Otherwise the prefab is created and given the saved name, position, Euler rotation
            // and scale.
            MiCATHOUSE = Instantiate(Resources.Load("Cat house")) as GameObject;

            MiCATHOUSE.GetComponent<Gallinero>().CARGADO = true;
            MiCATHOUSE.name = _name;
            MiCATHOUSE.transform.position = new Vector3(TUFARMposX, TUFARMposY, TUFARMposZ);
            Debug.Log("Posiciona " + MiCATHOUSE.name + ": " + MiCATHOUSE.transform.position);
            MiCATHOUSE.transform.eulerAngles = new Vector3(TUFARMrotX, TUFARMrotY, TUFARMrotZ);
            MiCATHOUSE.transform.localScale = new Vector3(TUFARMscaleX, TUFARMscaleY, TUFARMscaleZ);
            // The first child is renamed to match its parent, as the beehive and chest loaders
            // also do.
            MiCATHOUSE.transform.GetChild(0).gameObject.name = MiCATHOUSE.name; // Hijo (para EBS)
        }

        // GameObject.Find returns null when no active object has that name, and that case goes to
        // the error log branch.
        if (MiCATHOUSE != null)
        {
            // Here the Cartel is taken from the root object, not from its children, and no
            // inhabitants count is stored for this structure.
            MiCATHOUSE.GetComponent<Cartel>().textocartel.text = TUFARMstrcartel;
            MiCATHOUSE.GetComponent<Gallinero>().comederocontenido = TUFARMcomederocontenido;
            MiCATHOUSE.GetComponent<Gallinero>().bebederocontenido = TUFARMbebederocontenido;
            Debug.Log("Carga grano CAT HOUSE: " + MiCATHOUSE.GetComponent<Gallinero>().comederocontenido);
            Debug.Log("Carga agua CAT HOUSE: " + MiCATHOUSE.GetComponent<Gallinero>().bebederocontenido);
            Debug.Log("cargado CATHOUSE " + MiCATHOUSE.name);
        }
        else
        {
            Debug.Log("ERROR CARGANDO CATHOUSE: " + _name + " ------------------------------------");
        }

    }

    /// <summary>
    /// The dog house follows the cat house layout and logic; when the flag is set, the scene object
    /// looked up is "TUDog house".
    /// </summary>
    public static void LoadDOGHOUSEReader(BinaryReader reader)
    {

        string _name = reader.ReadString();
        Debug.Log("Load DOGHOUSE: " + _name);

        GameObject MiDOGHOUSE = null;


        //Gets
        float TUFARMposX = reader.ReadSingle();
        float TUFARMposY = reader.ReadSingle();
        float TUFARMposZ = reader.ReadSingle();
        float TUFARMrotX = reader.ReadSingle();
        float TUFARMrotY = reader.ReadSingle();
        float TUFARMrotZ = reader.ReadSingle();
        float TUFARMscaleX = reader.ReadSingle();
        float TUFARMscaleY = reader.ReadSingle();
        float TUFARMscaleZ = reader.ReadSingle();
        string TUFARMstrcartel = reader.ReadString();

        float TUFARMcomederocontenido = reader.ReadSingle();
        float TUFARMbebederocontenido = reader.ReadSingle();

        // The flag is read before the trailing block, and that block is consumed before the
        // branch, so both outcomes leave the reader at the next record.
        bool TUFARM = reader.ReadBoolean();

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

        if (TUFARM)
        {
            MiDOGHOUSE = GameObject.Find("TUDog house");
        }
        else
        {
            MiDOGHOUSE = Instantiate(Resources.Load("Dog house")) as GameObject;

            MiDOGHOUSE.GetComponent<Gallinero>().CARGADO = true;
            MiDOGHOUSE.name = _name;
            MiDOGHOUSE.transform.position = new Vector3(TUFARMposX, TUFARMposY, TUFARMposZ);
            Debug.Log("Posiciona " + MiDOGHOUSE.name + ": " + MiDOGHOUSE.transform.position);
            MiDOGHOUSE.transform.eulerAngles = new Vector3(TUFARMrotX, TUFARMrotY, TUFARMrotZ);
            MiDOGHOUSE.transform.localScale = new Vector3(TUFARMscaleX, TUFARMscaleY, TUFARMscaleZ);
            MiDOGHOUSE.transform.GetChild(0).gameObject.name = MiDOGHOUSE.name; // Hijo (para EBS)
        }

        if (MiDOGHOUSE != null)
        {
            MiDOGHOUSE.GetComponent<Cartel>().textocartel.text = TUFARMstrcartel;
            MiDOGHOUSE.GetComponent<Gallinero>().comederocontenido = TUFARMcomederocontenido;
            MiDOGHOUSE.GetComponent<Gallinero>().bebederocontenido = TUFARMbebederocontenido;
            Debug.Log("Carga grano DOG HOUSE: " + MiDOGHOUSE.GetComponent<Gallinero>().comederocontenido);
            Debug.Log("Carga agua DOG HOUSE: " + MiDOGHOUSE.GetComponent<Gallinero>().bebederocontenido);
            Debug.Log("cargado DOGHOUSE " + MiDOGHOUSE.name);
        }
        else
        {
            Debug.Log("ERROR CARGANDO DOGHOUSE: " + _name + " ------------------------------------");
        }

    }

    /// <summary>
    /// After the transform, beehive records store the bee amount and the production percentage as
    /// two floats, then the trailing block.
    /// </summary>
    public static void LoadBEEHIVEReader(BinaryReader reader)
    {

        string _name = reader.ReadString();
        Debug.Log("Load BEEHIVE: " + _name);

        GameObject MiBEEHIVE = Instantiate(Resources.Load("Beehive")) as GameObject;

        if (MiBEEHIVE != null)
        {
            // Beehive state lives on a ColmenadeAbejasTrigger in a child, so CARGADO and the bee
            // values are set through GetComponentInChildren rather than on the root.
            MiBEEHIVE.GetComponentInChildren<ColmenadeAbejasTrigger>().CARGADO = true;
            MiBEEHIVE.name = _name;
            LoadNameandTransformBinary(reader, MiBEEHIVE, false, false, true);

            //estas líneas son de las abejas
            MiBEEHIVE.transform.GetChild(0).gameObject.name = MiBEEHIVE.name; // Hijo (para EBS)
            // abejas is read before porcentajeproduccion, and this order must match the stored
            // record.
            MiBEEHIVE.GetComponentInChildren<ColmenadeAbejasTrigger>().abejas = reader.ReadSingle();

            MiBEEHIVE.GetComponentInChildren<ColmenadeAbejasTrigger>().porcentajeproduccion = reader.ReadSingle();

            RemovePreviewFromEBS(MiBEEHIVE);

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

            Debug.Log("cargado BEEHIVE " + MiBEEHIVE.name);
        }
        else
        {
            Debug.Log("ERROR CARGANDO BEEHIVE: " + _name + " ------------------------------------");
        }

    }

    /// <summary>
    /// After the transform, chest records store a paint string and a sign text. The trailing block
    /// that follows has three strings instead of four, then four ints, four floats and four bools.
    /// </summary>
    public static void LoadCHESTReader(BinaryReader reader)
    {

        string _name = reader.ReadString();
        Debug.Log("Load CHEST: " + _name);

        GameObject MiCHEST = Instantiate(Resources.Load("Chest")) as GameObject;

        if (MiCHEST != null)
        {
            MiCHEST.GetComponentInChildren<Chest>().CARGADO = true;
            MiCHEST.name = _name;

            LoadNameandTransformBinary(reader, MiCHEST, false, false, true);

            // The name is reassigned after LoadNameandTransformBinary, so the child rename below
            // and the collection name are both built from _name.
            MiCHEST.name = _name;
            MiCHEST.transform.GetChild(0).gameObject.name = MiCHEST.name; // Hijo (para EBS)

            // The Inventory Pro collection is named after the chest with a trailing "t", so a
            // chest named "Chest3" gets the collection "Chest3t".
            // CopiaColeccionChestaColeccionChestTemporal is called with the plain chest name only
            // after that.
            MiCHEST.GetComponentInChildren<Devdog.InventoryPro.ItemCollectionBase>().collectionName = MiCHEST.name + "t";

            CopiaColeccionChestaColeccionChestTemporal(MiCHEST.name);

            Debug.Log(MiCHEST.name + " - " + MiCHEST.GetComponentInChildren<Devdog.InventoryPro.ItemCollectionBase>());

            RemovePreviewFromEBS(MiCHEST);

            string MiCHESTpintura = reader.ReadString();
            // Painting runs as a coroutine on THISMODULOSCOMUNES, so it can finish after this
            // method returns; the sign text below is read from the stream straight away
            // regardless.
            THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(PintaChest(MiCHEST, MiCHESTpintura));

            //este es el letrero del chest
            string MiCHEStTEXTO = reader.ReadString();
            // The sign string is read even when the chest has no Cartel, which keeps the stream
            // aligned.
            if (MiCHEST.GetComponentInChildren<Cartel>() != null)
            {
                MiCHEST.GetComponentInChildren<Cartel>().textocartel.text = MiCHEStTEXTO;
                Debug.Log("Chest con letrero: " + MiCHEStTEXTO);
            }
            else
            {
                Debug.Log("Chest sin letrero");
            }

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


            //hardcodeado el 12 perfectamente
            uint MiCHEStvacios = MiCHEST.GetComponentInChildren<Devdog.InventoryPro.ItemCollectionBase>().GetEmptySlotsCount();
            uint MiCHEStLength = 12;
            Debug.Log(MiCHEST.name + " CHEST tamany: " + MiCHEStLength + " - vaciosS: " + MiCHEStvacios);


            Debug.Log("cargada coleccion " + MiCHEST.name);
        }
        else
        {
            Debug.Log("ERROR CARGANDO Chest: " + _name + " ------------------------------------");
        }

    }

    /// <summary>
    /// The vehicle prefab is chosen by substrings of the saved name. The checks are not exclusive,
    /// so when a name contains several keys the last matching check decides; "AradorHarvester"
    /// would load "Harvester". A name that matches none leaves MiVEHICLE null, in which case only
    /// an error is logged and the rest of the record stays unread.
    /// </summary>
    public static void LoadVehicleReader(BinaryReader reader)
    {

        string _name = reader.ReadString();
        Debug.Log("Load VEHICLE: " + _name);

        GameObject MiVEHICLE = null;

        // Both spellings of the key are accepted, but Contains is case-sensitive, so other casings
        // do not match.
        if (_name.Contains("Pickup") || _name.Contains("PickUp"))
        {
            MiVEHICLE = Instantiate(Resources.Load("Pickup")) as GameObject;
        }

        if (_name.Contains("Arador"))
        {
            MiVEHICLE = Instantiate(Resources.Load("TractorArador")) as GameObject;
        }

        if (_name.Contains("Harvester"))
        {
            MiVEHICLE = Instantiate(Resources.Load("Harvester")) as GameObject;
        }

        if (_name.Contains("Sembrador"))
        {
            MiVEHICLE = Instantiate(Resources.Load("TractorSembrador")) as GameObject;
        }


        if (_name.Contains("Regador"))
        {
            MiVEHICLE = Instantiate(Resources.Load("TractorRegador")) as GameObject;
        }

        if (_name.Contains("Four-wheel"))
        {
            MiVEHICLE = Instantiate(Resources.Load("Four-wheel drive")) as GameObject;
        }

        if (_name.Contains("Fertilizador"))
        {
            MiVEHICLE = Instantiate(Resources.Load("TractorFertilizador")) as GameObject;
        }

        // Either the prefab name or the short key "QuadG" or "QuadP" selects the matching ATV
        // prefab.
        if (_name.Contains("ATV_02Green") || _name.Contains("QuadG"))
        {
            MiVEHICLE = Instantiate(Resources.Load("ATV_02Green")) as GameObject;
        }

        if (_name.Contains("ATV_02Rosa") || _name.Contains("QuadP"))
        {
            MiVEHICLE = Instantiate(Resources.Load("ATV_02Rosa")) as GameObject;
        }

        if (_name.Contains("CyberCar"))
        {
            MiVEHICLE = Instantiate(Resources.Load("CyberCar")) as GameObject;
        }


        if (MiVEHICLE != null)
        {
            MiVEHICLE.name = _name;

            LoadNameandTransformBinary(reader, MiVEHICLE, false, false, true);

            //este es el cartel, que veces tiene y a veces no
            string MiCHEStTEXTO = reader.ReadString();
            if (MiVEHICLE.GetComponentInChildren<Cartel>() != null)
            {
                MiVEHICLE.GetComponentInChildren<Cartel>().textocartel.text = MiCHEStTEXTO;

                if (MiVEHICLE.GetComponentInChildren<Cartel>().textocartel2 != null)
                {
                    MiVEHICLE.GetComponentInChildren<Cartel>().textocartel2.text = MiCHEStTEXTO;
                }

                Debug.Log("vehiculo con matrícula: " + MiCHEStTEXTO);
            }
            else
            {
                Debug.Log("vehiculo no tiene matrícula");
            }

            //SEMILLAS BINARY
            reader.ReadString();
            // A discarded string comes before the seed id and count. Both ints are read for every
            // vehicle but stored only on vehicles that have a CarTrigger on the root.
            int MiVEHICLEidSemilla = reader.ReadInt32();
            int MiVEHICLEcantidadSemillas = reader.ReadInt32();

            if (MiVEHICLE.GetComponent<CarTrigger>() != null)
            {
                MiVEHICLE.GetComponent<CarTrigger>().idSEMILLA = MiVEHICLEidSemilla;
                MiVEHICLE.GetComponent<CarTrigger>().cantidadSEMILLAS = MiVEHICLEcantidadSemillas;
            }

            // This trailing block is consumed unused, so the next record begins at its name
            // string.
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


            Debug.Log("cargado VEHICLE " + MiVEHICLE.name);
        }
        else
        {
            Debug.Log("ERROR CARGANDO VEHICLE: " + _name + " ------------------------------------");
        }

    }






}
