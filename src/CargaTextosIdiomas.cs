/*
 * Loads the current language's interface texts and item names from .txt files in
 * Application.dataPath/Resources into VariablesGlobales arrays. CargarTextosporIdioma picks the
 * file pair from IDIOMA, and each loader scans the folder for an exact file name. On a match it
 * calls CargaString, which fills the shared buffer linesFromfile, and then copies that buffer into
 * TEXT or into itemname/itemdesc. Because both loaders read the same buffer, the item load
 * overwrites the language lines, so the two must run one after the other.
 */
using System;
using System.IO;
using UnityEngine;

public class CargaTextosIdiomas : MonoBehaviour
{
    private int i;

    private void Awake()
    {
    }

    public void CargarTextosporIdioma(int idioma = -1)
    {
        // The flag is raised even when idioma is -1, that is, when only the current language is
        // being reloaded.
        VariablesGlobales.IDIOMACAMBIADO = true;
        if (idioma != -1)
        {
            VariablesGlobales.IDIOMA = idioma;
            // A new language is saved into every saved game through the LevelControl object before
            // any file is read.
            GameObject.Find("LevelControl").GetComponent<moduloscomunes>().GuardaVariablesGlobalesaTodaslasPartidas();
        }
        // Only 0 (English) and 1 (Spanish) load files. Any other IDIOMA value leaves TEXT and the
        // item arrays as they were.
        switch (VariablesGlobales.IDIOMA)
        {
            case 0:
                CargaFileIdioma("LANGUAGE_ENGLISH.txt");
                CargaFileItems("ITEMS_ENGLISH.txt");
                break;

            case 1:
                CargaFileIdioma("LANGUAGE_SPANISH.txt");
                CargaFileItems("ITEMS_SPANISH.txt");
                break;
        }
    }

    public void CargaFileItems(string FICHEROTEXTOS)
    {
        var str = Application.dataPath + "/Resources/";
        // DirectoryInfo.GetFiles throws if the Resources folder does not exist next to the data
        // path. Names are compared exactly, so a file whose name differs only in case is not
        // loaded.
        var array = new DirectoryInfo(str).GetFiles("*.txt");
        Debug.Log("directorio de cargado de ficheros de idiomas: " + str);
        foreach (var info in array)
        {
            Debug.Log("fullname: " + info.Name + " FICHEROTEXTOS " + FICHEROTEXTOS);
            if (info.Name == FICHEROTEXTOS)
            {
                Debug.Log("ITEMS NAMES encontrado " + str + " " + info.FullName);
                var flag = CargaString(info.FullName);
                Debug.Log("resultado " + flag);
                if (flag)
                {
                    var num = 0;
                    // Lines are read in pairs: an even line is the item name and the next line is
                    // its description. A 4-line file splits into 5 entries (the last one empty
                    // because of the trailing newline), giving pairs (0,1) and (2,3) and then
                    // stopping at i = 4.
                    for (var i = 0; i + 1 < VariablesGlobales.linesFromfile.Length; i += 2)
                    {
                        VariablesGlobales.itemname[num] = VariablesGlobales.linesFromfile[i];
                        VariablesGlobales.itemdesc[num] = VariablesGlobales.linesFromfile[i + 1];
                        num++;
                    }
                }
            }
        }
    }

    public void CargaFileIdioma(string FICHEROTEXTOS)
    {
        var str = Application.dataPath + "/Resources/";
        var array = new DirectoryInfo(str).GetFiles("*.txt");
        Debug.Log("directorio de cargado de ficheros de idiomas: " + str);
        foreach (var info in array)
        {
            Debug.Log("fullname: " + info.Name + " FICHEROTEXTOS " + FICHEROTEXTOS);
            if (info.Name == FICHEROTEXTOS)
            {
                Debug.Log("idioma encontrado " + str + " " + info.FullName);
                var flag = CargaString(info.FullName);
                Debug.Log("resultado " + flag);
                if (flag)
                {
                    // File line k, counted from zero, becomes TEXT[k], so TEXT[42] is the file's
                    // 43rd line. The empty entry after the final newline is copied too.
                    for (var i = 0; i < VariablesGlobales.linesFromfile.Length; i++)
                    {
                        Debug.Log(i);
                        VariablesGlobales.TEXT[i] = VariablesGlobales.linesFromfile[i];
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns false and leaves the globals untouched when the file does not exist. Otherwise it
    /// rebuilds the text line by line with "\n" separators, so Windows line endings also come out
    /// as plain "\n".
    /// </summary>
    public bool CargaString(string filename)
    {
        Debug.Log("CargaString TextosIdiomas filename " + filename);
        if (File.Exists(filename))
        {
            Debug.Log("existe " + filename);
            var stream = new FileStream(filename, FileMode.Open, FileAccess.Read);
            var reader = new StreamReader(stream);
            VariablesGlobales.stringFromfile = "";
            string str = null;
            var str2 = "";
            var num = 0;
            while ((str2 = reader.ReadLine()) != null)
            {
                str = str + str2 + "\n";
                num++;
            }
            VariablesGlobales.stringFromfile = str;
            reader.Close();
            stream.Close();
            VariablesGlobales.linesFromfileUNALINEA = str;
            // "\n"[0] is the newline character. Because every line was followed by one, the last
            // array element is always an empty string.
            VariablesGlobales.linesFromfile = str.Split("\n"[0]);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Sets the language flags and, for language 1 only, copies IDIOMA into the field i. It reads
    /// no files.
    /// </summary>
    public void CargarTextosporIdiomaOLD(int idioma = -1)
    {
        VariablesGlobales.IDIOMACAMBIADO = true;
        if (idioma != -1) VariablesGlobales.IDIOMA = idioma;
        switch (VariablesGlobales.IDIOMA)
        {
            case 1:
                i = VariablesGlobales.IDIOMA;
                break;

            default:
                return;
        }
    }
}
