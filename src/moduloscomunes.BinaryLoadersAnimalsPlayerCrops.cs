/*
 * Restores saved game state from binary save files: animals, global progress counters, the
 * player's appearance and farm plots. Each loader reads fields from a BinaryReader in one fixed
 * sequence, so the read order and types must match the order the data was written. Several loaders
 * end by consuming a trailing block of four strings, four ints, four floats and four booleans.
 * Animals and plots share LoadNameandTransformBinary for position, rotation and scale, including a
 * ground-height clamp. Work that must wait is handed to coroutines started on the shared
 * THISMODULOSCOMUNES component, so plot loading, player appearance and structure assignment finish
 * after the calling method has returned.
 */
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering.PostProcessing;
using Steamworks;
using System.IO;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.AI;
using System.Linq;
using UnityEngine.Rendering;
using TMPro;
using MalbersAnimations.HAP;

public partial class moduloscomunes : MonoBehaviour
{

    /// <summary>
    /// Reads the animal type string first and uses substring matches on it to pick which Resources
    /// prefab to instantiate. It then reads either the horse layout or the pet layout, depending on
    /// whether the type contains "CABALLO". filefullname is used only when a pet has no saved
    /// structure name, to delete that save file.
    /// </summary>
    public static void LoadAnimalReader(BinaryReader reader, string filefullname)
    {
        string tipoanimal = reader.ReadString();
        Debug.Log("tipoanimal cargado: " + tipoanimal);
        // Stays null if no block below matches, which sends control to the error log at the end
        // and reads nothing more from the stream.
        GameObject Objanimal = null;
        //--------------------TIPO ANIMAL: GALLINA-------------------
        if (tipoanimal.Contains("GALLINA"))
        {
            Objanimal = Instantiate(Resources.Load("Toon Chickenita")) as GameObject;

        }
        //-------------------TIPO ANIMAL: PERRO------------------------
        if (tipoanimal.Contains("GoldenRetrieverMascota"))
        {
            // Colour variants are tested before the plain breed prefab because the plain key is a
            // substring of each variant key. For example, "DOGGoldenRetrieverMascotaNEGRO" passes
            // the outer test and picks the NEGRO prefab, while "DOGGoldenRetrieverMascota" falls
            // to the else.
            if (tipoanimal.Contains("DOGGoldenRetrieverMascotaNEGRO"))
            {
                Objanimal = Instantiate(Resources.Load("Dog-GoldenRetrieverMascotaNEGRO")) as GameObject;
            }
            else if (tipoanimal.Contains("DOGGoldenRetrieverMascotaMARRON"))
            {
                Objanimal = Instantiate(Resources.Load("Dog-GoldenRetrieverMascotaMARRON")) as GameObject;
            }
            else
            {
                Objanimal = Instantiate(Resources.Load("Dog-GoldenRetrieverMascota")) as GameObject;
            }

        }
        // These checks are separate ifs rather than an else-if chain, so when a type string
        // contains more than one key, Objanimal ends up holding the instance from the last
        // matching block.
        if (tipoanimal.Contains("DOGJackRusellMascota"))
        {
            if (tipoanimal.Contains("DOGJackRusellMascotaNEGRO"))
            {
                Objanimal = Instantiate(Resources.Load("Dog_Jack_RusellMascotaNEGRO")) as GameObject;
            }
            else
            {
                Objanimal = Instantiate(Resources.Load("Dog_Jack_RusellMascota")) as GameObject;
            }

        }
        if (tipoanimal.Contains("DOGGermanShepherdMascota"))
        {
            Objanimal = Instantiate(Resources.Load("Dogs_German_Shepherd")) as GameObject;
        }
        if (tipoanimal.Contains("DOGHuskyMascota"))
        {
            if (tipoanimal.Contains("DOGHuskyMascotaMARRON"))
            {
                Objanimal = Instantiate(Resources.Load("Dogs_HuskyMARRON")) as GameObject;
            }
            else if (tipoanimal.Contains("DOGHuskyMascotaGRIS"))
            {
                Objanimal = Instantiate(Resources.Load("Dogs_HuskyGRIS")) as GameObject;
            }
            else
            {
                Objanimal = Instantiate(Resources.Load("Dogs_Husky")) as GameObject;
            }
        }
        if (tipoanimal.Contains("DOGDobermanMascota"))
        {
            if (tipoanimal.Contains("DOGDobermanMascotaMARRON"))
            {
                Objanimal = Instantiate(Resources.Load("Dogs_DobermanMARRON")) as GameObject;
            }
            else
            {
                Objanimal = Instantiate(Resources.Load("Dogs_Doberman")) as GameObject;
            }
        }
        if (tipoanimal.Contains("DOGAkitaInuMascota"))
        {
            Objanimal = Instantiate(Resources.Load("Dogs_Akita_Inu")) as GameObject;
        }
        if (tipoanimal.Contains("DOGCorgiMascota"))
        {
            if (tipoanimal.Contains("DOGCorgiMascotaMARRON"))
            {
                Objanimal = Instantiate(Resources.Load("Dogs_CorgiMARRON")) as GameObject;
            }
            else if (tipoanimal.Contains("DOGCorgiMascotaNEGRO"))
            {
                Objanimal = Instantiate(Resources.Load("Dogs_CorgiNEGRO")) as GameObject;
            }
            else
            {
                Objanimal = Instantiate(Resources.Load("Dogs_Corgi")) as GameObject;
            }
        }
        //-------------------TIPO ANIMAL: GATO------------------------
        if (tipoanimal.Contains("CatBlackMascota"))
        {
            Objanimal = Instantiate(Resources.Load("CatBlackMascota")) as GameObject;
        }
        if (tipoanimal.Contains("CatSphynx"))
        {
            Objanimal = Instantiate(Resources.Load("CatSphynx")) as GameObject;
        }
        if (tipoanimal.Contains("CatSiamese"))
        {
            Objanimal = Instantiate(Resources.Load("CatSiamese")) as GameObject;
        }
        if (tipoanimal.Contains("CatPersianCat"))
        {
            if (tipoanimal.Contains("CatPersianCatGRIS"))
            {
                Objanimal = Instantiate(Resources.Load("CatPersianCatGRIS")) as GameObject;
            }
            else if (tipoanimal.Contains("CatPersianCatBLANCO"))
            {
                Objanimal = Instantiate(Resources.Load("CatPersianCatBLANCO")) as GameObject;
            }
            else
            {
                Objanimal = Instantiate(Resources.Load("CatPersianCat")) as GameObject;
            }
        }
        if (tipoanimal.Contains("CatMaineCoon"))
        {
            if (tipoanimal.Contains("CatMaineCoonNEGRO"))
            {
                Objanimal = Instantiate(Resources.Load("CatMaineCoonNEGRO")) as GameObject;
            }
            else
            {
                Objanimal = Instantiate(Resources.Load("CatMaineCoon")) as GameObject;
            }
        }
        if (tipoanimal.Contains("CatBritishShorthair"))
        {
            if (tipoanimal.Contains("CatBritishShorthairBEIGE"))
            {
                Objanimal = Instantiate(Resources.Load("CatBritishShorthairBEIGE")) as GameObject;
            }
            else
            {
                Objanimal = Instantiate(Resources.Load("CatBritishShorthair")) as GameObject;
            }
        }
        if (tipoanimal.Contains("CatAmericanWirehairMascota"))
        {
            if (tipoanimal.Contains("CatAmericanWirehairMascotaGRIS"))
            {
                Objanimal = Instantiate(Resources.Load("CatAmericanWirehairMascotaGRIS")) as GameObject;
            }
            else
            {
                Objanimal = Instantiate(Resources.Load("CatAmericanWirehairMascota")) as GameObject;
            }
        }
        //---------------------ANIMAL TIPO CERDO------------------------
        if (tipoanimal.Contains("CERDOMACHO"))
        {
            Objanimal = Instantiate(Resources.Load("CerdoMacho")) as GameObject;
        }
        else if (tipoanimal.Contains("CERDO"))
        {
            // Reached only when the type holds "CERDO" but not "CERDOMACHO", so a male key never
            // also loads the female prefab. The CONEJO and CIERVO pairs below follow the same
            // pattern.
            Objanimal = Instantiate(Resources.Load("Cerdo")) as GameObject;
        }
        //---------------------ANIMAL TIPO CONEJO------------------------
        if (tipoanimal.Contains("CONEJOMACHO"))
        {
            Objanimal = Instantiate(Resources.Load("ConejoMacho")) as GameObject;
        }
        else if (tipoanimal.Contains("CONEJO"))
        {
            Objanimal = Instantiate(Resources.Load("Conejo")) as GameObject;
        }
        //---------------------ANIMAL TIPO VACA------------------------
        if (tipoanimal.Contains("VACA"))
        {
            Objanimal = Instantiate(Resources.Load("Vaca")) as GameObject;
        }
        //---------------------ANIMAL TIPO CIERVO------------------------
        if (tipoanimal.Contains("CIERVOMACHO"))
        {
            Objanimal = Instantiate(Resources.Load("CiervoMacho")) as GameObject;
        }
        else if (tipoanimal.Contains("CIERVO"))
        {
            Objanimal = Instantiate(Resources.Load("Ciervo")) as GameObject;
        }
        //---------------------ANIMAL TIPO OVEJA------------------------
        if (tipoanimal.Contains("OVEJA"))
        {
            Objanimal = Instantiate(Resources.Load("Oveja")) as GameObject;
        }
        //---------------------ANIMAL TIPO CABRA------------------------
        if (tipoanimal.Contains("CABRA"))
        {
            Objanimal = Instantiate(Resources.Load("Cabra")) as GameObject;
        }
        //---------------------ANIMAL TIPO CABALLO------------------------
        if (tipoanimal.Contains("CABALLO"))
        {
            // Any type containing "CABALLO" loads this one prefab, and the same test below routes
            // it to the horse layout.
            Objanimal = Instantiate(Resources.Load("CABALLOABUELO")) as GameObject;
        }
        //---------------------ANIMAL TIPO GALLO------------------------
        if (tipoanimal.Contains("GALLO"))
        {
            Objanimal = Instantiate(Resources.Load("Gallo")) as GameObject;
        }
        //---------------------ANIMAL TIPO TORO------------------------
        if (tipoanimal.Contains("TORO"))
        {
            Objanimal = Instantiate(Resources.Load("Toro")) as GameObject;
        }
        //---------------------ANIMAL TIPO CARNERO------------------------
        if (tipoanimal.Contains("CARNERO"))
        {
            Objanimal = Instantiate(Resources.Load("Carnero")) as GameObject;
        }
        //---------------------ANIMAL TIPO CABRON------------------------
        if (tipoanimal.Contains("CABRON"))
        {
            Objanimal = Instantiate(Resources.Load("Cabron")) as GameObject;
        }

        if (Objanimal != null)
        {

            // Horse layout after the transform: species string, age in days as Int32, then stable
            // object name. The transform is read with esanimal false, so the oversized-scale
            // correction does not apply to horses. This branch returns without reading any
            // trailing block.
            if (tipoanimal.Contains("CABALLO"))
            {
                LoadNameandTransformBinary(reader, Objanimal, false, false, true);
                Debug.Log("cargado caballo para montar");

                // Input on the Mount component is switched off right after load, and only when the
                // prefab has one.
                if (Objanimal.GetComponent<Mount>()!=null)
                {
                    Objanimal.GetComponent<Mount>().EnableInput(false);
                }

                string especie = reader.ReadString();
                Debug.Log("especie " + especie);
                int edad = reader.ReadInt32();
                string nombremiestablo = reader.ReadString();
                //tambien incorpora la edad, en dias
                if (Objanimal.GetComponent<CABALLOscript>() != null)
                {
                    // Age trace: 0 and 1 both become 1, and anything above 1 loses one day, so a
                    // saved 5 becomes 4.
                    if (edad != 0)//si es menor sera 1
                    {
                        if (edad > 1)
                        {
                            edad--;
                        }
                        Objanimal.GetComponent<CABALLOscript>().edad = edad;
                    }
                    else
                    {
                        Objanimal.GetComponent<CABALLOscript>().edad = 1;
                    }

                    Debug.Log("edad caballo cargado: " + Objanimal.GetComponent<CABALLOscript>().edad + " días");
                    // minombre copies the type string, since the GameObject name was just set to
                    // it.
                    Objanimal.name = tipoanimal;
                    Objanimal.GetComponent<CABALLOscript>().minombre = Objanimal.name;
                    // An empty stable name leaves migallinero unassigned. GameObject.Find only
                    // returns active objects, so a stable that is inactive or not present yet also
                    // leaves the horse without one.
                    if (nombremiestablo != null && nombremiestablo != "")
                    {
                        GameObject miestablo = GameObject.Find(nombremiestablo);
                        if (miestablo != null)
                        {
                            //ASIGNO EL CABALLO A SU STABLINGCONTROLLER.GALLINERO
                            Objanimal.GetComponent<CABALLOscript>().migallinero = miestablo;
                            Debug.Log("encontrado establo del caballo " + Objanimal.GetComponent<CABALLOscript>().minombre + ": " + miestablo.name);                           
                            Debug.Log("asigna " + Objanimal.name + " a estructura " + miestablo);
                            // DimensionaMatrizMisHabitantes runs before the write to
                            // mishabitantes[0]. After it, slot 0 holds this horse and HABITANTES
                            // is set to 1, whatever the earlier count was.
                            Objanimal.GetComponent<CABALLOscript>().migallinero.GetComponent<Gallinero>().DimensionaMatrizMisHabitantes();
                            Objanimal.GetComponent<CABALLOscript>().migallinero.GetComponent<Gallinero>().mishabitantes[0] = Objanimal;
                            Objanimal.GetComponent<CABALLOscript>().migallinero.GetComponent<Gallinero>().HABITANTES = 1;
                            Debug.Log("asignacion correcta");
                            
                        }
                    }
                }
                return;
            }


            //--------------------------------------------------------------------
            Objanimal.GetComponent<Mascota>().CARGADO = true;
            // The GameObject name comes from the type string, and CARGADO was raised just before.
            // The transform read below passes leenombre false, so no name is consumed from the
            // stream, and esanimal true, so a scale Y above 2 is corrected.
            Objanimal.name = tipoanimal;
            //--------------------------------------------------------------------

            LoadNameandTransformBinary(reader, Objanimal, true, false, true);
            // Activated only after position, rotation and scale are applied, so posicioninicial
            // below stores the position after any ground clamp.
            Objanimal.SetActive(true);
            //------------------------------------------------------
            Objanimal.GetComponent<Mascota>().posicioninicial = Objanimal.transform.position;
            // Pet layout order: species, mother name, structure name, adult flag, two Int32 day
            // counters, food, hydration, incubating flag, incubation percent, pet name, affinity,
            // then the trailing block.
            Objanimal.GetComponent<Mascota>().especie = reader.ReadString();
            string nombremadre = reader.ReadString();
            string nombremigallinero2 = null;

            // An empty mother name clears madre. A non-empty one starts a lookup by name on the
            // Mascota component.
            if (nombremadre != "")
            {
                //esto es en caso de bebes creados por huevo de gallina que aun permanece DENTRO de la gallina, cuando cargas el save
                Objanimal.GetComponent<Mascota>().BuscaMadrePorNombreCoroutine(nombremadre);
            }
            else
            {
                //esto es en el caso de que coloquemos mascotas a mano, o cuando nacen por huevo gallina. Los que estan dentro de la gallina no han entrado aqui
                //ESTE IF ES PARA BEBES COLOCADOS A MANO
                Objanimal.GetComponent<Mascota>().madre = null;
            }
            nombremigallinero2 = reader.ReadString();

            // A structure name is required. With one, the Mascota looks the structure up by name,
            // and a coroutine on the shared component assigns the animal to it. Without one, the
            // animal is destroyed and its save file is deleted.
            if (nombremigallinero2 != "")
            {
                Objanimal.GetComponent<Mascota>().migallineroname = nombremigallinero2;

                Objanimal.GetComponent<Mascota>().BuscaGallineroPorNombreCoroutine(nombremigallinero2);

                THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(AsignaAnimalAsuEstructura(Objanimal));
            }
            else
            {
                //COMO ESTÁN BORRANDOSE CAE EN ESTE ELSE, PORQUE NO TIENEN GALLINERO. LUEGO NECESITARIA TAMBIEN EL GALLINERO
                //EL CASO ES QUE, AL ESTAR BORRANDOSE ES POSIBLE QUE no puedan llegar al return en el método y se guarden otra vez. Asi es que añado una llamada a borrar cadena total
                Objanimal.GetComponent<Mascota>().migallinero = null;
                Debug.Log("mascota sin gallinero asignado. Lo elimina");
                Debug.Log("fullname " + filefullname);
                Destroy(Objanimal);
                //decidiremos si es un objeto o mascota por el name del fichero
                THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(BorraFicheroFullName(filefullname));
                // Returns before reading the remaining pet fields, so the stream is left partway
                // through this record.
                return;
            }

            bool EDADADULTA = reader.ReadBoolean();

            if (EDADADULTA)
            {
                Objanimal.GetComponent<Mascota>().EdadAdulta = true;
                Debug.Log("CREA Animal CARGADO " + Objanimal.name + " Adulto");
            }
            else
            {
                Objanimal.GetComponent<Mascota>().EdadAdulta = false;
                Debug.Log("CREA Animal CARGADO " + Objanimal.name + " Cría");
            }

            //ACTUALIZO PARA QUE SIGA CRECIENDO
            Objanimal.GetComponent<Mascota>().DIASNECESARIOSPARALLEGARAEDADADULTA = reader.ReadInt32();
            // DIASDECRECIMIENTO is read and then lowered by one, so a saved 3 becomes 2.
            // DIASNECESARIOSPARALLEGARAEDADADULTA is kept as saved.
            Objanimal.GetComponent<Mascota>().DIASDECRECIMIENTO = reader.ReadInt32();
            Objanimal.GetComponent<Mascota>().DIASDECRECIMIENTO--;
            Objanimal.GetComponent<Mascota>().Alimentacion = reader.ReadSingle();
            Objanimal.GetComponent<Mascota>().hidratacion = reader.ReadSingle();
            Objanimal.GetComponent<Mascota>().GALLINAINCUBANDO = reader.ReadBoolean();
            Objanimal.GetComponent<Mascota>().porcentajeincubacionhuevo = reader.ReadSingle();
            Objanimal.GetComponent<Mascota>().NOMBREMASCOTA = reader.ReadString();
            Objanimal.GetComponent<Mascota>().afinidad = reader.ReadSingle();


            // Four strings, four Int32s, four singles and four booleans are read and discarded so
            // the reader ends past the whole record. The same block closes the global, player and
            // plot records.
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
            return;

        }

        else
        {
            // Unknown type: nothing is instantiated and the rest of the record is left unread.
            Debug.Log("ERROR CARGANDO Animal: " + tipoanimal + " ------------------------------------");
        }
    }

