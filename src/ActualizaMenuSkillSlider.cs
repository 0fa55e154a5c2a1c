/*
 * Draws one skill's progress as ten bar images and a level number. ActualizaIndicadoresSkill
 * empties all bars and fills every bar below the current level index. It gives the bar at that
 * index a partial fill from CalculaValor. CalculaValor measures how far the stat's experience has
 * moved between the level's starting points and its required experience.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Devdog.InventoryPro;
public class ActualizaMenuSkillSlider: MonoBehaviour{
	
	/// <summary>
	/// Bars in order: nivel1 stands for level index 0 and nivel10 for index 9.
	/// </summary>
	public Image nivel1;
    public Image nivel2;
    public Image nivel3;
    public Image nivel4;
    public Image nivel5;
    public Image nivel6;
    public Image nivel7;
    public Image nivel8;
    public Image nivel9;
    public Image nivel10;
    public Text nivelito;
    

    


    /// <summary>
    /// The number is written before the switch because CalculaValor may overwrite it with 10.
    /// Example: index 3 fills nivel1 to nivel3 completely and nivel4 partly, and leaves nivel5 to
    /// nivel10 empty. Any index outside 0 to 9 reaches the default and fills all ten.
    /// </summary>
    public void ActualizaIndicadoresSkill(IStat skill){
		// NIVEL ACTUAL del indicador
        nivelito.text = ""+skill.currentLevelIndex;
        // All bars are cleared first, so a lower level than in the previous call leaves no stale
        // fill.
        nivel1.fillAmount = 0;
        nivel2.fillAmount = 0;
        nivel3.fillAmount = 0;
        nivel4.fillAmount = 0;
        nivel5.fillAmount = 0;
        nivel6.fillAmount = 0;
        nivel7.fillAmount = 0;
        nivel8.fillAmount = 0;
        nivel9.fillAmount = 0;
        nivel10.fillAmount = 0;
        switch(skill.currentLevelIndex){
            case 0:
                nivel1.fillAmount = CalculaValor(skill);
                break;
            case 1:
                nivel1.fillAmount = 1;
                nivel2.fillAmount = CalculaValor(skill);
                break;
            case 2:
                nivel1.fillAmount = 1;
                nivel2.fillAmount = 1;
                nivel3.fillAmount = CalculaValor(skill);
                break;
            case 3:
                nivel1.fillAmount = 1;
                nivel2.fillAmount = 1;
                nivel3.fillAmount = 1;
                nivel4.fillAmount = CalculaValor(skill);
                break;
            case 4:
                nivel1.fillAmount = 1;
                nivel2.fillAmount = 1;
                nivel3.fillAmount = 1;
                nivel4.fillAmount = 1;
                nivel5.fillAmount = CalculaValor(skill);
                break;
            case 5:
                nivel1.fillAmount = 1;
                nivel2.fillAmount = 1;
                nivel3.fillAmount = 1;
                nivel4.fillAmount = 1;
                nivel5.fillAmount = 1;
                nivel6.fillAmount = CalculaValor(skill);
                break;
            case 6:
                nivel1.fillAmount = 1;
                nivel2.fillAmount = 1;
                nivel3.fillAmount = 1;
                nivel4.fillAmount = 1;
                nivel5.fillAmount = 1;
                nivel6.fillAmount = 1;
                nivel7.fillAmount = CalculaValor(skill);
                break;
            case 7:
                nivel1.fillAmount = 1;
                nivel2.fillAmount = 1;
                nivel3.fillAmount = 1;
                nivel4.fillAmount = 1;
                nivel5.fillAmount = 1;
                nivel6.fillAmount = 1;
                nivel7.fillAmount = 1;
                nivel8.fillAmount = CalculaValor(skill);
                break;
            case 8:
                nivel1.fillAmount = 1;
                nivel2.fillAmount = 1;
                nivel3.fillAmount = 1;
                nivel4.fillAmount = 1;
                nivel5.fillAmount = 1;
                nivel6.fillAmount = 1;
                nivel7.fillAmount = 1;
                nivel8.fillAmount = 1;
                nivel9.fillAmount = CalculaValor(skill);
                break;
            case 9:
                nivel1.fillAmount = 1;
                nivel2.fillAmount = 1;
                nivel3.fillAmount = 1;
                nivel4.fillAmount = 1;
                nivel5.fillAmount = 1;
                nivel6.fillAmount = 1;
                nivel7.fillAmount = 1;
                nivel8.fillAmount = 1;
                nivel9.fillAmount = 1;
                nivel10.fillAmount = CalculaValor(skill);
                break;
            default: // 10 el máximo
                nivel1.fillAmount = 1;
                nivel2.fillAmount = 1;
                nivel3.fillAmount = 1;
                nivel4.fillAmount = 1;
                nivel5.fillAmount = 1;
                nivel6.fillAmount = 1;
                nivel7.fillAmount = 1;
                nivel8.fillAmount = 1;
                nivel9.fillAmount = 1;
                nivel10.fillAmount = 1;
                break;
        }
        
    }

    /// <summary>
    /// The fraction is (currentExperience - start) / (required - start), where start comes from
    /// moduloscomunes for the current index. Example: start 100, required 300 and experience 200
    /// give 0.5.
    /// </summary>
    private float CalculaValor(IStat skill)
    {
        float valorinicial = moduloscomunes.DevuelvePuntosInicialesSkillLevel(skill.currentLevelIndex);
        float valorfinal = skill.currentLevel.experienceRequired;
        float porcentajefinal = (skill.currentExperience - valorinicial ) / (valorfinal-valorinicial);
        Debug.Log(skill.definition.statName + ": " + valorinicial + " / " + valorfinal + " - " + skill.currentExperience + " : "+ porcentajefinal);
        // At index 9 with experience past the last requirement, the shown level becomes 10 while
        // the index stays 9. The returned fraction is then above 1.
        if (skill.currentExperience > valorfinal && skill.currentLevelIndex == 9){
            Debug.Log("tienes el nivel máximo en "+skill.definition.statName);
            nivelito.text = "10";
        }
        return porcentajefinal;
   
    }

	


}
