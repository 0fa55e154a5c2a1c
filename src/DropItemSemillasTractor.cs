/*
 * Loads seed items onto the vehicle the player is riding from a drag-and-drop panel. The panel
 * accepts any dragged item whose category is named "Semillas". Any different item already loaded
 * is first returned to the inventory or, failing that, the skill bar. The dragged amount is then
 * added and written to the vehicle's CarTrigger fields idSEMILLA and cantidadSEMILLAS, the same
 * fields DropItemFertilizanteTractor writes. A delayed coroutine takes the amount out of the
 * player's collections. ActualizaTextoCantidadItem rebuilds the panel from the CarTrigger state,
 * and the panel registers itself in VariablesGlobales.DragItemWindowOpen while enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Devdog.InventoryPro;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;

public class DropItemSemillasTractor : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// Hidden from the Inspector because the redraw reloads it from the mounted vehicle's
    /// cantidadSEMILLAS whenever idSEMILLA is above -1.
    /// </summary>
    [HideInInspector]
    public uint contenidoactual = 0;
    public uint contenidomaximo = 10;
    /// <summary>
    /// Replaced by the dragged item when loading and by the database entry for idSEMILLA when
    /// redrawing.
    /// </summary>
    public InventoryItemBase PrefabItem;

    public Image containerImage;
    public Image receivingImage;

    /// <summary>
    /// Captured from containerImage at initialization and restored after drops and pointer exits.
    /// </summary>
    Color normalColor;
    public Color highlightColor = Color.yellow;


    public Text TextoTYPOITEM;
    public Text cantidaditem;

    public Text textoinfo;

    /// <summary>
    /// Blinks while nothing is loaded.
    /// </summary>
    public parpadeosprite parpadeocebo;


    public void OnEnable()
    {
        InicializaSemillas();
        // Cleared in OnDisable, so this refers to the panel only while it is enabled.
        VariablesGlobales.DragItemWindowOpen = gameObject;
    }


    public void OnDisable()
    {
        VariablesGlobales.DragItemWindowOpen = null;
    }
    /// <summary>
    /// Runs on each enable so the panel reflects the vehicle's load. normalColor is read before any
    /// highlight is applied.
    /// </summary>
    public void InicializaSemillas()
    {
        textoinfo.text = VariablesGlobales.TEXT[2868];

        Debug.Log("Ejecuta OnEnable DropItemSemillasTractor-------------------- " + VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER);

        if (containerImage != null)
        {
            normalColor = containerImage.color;
        }

        ActualizaTextoCantidadItem();
    }

    /// <summary>
    /// Never goes below zero. The redraw may replace the decremented value with the vehicle's count
    /// when a valid idSEMILLA is set.
    /// </summary>
    public void RestaSemilla()
    {
        if (contenidoactual > 0)
        {
            contenidoactual--;
            ActualizaTextoCantidadItem();
        }
    }

    /// <summary>
    /// Requires an Image with a sprite on the object under the pointer, or on a parent, and a
    /// dragged item in the "Semillas" category. The container color is reset whatever the outcome.
    /// </summary>
    public void OnDrop(PointerEventData data)
    {
        Image dropImage = data.pointerEnter.GetComponentInParent<Image>();
        if (dropImage != null && dropImage.sprite != null)
        {
            Debug.Log("OnDrop ITEM " + VariablesGlobales.itemdragging.name);

            if (VariablesGlobales.itemdragging.category.name == "Semillas") // TIPOS SEMILLAS
            {
                Drop();
            }
        }

        containerImage.color = normalColor;
    }

    /// <summary>
    /// A different loaded item must fit back, whole, into the inventory or else the skill bar
    /// before the new one is accepted. If neither fits, a fail sound plays and false is returned
    /// with the load unchanged. Example: 6 of seed A are loaded and seed B is dropped; 6 units of A
    /// are returned, the count becomes 0, then B's dragged amount loads.
    /// </summary>
    public bool Drop()
    {
        Debug.Log("llega a Drop " + VariablesGlobales.itemdragging);

        if (VariablesGlobales.itemdragging.category.name == "Semillas") // TIPOS SEMILLAS
            {

            // Reference comparison. Dropping the item already loaded just adds to the load.
            if (contenidoactual > 0 && VariablesGlobales.itemdragging != PrefabItem)
            {
                Debug.Log("OnDrop SEMILLAS diferente al cargado");
                // 1 means inventory, 2 means skill bar, and 0 means no room in either.
                int tipodestino = 1;
                // Inventory is tried first with the whole loaded amount; the skill bar is checked
                // for the whole loaded amount too.
                if (!CanAddItemsToInventory(PrefabItem, contenidoactual))//inventario
                {
                    uint stackprevio = PrefabItem.currentStackSize;
                    PrefabItem.currentStackSize = contenidoactual;
                    bool cabeenskillbar = VariablesGlobales.COLECCIONSKILLBAR.CanAddItem(PrefabItem);
                    PrefabItem.currentStackSize = stackprevio;
                    if (cabeenskillbar)//skillbar
                    {

                        tipodestino = 2;
                    }
                    else
                    {
                        tipodestino = 0;
                    }
                }


                if (tipodestino == 0)
                {
                    moduloscomunes.PlaySoundFailed();
                    Debug.Log("No te cabe en inventario semillas que tienes cargado");
                    return false;
                }
                else if (tipodestino == 1)
                {
                    for (int i = 0; i < contenidoactual; i++)
                    {
                        InventoryManager.AddItem(PrefabItem, null, true);
                    }
                    Debug.Log("Devuelto a inventario semillas cargado y sustituido por el nuevo");

                }
                else if (tipodestino == 2)
                {

                    // One unit per AddItem call, repeated contenidoactual times.
                    for (int i = 0; i < contenidoactual; i++)
                    {
                        VariablesGlobales.COLECCIONSKILLBAR.AddItem(PrefabItem, null, true, true);
                    }
                    Debug.Log("Devuelto a skillbar semillas cargado y sustituido por el nuevo");

                }
                // Reset so the returned amount is not counted again when the new seed loads.
                contenidoactual = 0;
                return CargaSemillas();
            }
            else
                {
                    return CargaSemillas();
                }

        }
        else
        {
            Debug.Log("OnDrop no son SEMILLAS");
            return false;
        }

    }

    /// <summary>
    /// Sets currentStackSize to amount just long enough for InventoryManager.CanAddItem to judge
    /// the whole stack, then restores the previous size.
    /// </summary>
    public bool CanAddItemsToInventory(InventoryItemBase item, uint amount)
    {
        uint laquehabia = item.currentStackSize;

        item.currentStackSize = amount;
        bool puedoañadiritemsinventario= InventoryManager.CanAddItem(item);

        item.currentStackSize = laquehabia;


        return puedoañadiritemsinventario;
    }

    /// <summary>
    /// Writes id and count to the vehicle before redrawing, so the redraw reads the new values.
    /// Removal from the player's collections is scheduled afterwards.
    /// </summary>
    public bool CargaSemillas()
    {
        PrefabItem = VariablesGlobales.itemdragging;
        // Example: 2 loaded plus 4 dragged gives 6.
        contenidoactual = contenidoactual + VariablesGlobales.itemamountdragging;

        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado.GetComponent<CarTrigger>().cantidadSEMILLAS = (int)contenidoactual;
        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado.GetComponent<CarTrigger>().idSEMILLA = (int)PrefabItem.ID;
        ActualizaTextoCantidadItem();

        Debug.Log("añadido item " + PrefabItem.name);

        // The dragged amount is passed now and removed 0.2 seconds later.
        StartCoroutine(RestaItem(VariablesGlobales.itemamountdragging));
        containerImage.transform.DOShakeScale(1f, 1, 10);
        moduloscomunes.PlaySoundAccept();
        return true;

    }

  

    /// <summary>
    /// Sets the count from the caller's remaining amount, then redraws; the redraw can overwrite it
    /// from the vehicle.
    /// </summary>
    public void RestaSemillayActualizaMenu(int cantidadsemillasrestantes)
    {
        contenidoactual = (uint)cantidadsemillasrestantes;
        ActualizaTextoCantidadItem();

    }
    /// <summary>
    /// Does nothing without a player or a mounted vehicle. An idSEMILLA above -1 picks the name and
    /// icon from ItemManager.database.items and the count from cantidadSEMILLAS; otherwise the
    /// count is 0.
    /// </summary>
    public void ActualizaTextoCantidadItem()
    {
        if (VariablesGlobales.protagonista == null) return;

        if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado == null) return;



        int ide = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado.GetComponent<CarTrigger>().idSEMILLA;

        if (ide > -1)
        {
            PrefabItem = ItemManager.database.items[ide];
            TextoTYPOITEM.text = PrefabItem.name;

            containerImage.sprite = PrefabItem.icon;

            contenidoactual = (uint)VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado.GetComponent<CarTrigger>().cantidadSEMILLAS;

        }
        else
        {
            contenidoactual = 0;
        }

        // Only zero reaches this branch, since the count is a uint. It shows a red 0, the
        // transparent icon and TEXT[1] as the name, and starts the blinking.
        if (contenidoactual <= 0)
        {
            cantidaditem.text = ((uint)contenidoactual).ToString("F0");
            cantidaditem.color = Color.red;
            containerImage.sprite = VariablesGlobales.ICONOTRANSPARENTE;
            TextoTYPOITEM.text = VariablesGlobales.TEXT[1];

            parpadeocebo.ActivaParpadeo();
        }
        else
        {
            cantidaditem.text = ((uint)contenidoactual).ToString("F0");
            cantidaditem.color = Color.black;

            parpadeocebo.DesActivaParpadeo();

        }

    }

    /// <summary>
    /// Inventory is tried first; on a shortfall the skill bar is asked for the remainder.
    /// </summary>
    IEnumerator RestaItem(float totalitemasumar)
    {
        // Example: 5 dragged with only 2 in the inventory; 2 come from there and 3 are requested
        // from the skill bar.
        yield return new WaitForSeconds(0.2f);
        uint quitadosinventario = VariablesGlobales.COLECCIONINVENTARIO.RemoveItem(PrefabItem.ID, (uint)totalitemasumar);
        if (quitadosinventario < totalitemasumar)
        {
            VariablesGlobales.COLECCIONSKILLBAR.RemoveItem(PrefabItem.ID, (uint)totalitemasumar - quitadosinventario);
        }

    
    }

    /// <summary>
    /// After 0.3 seconds adds one unit of PrefabItem, trying the skill bar before the inventory.
    /// </summary>
    IEnumerator SumaItem()
    {
        yield return new WaitForSeconds(0.3f);
        if (VariablesGlobales.COLECCIONSKILLBAR.CanAddItem(PrefabItem))//skillbar
        {
            VariablesGlobales.COLECCIONSKILLBAR.AddItem(PrefabItem, null, true, true);
        }
        else
        {
            InventoryManager.AddItem(PrefabItem, null, true);
        }

    }

    /// <summary>
    /// Highlights only when the sprite under the pointer matches the container's current sprite,
    /// checking just that object and not its parents.
    /// </summary>
    public void OnPointerEnter(PointerEventData data)
    {
        if (containerImage == null)
            return;

        var dropSprite = data.pointerEnter.GetComponent<Image>().sprite;
        if (dropSprite != null)
        {
            Debug.Log(dropSprite + "-" + containerImage.sprite);
            if (dropSprite != null && dropSprite == containerImage.sprite)
            {
                containerImage.color = highlightColor;
            }
        }

    }

    public void OnPointerExit(PointerEventData data)
    {
        Debug.Log("OnPointerExit");

        if (containerImage == null)
            return;

        containerImage.color = normalColor;
    }

    /// <summary>
    /// Returns null unless the dragged object has both a DragMe and an Image.
    /// </summary>
    Sprite GetDropSprite(PointerEventData data)
    {
        var originalObj = data.pointerDrag;
        if (originalObj == null)
            return null;

        var dragMe = originalObj.GetComponent<DragMe>();
        if (dragMe == null)
            return null;

        var srcImage = originalObj.GetComponent<Image>();
        if (srcImage == null)
            return null;

        return srcImage.sprite;
    }
}
