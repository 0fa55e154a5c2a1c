/*
 * Fills the end-of-day summary window from global state and the protagonist's
 * ThirdPersonCharacter: date, season and year, the day's money, plot rent and each skill's level
 * index. It also credits the rent as currency and starts a 15-second timer that, if the window is
 * still open, starts the next day and hides the window. Each call repeats both the credit and the
 * timer, so it should run once per summary shown.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Devdog.InventoryPro;
using Devdog.InventoryPro.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using DevdogUITabs;
using Devdog.General.UI;
using UnityEngine.Events;

public class ActualizaMenuResumenDia : MonoBehaviour
{
    public UnityEngine.UI.Text diatext;//ok
    public UnityEngine.UI.Text estacionany;//ok
    public UnityEngine.UI.Text dinerotext;//ok

    public UnityEngine.UI.Text dinerodia;//ok

    public UnityEngine.UI.Text skillslevels;//ok

    public UnityEngine.UI.Text daylyrenttext;//ok

    public UnityEngine.UI.Text daylyrentdinerodia;//ok


    public UnityEngine.UI.Text playerlevel;

    public UnityEngine.UI.Text farminglevel;

    public UnityEngine.UI.Text gatheringlevel;

    public UnityEngine.UI.Text woodcuttinglevel;

    public UnityEngine.UI.Text mininglevel;

    public UnityEngine.UI.Text recyclinglevel;

    public UnityEngine.UI.Text fishinglevel;

    public UnityEngine.UI.Text craftinglevel;

    public UnityEngine.UI.Text cookinglevel;

    public UnityEngine.UI.Text merchantinglevel;

    public UnityEngine.UI.Text buttontext;//ok

    public void ActualizaDatosMenuResumenDia()
    {
        
        buttontext.text = VariablesGlobales.TEXT[297];

        string DiaSemana = moduloscomunes.DevuelveDiadelaSemana(VariablesGlobales.DIASEMANAGAME);
        // The chained assignment writes the same "weekday day-of-month" string to the global date
        // label and to this window's label.
        diatext.text = VariablesGlobales.DIAtext.GetComponent<UnityEngine.UI.Text>().text = DiaSemana + " " + VariablesGlobales.DIAMESGAME;
        string estacion = moduloscomunes.DevuelveEstacion();
        estacionany.text = estacion + " - " + VariablesGlobales.TEXT[26] + ": " + VariablesGlobales.YEARGAME;
        skillslevels.text = VariablesGlobales.TEXT[296];
        dinerotext.text = VariablesGlobales.TEXT[254] + ":";
        dinerodia.text = VariablesGlobales.DINERODIARIO.ToString();
        daylyrenttext.text = VariablesGlobales.TEXT[88];
        // The rent value is used twice: shown here and credited further down when positive.
        int alquiler = moduloscomunes.DevuelveAlquilerPARCELAS();
        daylyrentdinerodia.text = alquiler.ToString();

        int PlayerLevelStat = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().PlayerLevelStat.currentLevelIndex;
        int DevuelvePlayerLevel = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().DevuelvePlayerLevel();
        // The player level line appears only when the computed level is above the stat's current
        // index and differs from the last level shown, which is kept in
        // VariablesGlobales.PlayerLevel; zero there means none recorded yet. Example: index 3,
        // computed 4, stored 3 gives "4" and stores 4; the next summary with the same values finds
        // 4 equal to 4 and leaves the line blank.
        if(DevuelvePlayerLevel > PlayerLevelStat)
        {
            if(VariablesGlobales.PlayerLevel != 0)
            {
                if(DevuelvePlayerLevel != VariablesGlobales.PlayerLevel)
                {
                    playerlevel.text = VariablesGlobales.TEXT[5] + ": " + DevuelvePlayerLevel.ToString();
                    VariablesGlobales.PlayerLevel = DevuelvePlayerLevel;
                }
                else
                {
                    playerlevel.text = "";
                }
                
            }
            else
            {
                playerlevel.text = VariablesGlobales.TEXT[5] + ": " + DevuelvePlayerLevel.ToString();
                VariablesGlobales.PlayerLevel = DevuelvePlayerLevel;
            }
            
        }
        else
        {
            playerlevel.text = "";
        }       

        // Each skill line shows the stat's currentLevelIndex as it stands, whether or not it
        // changed today.
        farminglevel.text = VariablesGlobales.TEXT[6] + ": " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FarmingStat.currentLevelIndex.ToString();

        gatheringlevel.text = VariablesGlobales.TEXT[7] + ": " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().GatheringStat.currentLevelIndex.ToString();

        woodcuttinglevel.text = VariablesGlobales.TEXT[8] + ": " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().WoodcuttingStat.currentLevelIndex.ToString();

        mininglevel.text = VariablesGlobales.TEXT[9] + ": " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MiningStat.currentLevelIndex.ToString();

        recyclinglevel.text = VariablesGlobales.TEXT[10] + ": " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().RecyclingStat.currentLevelIndex.ToString();

        fishinglevel.text = VariablesGlobales.TEXT[11] + ": " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FishingStat.currentLevelIndex.ToString();

        craftinglevel.text = VariablesGlobales.TEXT[12] + ": " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CraftingStat.currentLevelIndex.ToString();

        cookinglevel.text = VariablesGlobales.TEXT[13] + ": " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CookingStat.currentLevelIndex.ToString();

        merchantinglevel.text = VariablesGlobales.TEXT[14] + ": " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MerchantingStat.currentLevelIndex.ToString();


        // Adds the rent to currency 1 each time this method runs; zero or negative rent adds
        // nothing.
        if(alquiler > 0)
        {
            InventoryManager.AddCurrency(1, (float)alquiler);
        }

        // Each call starts its own timer, so opening the summary twice leaves two timers running.
        StartCoroutine(CierraVentanaAutomaticamente());

        
    }

    IEnumerator CierraVentanaAutomaticamente()
    {

        yield return new WaitForSeconds(15f);
        // Checking visibility after the wait keeps a window the player already closed from
        // starting the day a second time; when still open, the new day starts before the window is
        // hidden.
        if (VariablesGlobales.VENTANARESUMENDIA.GetComponent<UIWindow>().isVisible)
        {
            Debug.Log("Ventana resumen dia se cierra automáticamente tras 15 segundos de inactividad");
            moduloscomunes.IniciaUnNuevoDia();
            VariablesGlobales.VENTANARESUMENDIA.GetComponent<UIWindow>().Hide();
        }
        else
        {
            Debug.Log("Ventana resumen dia no se cierra automáticamente porque ya la cerraste manualmente");
        }
    }
    /// <summary>
    /// Maps a skill's progress onto a slider: the minimum is the points at which the current level
    /// starts, the maximum the experience that level requires, the value the current experience.
    /// </summary>
    void ActualizaSliderSkill(Slider slider, Devdog.InventoryPro.IStat skill)
    {
        slider.minValue = moduloscomunes.DevuelvePuntosInicialesSkillLevel(skill.currentLevelIndex);
        slider.maxValue = skill.currentLevel.experienceRequired;
        slider.value = skill.currentExperience;
    }
}