    /// <summary>
    /// Reads the global save record into static VariablesGlobales fields in one fixed order. Each
    /// read's type must match what was written; for example, HORAGAME and MINUTOSGAME are Int32
    /// while DINEROACUMULADO is a single.
    /// </summary>
    public static void LoadVariablesGlobalesReader(BinaryReader reader)
    {
        VariablesGlobales.DIA = reader.ReadString();
        Debug.Log("VariablesGlobales.DIA " + VariablesGlobales.DIA);
        VariablesGlobales.MES = reader.ReadString();
        Debug.Log("VariablesGlobales.MES " + VariablesGlobales.MES);
        VariablesGlobales.ANY = reader.ReadString();
        Debug.Log("VariablesGlobales.ANY " + VariablesGlobales.ANY);
        // The hour string is read to keep the stream in step and is only logged; no field receives
        // it.
        string listahijosHORASGame = reader.ReadString();
        Debug.Log("hora " + listahijosHORASGame);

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
        VariablesGlobales.DINEROACUMULADO = reader.ReadSingle();
        VariablesGlobales.FARMNAME = reader.ReadString();
        VariablesGlobales.PLAYERNAME = reader.ReadString();
        // The farm name label is refreshed only outside the main menu, after FARMNAME and
        // PLAYERNAME have been read. It looks up the LevelControl object by name, so that object
        // must exist at this point.
        if (!VariablesGlobales.MENUPRINCIPALACTIVADO)
        {
            GameObject.Find("LevelControl").GetComponent<moduloscomunes>().ActualizaTextoFarmName(false);
        }
        VariablesGlobales.MOSTRADAINFO9 = reader.ReadBoolean();
        VariablesGlobales.RECIBIRCARTADEMARCUS = reader.ReadInt32();
        VariablesGlobales.ZONASDESCUBIERTAS = reader.ReadString();
        VariablesGlobales.OBJETOSCONSTRUIDOS = reader.ReadString();
        VariablesGlobales.RECIBIRCARTADEMICHAEL = reader.ReadInt32();

        Debug.Log("carga GeneracartadeMichael con valor " + VariablesGlobales.RECIBIRCARTADEMICHAEL);

        VariablesGlobales.RECOMPENSAOBJETOSPERDIDOS = reader.ReadInt32();
        VariablesGlobales.OBJETOPERDIDO = reader.ReadString();
        VariablesGlobales.OBJETOSPERDIDOSDESCUBIERTOS = reader.ReadString();
        VariablesGlobales.MOSTRADAINFO3 = reader.ReadBoolean();
        VariablesGlobales.EJEYINVERTIDO = reader.ReadBoolean();
        VariablesGlobales.EJEXINVERTIDO = reader.ReadBoolean();
        VariablesGlobales.GENERACARTAPORSCOOTER = reader.ReadBoolean();
        VariablesGlobales.GENERACARTAPORDESMAYO = reader.ReadInt32();

        Debug.Log("carga Generacartapordesmayo con valor " + VariablesGlobales.GENERACARTAPORDESMAYO);

        VariablesGlobales.OBJETOSDESTRUIBLESDETUGRANJA = reader.ReadString();
        VariablesGlobales.AMPLI = reader.ReadString();
        VariablesGlobales.MASCOTASADOPTADAS = reader.ReadString();

        // After all day fields are read, DIAGAME, DIASEMANAGAME and DIAMESGAME each drop by one,
        // so a saved DIAGAME of 12 becomes 11. YEARGAME and ESTACIONGAME are kept as read.
        VariablesGlobales.DIAGAME--;
        Debug.Log("resta 1 dia " + VariablesGlobales.DIAGAME);
        VariablesGlobales.DIASEMANAGAME--;
        VariablesGlobales.DIAMESGAME--;

        // Fourteen single-precision stats (STAT01 to STAT14) come first, then ten Int32 stats
        // (STAT15 to STAT24).
        VariablesGlobales.STAT01 = reader.ReadSingle();
        VariablesGlobales.STAT02 = reader.ReadSingle();
        VariablesGlobales.STAT03 = reader.ReadSingle();
        VariablesGlobales.STAT04 = reader.ReadSingle();
        VariablesGlobales.STAT05 = reader.ReadSingle();
        VariablesGlobales.STAT06 = reader.ReadSingle();
        VariablesGlobales.STAT07 = reader.ReadSingle();
        VariablesGlobales.STAT08 = reader.ReadSingle();
        VariablesGlobales.STAT09 = reader.ReadSingle();
        VariablesGlobales.STAT10 = reader.ReadSingle();
        VariablesGlobales.STAT11 = reader.ReadSingle();
        VariablesGlobales.STAT12 = reader.ReadSingle();
        VariablesGlobales.STAT13 = reader.ReadSingle();
        VariablesGlobales.STAT14 = reader.ReadSingle();
        VariablesGlobales.STAT15 = reader.ReadInt32();
        VariablesGlobales.STAT16 = reader.ReadInt32();
        VariablesGlobales.STAT17 = reader.ReadInt32();
        VariablesGlobales.STAT18 = reader.ReadInt32();
        VariablesGlobales.STAT19 = reader.ReadInt32();
        VariablesGlobales.STAT20 = reader.ReadInt32();
        VariablesGlobales.STAT21 = reader.ReadInt32();
        VariablesGlobales.STAT22 = reader.ReadInt32();
        VariablesGlobales.STAT23 = reader.ReadInt32();
        VariablesGlobales.STAT24 = reader.ReadInt32();
        // Trailing block of four strings, four Int32s, four singles and four booleans, read and
        // discarded.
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
    }

