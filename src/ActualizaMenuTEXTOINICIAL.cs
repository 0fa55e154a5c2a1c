/*
 * Runs once at startup in Awake. It hides the cursor, logs the operating system and maps the
 * system language to an index in VariablesGlobales.IDIOMA. It then loads that language's text
 * resource into VariablesGlobales.TEXT and fills two start-screen labels. The menu scripts read
 * TEXT by index, so this load has to come before they display anything.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Steamworks;

public class ActualizaMenuTEXTOINICIAL : MonoBehaviour {
	
	public Text texto;
	public Text textoepilecticos;
	


	void Awake () {
		
		Cursor.visible = false;
		Debug.Log("SISTEMA OPERATIVO:");
		Debug.Log(SystemInfo.operatingSystem);
		Debug.Log("--------------");
		
		Debug.Log("Intenta detectar idioma");
		
		// All three Chinese variants map to 4. Any language not listed falls back to 0, the same
		// index as English.
		switch(Application.systemLanguage){
			case SystemLanguage.English:
				VariablesGlobales.IDIOMA = 0;
				break;
			case SystemLanguage.Spanish:
				VariablesGlobales.IDIOMA = 1;
				break;
			case SystemLanguage.German:
				VariablesGlobales.IDIOMA = 2;
				break;
			case SystemLanguage.Catalan:
				VariablesGlobales.IDIOMA = 3;
				break;
			case SystemLanguage.ChineseSimplified:
				VariablesGlobales.IDIOMA = 4;
				break;
			case SystemLanguage.ChineseTraditional:
				VariablesGlobales.IDIOMA = 4;
				break;
			case SystemLanguage.Chinese:
				VariablesGlobales.IDIOMA = 4;
				break;
			case SystemLanguage.French:
				VariablesGlobales.IDIOMA = 5;
				break;
			case SystemLanguage.Japanese:
				VariablesGlobales.IDIOMA = 6;
				break;
			default:
				VariablesGlobales.IDIOMA = 0;
				break;
		}
		
		Debug.Log("Idioma detectado: " + VariablesGlobales.IDIOMA);

		// The texts are loaded before the labels below read TEXT. Replace turns each literal
		// backslash-n pair in that entry into a real newline.
		CargaTextos();
		texto.text = VariablesGlobales.TEXT[2863].Replace("\\n", "\n");
		textoepilecticos.text = VariablesGlobales.TEXT[2880];
	
	}

	

	/// <summary>
	/// Each IDIOMA set in Awake, 0 to 6, loads its own file.
	/// </summary>
	void CargaTextos(){
        switch(VariablesGlobales.IDIOMA){
            case 0: // ENGLISH
                CargaFileIdiomaTxT("LANGUAGE_ENGLISH");
                break;
            case 1: // SPANISH
                CargaFileIdiomaTxT("LANGUAGE_SPANISH");    
                break;
            case 2: // GERMAN   
                CargaFileIdiomaTxT("LANGUAGE_GERMAN");    
                break;
            case 3: // CATALAN   
                CargaFileIdiomaTxT("LANGUAGE_CATALAN");    
                break;
            case 4: // SIMPLIFIED CHINESE   
                CargaFileIdiomaTxT("LANGUAGE_SIMPLIFIEDCHINESE");    
                break;
            case 5: // FRENCH   
                CargaFileIdiomaTxT("LANGUAGE_FRENCH");    
                break;
            case 6: // JAPANESE
                CargaFileIdiomaTxT("LANGUAGE_JAPANESE");
                break;
        }
    }

    /// <summary>
    /// Line i of the resource, counted from 0 after splitting on the newline character, becomes
    /// TEXT[i]. Entries beyond the file's line count keep their old values. The resource must exist
    /// and be a TextAsset for the cast and the .text read to succeed.
    /// </summary>
    public void CargaFileIdiomaTxT(string FICHEROTEXTOS){
        int f;
		Debug.Log("CargaFileIdiomaTxT "+FICHEROTEXTOS);
        string[] idioma = (Resources.Load(FICHEROTEXTOS) as TextAsset).text.Split('\n');
        for (f = 0; f < idioma.Length; ++f){
            VariablesGlobales.TEXT[f] = idioma[f];
        }
		Debug.Log("COMPLETA CargaFileIdiomaTxT "+FICHEROTEXTOS);
    }
}
