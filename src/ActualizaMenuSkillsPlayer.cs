/*
 * Refreshes the skills panel. For each of nine skills it sets a localized label and passes the
 * player character's matching stat to that skill's ActualizaMenuSkillSlider, which draws the bars
 * and the level number.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DarkTonic.MasterAudio;
using DG.Tweening;

public class ActualizaMenuSkillsPlayer: MonoBehaviour{
	
	
    /// <summary>
    /// One label per skill, filled from consecutive TEXT entries 6 to 14 in the order declared.
    /// </summary>
    public Text farminglevel;
    public Text gatheringlevel;
    public Text woodcuttinglevel;
    public Text mininglevel;
    public Text recyclinglevel;
    public Text fishinglevel;
    public Text craftinglevel;
    public Text cookinglevel;
    public Text merchantinglevel;

    /// <summary>
    /// Each of these objects must carry an ActualizaMenuSkillSlider. The stat sent to each one is
    /// paired by name, for example farming with FarmingStat.
    /// </summary>
    public GameObject farming;
    public GameObject gathering;
    public GameObject woodcutting;
    public GameObject mining;
    public GameObject recycling;
    public GameObject fishing;
    public GameObject crafting;
    public GameObject cooking;
    public GameObject merchanting;
    

	/// <summary>
	/// VariablesGlobales.protagonista must hold a ThirdPersonCharacter. The component is fetched
	/// again for every skill. An exception on one skill stops the update of all the skills after
	/// it.
	/// </summary>
	public void ActualizaDatosMenuSkills(){
		
        farminglevel.text = VariablesGlobales.TEXT[6];
        farming.GetComponent<ActualizaMenuSkillSlider>().ActualizaIndicadoresSkill(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FarmingStat);
        gatheringlevel.text = VariablesGlobales.TEXT[7];
        gathering.GetComponent<ActualizaMenuSkillSlider>().ActualizaIndicadoresSkill(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().GatheringStat);
        woodcuttinglevel.text = VariablesGlobales.TEXT[8];
        woodcutting.GetComponent<ActualizaMenuSkillSlider>().ActualizaIndicadoresSkill(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().WoodcuttingStat);
        mininglevel.text = VariablesGlobales.TEXT[9];
        mining.GetComponent<ActualizaMenuSkillSlider>().ActualizaIndicadoresSkill(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MiningStat);
        recyclinglevel.text = VariablesGlobales.TEXT[10];
        recycling.GetComponent<ActualizaMenuSkillSlider>().ActualizaIndicadoresSkill(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().RecyclingStat);
        fishinglevel.text = VariablesGlobales.TEXT[11];
        fishing.GetComponent<ActualizaMenuSkillSlider>().ActualizaIndicadoresSkill(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FishingStat);
        craftinglevel.text = VariablesGlobales.TEXT[12];
        crafting.GetComponent<ActualizaMenuSkillSlider>().ActualizaIndicadoresSkill(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CraftingStat);
        cookinglevel.text = VariablesGlobales.TEXT[13];
        cooking.GetComponent<ActualizaMenuSkillSlider>().ActualizaIndicadoresSkill(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CookingStat);
        merchantinglevel.text = VariablesGlobales.TEXT[14];
        merchanting.GetComponent<ActualizaMenuSkillSlider>().ActualizaIndicadoresSkill(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MerchantingStat);
	}
}
