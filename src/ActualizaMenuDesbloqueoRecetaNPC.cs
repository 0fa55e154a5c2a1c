/*
 * Fills the recipe-unlock dialog from the blueprint stored in VariablesGlobales.bpnpc. The slot
 * shows the name and icon of the blueprint's first result item. The info line is chosen by finding
 * that blueprint in the crafting database and reading its category name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Devdog.General.UI;
using Devdog.InventoryPro;

public class ActualizaMenuDesbloqueoRecetaNPC : MonoBehaviour
{
    public Text texto;
    public Text info; 
    CraftingBlueprint bp;
    public ItemCollectionSlotUI Iblueprint;

    public void MuestraCursorAlCerrarSiDialogoEstaAbierto()
    {
        // Closing this menu brings the cursor back only while the NPC dialog window is still
        // visible, through the moduloscomunes on the object named LevelControl.
        if (VariablesGlobales.VENTANAdialogoNPC.GetComponent<UIWindow>().isVisible == true)
        {
            GameObject.Find("LevelControl").GetComponent<moduloscomunes>().MuestraCursorRetardado();
        }
    }

    public void ActualizaDatosMenu()
    {
        texto.text = VariablesGlobales.TEXT[2874];
        bp = VariablesGlobales.bpnpc;

        // When bp is null, the slot keeps its previous active state and contents; otherwise
        // resultItems must hold at least one entry.
        if(bp != null)
        {
            Iblueprint.gameObject.SetActive(true);
            Iblueprint.itemName.text = bp.resultItems[0].item.name;
            Debug.Log(bp.name);
            Iblueprint.icon.sprite = bp.resultItems[0].item.icon;
        }


        info.text = "";
        // The search runs only when bp is set, since bp.name is dereferenced in the comparison. A
        // match by either the custom name or the asset name counts; surrounding whitespace is
        // ignored.
        if(bp != null)
        foreach(var category in ItemManager.database.craftingCategories)
        {
            foreach(var blueprint in category.blueprints)
            {
                if(blueprint.customName.Trim().Equals(bp.name.Trim()) || blueprint.name.Trim().Equals(bp.name.Trim()))
                {
                    Debug.Log("encontrada receta " + bp.name);

                    // Contains is case-sensitive, and leaving out the first letter lets both
                    // "Cooking" and "cooking" match. Later checks and later matches overwrite
                    // info, so a category matching both texts ends with TEXT[2877]. With no match,
                    // info stays empty.
                    if(category.name.Contains("ooking")) 
                    {
                        info.text = VariablesGlobales.TEXT[2876];
                    }

                    if(category.name.Contains("oven")) 
                    {
                        info.text = VariablesGlobales.TEXT[2877];
                    }

                    Debug.Log("categoria item desbloqueado: " + category.name);
                }
            }
        }
    }
}
