/*
 * Starts the FBPP save system once per run from Awake, with autosave on and scrambling off. A
 * global flag stops a second start if another copy of this component wakes later. The save file
 * goes under the project's data folder in Resources/save, and that folder is created first if it
 * is missing.
 */
using UnityEngine;


public class FBPPInitializationManager : MonoBehaviour
{
    private void Awake()
    {
        // The global flag outlives this object, so scene reloads or duplicate managers skip Start.
        if (!VariablesGlobales.PlayerPrefsFBPPINICIALIZADO)
        {
            FBPP.Start(new FBPPConfig
            {
                SaveFileName = "00-FBPP.txt",
                AutoSaveData = true,
                ScrambleSaveData = false, //PlayerPrefs original 
                EncryptionSecret = "",
                SaveFilePath = pathForDocumentsFileSaved(),
                OnLoadError = () =>
                {
                }
            });
            VariablesGlobales.PlayerPrefsFBPPINICIALIZADO = true;
        }
    }

    public static string pathForDocumentsFileSaved()
    {
        // Writing PATHMASTER is a side effect other code can read, even when only the path was
        // wanted.
        VariablesGlobales.PATHMASTER = Application.dataPath;
        string fileName = "";
       

        fileName = VariablesGlobales.PATHMASTER + "/Resources/save/";


        // Creating the folder before FBPP.Start means the first save has somewhere to be written.
        if (!System.IO.Directory.Exists(fileName))
        {
            System.IO.Directory.CreateDirectory(fileName);
        }

        Debug.Log("directorio de guardado de ficheros PlayerPrefs FBPP: " + fileName);

        return fileName;
    }

    
}
