/*
 * Fills in a summary panel for one skill. The panel shows a localized heading, two improvement
 * texts, up to eight recipe slots and a refreshed indicator for each of the nine skills.
 * ActualizaDatosMenuResumenSkillsDia is the entry point. It reads
 * VariablesGlobales.NumSkillqueSube, where 1 to 9 selects farming, gathering, woodcutting, mining,
 * recycling, fishing, crafting, cooking or merchanting. It then calls
 * MuestraRecetasdeSubidasdeNivel, which clears the bp fields and slots, lets one Desbloquea method
 * fill bp to bp8 from moduloscomunes.AprendeBluePrints for the skill's current level index, and
 * then shows each slot whose field is not null. The bp fields are shared between those three
 * steps, so the reset, the fill and the display must run in that order in one call.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Devdog.General.UI;

using Random = UnityEngine.Random;
using Devdog.InventoryPro;


/// <summary>
/// MonoBehaviour whose Text, GameObject and slot fields are wired in the scene. All of its content
/// is read from VariablesGlobales: the TEXT string table, the protagonista character and the skill
/// selector.
/// </summary>
public class ActualizaMenuResumenSkillsDia : MonoBehaviour
{
    /// <summary>
    /// Heading of the panel, set from TEXT[298] on each refresh.
    /// </summary>
    public Text titulo;
    /// <summary>
    /// Label for each skill's indicator, filled from TEXT[6] to TEXT[14] in the same skill order as
    /// the selector values 1 to 9.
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
    /// Skill panels, each expected to carry an ActualizaMenuSkillSlider component; GetComponent
    /// returns null if one is missing.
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


    public ItemCollectionSlotUI Ifarming;
    public ItemCollectionSlotUI Igathering;
    public ItemCollectionSlotUI Iwoodcutting;
    public ItemCollectionSlotUI Imining;
    public ItemCollectionSlotUI Irecycling;
    public ItemCollectionSlotUI Ifishing;
    public ItemCollectionSlotUI Icrafting;
    public ItemCollectionSlotUI Icooking;
    public ItemCollectionSlotUI Imerchanting;

    /// <summary>
    /// Text of the panel's button, set from TEXT[297].
    /// </summary>
    public Text buttontext;

/// <summary>
/// Recipe results for the current refresh. A field left null means its slot stays hidden.
/// Desbloquea methods only assign these fields; they show nothing themselves until
/// MuestraRecetasdeSubidasdeNivel reads them back.
/// </summary>
CraftingBlueprint bp = null;
    CraftingBlueprint bp2 = null;
    CraftingBlueprint bp3 = null;
    CraftingBlueprint bp4 = null;
    CraftingBlueprint bp5 = null;
    CraftingBlueprint bp6 = null;
    CraftingBlueprint bp7 = null;
    CraftingBlueprint bp8 = null;

    /// <summary>
    /// Slots paired by position with the bp fields: Iblueprint shows bp, Iblueprint2 shows bp2, and
    /// so on up to Iblueprint8 and bp8.
    /// </summary>
    public ItemCollectionSlotUI Iblueprint;
    public ItemCollectionSlotUI Iblueprint2;
    public ItemCollectionSlotUI Iblueprint3;
    public ItemCollectionSlotUI Iblueprint4;
    public ItemCollectionSlotUI Iblueprint5;
    public ItemCollectionSlotUI Iblueprint6;
    public ItemCollectionSlotUI Iblueprint7;
    public ItemCollectionSlotUI Iblueprint8;
    /// <summary>
    /// Header over the recipe list. It is set from TEXT[302] only when the first slot is filled and
    /// cleared on every reset.
    /// </summary>
    public Text bptext;

/// <summary>
/// Receives "&lt;skill name&gt; - &lt;TEXT[299]&gt; &lt;level index&gt;". For example, with the
/// selector at 4 and a mining level index of 6, it reads "TEXT[9] - TEXT[299] 6".
/// </summary>
public Text Stattext;
/// <summary>
/// Two improvement lines for the selected skill. The second is set to an empty string for
/// recycling, crafting, cooking and merchanting, which have only one line.
/// </summary>
public Text StatImprovementtext1;
public Text StatImprovementtext2;
/// <summary>
/// Rebuilds the whole panel from global state; call it after VariablesGlobales.NumSkillqueSube and
/// the character's stats hold their new values, because everything shown is read at call time.
/// </summary>
public void ActualizaDatosMenuResumenSkillsDia(){

    titulo.text = VariablesGlobales.TEXT[298];
    buttontext.text = VariablesGlobales.TEXT[297];

    // The recipe slots are rebuilt before the texts. The two steps share no data, so their order
    // does not change the result.
    MuestraRecetasdeSubidasdeNivel(VariablesGlobales.NumSkillqueSube);

    // Selects the skill name and improvement texts by selector value. A value outside 1 to 9
    // matches no case, so Stattext and both improvement texts keep whatever a previous call left
    // in them. The skill name index is the selector plus 5: selector 3 gives TEXT[8], with
    // improvement texts TEXT[305] and TEXT[306].
    switch (VariablesGlobales.NumSkillqueSube)
        {
        case 1:
            Stattext.text = VariablesGlobales.TEXT[6]+ " - "+VariablesGlobales.TEXT[299]+" "+ VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FarmingStat.currentLevelIndex;
        // The improvement indices advance in pairs from 300 and skip 302, which the recipe header
        // uses.
        StatImprovementtext1.text = VariablesGlobales.TEXT[300];
        StatImprovementtext2.text = VariablesGlobales.TEXT[301];
        break;
        case 2:
            Stattext.text = VariablesGlobales.TEXT[7] + " - " + VariablesGlobales.TEXT[299] + " " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().GatheringStat.currentLevelIndex;
        StatImprovementtext1.text = VariablesGlobales.TEXT[303];
        StatImprovementtext2.text = VariablesGlobales.TEXT[304];
            break;
        case 3:
            Stattext.text = VariablesGlobales.TEXT[8] + " - " + VariablesGlobales.TEXT[299] + " " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().WoodcuttingStat.currentLevelIndex;
        StatImprovementtext1.text = VariablesGlobales.TEXT[305];
        StatImprovementtext2.text = VariablesGlobales.TEXT[306];
            break;
        case 4:
            Stattext.text = VariablesGlobales.TEXT[9] + " - " + VariablesGlobales.TEXT[299] + " " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MiningStat.currentLevelIndex;
        StatImprovementtext1.text = VariablesGlobales.TEXT[307];
        StatImprovementtext2.text = VariablesGlobales.TEXT[308];
            break;
        case 5:
            Stattext.text = VariablesGlobales.TEXT[10] + " - " + VariablesGlobales.TEXT[299] + " " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().RecyclingStat.currentLevelIndex;
        StatImprovementtext1.text = VariablesGlobales.TEXT[309];
        // An empty string here clears the second line left by an earlier skill that had two
        // improvement lines.
        StatImprovementtext2.text = "";
            break;
        case 6:
            Stattext.text = VariablesGlobales.TEXT[11] + " - " + VariablesGlobales.TEXT[299] + " " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FishingStat.currentLevelIndex;
        StatImprovementtext1.text = VariablesGlobales.TEXT[311];
        StatImprovementtext2.text = VariablesGlobales.TEXT[312];
            break;
        case 7:
            Stattext.text = VariablesGlobales.TEXT[12] + " - " + VariablesGlobales.TEXT[299] + " " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CraftingStat.currentLevelIndex;
        StatImprovementtext1.text = VariablesGlobales.TEXT[313];
        StatImprovementtext2.text = "";
            break;
        case 8:
            Stattext.text = VariablesGlobales.TEXT[13] + " - " + VariablesGlobales.TEXT[299] + " " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CookingStat.currentLevelIndex;
        StatImprovementtext1.text = VariablesGlobales.TEXT[315];
        StatImprovementtext2.text = "";
            break;
        case 9:
            Stattext.text = VariablesGlobales.TEXT[14] + " - " + VariablesGlobales.TEXT[299] + " " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MerchantingStat.currentLevelIndex;
        StatImprovementtext1.text = VariablesGlobales.TEXT[317];
        StatImprovementtext2.text = "";
            break;

    }
     // All nine skill panels are deactivated first. GetComponent also finds components on inactive
     // objects, so the refresh calls below still update them while hidden.
     farming.SetActive(false);
     gathering.SetActive(false);
     woodcutting.SetActive(false);
     mining.SetActive(false);
     recycling.SetActive(false);
     fishing.SetActive(false);
     crafting.SetActive(false);
     cooking.SetActive(false);
     merchanting.SetActive(false);
    // Each label gets the same TEXT index used for that skill's name in the switch above. Each
    // panel's indicator is then updated from the matching stat on the character's
    // ThirdPersonCharacter component.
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
    /// <summary>
    /// Clears, fills and shows the eight recipe slots for the skill numbered numerodestatquesubes,
    /// using that skill's current level index. The bp fields keep their values between calls.
    /// Without the reset, recipes from a previous skill or level would stay visible in slots that
    /// the new level does not fill.
    /// </summary>
    private void MuestraRecetasdeSubidasdeNivel(int numerodestatquesubes)
    {
        bp = null;
        // A blank slot shows the transparent icon and an empty name, and is hidden until a recipe
        // is assigned.
        Iblueprint.icon.sprite = VariablesGlobales.ICONOTRANSPARENTE;
        Iblueprint.itemName.text = "";
        Iblueprint.gameObject.SetActive(false);
        // The header is cleared together with the first slot, because only a filled first slot
        // sets it again.
        bptext.text = "";
        bp2 = null;
        Iblueprint2.icon.sprite = VariablesGlobales.ICONOTRANSPARENTE;
        Iblueprint2.itemName.text = "";
        Iblueprint2.gameObject.SetActive(false);
        bp3 = null;
        Iblueprint3.icon.sprite = VariablesGlobales.ICONOTRANSPARENTE;
        Iblueprint3.itemName.text = "";
        Iblueprint3.gameObject.SetActive(false);
        bp4 = null;
        Iblueprint4.icon.sprite = VariablesGlobales.ICONOTRANSPARENTE;
        Iblueprint4.itemName.text = "";
        Iblueprint4.gameObject.SetActive(false);
        bp5 = null;
        Iblueprint5.icon.sprite = VariablesGlobales.ICONOTRANSPARENTE;
        Iblueprint5.itemName.text = "";
        Iblueprint5.gameObject.SetActive(false);
        bp6 = null;
        Iblueprint6.icon.sprite = VariablesGlobales.ICONOTRANSPARENTE;
        Iblueprint6.itemName.text = "";
        Iblueprint6.gameObject.SetActive(false);
        bp7 = null;
        Iblueprint7.icon.sprite = VariablesGlobales.ICONOTRANSPARENTE;
        Iblueprint7.itemName.text = "";
        Iblueprint7.gameObject.SetActive(false);
        bp8 = null;
        Iblueprint8.icon.sprite = VariablesGlobales.ICONOTRANSPARENTE;
        Iblueprint8.itemName.text = "";
        Iblueprint8.gameObject.SetActive(false);

        // Dispatches to the Desbloquea method for the selected skill and passes that skill's
        // current level index. An unknown selector leaves every bp field null, so all slots stay
        // hidden and the header stays empty.
        switch (numerodestatquesubes)
        {
            case 1:
                DesbloqueaFarming(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FarmingStat.currentLevelIndex);
                break;
            case 2:
                DesbloqueaGathering(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().GatheringStat.currentLevelIndex);
                break;
            case 3:
                DesbloqueaWoodcutting(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().WoodcuttingStat.currentLevelIndex);
                break;
            case 4:
                DesbloqueaMining(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MiningStat.currentLevelIndex);
                break;
            case 5:
                DesbloqueaRecycling(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().RecyclingStat.currentLevelIndex);
                break;
            case 6:
                DesbloqueaFishing(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FishingStat.currentLevelIndex);
                break;
            case 7:
                DesbloqueaCrafting(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CraftingStat.currentLevelIndex);
                break;
            case 8:
                DesbloqueaCooking(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().CookingStat.currentLevelIndex);
                break;
            case 9:
                DesbloqueaMerchanting(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MerchantingStat.currentLevelIndex);
                break;
        }
        // Each filled slot shows the name and icon of the first entry in its blueprint's
        // resultItems. The blueprint's own name is written to the Unity console.
        if (bp != null)
        {
            Iblueprint.gameObject.SetActive(true);
        Iblueprint.itemName.text = bp.resultItems[0].item.name;
            Debug.Log(bp.name);
            Iblueprint.icon.sprite = bp.resultItems[0].item.icon;
        // Every case in the Desbloquea methods assigns bp, so this header accompanies the recipe
        // list unless AprendeBluePrints returns null for the first name.
        bptext.text = VariablesGlobales.TEXT[302];
}
        if (bp2 != null)
        {
            Iblueprint2.gameObject.SetActive(true);
            Iblueprint2.itemName.text = bp2.resultItems[0].item.name;
            Debug.Log(bp2.name);
            Iblueprint2.icon.sprite = bp2.resultItems[0].item.icon;
        }
        if (bp3 != null)
        {
            Iblueprint3.gameObject.SetActive(true);
            Iblueprint3.itemName.text = bp3.resultItems[0].item.name;
            Debug.Log(bp3.name);
            Iblueprint3.icon.sprite = bp3.resultItems[0].item.icon;
        }
        if (bp4 != null)
        {
            Iblueprint4.gameObject.SetActive(true);
            Iblueprint4.itemName.text = bp4.resultItems[0].item.name;
            Debug.Log(bp4.name);
            Iblueprint4.icon.sprite = bp4.resultItems[0].item.icon;
        }
        if (bp5 != null)
        {
            Iblueprint5.gameObject.SetActive(true);
            Iblueprint5.itemName.text = bp5.resultItems[0].item.name;
            Debug.Log(bp5.name);
            Iblueprint5.icon.sprite = bp5.resultItems[0].item.icon;
        }
        if (bp6 != null)
        {
            Iblueprint6.gameObject.SetActive(true);
            Iblueprint6.itemName.text = bp6.resultItems[0].item.name;
            Debug.Log(bp6.name);
            Iblueprint6.icon.sprite = bp6.resultItems[0].item.icon;
        }
        if (bp7 != null)
        {
            Iblueprint7.gameObject.SetActive(true);
            Iblueprint7.itemName.text = bp7.resultItems[0].item.name;
            Debug.Log(bp7.name);
            Iblueprint7.icon.sprite = bp7.resultItems[0].item.icon;
        }
        if (bp8 != null)
        {
            Iblueprint8.gameObject.SetActive(true);
            Iblueprint8.itemName.text = bp8.resultItems[0].item.name;
            Debug.Log(bp8.name);
            Iblueprint8.icon.sprite = bp8.resultItems[0].item.icon;
        }
    }
    /// <summary>
    /// Maps farming level indices 1 to 8 to between one and six recipe names and stores each result
    /// in bp, bp2 and the following fields in order. Any other index has no case and leaves the
    /// fields null. For example, level 2 fills bp to bp6, so slots 1 to 6 appear and slots 7 and 8
    /// stay hidden.
    /// </summary>
    public void DesbloqueaFarming(int currentLevelIndex)
    {
        // Logs the farming level read again from the character, not the currentLevelIndex
        // argument.
        Debug.Log("farming level "+ VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FarmingStat.currentLevelIndex);
        switch (currentLevelIndex)
        {
            case 1:
                bp = moduloscomunes.AprendeBluePrints("Hen house");
                break;
            case 2:
                bp = moduloscomunes.AprendeBluePrints("Small Barn");
                bp2 = moduloscomunes.AprendeBluePrints("Mayonnaise machine");
                bp3 = moduloscomunes.AprendeBluePrints("Bronze hoe");
                bp4 = moduloscomunes.AprendeBluePrints("Bronze rake");
                bp5 = moduloscomunes.AprendeBluePrints("Bronze watering can");
                bp6 = moduloscomunes.AprendeBluePrints("Sprinkler");
                break;
            case 3:
                bp = moduloscomunes.AprendeBluePrints("Barn");
                bp2 = moduloscomunes.AprendeBluePrints("Beehive");
                bp3 = moduloscomunes.AprendeBluePrints("Worm castings");
                bp4 = moduloscomunes.AprendeBluePrints("Vegetarian sandwich");
                bp5 = moduloscomunes.AprendeBluePrints("Small greenhouse");
                break;
            case 4:
                bp = moduloscomunes.AprendeBluePrints("Stable");
                bp2 = moduloscomunes.AprendeBluePrints("Preserves Jar");
                bp3 = moduloscomunes.AprendeBluePrints("Basic retaining soil");
                bp4 = moduloscomunes.AprendeBluePrints("Silver hoe");
                bp5 = moduloscomunes.AprendeBluePrints("Silver rake");
                bp6 = moduloscomunes.AprendeBluePrints("Silver watering can");
                break;
            case 5:
                bp = moduloscomunes.AprendeBluePrints("Cheese press");
                bp2 = moduloscomunes.AprendeBluePrints("Well");
                bp3 = moduloscomunes.AprendeBluePrints("Garage");
                bp4 = moduloscomunes.AprendeBluePrints("Large greenhouse");
                break;
            case 6:
                bp = moduloscomunes.AprendeBluePrints("Organic fertiliser");
                bp2 = moduloscomunes.AprendeBluePrints("Gold hoe");
                bp3 = moduloscomunes.AprendeBluePrints("Gold rake");
                bp4 = moduloscomunes.AprendeBluePrints("Gold watering can");
                break;
            case 7:
                bp = moduloscomunes.AprendeBluePrints("Premium retaining soil");
                bp2 = moduloscomunes.AprendeBluePrints("Mill");
                break;
            case 8:
                bp = moduloscomunes.AprendeBluePrints("Diamond hoe");
                bp2 = moduloscomunes.AprendeBluePrints("Diamond rake");
                bp3 = moduloscomunes.AprendeBluePrints("Diamond watering can");
                break;

        }
    }
        
    /// <summary>
    /// Cooking gives exactly one recipe for each level index from 1 to 10, always in bp; other
    /// indices give none.
    /// </summary>
    public void DesbloqueaCooking(int currentLevelIndex)
    {
        switch (currentLevelIndex)
        {
            case 1:
                bp = moduloscomunes.AprendeBluePrints("Fries");
                break;
            case 2:
                bp = moduloscomunes.AprendeBluePrints("Scrambled eggs");
                break;
            case 3:
                bp = moduloscomunes.AprendeBluePrints("Pretzel");
                break;
            case 4:
                bp = moduloscomunes.AprendeBluePrints("Muffin");
                break;
            case 5:
                bp = moduloscomunes.AprendeBluePrints("Pizza");
                break;
            case 6:
                bp = moduloscomunes.AprendeBluePrints("Cheesecake");
                break;
            case 7:
                bp = moduloscomunes.AprendeBluePrints("Burger");
                break;
            case 8:
                bp = moduloscomunes.AprendeBluePrints("Quiche");
                break;
            case 9:
                bp = moduloscomunes.AprendeBluePrints("Pumpkin pie");
                break;
            case 10:
                bp = moduloscomunes.AprendeBluePrints("Caviar");
                break;
        }
    }
    /// <summary>
    /// Recycling gives a recipe only at level indices 2 and 4. Every other level shows an empty
    /// slot list.
    /// </summary>
    public void DesbloqueaRecycling(int currentLevelIndex)
    {
        switch (currentLevelIndex)
        {
            case 2:
                bp = moduloscomunes.AprendeBluePrints("Biscuits");
                break;
            case 4:
                bp = moduloscomunes.AprendeBluePrints("Waffle");
                break;
            
        }
    }
    /// <summary>
    /// Gathering gives a recipe only at level index 5.
    /// </summary>
    public void DesbloqueaGathering(int currentLevelIndex)
    {
        switch (currentLevelIndex)
        {

            case 5:
                bp = moduloscomunes.AprendeBluePrints("Pancakes");
                break;

        }
    }
    /// <summary>
    /// Fishing gives one recipe at each of the odd level indices 3, 5 and 7.
    /// </summary>
    public void DesbloqueaFishing(int currentLevelIndex)
    {
        switch (currentLevelIndex)
        {
            case 3:
                bp = moduloscomunes.AprendeBluePrints("Fish soup");
                break;
            case 5:
                bp = moduloscomunes.AprendeBluePrints("Fish and chips");
                break;
            case 7:
                bp = moduloscomunes.AprendeBluePrints("Grilled fish fillet");
                break;
        }
    }
    /// <summary>
    /// Merchanting gives a recipe only at level index 3.
    /// </summary>
    public void DesbloqueaMerchanting(int currentLevelIndex)
    {
        switch (currentLevelIndex)
        {
            
            case 3:
                bp = moduloscomunes.AprendeBluePrints("Strawberry pie");
                break;
        }
    }
    /// <summary>
    /// Woodcutting gives recipes at level indices 2, 3, 4, 6 and 8. Index 3 is the only one that
    /// fills two slots, bp and bp2.
    /// </summary>
    public void DesbloqueaWoodcutting(int currentLevelIndex)
    {
        switch (currentLevelIndex)
        {
            
            case 2:
                bp = moduloscomunes.AprendeBluePrints("Bronze axe");
                break;
            case 3:
                bp = moduloscomunes.AprendeBluePrints("Cat house");
                bp2 = moduloscomunes.AprendeBluePrints("Dog house");
                break;
            case 4:
                bp = moduloscomunes.AprendeBluePrints("Silver axe");
                break;            
            case 6:
                bp = moduloscomunes.AprendeBluePrints("Gold axe");
                break;
            case 8:
                bp = moduloscomunes.AprendeBluePrints("Diamond axe");
                break;
        }
    }
    /// <summary>
    /// Crafting gives recipes for every level index from 1 to 9: two slots at most levels, three at
    /// levels 2 and 6, and one at level 9.
    /// </summary>
    public void DesbloqueaCrafting(int currentLevelIndex)
    {
        switch (currentLevelIndex)
        {
            case 1:
                bp = moduloscomunes.AprendeBluePrints("Stone fireplace");
                bp2 = moduloscomunes.AprendeBluePrints("Dining table");
                break;
            case 2:
                bp = moduloscomunes.AprendeBluePrints("English couch");
                bp2 = moduloscomunes.AprendeBluePrints("Double bed");
                bp3 = moduloscomunes.AprendeBluePrints("Dining room chair");
                break;
            case 3:
                bp = moduloscomunes.AprendeBluePrints("Varnished wooden chair");
                bp2 = moduloscomunes.AprendeBluePrints("Varnished wooden table");
                break;
            case 4:
                bp = moduloscomunes.AprendeBluePrints("Cafe chair");
                bp2 = moduloscomunes.AprendeBluePrints("Cafe table");
                break;            
            case 5:
                bp = moduloscomunes.AprendeBluePrints("Garden chair");
                bp2 = moduloscomunes.AprendeBluePrints("Stone chair");
                break;
            case 6:
                bp = moduloscomunes.AprendeBluePrints("Slipper chair");
                bp2 = moduloscomunes.AprendeBluePrints("Old chair");
                bp3 = moduloscomunes.AprendeBluePrints("Small wooden table");
                break;
            case 7:
                bp = moduloscomunes.AprendeBluePrints("Settee couch");
                bp2 = moduloscomunes.AprendeBluePrints("Stone table");
                break;
            case 8:
                bp = moduloscomunes.AprendeBluePrints("Wardrobe");
                bp2 = moduloscomunes.AprendeBluePrints("Circular wooden table");
                break;
            case 9:
                bp = moduloscomunes.AprendeBluePrints("Benchseat");
                break;
        }
    }
    /// <summary>
    /// Mining gives one recipe at each of the level indices 1, 2, 3, 4, 6 and 8; levels 5 and 7
    /// show none.
    /// </summary>
    public void DesbloqueaMining(int currentLevelIndex)
    {
        switch (currentLevelIndex)
        {            
            case 1:
                bp = moduloscomunes.AprendeBluePrints("Furnace");
                break;
            case 2:
                bp = moduloscomunes.AprendeBluePrints("Bronze pickaxe");
                break;            
            case 3:
                bp = moduloscomunes.AprendeBluePrints("Stone oven");
                break;
            case 4:
                bp = moduloscomunes.AprendeBluePrints("Silver pickaxe");
                break;
            case 6:
                bp = moduloscomunes.AprendeBluePrints("Gold pickaxe");
                break;
            case 8:
                bp = moduloscomunes.AprendeBluePrints("Diamond pickaxe");
                break;
        }
    }
    /// <summary>
    /// Sets a slider to show progress within the skill's current level. The minimum is the point
    /// total where the current level index starts, from
    /// moduloscomunes.DevuelvePuntosInicialesSkillLevel, the maximum is the current level's
    /// experienceRequired, and the value is currentExperience. For example, if the start is 100,
    /// experienceRequired is 250 and experience is 175, the handle sits at the midpoint.
    /// </summary>
    private void ActualizaSliderSkill(Slider slider, IStat skill)
    {
        slider.minValue = moduloscomunes.DevuelvePuntosInicialesSkillLevel(skill.currentLevelIndex);
        slider.maxValue = skill.currentLevel.experienceRequired;
        slider.value = skill.currentExperience;
    }
}
