/*
 * Holds a set of shared game routines that work through the global state in VariablesGlobales.
 * They chain quests by ID and activate them after delays, pick button icons for the active
 * controller, and load language and item texts into global arrays, the item database and the quest
 * system's localization. They also show and auto-hide shop messages and adopt dogs or cats into a
 * free structure. Static methods run their coroutines on the moduloscomunes component of
 * THISMODULOSCOMUNES, so that object must exist and stay active for any delayed step to finish.
 */
using System.Collections;
using System.Collections.Generic;
using Aura2API;
using Devdog.General;
using Devdog.General.Localization;
using Devdog.General.UI;
using Devdog.QuestSystemPro;
using Devdog.QuestSystemPro.Examples;
using Devdog.QuestSystemPro.UI;
using Devdog.InventoryPro;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.InputSystem;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using PWCommon5;
using SWS;
using Gley.TrafficSystem;
using Gley.TrafficSystem.Internal;
using Gley.GlobalIllumination;
using System.IO;

public partial class moduloscomunes : MonoBehaviour
{
    /// <summary>
    /// Maps a quest ID to the quests that follow it, activating some at once and others 12 seconds
    /// later through ArrancasQuest. For example, ID 6 activates quest 7 now and quest 8 after the
    /// delay, and ID 8 then activates 13 now and 11 later. An ID with no case, such as 5, activates
    /// nothing. The int literals convert to the uint parameter of ActivateQuestbyID.
    /// </summary>
    public static void CompruebasiArrancasOtraQuest(int ID)
    {
        
        switch (ID)
        {
            case 3:
                //cartel perdido
                ActivateQuestbyID(5,true);
                break;
            case 4:
                //selfietorre
                ActivateQuestbyID(6,true);
                break;
            case 6:
                //Borracho
                ActivateQuestbyID(7,true);
                // A static method cannot start a coroutine itself, so it borrows the component on
                // THISMODULOSCOMUNES. If that object is disabled or destroyed before the 12
                // seconds pass, quest 8 is never activated.
                THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(ArrancasQuest(8));
                break;
            case 8:
                //Tractor
                ActivateQuestbyID(13,true); //perro de paseo
                THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(ArrancasQuest(11));
                break;
            case 13:
                //perro de paseo
                ActivateQuestbyID(9,true);
                break;
            case 9:
                //Tigre suelto
                ActivateQuestbyID(10,true);
                break;
            case 11:
                //Perro de paseo
                ActivateQuestbyID(12,true); //recuperar revolver
                THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(ArrancasQuest(16));
                break;
            case 12:
                //Revolver
                ActivateQuestbyID(14,true); //Reformar Echse 
                break;
            case 14:
                //Reformar
                ActivateQuestbyID(15,true); //Convertirse en Guardian del agua
                break;
            
        }
    }
 
/// <summary>
/// Waits 12 seconds and then activates the quest, resetting its task progress. WaitForSeconds uses
/// scaled time, so the wait stretches or shrinks with Time.timeScale.
/// </summary>
public static IEnumerator ArrancasQuest( uint ID)
    {
        yield return new WaitForSeconds(12f);
        ActivateQuestbyID(ID,true);
    }

