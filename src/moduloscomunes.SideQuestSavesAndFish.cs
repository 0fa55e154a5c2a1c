/*
 * Moves secondary-quest and letter records between the shared string array
 * VariablesGlobales.datosficherosave and live game objects, and selects items from the Inventory
 * Pro database by rarity name and catch conditions. Loading reads fixed positions from that array
 * and writes them into a Carta or into a newly instantiated MISIONSECUNDARIA. Saving runs the
 * other way, either as text lines through the same array or as a binary stream. The mission loader
 * detects a record shifted by two lines by checking the "--" marker at index 4. Letter and mission
 * text tags are expanded by SustituyeEtiquetasTextoCarta, and the fish filters test water type,
 * hour, season and rain.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public partial class moduloscomunes : MonoBehaviour
{
    /// <summary>
    /// Rebuilds one letter from datosficherosave, which must already hold a loaded record. Index 1
    /// names the letter passed to CreaCartaenBuzon, indexes 2 to 17 fill the Carta fields in a
    /// fixed order, and 18 to 21 hold its delivery request. An int.Parse on any non-numeric field
    /// throws and stops the load partway.
    /// </summary>
    public static void LoadCARTA() //carga carta
    {
        Debug.Log("Load carta  " + VariablesGlobales.datosficherosave[1]);
        GameObject carta = CreaCartaenBuzon(VariablesGlobales.datosficherosave[1]);

        // CreaCartaenBuzon can return null. In that case nothing is parsed, only an error is
        // logged, and VariablesGlobales.idCARTA is left unchanged.
        if (carta != null)
        {
            Carta encartatrigger;

            encartatrigger = carta.GetComponent<Carta>();

            // Booleans are stored as the exact text "True". Any other value, including "true" or
            // an empty string, reads as false; the same rule applies at index 12.
            if (VariablesGlobales.datosficherosave[2] == "True") { encartatrigger.LEIDA = true; } else { encartatrigger.LEIDA = false; }

            encartatrigger.dialeida = int.Parse(VariablesGlobales.datosficherosave[3]);
            encartatrigger.diarecepcion = int.Parse(VariablesGlobales.datosficherosave[4]);
            encartatrigger.yearcarta = int.Parse(VariablesGlobales.datosficherosave[5]);
            encartatrigger.diasemanarecepcion = VariablesGlobales.datosficherosave[6];
            encartatrigger.estacionrecepcion = VariablesGlobales.datosficherosave[7];
            encartatrigger.idTextoCarta = int.Parse(VariablesGlobales.datosficherosave[8]);
            encartatrigger.remitente = VariablesGlobales.datosficherosave[9];
            encartatrigger.tipocarta = int.Parse(VariablesGlobales.datosficherosave[10]);
            encartatrigger.idquestqueactiva = int.Parse(VariablesGlobales.datosficherosave[11]);
            if (VariablesGlobales.datosficherosave[12] == "True") { encartatrigger.itemsrecogidos = true; } else { encartatrigger.itemsrecogidos = false; }
            encartatrigger.idCARTA = int.Parse(VariablesGlobales.datosficherosave[13]);

            encartatrigger.IDitemregaloalcumplirmision = int.Parse(VariablesGlobales.datosficherosave[14]);
            encartatrigger.cantidaditemregaloalcumplirmision = int.Parse(VariablesGlobales.datosficherosave[15]);
            encartatrigger.IDdialogoalcumplirmisionsecundaria = int.Parse(VariablesGlobales.datosficherosave[16]);
            encartatrigger.idTextoMisionSecundaria = int.Parse(VariablesGlobales.datosficherosave[17]);

            // An empty or null field 18 means the record has no saved delivery request, so one is
            // generated here: count, item, reward and deadline are all drawn fresh, and indexes 19
            // to 21 are never read.
            if (VariablesGlobales.datosficherosave[18] == "" || VariablesGlobales.datosficherosave[18] == null)
            {
                // Range(10, 20) on ints excludes 20, so RandomStepINT gets a value from 10 to 19
                // with a step of 5. The count only survives in the default branch, because each
                // listed case overwrites it.
                encartatrigger.NPCNUMERODEITEMS = RandomStepINT(UnityEngine.Random.Range(10, 20), 5f);

                // Specific letter text ids get a fixed database item and a fixed quantity. Any
                // other id falls through to the default branch, which picks from
                // itemsrecompensatablon instead.
                switch (encartatrigger.idTextoCarta)
                {
                    case 476:
                        encartatrigger.NPCitemaentregar = Devdog.InventoryPro.ItemManager.database.items[16]; //Striped Cucumber
                        encartatrigger.NPCNUMERODEITEMS = 1;
                        break;
                    case 487:
                        encartatrigger.NPCitemaentregar = Devdog.InventoryPro.ItemManager.database.items[693]; //Tussah Silk
                        encartatrigger.NPCNUMERODEITEMS = 1;
                        break;
                    case 681:
                        encartatrigger.NPCitemaentregar = Devdog.InventoryPro.ItemManager.database.items[14]; //SweetCorn
                        encartatrigger.NPCNUMERODEITEMS = 1;
                        break;
                    case 479:
                        encartatrigger.NPCitemaentregar = Devdog.InventoryPro.ItemManager.database.items[682]; //Fabric Wood
                        encartatrigger.NPCNUMERODEITEMS = 2;
                        break;
                    case 680:
                        encartatrigger.NPCitemaentregar = Devdog.InventoryPro.ItemManager.database.items[15]; //Tomato
                        encartatrigger.NPCNUMERODEITEMS = 1;
                        break;
                    case 489:
                        encartatrigger.NPCitemaentregar = Devdog.InventoryPro.ItemManager.database.items[171]; //Gold Conector
                        encartatrigger.NPCNUMERODEITEMS = 5;
                        break;
                    case 480:
                        encartatrigger.NPCitemaentregar = Devdog.InventoryPro.ItemManager.database.items[680]; //Radish
                        encartatrigger.NPCNUMERODEITEMS = 10;
                        break;
                    case 486:
                        encartatrigger.NPCitemaentregar = Devdog.InventoryPro.ItemManager.database.items[131]; //Pumpkin
                        encartatrigger.NPCNUMERODEITEMS = 1;
                        break;
                    case 478:
                        encartatrigger.NPCitemaentregar = Devdog.InventoryPro.ItemManager.database.items[49]; //Catfish
                        encartatrigger.NPCNUMERODEITEMS = 1;
                        break;
                    case 328:
                        encartatrigger.NPCitemaentregar = Devdog.InventoryPro.ItemManager.database.items[25]; //Plums
                        encartatrigger.NPCNUMERODEITEMS = 1;
                        break;
                    default:

                        Debug.Log("no encuentra carta de mision secundaria y asigna item aleatorio");
                        // The pool is read from the moduloscomunes component on the object named
                        // LevelControl. If that array is empty, Range(0, 0) returns 0 and the loop
                        // below never runs, so NPCitemaentregar is not assigned here.
                        int numerototalitemsrecompensa = GameObject.Find("LevelControl").GetComponent<moduloscomunes>().itemsrecompensatablon.Length;
                        int itemrecompensaaleatorio = UnityEngine.Random.Range(0, numerototalitemsrecompensa);
                        int k = 0;
                        // Counter k rises in step with i, so the loop stops when i equals the
                        // random index. For example, with 8 items and a draw of 3, the item at
                        // index 3 is chosen.
                        for (int i = 0; i < numerototalitemsrecompensa; i++)
                        {

                            if (k == itemrecompensaaleatorio)
                            {
                                encartatrigger.NPCitemaentregar = GameObject.Find("LevelControl").GetComponent<moduloscomunes>().itemsrecompensatablon[i];
                                Debug.Log("item a entregar: " + encartatrigger.NPCitemaentregar.name);
                                break;
                            }
                            k++;
                        }
                        break;
                }
                Debug.Log("item a entregar: " + encartatrigger.NPCitemaentregar.name);
                // The reward is four times the quantity times the item's sell price cast to int.
                // For example, 10 items with a sell price of 7 give 4 * 10 * 7 = 280.
                encartatrigger.NPCRECOMPENSA = 4 * encartatrigger.NPCNUMERODEITEMS * (int)encartatrigger.NPCitemaentregar.sellPrice.amount; // RECOMPENSA POR ENTREGAR MATERIALES: 4 VECES LA VENTA
                // Range(3, 5) on ints gives 3 or 4 days, never 5.
                encartatrigger.NPCDIASDEPLAZO = UnityEngine.Random.Range(3, 5);

            }
            else
            {
                // When field 18 is present, the saved count, reward, deadline and item id at 18 to
                // 21 are restored as stored. Field 21 is parsed as uint and used directly as an
                // index into the item database.
                encartatrigger.NPCNUMERODEITEMS = int.Parse(VariablesGlobales.datosficherosave[18]);

                encartatrigger.NPCRECOMPENSA = int.Parse(VariablesGlobales.datosficherosave[19]);
                encartatrigger.NPCDIASDEPLAZO = int.Parse(VariablesGlobales.datosficherosave[20]);
                encartatrigger.NPCitemaentregar = Devdog.InventoryPro.ItemManager.database.items[uint.Parse(VariablesGlobales.datosficherosave[21])];
            }


            // The shared VariablesGlobales.idCARTA counter drops by one for each letter that was
            // actually created. The null branch below leaves it alone.
            VariablesGlobales.idCARTA = VariablesGlobales.idCARTA - 1;
            Debug.Log("cargada carta " + carta.name);
        }
        else { Debug.Log("ERROR CARGANDO carta: " + VariablesGlobales.datosficherosave[1] + " ------------------------------------"); }

    }

    /// <summary>
    /// Saves each occupied slot of MISIONESSEC from 0 up to MAXIMOMISIONESSECUNDARIAS, skipping
    /// null slots and missions whose id is -1. Every mission goes through the binary writer, not
    /// the text one.
    /// </summary>
    public static void GuardaMISIONESSECUNDARIAS() //guarda misión secundaria
    {
        for (int i = 0; i < VariablesGlobales.MAXIMOMISIONESSECUNDARIAS; i++)
        {
            if (VariablesGlobales.MISIONESSEC[i] != null && VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().idMISIONSECUNDARIA != -1)
            {
                GuardaMISIONSECUNDARIABinary(VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>());
            }
        }
    }

    // datos importantes
    public static void GuardaMISIONSECUNDARIABinary(MISIONSECUNDARIA mision)
    {

        // The record name is built from the mission id; for example, id 12 gives NOISIM12. Fields
        // follow the same order as the text save in GuardaMISIONSECUNDARIA: marker, id, one-line
        // text, full text, the "--" separator, NPC name, item ID, then the numeric fields.
        string ficheroasave = "NOISIM" + mision.idMISIONSECUNDARIA.ToString();
        Debug.Log("intenta guardar fichero binario: " + ficheroasave);
        // A MemoryStream created with a capacity still grows past it as needed. The same number is
        // passed on to GuardaFicheroSaveBinary.
        int MaxSizeSaveFile = 100; // importante no poner menos de 30
        using (System.IO.MemoryStream myFileStream = new System.IO.MemoryStream(MaxSizeSaveFile))
        { //graba en variable local para transformar a Bynary y escribir el fichero Binary
            BinaryWriter bwm = new BinaryWriter(myFileStream);
            bwm.Write("NOISIM"); //sin importancia. solo para grabar quest secundaria de nombre grabar en 4 etapas
            bwm.Write(mision.idMISIONSECUNDARIA);

            // Real newlines in the mission text become a backslash followed by n, which keeps the
            // text on one line. The loader reverses this with the opposite Replace.
            string t1 = mision.NPCTEXTOMISION.Replace("\n", "\\n");
            Debug.Log("guarda texto mision sec: " + mision.NPCTEXTOMISION);
            Debug.Log("guarda texto mision sec: " + t1);
            bwm.Write(mision.NPCTEXTOMISION1linea);
            bwm.Write(t1);
            bwm.Write("--");
            bwm.Write(mision.NPCNOMBRE);
            // The item is stored by its ID so the loader can index the database with it.
            // NPCitemaentregar must be set, or this dereference throws.
            bwm.Write(mision.NPCitemaentregar.ID);
            bwm.Write(mision.NPCNUMERODEITEMS);
            bwm.Write(mision.NPCNUMERODEITEMSENTREGADOS);
            bwm.Write(mision.NPCRECOMPENSA);
            bwm.Write(mision.NPCCREAAFINIDAD);
            bwm.Write(mision.indiceMATRIZ);
            bwm.Write(mision.NPCDIALIMITE);
            bwm.Write(mision.IDitemregaloalcumplirmision);
            bwm.Write(mision.cantidaditemregaloalcumplirmision);
            bwm.Write(mision.IDdialogoalcumplirmisionsecundaria);
            bwm.Write(mision.IDTextoMisionSecundaria);

            // After the real fields, four strings, four ints, four floats and four bools with
            // neutral values are written, so every record ends with the same fixed tail.
            string s0 = "-";
            int iswitch = 0;
            float fswitch = 0;
            bool bswitch = false;

            bwm.Write(s0);
            bwm.Write(s0);
            bwm.Write(s0);
            bwm.Write(s0);

            bwm.Write(iswitch);
            bwm.Write(iswitch);
            bwm.Write(iswitch);
            bwm.Write(iswitch);

            bwm.Write(fswitch);
            bwm.Write(fswitch);
            bwm.Write(fswitch);
            bwm.Write(fswitch);

            bwm.Write(bswitch);
            bwm.Write(bswitch);
            bwm.Write(bswitch);
            bwm.Write(bswitch);

            // GetBuffer returns the whole internal array, which can be longer than the bytes
            // written. The stream is passed along as well, so its Length is available to the
            // callee.
            byte[] TempSer = myFileStream.GetBuffer();
            Debug.Log("guardado fichero binario: " + ficheroasave);

            GuardaFicheroSaveBinary(ficheroasave, TempSer, myFileStream, MaxSizeSaveFile); //usar esta para guardar ficheros binarios con encriptación
            myFileStream.Close();
        }
    }

    /// <summary>
    /// Text save of one mission. The shared array is cleared, indexes 0 to 16 are filled, and then
    /// the first camposmaximosficherosave entries are joined one per line. The file name is the
    /// DevuelvePartida2Digitos prefix, then -NOISIM, the id and .txt.
    /// </summary>
    public static void GuardaMISIONSECUNDARIA(MISIONSECUNDARIA mision) //guarda misión secundaria
    {


        // Clearing first matters because the join below also writes fields above 16. Without it,
        // those fields would carry whatever an earlier save or load left in the shared array.
        ReiniciaMatrizSave();//reinicia matriz save antes de guardar

        string g = "";
        string grabafile = DevuelvePartida2Digitos() + "-NOISIM" + mision.idMISIONSECUNDARIA.ToString() + ".txt";
        VariablesGlobales.datosficherosave[0] = "NOISIM";
        VariablesGlobales.datosficherosave[1] = mision.idMISIONSECUNDARIA.ToString();
        string t1 = mision.NPCTEXTOMISION.Replace("\n", "\\n");
        Debug.Log("guarda texto mision sec: " + mision.NPCTEXTOMISION);
        Debug.Log("guarda texto mision sec: " + t1);
        VariablesGlobales.datosficherosave[2] = mision.NPCTEXTOMISION1linea;
        VariablesGlobales.datosficherosave[3] = t1;
        // LoadMisionenumerator checks this "--" marker at index 4 to tell whether a record's
        // fields have shifted.
        VariablesGlobales.datosficherosave[4] = "--";
        VariablesGlobales.datosficherosave[5] = mision.NPCNOMBRE;
        VariablesGlobales.datosficherosave[6] = mision.NPCitemaentregar.ID.ToString();
        VariablesGlobales.datosficherosave[7] = mision.NPCNUMERODEITEMS.ToString();
        VariablesGlobales.datosficherosave[8] = mision.NPCNUMERODEITEMSENTREGADOS.ToString();
        VariablesGlobales.datosficherosave[9] = mision.NPCRECOMPENSA.ToString();
        VariablesGlobales.datosficherosave[10] = mision.NPCCREAAFINIDAD.ToString();
        // indiceMATRIZ is saved, but the loader ignores it and assigns the slot the mission
        // actually lands in.
        VariablesGlobales.datosficherosave[11] = mision.indiceMATRIZ.ToString();
        VariablesGlobales.datosficherosave[12] = mision.NPCDIALIMITE.ToString();
        VariablesGlobales.datosficherosave[13] = mision.IDitemregaloalcumplirmision.ToString();
        VariablesGlobales.datosficherosave[14] = mision.cantidaditemregaloalcumplirmision.ToString();
        VariablesGlobales.datosficherosave[15] = mision.IDdialogoalcumplirmisionsecundaria.ToString();
        VariablesGlobales.datosficherosave[16] = mision.IDTextoMisionSecundaria.ToString();

        // Each field is followed by a newline, so file line n holds field n, as long as no field
        // contains a line break of its own.
        for (int i = 0; i < VariablesGlobales.camposmaximosficherosave; i++) { g = g + VariablesGlobales.datosficherosave[i].ToString() + "\n"; }

        EscribeStringTexto(grabafile, g);
        Debug.Log("Guardada mision de : " + mision.NPCNOMBRE);
    }

    /// <summary>
    /// Waits 0.01 seconds, then hands the file to LoadMisionSecundaria.
    /// </summary>
    private static IEnumerator CoroutineLoadMisionSecundaria(string fichero)
    {
        yield return new WaitForSeconds(0.01f);
        LoadMisionSecundaria(fichero);
    }

    public static void LoadMisionSecundaria(string fichero)
    {
        // A static method cannot start a coroutine itself, so the work runs on the moduloscomunes
        // component of THISMODULOSCOMUNES. This call returns at once, and the load happens over
        // later frames.
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(LoadMisionenumerator(fichero)); //usa moduloscomunes para poder usar corrutina
    }

    /// <summary>
    /// After a 2-second wait, this loads one mission file. It deletes the file if the deadline is
    /// more than a day past. Otherwise it places the mission in the first free MISIONESSEC slot,
    /// binds it to its NPC, activates the NPC's request and adds a button to the quest window.
    /// </summary>
    public static IEnumerator LoadMisionenumerator(string fichero)
    {
        yield return new WaitForSeconds(2f);
        // If CargaString fails, datosficherosave is not refreshed, and the checks below read
        // whatever the array already held.
        if (CargaString(fichero)) //carga el fichero
        { //carga cadenas en VariablesGlobales.datosficherosave
            // Copies lines from linesFromfile into the shared array by index, up to
            // camposmaximosficherosave - 1 entries.
            for (int i = 0; i < VariablesGlobales.camposmaximosficherosave - 1; i++)
            {
                VariablesGlobales.datosficherosave[i] = VariablesGlobales.linesFromfile[i];
            }
        }
        int correccionarchivostexto = 0;
        // The saver always writes "--" at index 4. If that line holds something else, every later
        // field is read at its index plus 2; for example, the deadline normally at 12 is then read
        // from 14.
        if (!(VariablesGlobales.datosficherosave[4].Equals("--")))
        {
            Debug.Log("CORRIGE LINEAS Mision secundaria PARA EVITAR ERROR: " + fichero);
            //está todo corrido dos posiciones en caso de que el texto de la carta tenga dos líneas
            correccionarchivostexto = 2;
            //en este caso hay que hacer correción que en las variables a partir del texto de la carta. por eso se introduce esta constante de corrección de 2
        }

        // Expiry test with one day of grace: a deadline of day 10 survives on DIAGAME 11 and is
        // deleted from day 12 onward.
        int idia = int.Parse(VariablesGlobales.datosficherosave[12 + correccionarchivostexto]);
        Debug.Log("comprueba caducidad dia limite " + idia);
        if (VariablesGlobales.DIAGAME > (idia + 1))
        {
            Debug.Log("El dia limite era " + idia + " y hoy es " + VariablesGlobales.DIAGAME);
            Debug.Log("borrará este fichero sin anunciar la caducidad de la mision: " + fichero);
            // An expired mission takes no slot and creates no object; its file is removed using
            // the same path that was loaded.
            File.Delete(fichero);

            Debug.Log("fichero borrado");
            Debug.Log("sale de cargado mision secundaria");
            yield break; // sale si se ha quedado obsoleta la misión
        }

        // Only the first null slot is used. Every branch below ends in break or yield break, so
        // one file fills at most one slot, and if all slots are taken nothing is created.
        for (int i = 0; i < VariablesGlobales.MAXIMOMISIONESSECUNDARIAS; i++)
        {
            if (VariablesGlobales.MISIONESSEC[i] == null)
            {
                Debug.Log("mision secundaria indice libre " + i);
                // The slot is filled before the NPC lookup, so a failed lookup can undo it by
                // destroying the object and clearing the slot.
                VariablesGlobales.MISIONESSEC[i] = Instantiate(Resources.Load("QuestSecondary")) as GameObject;

                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().idMISIONSECUNDARIA = int.Parse(VariablesGlobales.datosficherosave[1]);


                // Turns the escaped backslash-n pairs back into real newlines, the reverse of the
                // save.
                string t2 = VariablesGlobales.datosficherosave[3].Replace("\\n", "\n");
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCTEXTOMISION = t2;
                Debug.Log("carga texto mision sec: " + t2);

                if (correccionarchivostexto > 0)
                {
                    // In a shifted record the full text spilled over fields 3, 4 and 5, so those
                    // are joined again before unescaping. The one-line text at index 2 is read the
                    // same way in both branches.
                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCTEXTOMISION = (VariablesGlobales.datosficherosave[3] + VariablesGlobales.datosficherosave[4] + VariablesGlobales.datosficherosave[5]).Replace("\\n", "\n");
                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCTEXTOMISION1linea = VariablesGlobales.datosficherosave[2];
                    Debug.Log("carga texto mision1linea sec: " + VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCTEXTOMISION1linea);
                }
                else
                {
                    VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCTEXTOMISION1linea = VariablesGlobales.datosficherosave[2];
                    Debug.Log("carga texto mision1linea sec: " + VariablesGlobales.datosficherosave[2]);
                }
                Debug.Log("carga texto mision1linea2 sec: " + VariablesGlobales.datosficherosave[4 + correccionarchivostexto]);

                Debug.Log("mision secundaria busca a " + VariablesGlobales.datosficherosave[5 + correccionarchivostexto]);
                // The NPC is looked up by the saved name. If none matches, the new slot is
                // destroyed and emptied, and the load ends.
                NPC persona = DevuelveNPCpornombre(VariablesGlobales.datosficherosave[5 + correccionarchivostexto]);
                Debug.Log("person " + persona);
                if (persona == null)
                {
                    Destroy(VariablesGlobales.MISIONESSEC[i]);
                    VariablesGlobales.MISIONESSEC[i] = null;
                    Debug.Log("sale de cargado mision secundaria");
                    yield break;
                }
                if (persona != null) { VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCOBJETO = persona.NPCobjecto; Debug.Log("NPC objeto " + VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCOBJETO); }
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCIMAGEN = null;
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCNOMBRE = VariablesGlobales.datosficherosave[5 + correccionarchivostexto];
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCNUMERODEITEMS = int.Parse(VariablesGlobales.datosficherosave[7 + correccionarchivostexto]);
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCNUMERODEITEMSENTREGADOS = int.Parse(VariablesGlobales.datosficherosave[8 + correccionarchivostexto]);
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCRECOMPENSA = int.Parse(VariablesGlobales.datosficherosave[9 + correccionarchivostexto]);
                if (VariablesGlobales.datosficherosave[10 + correccionarchivostexto] == "True") { VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCCREAAFINIDAD = true; } else { VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCCREAAFINIDAD = false; }
                // The slot index replaces the saved indiceMATRIZ, and ActivarMision below receives
                // the same index, so the mission and its NPC agree on the slot.
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().indiceMATRIZ = i;
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCDIALIMITE = int.Parse(VariablesGlobales.datosficherosave[12 + correccionarchivostexto]);

                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().IDitemregaloalcumplirmision = int.Parse(VariablesGlobales.datosficherosave[13 + correccionarchivostexto]);
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().cantidaditemregaloalcumplirmision = int.Parse(VariablesGlobales.datosficherosave[14 + correccionarchivostexto]);
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().IDdialogoalcumplirmisionsecundaria = int.Parse(VariablesGlobales.datosficherosave[15 + correccionarchivostexto]);

                Debug.Log("Item id mision sec: " + VariablesGlobales.datosficherosave[6 + correccionarchivostexto]);

                // Field 6 (8 when shifted) is the item ID written by the save, parsed as uint to
                // index the Inventory Pro database.
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCitemaentregar = Devdog.InventoryPro.ItemManager.database.items[uint.Parse(VariablesGlobales.datosficherosave[6 + correccionarchivostexto])];
                Debug.Log("Item mision sec: " + VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCitemaentregar.name);

                // ATENCION!!! el objeto NPCOBJETO se coloca en la misión secundaria una vez activa y matriz number podría haberse desactivado o cambiado así que al cargar hay que actualizarlo, a contrario que en el constructor su número está leyendo de la matriz y funciona bien siempre, sólo cuando se carga la misión secundaria desde su fichero el indicematriznumbder se cambia al reiniciar el juego, por eso es necesario la redefinición siguiente

                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCOBJETO.GetComponent<NPC>().ActivarMision(VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCRECOMPENSA, VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCitemaentregar, VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCNUMERODEITEMS, i);
                // Restores the number of items already delivered before saving onto the NPC's
                // ActivaTriggeroEntregadeItems component.
                VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCOBJETO.GetComponent<ActivaTriggeroEntregadeItems>().PrefabItemContenido = VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCNUMERODEITEMSENTREGADOS;
                // Adds a button for this mission to the quest window through VENTANAQUEST.
                VariablesGlobales.VENTANAQUEST.GetComponent<ActualizaMenuQuestWindow>().InsertaBotonMisionSecundariaenMenuQuest(VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>());
                Debug.Log("completa proceso de creación de nueva misión secundaria");
                Debug.Log("id: " + VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().idMISIONSECUNDARIA);
                // An empty or null field 16 gives IDTextoMisionSecundaria 0 instead of a parse
                // error.
                if (VariablesGlobales.datosficherosave[16 + correccionarchivostexto] != null && VariablesGlobales.datosficherosave[16 + correccionarchivostexto] != "") { VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().IDTextoMisionSecundaria = int.Parse(VariablesGlobales.datosficherosave[16 + correccionarchivostexto]); } else { VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().IDTextoMisionSecundaria = 0; }


                // An id of 99999 takes the board path. Its fields are copied into the
                // VariablesGlobales NPC globals, the board's question mark is hidden, the board
                // activates the mission, and NOMBREnuevamision is built without a space before the
                // count; for example, name N, item Corn and count 3 give "N: Cornx3".
                if (int.Parse(VariablesGlobales.datosficherosave[1]) == 99999) // si ha sido pedido desde tablon de pedidos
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

                    // The portrait is read from the NPC component of NPCOBJETO, which was assigned
                    // from the found NPC above.
                    VariablesGlobales.NPCIMAGEN = VariablesGlobales.NPCOBJETO.GetComponent<NPC>().imagen;
                    OcultaInterroganteTablonMisiones();
                    VariablesGlobales.TABLONDEMISIONES.GetComponent<ActualizaTablonMisiones>().TablonActivaMision();
                    VariablesGlobales.NOMBREnuevamision = VariablesGlobales.NPCNOMBRE + ": " + VariablesGlobales.NPCitemaentregar.name + "x" + VariablesGlobales.NPCNUMERODEITEMS;
                    break;
                }
                else
                {
                    //la notificación de misión secundaria sólo la anuncia la carta, porque la quest secundaria
                    //se carga todo el rato y si se coloca la notificación ahora en el caso de nuevo juego 
                    //aparecerían las notificaciones de todas las misiones sin que el personaje las hubiera recibido
                    VariablesGlobales.TEXTOMISIONTABLON = VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCTEXTOMISION;
                    SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXTOMISIONTABLON, VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCNOMBRE, VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCNUMERODEITEMS, VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCNOMBRE, VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCRECOMPENSA, VariablesGlobales.MISIONESSEC[i].GetComponent<MISIONSECUNDARIA>().NPCDIALIMITE);
                    break;
                }
            }
        }
        Debug.Log("sale de cargado mision secundaria");
    }

    /// <summary>
    /// Expands bracketed tags in letter and mission text and returns the result. Stored backslash-n
    /// pairs are turned into line breaks first. Tags are replaced in a fixed order, with values
    /// taken partly from the parameters and partly from VariablesGlobales; each Contains check only
    /// skips work that Replace alone would also do correctly.
    /// </summary>
    public static string SustituyeEtiquetasTextoCarta(string lineas, string remitente, int NPCNUMERODEITEMS, string NPCitemaentregarname, int NPCRECOMPENSA, int NPCDIASDEPLAZO)
    {//substituye comentarios importantes en cartas de misión
        lineas = lineas.Replace("\\n", "\n");

        if (lineas.Contains("[PUEBLO]"))
        {  //para sustituir al nombre de una ciudad externa por la nombre del pueblo
            lineas = lineas.Replace("[PUEBLO]", "Duda's Village");
        }

        if (lineas.Contains("[PATINETES]"))
        {  //nombre de la empresa de patinetes
            lineas = lineas.Replace("[PATINETES]", "Duda's Mobility");
        }

        if (lineas.Contains("[OBRAS]"))
        {  //nombre de la empresa de obras
            lineas = lineas.Replace("[OBRAS]", "Duda's Constructions");
        }

        if (lineas.Contains("[DINERORESTADO]"))
        {  //para poner en la carta el monto a restar de la herencia a cambio de la lista de precios
            // F0 formats with no decimals; for example, 1234.6 becomes 1235.
            lineas = lineas.Replace("[DINERORESTADO]", VariablesGlobales.DINERORESTADO.ToString("F0"));
        }

        if (lineas.Contains("[TUNOMBRE]"))
        {  //nombre del jugador
            lineas = lineas.Replace("[TUNOMBRE]", VariablesGlobales.PLAYERNAME);
        }

        if (lineas.Contains("[EMISOR]"))
        {  //nombre del emisor de la carta
            lineas = lineas.Replace("[EMISOR]", remitente);
        }

        if (lineas.Contains("[UNIDADES]"))
        {  //Nº de unidades del item que se te pide
            lineas = lineas.Replace("[UNIDADES]", NPCNUMERODEITEMS.ToString());
        }

        if (lineas.Contains("[ITEM]"))
        {  //item que se te pide
            lineas = lineas.Replace("[ITEM]", NPCitemaentregarname);
        }

        if (lineas.Contains("[RECOMPENSA]"))
        {  //recompensa que ofrece por la entrega
            // The amount is followed by a space and the text at TEXT[118]; for example, 280 gives
            // "280 " plus that text.
            string recompensa = NPCRECOMPENSA.ToString() + " " + VariablesGlobales.TEXT[118];// dinero o Euros
            lineas = lineas.Replace("[RECOMPENSA]", recompensa);
        }

        if (lineas.Contains("[RECOMPENSAOBJETOSPERDIDOS]"))
        {  //recompensa que ofrece por la entrega
            string recompensa = VariablesGlobales.RECOMPENSAOBJETOSPERDIDOS.ToString() + " " + VariablesGlobales.TEXT[118];// dinero o Euros
            lineas = lineas.Replace("[RECOMPENSAOBJETOSPERDIDOS]", recompensa);
            // The lost-items reward is reset to 0 once written into the text, so expanding this
            // tag a second time shows 0.
            VariablesGlobales.RECOMPENSAOBJETOSPERDIDOS = 0;
        }
        if (lineas.Contains("[NPC]"))
        {  //nombre del Npc que te lo pide
            lineas = lineas.Replace("[NPC]", remitente);
        }
        if (lineas.Contains("[DIAS DE PLAZO]"))
        {  //días de plazo que tienes para realizar la entrega, si contiene el signo + el texto es interminable
            // A deadline of 0 means no limit. The tag becomes "+" and the text is cut at the first
            // plus sign, which may be an earlier one already in the text. For example, "Bring it
            // within [DIAS DE PLAZO] days" becomes "Bring it within ".
            if (NPCDIASDEPLAZO == 0)
            {
                lineas = lineas.Replace("[DIAS DE PLAZO]", "+");
                int index = lineas.IndexOf('+');
                if (index != -1)
                {
                    // Length - (Length - index) equals index, so this keeps everything before the
                    // plus sign.
                    lineas = lineas.Substring(0, lineas.Length - (lineas.Length - index));
                    Debug.Log("texto recortado a: " + lineas);
                }
                else
                {
                    lineas = lineas.Replace("+", "0");
                }
            }
            else
            {
                lineas = lineas.Replace("[DIAS DE PLAZO]", NPCDIASDEPLAZO.ToString());
            }

        }

        if (lineas.Contains("[ANIMALITO]"))
        {  //nombre del nimal al que se le pasa un item posion para saber si es bueno o malo
            // Whenever the text holds this tag, ANIMALTRIGGER must be set and carry a Mascota
            // component.
            lineas = lineas.Replace("[ANIMALITO]", VariablesGlobales.ANIMALTRIGGER.GetComponent<Mascota>().NOMBREMASCOTA);
        }

        if (lineas.Contains("[PAPA]"))
        {  //nombre del papa
            lineas = lineas.Replace("[PAPA]", VariablesGlobales.PAPA);
        }

        if (lineas.Contains("[MAMA]"))
        {  //nombre de la mama
            lineas = lineas.Replace("[MAMA]", VariablesGlobales.MAMA);
        }

        return lineas;
    }

    /// <summary>
    /// Returns the database items whose rarity name contains rareza and that can be caught now.
    /// Each item passes four stages in turn: var1 against the water type, var2 against the hour,
    /// var3 against the season, and var4 against rain. Failing any stage drops the item, and the
    /// result keeps database order.
    /// </summary>
    public static Devdog.InventoryPro.InventoryItemBase[] FilterFish(string rareza, int tipoagua)
    {
        // Capacity is set to the database size, the most the result can hold, so the list never
        // reallocates.
        List<Devdog.InventoryPro.InventoryItemBase> list = new List<Devdog.InventoryPro.InventoryItemBase>(Devdog.InventoryPro.ItemManager.database.items.Length);

        foreach (Devdog.InventoryPro.InventoryItemBase item in Devdog.InventoryPro.ItemManager.database.items)
        {
            // Null entries in the database array are skipped.
            if (item != null && item.rarity.name.Contains(rareza))
            {
                Debug.Log("encuentra pez " + rareza + ": " + item.name);
                bool var1bool = false;
                // Water type 0 needs var1 0 and a rarity name that also contains Ocean. Types 1
                // and 2 accept their own var1 or the shared value 3, and type 4 needs var1 4. Any
                // other tipoagua, such as 3, matches nothing.
                if (tipoagua == 0 && item.var1 == 0 && item.rarity.name.Contains("Ocean")) { var1bool = true; }
                if (tipoagua == 1 && item.var1 == 1) { var1bool = true; }
                if (tipoagua == 1 && item.var1 == 3) { var1bool = true; }
                if (tipoagua == 2 && item.var1 == 2) { var1bool = true; }
                if (tipoagua == 2 && item.var1 == 3) { var1bool = true; }
                if (tipoagua == 4 && item.var1 == 4) { var1bool = true; }

                if (var1bool)
                {
                    bool var2bool = false;
                    // var2 0 matches at any hour, 1 while HORAGAME is below 19, and 2 while
                    // HORAGAME is above 18.
                    if (item.var2 == 0) { var2bool = true; }
                    if (item.var2 == 1 && VariablesGlobales.HORAGAME < 19) { var2bool = true; }
                    if (item.var2 == 2 && VariablesGlobales.HORAGAME > 18) { var2bool = true; }
                    if (var2bool)
                    {
                        bool var3bool = false;
                        // var3 0 matches any season, and 1 to 4 match ESTACIONGAME 1 to 4. Value 6
                        // matches seasons 1 and 3, and 5 matches seasons 2 and 4.
                        if (item.var3 == 0) { var3bool = true; }
                        if ((item.var3 == 1 || item.var3 == 6) && VariablesGlobales.ESTACIONGAME == 1) { var3bool = true; }
                        if ((item.var3 == 2 || item.var3 == 5) && VariablesGlobales.ESTACIONGAME == 2) { var3bool = true; }
                        if ((item.var3 == 3 || item.var3 == 6) && VariablesGlobales.ESTACIONGAME == 3) { var3bool = true; }
                        if ((item.var3 == 4 || item.var3 == 5) && VariablesGlobales.ESTACIONGAME == 4) { var3bool = true; }
                        if (var3bool)
                        {
                            bool var4bool = false;
                            // var4 0 matches any weather, and 1 matches only while LLOVIENDO is
                            // true.
                            if (item.var4 == 0) { var4bool = true; }
                            if (item.var4 == 1 && VariablesGlobales.LLOVIENDO) { var4bool = true; }
                            if (var4bool)
                            {
                                Debug.Log("Incluye pez " + rareza + ": " + item.name + " -----");
                                IncluyeenListaEstePez(list, item);
                            }
                        }
                    }
                }
            }
        }

        return list.ToArray(); // Return as an array.
    }

    /// <summary>
    /// Returns items whose rarity name contains tipo1, and also tipo2 and tipo3 when those are not
    /// empty. An empty tipo2 skips the tipo3 test as well. For example, ("Fish", "Ocean", "") keeps
    /// rarities containing both words.
    /// </summary>
    public static Devdog.InventoryPro.InventoryItemBase[] FindAllByRarityContains(string tipo1, string tipo2, string tipo3)
    {
        List<Devdog.InventoryPro.InventoryItemBase> list = new List<Devdog.InventoryPro.InventoryItemBase>(Devdog.InventoryPro.ItemManager.database.items.Length);

        foreach (Devdog.InventoryPro.InventoryItemBase item in Devdog.InventoryPro.ItemManager.database.items)
        {
            if (item != null && item.rarity.name.Contains(tipo1))
            {

                if (tipo2 != "")
                {
                    if (item.rarity.name.Contains(tipo2))
                    {
                        if (tipo3 != "")
                        {
                            if (item.rarity.name.Contains(tipo3))
                            {
                                IncluyeenListaEstePez(list, item);
                            }
                        }
                        else
                        {
                            IncluyeenListaEstePez(list, item);
                        }
                    }
                }
                else
                {
                    IncluyeenListaEstePez(list, item);
                }
            }
        }

        return list.ToArray(); // Return as an array.
    }


    /// <summary>
    /// Every filter in this class adds its matches through this method. Items are appended with no
    /// duplicate check.
    /// </summary>
    public static void IncluyeenListaEstePez(List<Devdog.InventoryPro.InventoryItemBase> list, Devdog.InventoryPro.InventoryItemBase item)
    {
        list.Add(item);
    }



}
