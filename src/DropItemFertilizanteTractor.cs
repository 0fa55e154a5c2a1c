/*
 * Loads items onto the vehicle the player is riding from a drag-and-drop panel. The panel accepts
 * only dragged items with ID 317 to 320. If a different item is already loaded, the whole loaded
 * amount is first returned to the inventory, or to the skill bar if the inventory cannot take it.
 * The dragged amount is then added to the load and written onto the vehicle's CarTrigger
 * (idSEMILLA, cantidadSEMILLAS), and a coroutine takes it out of the player's collections shortly
 * after. ActualizaTextoCantidadItem reads that CarTrigger state back to refresh the name, icon,
 * count and blinking cue. While enabled, the panel's GameObject is published in
 * VariablesGlobales.DragItemWindowOpen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Devdog.InventoryPro;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;

public class DropItemFertilizanteTractor : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// Units currently loaded. It is hidden from the Inspector because ActualizaTextoCantidadItem
    /// overwrites it from the vehicle's cantidadSEMILLAS whenever a vehicle with an idSEMILLA above
    /// -1 is mounted.
    /// </summary>
    [HideInInspector]
    public uint contenidoactual = 0;
    public uint contenidomaximo = 10;
    /// <summary>
    /// The loaded item type. CargaFertilizante sets it to the dragged item, and
    /// ActualizaTextoCantidadItem sets it to the database entry for the vehicle's idSEMILLA.
    /// </summary>
    public InventoryItemBase PrefabItem;

    public Image containerImage;
    public Image receivingImage;

    /// <summary>
    /// Taken from containerImage at initialization and put back after a drop or pointer exit, which
    /// undoes the highlight.
    /// </summary>
    Color normalColor;
    public Color highlightColor = Color.yellow;


    public Text TextoTYPOITEM;
    public Text cantidaditem;

    public Text textoinfo;

    /// <summary>
    /// Blinks while the load is zero and stops blinking once something is loaded.
    /// </summary>
    public parpadeosprite parpadeocebo;


    public void OnEnable()
    {
        InicializaFertilizante();
        // Cleared again in OnDisable, so the value points at this object only while the panel is
        // enabled.
        VariablesGlobales.DragItemWindowOpen = gameObject;
    }


    public void OnDisable()
    {
        VariablesGlobales.DragItemWindowOpen = null;
    }
    /// <summary>
    /// Runs on every enable, so the panel shows the vehicle's current load. normalColor is read
    /// here, before any highlight has changed the container color.
    /// </summary>
    public void InicializaFertilizante()
    {
        textoinfo.text = VariablesGlobales.TEXT[2894];

        Debug.Log("Ejecuta OnEnable DropItemaFertilizanteTractor-------------------- " + VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER);

        if (containerImage != null)
        {
            normalColor = containerImage.color;
        }

        ActualizaTextoCantidadItem();
    }

    /// <summary>
    /// Decrements by one and never goes below zero. The redraw that follows reloads the count from
    /// the vehicle when one is mounted with a valid idSEMILLA, so the shown number follows
    /// cantidadSEMILLAS.
    /// </summary>
    public void RestaFertilizante()
    {
        if (contenidoactual > 0)
        {
            contenidoactual--;
            ActualizaTextoCantidadItem();
        }
    }

    /// <summary>
    /// Acts only when the object under the pointer, or one of its parents, has an Image with a
    /// sprite and the dragged item's ID is 317 to 320. The container color is reset in every case.
    /// </summary>
    public void OnDrop(PointerEventData data)
    {
        Image dropImage = data.pointerEnter.GetComponentInParent<Image>();
        if (dropImage != null && dropImage.sprite != null)
        {
            Debug.Log("OnDrop ITEM " + VariablesGlobales.itemdragging.name);

            switch (VariablesGlobales.itemdragging.ID)
            {
                case 317: // TIPOS FERTILIZANTE
                case 318:
                case 319:
                case 320:

                    Drop();
                    break;
            }
        }

        containerImage.color = normalColor;
    }

    /// <summary>
    /// A swap needs the whole loaded amount to fit back somewhere first. Otherwise a fail sound
    /// plays and false is returned with nothing changed. Example: 4 of item A are loaded and item B
    /// is dropped; 4 units of A go back one at a time, the count is set to 0, and then B's dragged
    /// amount is loaded.
    /// </summary>
    public bool Drop()
    {
        Debug.Log("llega a Drop " + VariablesGlobales.itemdragging);
        switch (VariablesGlobales.itemdragging.ID)
        {
            case 317: // TIPOS FERTILIZANTE
            case 318:
            case 319:
            case 320:

                // Compares item objects by reference. Dropping the item already loaded skips the
                // return step and simply adds to the load.
                if (contenidoactual > 0 && VariablesGlobales.itemdragging != PrefabItem)
                {
                    Debug.Log("OnDrop FERTILIZANTE diferente al cargado");
                    // 1 means return to the inventory, 2 means return to the skill bar, and 0
                    // means neither can take the loaded amount.
                    int tipodestino = 1;
                    if (!CanAddItemsToInventory(PrefabItem, contenidoactual))//inventario
                    {
                        // The skill bar check uses the loaded amount as the stack size, then puts
                        // the old size back.
                        uint laquehabia = PrefabItem.currentStackSize;
                        PrefabItem.currentStackSize = contenidoactual;
                        bool cabeenskillbar = VariablesGlobales.COLECCIONSKILLBAR.CanAddItem(PrefabItem);
                        PrefabItem.currentStackSize = laquehabia;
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
                        Debug.Log("No te cabe en inventario el fertilizante que tienes cargado");
                        return false;
                    }
                    else if (tipodestino == 1)
                    {
                        // Each AddItem call adds one unit, so the loop runs contenidoactual times.
                        for (int i = 0; i < contenidoactual; i++)
                        {
                            InventoryManager.AddItem(PrefabItem, null, true);
                        }
                        Debug.Log("Devuelto a inventario fertilizante cargado y sustituido por el nuevo");

                    }
                    else if (tipodestino == 2)
                    {

                        for (int i = 0; i < contenidoactual; i++)
                        {
                            VariablesGlobales.COLECCIONSKILLBAR.AddItem(PrefabItem, null, true, true);
                        }
                        Debug.Log("Devuelto a skillbar fertilizante cargado y sustituido por el nuevo");

                    }
                    // Zeroed so CargaFertilizante starts the new item from nothing instead of
                    // adding to the amount just returned.
                    contenidoactual = 0;
                    return CargaFertilizante();
                }
                else
                {
                    return CargaFertilizante();
                }

            default:
                Debug.Log("OnDrop no es FERTILIZANTE");
                return false;
        }

    }

    /// <summary>
    /// Checks whether a stack of amount units fits by temporarily setting item's currentStackSize
    /// to amount for InventoryManager.CanAddItem. The original size is restored before returning,
    /// so the item is left as it was.
    /// </summary>
    public bool CanAddItemsToInventory(InventoryItemBase item, uint amount)
    {
        uint laquehabia = item.currentStackSize;

        item.currentStackSize = amount;
        bool puedoañadiritemsinventario = InventoryManager.CanAddItem(item);

        item.currentStackSize = laquehabia;


        return puedoañadiritemsinventario;
    }

    /// <summary>
    /// The load is written to the vehicle's CarTrigger before the redraw, so
    /// ActualizaTextoCantidadItem reads back the new id and count. Removal from the player's
    /// collections comes last.
    /// </summary>
    public bool CargaFertilizante()
    {
        PrefabItem = VariablesGlobales.itemdragging;
        // Adds to any existing load of the same item. Example: 3 loaded plus 5 dragged gives 8.
        contenidoactual = contenidoactual + VariablesGlobales.itemamountdragging;

        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado.GetComponent<CarTrigger>().cantidadSEMILLAS = (int)contenidoactual;
        VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado.GetComponent<CarTrigger>().idSEMILLA = (int)PrefabItem.ID;
        ActualizaTextoCantidadItem();

        Debug.Log("añadido item " + PrefabItem.name);

        // Removal is delayed by 0.2 seconds inside RestaItem, using the dragged amount captured
        // here.
        StartCoroutine(RestaItem(VariablesGlobales.itemamountdragging));
        containerImage.transform.DOShakeScale(1f, 1, 10);
        moduloscomunes.PlaySoundAccept();
        return true;

    }

  
    /// <summary>
    /// Takes the remaining amount from the caller and redraws. The redraw may replace this value
    /// with the vehicle's cantidadSEMILLAS.
    /// </summary>
    public void RestaFertilizanteyActualizaMenu(int cantidadsemillasrestantes)
    {
        contenidoactual = (uint)cantidadsemillasrestantes;
        ActualizaTextoCantidadItem();

    }
    /// <summary>
    /// Returns early if there is no player or the player is not on a vehicle. An idSEMILLA above -1
    /// indexes ItemManager.database.items for the name and icon, and the count comes from
    /// cantidadSEMILLAS. Any lower id means empty.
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

        // A uint cannot be negative, so this branch is the zero case. It shows a red 0 and the
        // transparent icon, uses TEXT[1] as the name, and starts the blinking.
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
            // "F0" prints the count with no decimals.
            cantidaditem.text = ((uint)contenidoactual).ToString("F0");
            cantidaditem.color = Color.black;

            parpadeocebo.DesActivaParpadeo();

        }

    }

    /// <summary>
    /// Removes from the inventory first; if fewer came out than asked, the skill bar is asked for
    /// the rest.
    /// </summary>
    IEnumerator RestaItem(float totalitemasumar)
    {
        // Example: 5 units were dragged and the inventory gives up 3, so the skill bar is asked
        // for the remaining 2.
        yield return new WaitForSeconds(0.2f);
        var quitados = VariablesGlobales.COLECCIONINVENTARIO.RemoveItem(PrefabItem.ID, (uint)totalitemasumar);
        if (quitados < totalitemasumar)
        {
            VariablesGlobales.COLECCIONSKILLBAR.RemoveItem(PrefabItem.ID, (uint)(totalitemasumar - quitados));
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
    /// Highlights only when the sprite on the object under the pointer is the same sprite the
    /// container is showing. Only that object is checked, not its parents.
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

    /// <summary>
    /// Puts back the color captured at initialization.
    /// </summary>
    public void OnPointerExit(PointerEventData data)
    {
        Debug.Log("OnPointerExit");

        if (containerImage == null)
            return;

        containerImage.color = normalColor;
    }

    /// <summary>
    /// Returns the dragged object's sprite only when that object has both a DragMe and an Image;
    /// otherwise it returns null.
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