    /// <summary>
    /// Does a linear search of QuestManager.instance.quests and activates only the first quest
    /// whose ID matches. It returns true on a match and false when no quest has that ID, in which
    /// case nothing changes.
    /// </summary>
    public static bool ActivateQuestbyID(uint ID, bool resetTaskProgress = true)
    {
        foreach (Quest quest in QuestManager.instance.quests)
        {
            if (quest.ID == ID)
            {
                quest.Activate(resetTaskProgress);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Repaints only quests whose status is InActive, each into the DetailedQuestWindowUI on
    /// VENTANAQUEST. Active and completed quests are skipped.
    /// </summary>
    public static void RepaintAllQuest()
    {
        foreach (Quest quest in QuestManager.instance.quests)
        {
            QuestStatus estadoquest = quest.status;
            if (estadoquest == QuestStatus.InActive)
            {
                Debug.Log("Repinta Quest! " + quest);
                VariablesGlobales.VENTANAQUEST.GetComponent<DetailedQuestWindowUI>().Repaint(quest);
            }
        }
    }

    /// <summary>
    /// Instance wrapper, so UI events or other components can start the static coroutine on this
    /// MonoBehaviour.
    /// </summary>
    public void MuestraMenuRecompensaQuest()
    {
        StartCoroutine(MuestraRecompensa());
    }
    /// <summary>
    /// Shows the completed-quest window half a second after the call rather than at once.
    /// </summary>
    public static IEnumerator MuestraRecompensa()
    {
        yield return new WaitForSeconds(0.5f);
        VariablesGlobales.VENTANACOMPLETEDQUEST.GetComponent<UIWindow>().Show();
    }

    /// <summary>
    /// Activates the quests at list positions 2 and 3. Before each, it waits 10 seconds and then
    /// until the cursor is hidden, the player is not fishing and not on a horse. The list must hold
    /// at least four quests, or the indexing throws.
    /// </summary>
    public static IEnumerator CreaMisionesIniciales()
    {
        yield return new WaitForSeconds(10f);
        Debug.Log("Intenta activar quest id " + QuestManager.instance.quests[2].ID);
        // This lambda is checked every frame. If the conditions never all hold, the coroutine
        // stays suspended here and neither quest is activated.
        yield return new WaitUntil(() => VariablesGlobales.CURSOROCULTO && !VariablesGlobales.PLAYERPESCANDO && VariablesGlobales.protagonistamontadoacaballo == null);
        Debug.Log("Activa Quest! " + QuestManager.instance.quests[2].ID);
        //activa la segunda quest
        QuestManager.instance.quests[2].Activate(true);
        yield return new WaitForSeconds(10f);
        Debug.Log("Intenta activar quest id " + QuestManager.instance.quests[3].ID);
        yield return new WaitUntil(() => VariablesGlobales.CURSOROCULTO && !VariablesGlobales.PLAYERPESCANDO && VariablesGlobales.protagonistamontadoacaballo == null);
        Debug.Log("Activa Quest! " + QuestManager.instance.quests[3].ID);
        //activa la tercera quest
        QuestManager.instance.quests[3].Activate(true);
    }

    /// <summary>
    /// Returns the texture of the button icon for a logical key: "X", "W", "S" or "A". The icon
    /// matches the controller family found in CONTROLLERACTIVO, which must not be null. Any other
    /// key falls through and returns iconE. SpriteCargado is left holding the last loaded sprite.
    /// </summary>
    public static Texture2D ActualizaIconoSegunController(string tipotecla)
    {
        string tipo= "";
        // The order of tests matters: a name containing both "DualShock" and "Xbox" counts as
        // PlayStation. For example, "Xbox Wireless Controller" selects XBOX, and with key "W" the
        // method returns XboxOne_RT.
        if (VariablesGlobales.CONTROLLERACTIVO.Contains("DualShock"))
        {
            tipo = "PLAYSTATION";
        }
        else if (VariablesGlobales.CONTROLLERACTIVO.Contains("Switch"))
        {
            tipo = "SWITCH";
        }
        else if (VariablesGlobales.CONTROLLERACTIVO.Contains("XInput") || VariablesGlobales.CONTROLLERACTIVO.Contains("Xbox"))
        {
            tipo = "XBOX";
        }
        else if (VariablesGlobales.CONTROLLERACTIVO.Contains("amepad"))
        {
            //pone el mismo mapping que si fuera xbox
            Debug.Log("detecta mando tipo gamepad que asimila a xbox");
            tipo = "XBOX";
        }
        else
        {
            tipo = "PC";
        }
        // This overrides every detected family. With the controller flag off and no pad currently
        // connected, keyboard and mouse icons are used even if CONTROLLERACTIVO still names a pad.
        if (!VariablesGlobales.CONTROLLERACTIVADO && VariablesGlobales.MANDOCONECTADOACTUALMENTE == "")
        {
            tipo = "PC";
        }

        switch (tipo)
        {
            case "PC":
                switch (tipotecla)
                {
                    case "X":
                        // Each sprite must exist under a Resources folder. Resources.Load returns
                        // null for a missing name, and reading .texture then throws.
                        VariablesGlobales.SpriteCargado = Resources.Load<Sprite>("Mouse Right");
                        return VariablesGlobales.SpriteCargado.texture;
                    case "W":
                        VariablesGlobales.SpriteCargado = Resources.Load<Sprite>("KEY_W");
                        return VariablesGlobales.SpriteCargado.texture;
                    case "S":
                        VariablesGlobales.SpriteCargado = Resources.Load<Sprite>("KEY_S");
                        return VariablesGlobales.SpriteCargado.texture;
                    case "A":
                        VariablesGlobales.SpriteCargado = Resources.Load<Sprite>("Mouse Left");
                        return VariablesGlobales.SpriteCargado.texture;
                }

                break;
            case "PLAYSTATION":
                switch (tipotecla)
                {
                    case "X":
                        VariablesGlobales.SpriteCargado = Resources.Load<Sprite>("PS4_Cross");
                        return VariablesGlobales.SpriteCargado.texture;
                    case "W":
                        VariablesGlobales.SpriteCargado = Resources.Load<Sprite>("PS4_R2");
                        return VariablesGlobales.SpriteCargado.texture;
                    case "S":
                        VariablesGlobales.SpriteCargado = Resources.Load<Sprite>("PS4_L2");
                        return VariablesGlobales.SpriteCargado.texture;
                    case "A":
                        VariablesGlobales.SpriteCargado = Resources.Load<Sprite>("PS4_Square");
                        return VariablesGlobales.SpriteCargado.texture;
                }

                break;

            case "SWITCH":
                switch (tipotecla)
                {
                    case "X":
                        VariablesGlobales.SpriteCargado = Resources.Load<Sprite>("SWITCH_B");
                        return VariablesGlobales.SpriteCargado.texture;
                    case "W":
                        VariablesGlobales.SpriteCargado = Resources.Load<Sprite>("SWITCH_ZR");
                        return VariablesGlobales.SpriteCargado.texture;
                    case "S":
                        VariablesGlobales.SpriteCargado = Resources.Load<Sprite>("SWITCH_ZL");
                        return VariablesGlobales.SpriteCargado.texture;
                    case "A":
                        VariablesGlobales.SpriteCargado = Resources.Load<Sprite>("SWITCH_Y");
                        return VariablesGlobales.SpriteCargado.texture;
                }

                break;
            
            // The default branch serves XBOX, so the Xbox icon set is what every pad other than
            // PlayStation or Switch gets.
            default:
                switch (tipotecla)
                {
                    case "X":
                        VariablesGlobales.SpriteCargado = Resources.Load<Sprite>("XboxOne_A");
                        return VariablesGlobales.SpriteCargado.texture;
                    case "W":
                        VariablesGlobales.SpriteCargado = Resources.Load<Sprite>("XboxOne_RT");
                        return VariablesGlobales.SpriteCargado.texture;
                    case "S":
                        VariablesGlobales.SpriteCargado = Resources.Load<Sprite>("XboxOne_LT");
                        return VariablesGlobales.SpriteCargado.texture;
                    case "A":
                        VariablesGlobales.SpriteCargado = Resources.Load<Sprite>("XboxOne_X");
                        return VariablesGlobales.SpriteCargado.texture;
                }
                break;
            case "NULL":
            case "":
                VariablesGlobales.SpriteCargado = Resources.Load<Sprite>("Mouse Right");
                return VariablesGlobales.iconE;
        }

        // This is reached when tipotecla matches none of the four keys for the chosen family.
        VariablesGlobales.SpriteCargado = Resources.Load<Sprite>("Mouse Right");
        return VariablesGlobales.iconE;
    }

    /// <summary>
    /// Sets the game language and reloads every text that depends on it. Passing -1 keeps the
    /// stored VariablesGlobales.IDIOMA. A new value is saved to all save slots before loading, and
    /// languages 0 to 6 each load one LANGUAGE_ and one ITEMS_ file. IDIOMACAMBIADO is set on every
    /// call, including -1.
    /// </summary>
    public void CargarTextosporIdioma(int idioma = -1)
    {
        Debug.Log("llega a CargarTextosporIdioma con idioma " + idioma + " (" + VariablesGlobales.IDIOMA + ")");
        VariablesGlobales.IDIOMACAMBIADO = true;
        switch (idioma)
        {
            case -1:
                //no
                break;
          
            default:
                // Saving happens only when the language really changes. A failed save is logged
                // and swallowed, so the texts still load in the new language even if it was not
                // stored.
                if (idioma != VariablesGlobales.IDIOMA)
                {
                    Debug.Log("guardado de idioma nuevo en config0");
                    VariablesGlobales.IDIOMA = idioma;
                try
                {
                    GuardaVariablesGlobalesaTodaslasPartidas();

                    Debug.Log("Guarda idioma cambiado " + VariablesGlobales.IDIOMA);
                }
                catch (System.Exception e)
                {
                    Debug.Log("ERROR al guardar GuardaVariablesGlobalesaTodaslasPartidas");
                    Debug.LogException(e);
                }
                }

                // This repeats the assignment made inside the if block. When the value was already
                // equal, it leaves IDIOMA unchanged.
                VariablesGlobales.IDIOMA = idioma;
                Debug.Log("Cargado de idioma/lenguaje " + VariablesGlobales.IDIOMA);
                break;
        }

        // A value outside 0 to 6 loads no files, and the previous texts stay in TEXT and in the
        // item arrays.
        switch (VariablesGlobales.IDIOMA)
        {
            case 0:
                CargaFileIdiomaTxT("LANGUAGE_ENGLISH");
                CargaFileItemsTxT("ITEMS_ENGLISH");
                break;
            case 1:
                CargaFileIdiomaTxT("LANGUAGE_SPANISH");
                CargaFileItemsTxT("ITEMS_SPANISH");
                break;
             case 2:
                CargaFileIdiomaTxT("LANGUAGE_GERMAN");
                CargaFileItemsTxT("ITEMS_GERMAN");
                break;
             case 3:
                 CargaFileIdiomaTxT("LANGUAGE_CATALAN");
                CargaFileItemsTxT("ITEMS_CATALAN");
                break;
             case 4:
                 CargaFileIdiomaTxT("LANGUAGE_SIMPLIFIEDCHINESE");
                CargaFileItemsTxT("ITEMS_SIMPLIFIEDCHINESE");
                break;
             case 5:
                 CargaFileIdiomaTxT("LANGUAGE_FRENCH");
                CargaFileItemsTxT("ITEMS_FRENCH");
                break;
             case 6:
                 CargaFileIdiomaTxT("LANGUAGE_JAPANESE");
                CargaFileItemsTxT("ITEMS_JAPANESE");
                break;
        }

        // This passes VariablesGlobales.IDIOMA, not the argument. When called with -1, the file
        // texts and the dialogue language of the quest system both come from the stored language.
        StartCoroutine(SetLanguageDialogos(VariablesGlobales.IDIOMA));

        //enviar una llamada para que pase del logo en ENGLISH al logo en ENGLISH CHINO
        if (GameObject.Find("LogoEnglish") != null && GameObject.Find("LogoChinese") != null)
        {
            // GameObject.Find sees only active objects, so this block runs only while both logos
            // are active in the scene. Language 4 shows the Chinese logo, and every other language
            // shows the English one.
            GameObject imagenlogoingles = GameObject.Find("LogoEnglish");
            GameObject imagenlogochino = GameObject.Find("LogoChinese");
            if (VariablesGlobales.IDIOMA == 4)
            {
                imagenlogoingles.SetActive(false);
                imagenlogochino.SetActive(true);
            }
            else
            {
                imagenlogoingles.SetActive(true);
                imagenlogochino.SetActive(false);
            }
        }
    }
    
    /// <summary>
    /// After a 0.1 second delay, maps the language index to a culture code string for
    /// LocalizationManager. Each code must match a language configured in the quest system's
    /// localization. Indices outside 0 to 6 leave its language unchanged. The log prints the global
    /// IDIOMA, not the parameter.
    /// </summary>
    public static IEnumerator SetLanguageDialogos(int idioma)
    {
        yield return new WaitForSeconds(0.1f);
        Debug.Log("Cargado de SetLanguageDialogos idioma/lenguaje " + VariablesGlobales.IDIOMA);
        //  0 Inglés 1Español 2 Alemán 3 Catalan  4 Chino simplificado 5 frances 6 japones
        switch (idioma)
        {
            case 0:
                LocalizationManager.SetLanguage("en-US");
                Debug.Log("Cargado de idioma quest system INGLES");
                break;
            case 1:
                LocalizationManager.SetLanguage("es-SP");
                Debug.Log("Cargado de idioma quest system ESPAÑOL");
                break;
            case 2:
                LocalizationManager.SetLanguage("de-DE");
                Debug.Log("Cargado de idioma quest system ALEMAN");
                break;
            case 3:
                LocalizationManager.SetLanguage("ca-CA");
                Debug.Log("Cargado de idioma quest system CATALAN");
                break;
            case 4:
                LocalizationManager.SetLanguage("ca-CH");
                Debug.Log("Cargado de idioma quest system CHINO");
                break;
            case 5:
                LocalizationManager.SetLanguage("fr-FR");
                Debug.Log("Cargado de idioma quest system FRANCES");
                break;
            case 6:
                LocalizationManager.SetLanguage("jp-JP");
                Debug.Log("Cargado de idioma quest system JAPONES");
                break;
        }
    }
    /// <summary>
    /// Copies line i of the Resources text asset into TEXT[i]. TEXT must have at least as many
    /// slots as the file has lines, or the loop throws. Slots past the last line keep the text of
    /// the previous language. Splitting on '\n' alone leaves a trailing '\r' on every line of a
    /// file saved with CRLF endings. A final newline produces one extra empty entry.
    /// </summary>
    public void CargaFileIdiomaTxT(string FICHEROTEXTOS)
    {
                string[] lines = (Resources.Load(FICHEROTEXTOS) as TextAsset).text.Split('\n');
                for (int i = 0; i < lines.Length; i++)
                {
                    VariablesGlobales.TEXT[i] = lines[i];
                }
    }

    /// <summary>
    /// Reads the item file as pairs of lines, name then description, and stores pair j as item j.
    /// The stored texts go into the global arrays and the ItemManager database. Nothing loads while
    /// the main menu is active, so item texts are refreshed only from in-game calls.
    /// </summary>
    public void CargaFileItemsTxT(string FICHEROTEXTOS)
    {
        if (VariablesGlobales.MENUPRINCIPALACTIVADO)
        {
            Debug.Log("no carga ItemsTXT en menu principal");
            return;
        }

        string[] lines = (Resources.Load(FICHEROTEXTOS) as TextAsset).text.Split('\n');
        int j = 0;
        for (int i = 0; i < lines.Length-1; i+=2)
        {
            VariablesGlobales.itemname[j] = lines[i];
            VariablesGlobales.itemdesc[j] = lines[i+1];

            SustituyeNombreyDescripcionItem(j, lines[i],lines[i+1]);

            j++;
        }
    }

    /// <summary>
    /// Renames item id in the loaded ItemManager database in memory. Pairs beyond the database
    /// length are skipped here, though the global arrays still receive them.
    /// </summary>
    public static  void SustituyeNombreyDescripcionItem(int id, string nombre, string descripcion)
    {
        if (id < ItemManager.database.items.Length)
        {
            ItemManager.database.items[id].name = nombre;
            ItemManager.database.items[id].description = descripcion;
        }
    }

    /// <summary>
    /// Finds a .txt file on disk in the Resources folder under Application.dataPath, rather than
    /// through Resources.Load. It then fills itemname and itemdesc in pairs, as CargaFileItemsTxT
    /// does, but does not touch the ItemManager database. GetFiles throws if the folder does not
    /// exist.
    /// </summary>
    public void CargaFileItems(string FICHEROTEXTOS)
    {
        //el comienzo de la ruta es el mismo pero el fichero de texto cambia según el idioma:
        string ruta = Application.dataPath + "/Resources/";
        DirectoryInfo directorio = new DirectoryInfo(ruta);
        FileInfo[] ficherotxt = directorio.GetFiles("*.txt");
        Debug.Log("directorio de cargado de ficheros de idiomas: " + ruta);

        for (int i = 0; i < ficherotxt.Length; i++)
        {
            Debug.Log("fullname: " + ficherotxt[i].Name + " FICHEROTEXTOS " + FICHEROTEXTOS);

            // FileInfo.Name includes the extension, so FICHEROTEXTOS must be the full file name,
            // for example with ".txt". Resources.Load callers pass the name without it.
            if (ficherotxt[i].Name == FICHEROTEXTOS)
            {
                Debug.Log("ITEMS NAMES encontrado " + ruta + " " + ficherotxt[i].FullName);
                bool carga = CargaString(ficherotxt[i].FullName);
                Debug.Log("resultado " + carga);

                if (carga)
                {
                    //cada línea del fichero esta separada por un return
                    int j = 0;
                    for (int ii = 0; ii < VariablesGlobales.linesFromfile.Length - 1; ii+=2)
                    {
                        VariablesGlobales.itemname[j] = VariablesGlobales.linesFromfile[ii];
                        VariablesGlobales.itemdesc[j] = VariablesGlobales.linesFromfile[ii + 1];

                        j++;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Disk-based counterpart of CargaFileIdiomaTxT. It copies every entry of linesFromfile into
    /// TEXT, including the empty last entry that CargaString's trailing "\n" creates.
    /// </summary>
    public void CargaFileIdioma(string FICHEROTEXTOS)
    {
        //el comienzo de la ruta es el mismo pero el fichero de texto cambia según el idioma:
        string ruta = Application.dataPath + "/Resources/";
        DirectoryInfo directorio = new DirectoryInfo(ruta);
        FileInfo[] ficherotxt = directorio.GetFiles("*.txt");
        Debug.Log("directorio de cargado de ficheros de idiomas: " + ruta);

        for (int i = 0; i < ficherotxt.Length; i++)
        {
            Debug.Log("fullname: " + ficherotxt[i].Name + " FICHEROTEXTOS " + FICHEROTEXTOS);

            if (ficherotxt[i].Name == FICHEROTEXTOS)
            {
                Debug.Log("idioma encontrado " + ruta + " " + ficherotxt[i].FullName);
                bool carga = CargaString(ficherotxt[i].FullName);
                Debug.Log("resultado " + carga);

                if (carga)
                {
                    //cada línea del fichero esta separada por un return
                    for (int j = 0; j < VariablesGlobales.linesFromfile.Length; j++)
                    {
                        VariablesGlobales.TEXT[j] = VariablesGlobales.linesFromfile[j];
                    }
                }
            }
        }
    }

    /// <summary>
    /// Loads a Resources text asset and stores its lines in linesFromfile. It returns true on
    /// success. A missing asset throws a NullReferenceException instead of returning false.
    /// </summary>
    public static bool CargaStringTxT(string filename)
    {
        string text = (Resources.Load(filename) as TextAsset).text;
        string[] lines= text.Split('\n');
        VariablesGlobales.linesFromfile=text.Split('\n');
        return true;
    }

    /// <summary>
    /// Reads a file from disk line by line and rebuilds it with "\n" after every line. For example,
    /// "a\r\nb" becomes "a\nb\n" and splits into ["a", "b", ""]. The same text goes to
    /// stringFromfile and linesFromfileUNALINEA. The file must have at least one line, because with
    /// none, data stays null and the Split call throws.
    /// </summary>
    public static bool CargaString(string filename)
    {
        Debug.Log("filename " + filename);
        //accede al fichero de idioma.txt y lo carga en string
        Debug.Log("existe " + filename);

        // FileMode.Open throws if the file does not exist, so the method never returns false.
        FileStream filestream = new FileStream(filename, FileMode.Open, FileAccess.Read);
        StreamReader datareader = new StreamReader(filestream);
        //leemos informacion
        VariablesGlobales.stringFromfile = "";
        string data = null;
        string linea = null;
        //carga un fichero de texto (idioma) cuyas líneas estaran separadas por \n (salto de línea)
        int lineas = 0;
        while ((linea = datareader.ReadLine()) != null)
        {
            data = data + linea + "\n";
            lineas++;
        }
        VariablesGlobales.stringFromfile = data;
        datareader.Close();
        filestream.Close();
        VariablesGlobales.linesFromfileUNALINEA = data;
        VariablesGlobales.linesFromfile = data.Split('\n');
        Debug.Log("carga string " + filename);
        return true;
    }

    /// <summary>
    /// Clears DragItemWindowOpen 0.2 seconds after the call rather than at once.
    /// </summary>
    public static IEnumerator DisableDragItemWindowOpen()
    {
        yield return new WaitForSeconds(0.2f);
        Debug.Log("DisableDragItemWindowOpen " + VariablesGlobales.DragItemWindowOpen);
        VariablesGlobales.DragItemWindowOpen = null;
    }


    /// <summary>
    /// Stores the game speed and raises both acceleration flags. The method itself changes no
    /// Time.timeScale. The code that reads these globals applies the speed.
    /// </summary>
    public static void CambiaVelocidadJuego(int velocidad)
    {
        VariablesGlobales.ACELERADORDETIEMPO = velocidad; //velocidad de juego
        VariablesGlobales.Aceleratiempo = true;
        VariablesGlobales.Aceleratiempo2 = true;
    }


    /// <summary>
    /// Hides all three chicken purchase messages 3 seconds after the call. Each message starts its
    /// own timer, so a message shown at t=2 is hidden by the earlier timer at t=3.
    /// </summary>
    public static IEnumerator desactivamensajeGallinaWindow()
    {
        yield return new WaitForSeconds(3f);
        OcultaMensajesGallinasWindow();
    }



    /// <summary>
    /// Each Muestra method shows one message and starts the shared 3 second hide timer on
    /// THISMODULOSCOMUNES.
    /// </summary>
    public static void MuestraMensajeNoEstructuraCompraAnimal()
    {
        VariablesGlobales.VENTANAcomprarGallinaWindowNOESTRUCTURA.SetActive(true);
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(desactivamensajeGallinaWindow());
    }
    public static void MuestraMensajeNoDineroCompraAnimal()
    {
        VariablesGlobales.VENTANAcomprarGallinaWindowNODINERO.SetActive(true);
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(desactivamensajeGallinaWindow());

    }
    public static void MuestraMensajeCompraAnimal()
    {
        VariablesGlobales.VENTANAcomprarGallinaWindowCOMPRA.SetActive(true);
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(desactivamensajeGallinaWindow());
    }

    /// <summary>
    /// Hides all three chicken messages together, whichever one was shown.
    /// </summary>
    public static void OcultaMensajesGallinasWindow()
    {
        VariablesGlobales.VENTANAcomprarGallinaWindowCOMPRA.SetActive(false);
        VariablesGlobales.VENTANAcomprarGallinaWindowNODINERO.SetActive(false);
        VariablesGlobales.VENTANAcomprarGallinaWindowNOESTRUCTURA.SetActive(false);
    }
    
    /// <summary>
    /// Pet counterparts of the chicken messages, with their own windows and their own 3 second hide
    /// timer.
    /// </summary>
    public static void MuestraMensajeNoEstructuraCompraMascota()
    {
        VariablesGlobales.VENTANAadoptarMascotaWindowNOESTRUCTURA.SetActive(true);
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(desactivamensajeMascotaWindow());
    }
    public static void MuestraMensajeNoDineroCompraMascota()
    {
        VariablesGlobales.VENTANAadoptarMascotaWindowNODINERO.SetActive(true);
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(desactivamensajeMascotaWindow());

    }
    public static void MuestraMensajeCompraMascota()
    {
        VariablesGlobales.VENTANAadoptarMascotaWindowCOMPRA.SetActive(true);
        THISMODULOSCOMUNES.GetComponent<moduloscomunes>().StartCoroutine(desactivamensajeMascotaWindow());
    }

    public static IEnumerator desactivamensajeMascotaWindow()
    {
        yield return new WaitForSeconds(3f);
        OcultaMensajesMascotaWindow();
    }

    /// <summary>
    /// Hides all three pet adoption messages together.
    /// </summary>
    public static void OcultaMensajesMascotaWindow()
    {
        VariablesGlobales.VENTANAadoptarMascotaWindowCOMPRA.SetActive(false);
        VariablesGlobales.VENTANAadoptarMascotaWindowNODINERO.SetActive(false);
        VariablesGlobales.VENTANAadoptarMascotaWindowNOESTRUCTURA.SetActive(false);
    }
    /// <summary>
    /// Adopts a dog and returns a status code. 1 means the currency check failed, 2 means no free
    /// doghouse space, and 5 means no free structure was recorded. 0 means the dog was created,
    /// linked to the structure, named from NOMBREMASCOTA, and the structure's sign set to that
    /// name. The price is 0 for every type. tipoperro must be 0 to 15, or ADOPTA stays null and the
    /// code throws at ADOPTA.name.
    /// </summary>
    public static int AdoptaPerro(int tipoperro, bool alempezareljuego = false)
    {
        float valor;

        if (tipoperro == 1)
        {
            valor = 0f;
        }
        else
        {
            valor = 0f;
        }

        if (!InventoryManager.CanRemoveCurrency(1, valor, true))
        {
            PlaySoundFailed();
            return 1;
        }
        if (!TienesEspacioenEstructura("DOGHOUSE"))
        {
            PlaySoundFailed();
            return 2;
        }
        // The target structure is read from the global estructuraconsitiolibre after the space
        // check. It must carry Gallinero and Cartel components.
        if (VariablesGlobales.estructuraconsitiolibre != null)
        {
            GameObject ADOPTA = null;
            Debug.Log("tipoperro " + tipoperro);
            switch (tipoperro)
            {
                // Types 0 and 1 both create the plain golden retriever.
                case 0:
                case 1:
                    ADOPTA = Instantiate(Resources.Load("Dog-GoldenRetrieverMascota")) as GameObject;
                    break;
                case 2:
                    ADOPTA = Instantiate(Resources.Load("Dog_Jack_RusellMascota")) as GameObject;
                    break;
                case 3:
                    ADOPTA = Instantiate(Resources.Load("Dogs_German_Shepherd")) as GameObject;
                    break;
                case 4:
                    ADOPTA = Instantiate(Resources.Load("Dogs_Husky")) as GameObject;
                    break;
                case 5:
                    ADOPTA = Instantiate(Resources.Load("Dogs_Doberman")) as GameObject;
                    break;
                case 6:
                    ADOPTA = Instantiate(Resources.Load("Dogs_Akita_Inu")) as GameObject;
                    break;
                case 7:
                    ADOPTA = Instantiate(Resources.Load("Dogs_Corgi")) as GameObject;
                    break;
                case 8:
                    ADOPTA = Instantiate(Resources.Load("Dog-GoldenRetrieverMascotaNEGRO")) as GameObject;
                    break;
                case 9:
                    ADOPTA = Instantiate(Resources.Load("Dog-GoldenRetrieverMascotaMARRON")) as GameObject;
                    break;
                case 10:
                    ADOPTA = Instantiate(Resources.Load("Dogs_CorgiNEGRO")) as GameObject;
                    break;
                case 11:
                    ADOPTA = Instantiate(Resources.Load("Dogs_CorgiMARRON")) as GameObject;
                    break;
                case 12:
                    ADOPTA = Instantiate(Resources.Load("Dog_Jack_RusellMascotaNEGRO")) as GameObject;
                    break;
                case 13:
                    ADOPTA = Instantiate(Resources.Load("Dogs_DobermanMARRON")) as GameObject;
                    break;
                case 14:
                    ADOPTA = Instantiate(Resources.Load("Dogs_HuskyMARRON")) as GameObject;
                    break;
                case 15:
                    ADOPTA = Instantiate(Resources.Load("Dogs_HuskyGRIS")) as GameObject;
                    break;
            }
            Vector3 posicionEGG = VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().transform.position;
            Debug.Log("objeto "+ADOPTA.name);
            ADOPTA.transform.position = posicionEGG;
            ADOPTA.GetComponent<Mascota>().migallinero = VariablesGlobales.estructuraconsitiolibre;
            ADOPTA.GetComponent<Mascota>().NOMBREMASCOTA = VariablesGlobales.NOMBREMASCOTA;
            ADOPTA.GetComponent<Mascota>().RenombraAnimalNuevo();
            // The resident count goes up by one before the animal is assigned to the structure.
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES = VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES + 1;
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().AsignaAnimalaEstaEstructura(ADOPTA);
            // When adopting at game start, the animal is not added through
            // CreaAnimalCompradoenMatrizyLoOculta.
            if (!alempezareljuego)
            {
                CreaAnimalCompradoenMatrizyLoOculta(ADOPTA, true);
            }
            PlaySoundAccept();
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Cartel>().textocartel.text = VariablesGlobales.NOMBREMASCOTA;
            return 0;

        }
        else
        {
            return 5;
        }
    }
    /// <summary>
    /// Same flow and return codes as AdoptaPerro, but with a cathouse. Valid types are 1 to 12.
    /// Type 0 has no case here, unlike dogs, so it leaves ADOPTA null, and the next access to it
    /// throws.
    /// </summary>
    public static int AdoptaGato(int tipogato, bool alempezareljuego = false)
    {
        float valor;

        if (tipogato == 1)
        {
            valor = 0f;
        }
        else
        {
            valor = 0f;
        }

        if (!InventoryManager.CanRemoveCurrency(1, valor, true))
        {
            PlaySoundFailed();
            return 1;
        }
        if (!TienesEspacioenEstructura("CATHOUSE"))
        {
            PlaySoundFailed();
            return 2;
        }
        if (VariablesGlobales.estructuraconsitiolibre != null)
        {
            GameObject ADOPTA = null;
            switch (tipogato)
            {
                case 1:
                    ADOPTA = Instantiate(Resources.Load("CatBlackMascota")) as GameObject;
                    break;
                case 2:
                    ADOPTA = Instantiate(Resources.Load("CatAmericanWirehairMascota")) as GameObject;
                    break;
                case 3:
                    ADOPTA = Instantiate(Resources.Load("CatSiamese")) as GameObject;
                    break;
                case 4:
                    ADOPTA = Instantiate(Resources.Load("CatBritishShorthair")) as GameObject;
                    break;
                case 5:
                    ADOPTA = Instantiate(Resources.Load("CatMaineCoon")) as GameObject;
                    break;
                case 6:
                    ADOPTA = Instantiate(Resources.Load("CatPersianCat")) as GameObject;
                    break;
                case 7:
                    ADOPTA = Instantiate(Resources.Load("CatSphynx")) as GameObject;
                    break;
                case 8:
                    ADOPTA = Instantiate(Resources.Load("CatAmericanWirehairMascotaGRIS")) as GameObject;
                    break;
                case 9:
                    ADOPTA = Instantiate(Resources.Load("CatPersianCatGRIS")) as GameObject;
                    break;
                case 10:
                    ADOPTA = Instantiate(Resources.Load("CatPersianCatBLANCO")) as GameObject;
                    break;
                case 11:
                    ADOPTA = Instantiate(Resources.Load("CatMaineCoonNEGRO")) as GameObject;
                    break;
                case 12:
                    ADOPTA = Instantiate(Resources.Load("CatBritishShorthairBEIGE")) as GameObject;
                    break;
            }
            Vector3 posicionEGG = VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().transform.position;
            ADOPTA.transform.position = posicionEGG;
            ADOPTA.GetComponent<Mascota>().migallinero = VariablesGlobales.estructuraconsitiolibre;
            ADOPTA.GetComponent<Mascota>().NOMBREMASCOTA = VariablesGlobales.NOMBREMASCOTA;
            ADOPTA.GetComponent<Mascota>().RenombraAnimalNuevo();
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES = VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES + 1;
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().AsignaAnimalaEstaEstructura(ADOPTA);
            if (!alempezareljuego)
            {
                CreaAnimalCompradoenMatrizyLoOculta(ADOPTA, true);
            }
            PlaySoundAccept();
            VariablesGlobales.estructuraconsitiolibre.GetComponent<Cartel>().textocartel.text = VariablesGlobales.NOMBREMASCOTA;
            return 0;
        }
        else
        {
            return 5;
        }
    }
}