    /// <summary>
    /// Consumes a leading string and nine singles without using them, the same shape as the
    /// name-and-transform record that LoadNameandTransformBinary reads. It then takes the gender
    /// flag and appearance string and hands both to a coroutine.
    /// </summary>
    public static void LoadPlayerReader(BinaryReader reader)
    {
        reader.ReadString();
        reader.ReadSingle();
        reader.ReadSingle();
        reader.ReadSingle();
        reader.ReadSingle();
        reader.ReadSingle();
        reader.ReadSingle();
        reader.ReadSingle();
        reader.ReadSingle();
        reader.ReadSingle();
        VariablesGlobales.ERESHOMBRE = reader.ReadBoolean();
        VariablesGlobales.PERSONALIZACIONJUGADOR = reader.ReadString();

        // A null or empty appearance string is replaced with a fixed default chosen by ERESHOMBRE,
        // so the coroutine always receives a non-empty value.
        if ((VariablesGlobales.PERSONALIZACIONJUGADOR != null)&&(VariablesGlobales.PERSONALIZACIONJUGADOR!=""))
        {
            Debug.Log("detecta personalizacion guardada: " + VariablesGlobales.PERSONALIZACIONJUGADOR);
        }
        else
        {
            // si reciclamos el save game y venia directamente de un save de antes de esta version
            // y no habiamos quitado lo que quedaba de personalizacion del empaquetado
            if (VariablesGlobales.ERESHOMBRE)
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
        // AsignaPersonalizacionLoadPlayer runs as a coroutine on the shared component, so it may
        // apply after this method returns. The trailing block below is read now regardless.
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(AsignaPersonalizacionLoadPlayer(VariablesGlobales.PERSONALIZACIONJUGADOR, VariablesGlobales.ERESHOMBRE));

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
    }

    /// <summary>
    /// Starts the plot loader as a coroutine on the shared component and returns at once; the file
    /// is opened later, inside the coroutine.
    /// </summary>
    public static void LoadHuertoReader(string filepath)
    {
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(LoadHuertoenumeratorReader(filepath));
    }
    /// <summary>
    /// Waits half a second, opens the plot file, finds the existing plot object by its saved name
    /// and overwrites its CuadradoTerreno state; plots are not instantiated here. The reader is
    /// closed whether or not the object was found, and then a repositioning coroutine is started.
    /// </summary>
    public static IEnumerator LoadHuertoenumeratorReader(string filepath)
    {
        GameObject objetoterreno = null;
        //OJO, SIEMPRE SE CARGARAN OBLIGATORIAMENTE EN SILENTSAVE
        //-------------------------------------------------------
        // Open binary file
        yield return new WaitForSeconds(0.5f);
        // File.Open with FileMode.Open throws if the path does not exist.
        BinaryReader reader = new BinaryReader(File.Open(filepath, FileMode.Open));
        // The first string is the record's object type, which is logged and otherwise unused. The
        // second is the name passed to GameObject.Find.
        Debug.Log("tipoobjeto " + reader.ReadString());
        string nombreterreno = reader.ReadString();
        Debug.Log("BUSCA terreno " + nombreterreno);
        //busca a su terreno-------------------------
        objetoterreno = GameObject.Find(nombreterreno);
        //-------------------------------------------
        if (objetoterreno != null)
        {
            // No name is read here (leenombre false), and the string that follows the transform is
            // discarded.
            LoadNameandTransformBinary(reader, objetoterreno, false, false, true);
            reader.ReadString();
            objetoterreno.GetComponent<CuadradoTerreno>().ESUNARBOLFRUTAL = reader.ReadBoolean();
            objetoterreno.GetComponent<CuadradoTerreno>().DIASDECRECIMIENTO = reader.ReadInt32();
            objetoterreno.GetComponent<CuadradoTerreno>().madurezPlanta = reader.ReadSingle();
            objetoterreno.GetComponent<CuadradoTerreno>().estadoTerreno = reader.ReadInt32();
            objetoterreno.GetComponent<CuadradoTerreno>().aguaTerreno = reader.ReadSingle();
            objetoterreno.GetComponent<CuadradoTerreno>().listoSegar = reader.ReadBoolean();
            // These two fields and tipoSemillaPlantada are read as UInt32, so their width and
            // position must match the file.
            objetoterreno.GetComponent<CuadradoTerreno>().DIASNECESARIOSPARASEGAR = reader.ReadUInt32();
            objetoterreno.GetComponent<CuadradoTerreno>().DIASNECESARIOSPARAMADURARFRUTO = reader.ReadUInt32();
            objetoterreno.GetComponent<CuadradoTerreno>().DIADEPLANTACION = reader.ReadInt32();
            objetoterreno.GetComponent<CuadradoTerreno>().DIAULTIMODECRECIMIENTO = reader.ReadInt32();
            objetoterreno.GetComponent<CuadradoTerreno>().tipoSemillaPlantada = reader.ReadUInt32();
            objetoterreno.GetComponent<CuadradoTerreno>().fertilizanteTerreno = reader.ReadSingle();
            //feb2021: corregimos tabulacion de este registro en grabacion
            objetoterreno.GetComponent<CuadradoTerreno>().fertilizanteIncrementoFruto = reader.ReadInt32();
            objetoterreno.GetComponent<CuadradoTerreno>().fertilizanteIncrementoRetencionHumedad = reader.ReadInt32();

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

            //POR COMPATIBILIDAD CON VERSION 0.3
            if (objetoterreno.GetComponent<CuadradoTerreno>().estadoTerreno > 0)
            {
                Debug.Log("terreno " + objetoterreno.name + " actualizado--------------------------");
            }

            //LIMITADOR PARA EL AGUA
            if (objetoterreno.GetComponent<CuadradoTerreno>().aguaTerreno > 1)
            {
                objetoterreno.GetComponent<CuadradoTerreno>().aguaTerreno = 1;
            }

            //PLANTAS (NO ARBOLES FRUTALES) QUE SE ESTAN MADURANDO, HACEMOS AVANZAR

            //SI ES UN ARBOL FRUTAL...
            if (objetoterreno.GetComponent<CuadradoTerreno>().ESUNARBOLFRUTAL)
            {
                //...TIENE QUE ALCANZAR AMBOS CONTADORES PARA SER YA UN DEFINITIVO ARBOL QUE ESTARÁ CRECIDO
                //...EN EL SAVE QUEDA EL PORCENTAJE O ESTADO DE CRECIMIENTO GUARDADO
                if ((objetoterreno.GetComponent<CuadradoTerreno>().DIASDECRECIMIENTO == 0) && (objetoterreno.GetComponent<CuadradoTerreno>().DIASNECESARIOSPARASEGAR == 0))
                {
                    objetoterreno.GetComponent<CuadradoTerreno>().ARBOLFRUTALCRECIDO = true;
                }
            }
            //PARA LOS ARBOLES FRUTALES EL TEMA DE DIASDECRECIMIENTO ERA PARA MANTENERLOS EN FALSE, Y COLOCAR LISTOSEGAR EN CASO DE MADURAR

            // para las plantas normales (no arboles), que estan creciendo, si al cargar, detectamos que siguen a 0 (caso de haber guardado en este estado)
            //El crecimiento consiste en todo pasar a 1
            else
            {
                // A normal plant saved with DIASDECRECIMIENTO 0 is set to 1, with its last growth
                // day one before the current game day; a DIAGAME of 20 gives
                // DIAULTIMODECRECIMIENTO 19.
                if (objetoterreno.GetComponent<CuadradoTerreno>().DIASDECRECIMIENTO == 0)
                {
                    objetoterreno.GetComponent<CuadradoTerreno>().DIASDECRECIMIENTO = 1;
                    objetoterreno.GetComponent<CuadradoTerreno>().DIAULTIMODECRECIMIENTO = VariablesGlobales.DIAGAME - 1;
                }
            }
            // Runs on every found plot after these adjustments. CreceHuerto is called only when
            // ARBOLFRUTALCRECIDO is true afterwards.
            objetoterreno.GetComponent<CuadradoTerreno>().ActualizaCrecimientoGuardado();

            //si ya era un arbol crecido, ahora actualizamos el modelado
            if (objetoterreno.GetComponent<CuadradoTerreno>().ARBOLFRUTALCRECIDO)
            {
                objetoterreno.GetComponent<CuadradoTerreno>().CreceHuerto();//con el estado de crecimiento
            }
        }
        else
        {
            Debug.Log("ERROR CARGANDO OBJETO: " + nombreterreno + " ------------------------------------");
        }
        reader.Close();
        Debug.Log("sale de cargado Huerto " + nombreterreno);

        // Started even when the plot was not found; RecolocaTerrenoenPosicionSuelo checks for null
        // itself.
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(RecolocaTerrenoenPosicionSuelo(objetoterreno));
    }
    /// <summary>
    /// After a two-second wait, moves the object to a fixed height, keeping its x and z. It skips
    /// objects that were destroyed in the meantime and any whose name contains "CuadradoTerreno".
    /// </summary>
    static IEnumerator RecolocaTerrenoenPosicionSuelo(GameObject objetoterreno)
    {
        yield return new WaitForSeconds(2f);//NECESARIO PARA QUE DE TIEMPO A CARGAR EL RESTO DE DATOS Y NO HAYA PROBLEMA CON OTRAS COSAS

        if (objetoterreno != null)
        {
            if (!objetoterreno.name.Contains("CuadradoTerreno"))
            {
                objetoterreno.transform.position = new Vector3(objetoterreno.transform.position.x, -0.05788207f, objetoterreno.transform.position.z);
            }
        }


    }

    /// <summary>
    /// Reads an optional name string, then nine singles (position, Euler rotation, scale), and
    /// applies them to objeto in place. All nine are read even when loposiciona is false, so only
    /// leenombre changes how far the stream advances. Callers in this class ignore the return
    /// value.
    /// </summary>
    public static GameObject LoadNameandTransformBinary(BinaryReader reader, GameObject objeto, bool esanimal = false, bool leenombre = true, bool loposiciona = true)
    {
        // Read resource name
        if (leenombre)
        {
            objeto.name = reader.ReadString();
            Debug.Log(objeto.name);
        }

        // Read transform values
        float posx = reader.ReadSingle();
        float posy = reader.ReadSingle();
        float posz = reader.ReadSingle();
        float eulerx = reader.ReadSingle();
        float eulery = reader.ReadSingle();
        float eulerz = reader.ReadSingle();
        float scalex = reader.ReadSingle();
        float scaley = reader.ReadSingle();
        float scalez = reader.ReadSingle();
        // Position is set only when loposiciona is true; rotation and scale are applied in both
        // cases.
        if (loposiciona)
        {
            // Set transform components
            objeto.transform.position = new Vector3(posx, posy, posz);
            Debug.Log("Posiciona " + objeto.name + ": " + objeto.transform.position);
            //COMPROBAMOS QUE NO HAN QUEDADO ENTERRADOS O FLOTANDO
            float posicionsuelo = DevuelvePosicionYTerrain(objeto.transform.position, false);
            if (objeto.transform.position.y < posicionsuelo)
            {
                Debug.Log("Posiciona " + objeto.name + " en posicion suelo. Estaba enterrado o se habia ido por debajo del escenario");
                objeto.transform.position = new Vector3(objeto.transform.position.x, posicionsuelo, objeto.transform.position.z);
            }

        }

        // Rotation is restored as Euler angles in world space.
        objeto.transform.eulerAngles = new Vector3(eulerx, eulery, eulerz);
        /////////DETECTADO ESCALA DESPROPORCIONADA DURANTE LA CARGA, CORREGIMOS/////////
        if (esanimal)
        {
            // An animal's scale Y above 2 is rebuilt from the first two characters of its text
            // form, times 0.1, and applied to all three axes; 12.5 gives "12", then 12, then 1.2.
            // The X and Z values from the file are dropped in that case.
            if (scaley > 2)
            {
                Debug.Log("Detecta escala desproporcionada en animal " + objeto.name + " de " + scaley);
                string aux = scaley.ToString();
                Debug.Log("desproporcionada: " + aux);
                aux = aux.Substring(0, Mathf.Min(2, aux.Length));
                Debug.Log("desproporcionada: " + aux);
                float nuevavalorescalaanimal = float.Parse(aux);
                Debug.Log("desproporcionada: " + nuevavalorescalaanimal);
                float escalacorregida = ((float)nuevavalorescalaanimal) * 0.1f;

                objeto.transform.localScale = new Vector3(escalacorregida, escalacorregida, escalacorregida);
                Debug.Log("Corregida escala desproporcionada a: " + escalacorregida);
            }
            else
            {
                objeto.transform.localScale = new Vector3(scalex, scaley, scalez);
            }
        }
        else
        {
            objeto.transform.localScale = new Vector3(scalex, scaley, scalez);
        }
        /////////////////////////
        return null;
        
    }
    public static void ReiniciaEventosSegunDia()
    {
    }
}
