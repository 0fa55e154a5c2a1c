/*
 * Builds the player's farm name in the current game language. MuestraPlayerNameYFarmName clears
 * the local name and reduces the five language flags to one. It then reads
 * VariablesGlobales.PLAYERNAME and writes the result to farmName and VariablesGlobales.FARMNAME.
 * The wording follows VariablesGlobales.IDIOMA, not the language flags.
 */
using Devdog.InventoryPro;
using UnityEngine;

public class NombrePlayeryGranjaPlayer : MonoBehaviour
{
    public string playerName = "";
    public string farmName = "";

    public bool idiomaIsEnglish;
    public bool idiomaIsChinese;
    public bool idiomaIsGerman;
    public bool idiomaIsSpanish;
    public bool idiomaIsCatalan;

    void Awake()
    {
    }


    public void MuestraPlayerNameYFarmName()
    {
       

        playerName = "";
   

        IdiomaSeleccionado();
        GeneraNombreDeGranjaAPartirDeNombrePlayer();

        Debug.Log(playerName);
        Debug.Log(farmName);
    }

    public void IdiomaSeleccionado()
    {
        // Keeps only the first true flag, in the order English, Chinese, German, Spanish, Catalan,
        // and clears the rest; if none is set, nothing changes.
        if (idiomaIsEnglish == true)
        {
            idiomaIsChinese = false;
            idiomaIsGerman = false;
            idiomaIsSpanish = false;
            idiomaIsCatalan = false;
            
        }
        else if (idiomaIsChinese == true)
        {
            idiomaIsEnglish = false;
            idiomaIsGerman = false;
            idiomaIsSpanish = false;
            idiomaIsCatalan = false;
        }
        else if (idiomaIsGerman == true)
        {
            idiomaIsEnglish = false;
            idiomaIsChinese = false;
            idiomaIsSpanish = false;
            idiomaIsCatalan = false;
        }
        else if (idiomaIsSpanish == true)
        {
            idiomaIsEnglish = false;
            idiomaIsChinese = false;
            idiomaIsGerman = false;
            idiomaIsCatalan = false;
        }
        else if (idiomaIsCatalan == true)
        {
            idiomaIsEnglish = false;
            idiomaIsChinese = false;
            idiomaIsGerman = false;
            idiomaIsSpanish = false;
        }
    }

    public void GeneraNombreDeGranjaAPartirDeNombrePlayer()
    {
        Debug.Log("Playername " + VariablesGlobales.PLAYERNAME);
        playerName = VariablesGlobales.PLAYERNAME;

        // An empty or null name gives a space, which never matches 's'. The check is
        // case-sensitive: "Lucas" gives "Lucas' Farm", "LUCAS" gives "LUCAS's Farm" and "Ana"
        // gives "Ana's Farm".
        char ultimaletraplayername = string.IsNullOrEmpty(playerName) ? ' ' : playerName[playerName.Length - 1];

        switch (VariablesGlobales.IDIOMA)
        {
            case 0:
                if (ultimaletraplayername == 's')
                {
                    farmName = playerName + "' Farm";
                }
                else
                {
                    farmName = playerName + "'s Farm";
                }
                break;

            case 1:
                farmName = "Granja de " + playerName;
                break;

            case 2:
                if (ultimaletraplayername == 's')
                {
                    farmName = playerName + "' Bauernhof";
                }
                else
                {
                    farmName = playerName + "'s Bauernhof";
                }
                break;

            case 3:
                farmName = "Granja de " + playerName;
                break;

            case 4:
                farmName = playerName + "的农场";
                break;

            // Language 5 and any unlisted value leave farmName as it was, and that earlier value
            // is still copied to FARMNAME.
            case 5:
                break;

        }
        VariablesGlobales.FARMNAME = farmName;
        Debug.Log("Farm name " + VariablesGlobales.FARMNAME);

    }
}
