/*
 * Runs a drop panel for a feeder or water trough picked from global trigger state. Enabling waits
 * 0.2 s, reads the selected object from VariablesGlobales, picks the accepted item and shows the
 * fill level, and sets the feeder's guiON to false until OnDisable sets it back to true. OnDrop
 * passes a sprite-matched drop to Drop. Drop checks the item ID, clamps the dragged amount to the
 * room left, fills the Alimentador, refreshes the text and slider, and schedules the inventory
 * removal. The drag state (item, amount, collection) is shared with the drag source through
 * VariablesGlobales.
 */
using System.Collections;
using Devdog.InventoryPro;
using EasyUI.Toast;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;
using Toast = EasyUI.Toast.Toast;

/// <summary>
/// Drop zone for a feeder or water trough: the player drags the matching item in, the target's
/// content goes up by the dragged amount (capped at its maximum), and the amount added leaves the
/// inventory (one unit when the item fills everything or is a bucket).
/// </summary>
[RequireComponent(typeof(Image))]
public class DropItemEnAlimentador : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler

{

    /// <summary>
    /// When true, the dragged item is handled as a bucket: Drop rejects it if its own contenido is
    /// 0 or less, removes one unit, hides the player's bucket model and hands PrefabItem back 0.3 s
    /// later.
    /// </summary>
    public bool COMPRUEBASSICUBOESTALLENO = false;
    /// <summary>
    /// When true, one drop fills the target to its maximum whatever amount is dragged, and only a
    /// single unit is removed from the inventory.
    /// </summary>
    public bool ITEMRELLENATODO = false;
    public InventoryItemBase PrefabItem; // se pone solo al entrar en el pc
    public Image containerImage; //opcional - se configura solo al entrar al pc        
    public Image receivingImage;

    /// <summary>
    /// Container tint captured at initialisation; OnDrop and OnPointerExit put it back after the
    /// highlight.
    /// </summary>
    Color normalColor;


    public UnityEngine.UI.Text Titulo;
    public UnityEngine.UI.Text TextoTYPOITEM;
    public UnityEngine.UI.Text TextoDRAGandDROP;
    public UnityEngine.UI.Text cantidaditem;
    public UnityEngine.UI.Slider sliderITEM;

    public GameObject APARATO;
    /// <summary>
    /// Alimentador found on APARATO during initialisation; Drop reads its contenido and
    /// contenidomaximo and fills it through RellenaContenido.
    /// </summary>
    Alimentador APARATOSCRIPT;
    public Color highlightColor = Color.yellow;


    public GameObject botonclose;

    /// <summary>
    /// Controller mode hides the close button and pointer mode shows it; the rest of the setup
    /// waits in a coroutine so the selected trigger object is read later.
    /// </summary>
    public void OnEnable()
    {
        StartCoroutine(InicializaAlimentador());
        VariablesGlobales.DragItemWindowOpen = this.gameObject;
       
        if (botonclose != null)
        {
            if (VariablesGlobales.CONTROLLERACTIVADO == true)
            {
                botonclose.SetActive(false);
            }
            else
            {
                botonclose.SetActive(true);
            }
        }
    }
    public void OnDisable()
    {
        VariablesGlobales.DragItemWindowOpen = null;
        // guiON goes back to true only when both references were found, so a panel closed before
        // its setup ran leaves the feeder untouched.
        if (APARATO != null && APARATOSCRIPT != null)
        {
            APARATOSCRIPT.guiON = true;
        }
    }

    private IEnumerator InicializaAlimentador()
    {
        yield return new WaitForSeconds(0.2f); //tiempo para que le de tiempo a recibir las variables globales de todo

        Debug.Log("Ejecuta OnEnable DropItemEnAlimentador-------------------- " + VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER);
        APARATO = VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER;

        if (APARATO != null)
        {
            // The accepted item is chosen by substrings of the object's name. A food feeder takes
            // the item id stored on its Alimentador and shows that item's icon; a water trough
            // takes a fixed database entry. A name containing both substrings ends with the water
            // item, because that branch runs second.
            if(APARATO.name.Contains("ood") == true)
            {
                Titulo.text = VariablesGlobales.TEXT[3051];                
                PrefabItem = ItemManager.database.items[APARATO.GetComponent<Alimentador>().idItemAlimento];
                containerImage.sprite = PrefabItem.icon;
                Debug.Log("PrefabItem: " + PrefabItem.name);
            }
            if (APARATO.name.Contains("ater") == true)
            {
                Titulo.text = VariablesGlobales.TEXT[3052];
                PrefabItem = ItemManager.database.items[47];
                Debug.Log("PrefabItem: " + PrefabItem.name);
            }

            APARATOSCRIPT = APARATO.GetComponent<Alimentador>();

            if (APARATOSCRIPT != null)
            {
                float tienesitem = (float)APARATOSCRIPT.contenido; // cantidad de items que tienes dentro
                float contenidomax = (float)APARATOSCRIPT.contenidomaximo; // cantidad de lo que cabe como máximo
                ActualizaTextoCantidadItem(tienesitem, contenidomax);

                APARATOSCRIPT.guiON = false;
            }
        }
        Debug.Log("enable APARATO " + APARATO);

        TextoTYPOITEM.text = PrefabItem.name;

        if (VariablesGlobales.CONTROLLERACTIVADO == true)
        {
            TextoDRAGandDROP.text = VariablesGlobales.TEXT[52];   //Drag and Drop              
        }
        else
        {
            TextoDRAGandDROP.text = VariablesGlobales.TEXT[52];   //Drag and Drop
        }


        if (containerImage != null)
        {
            // normalColor is read only after the delay, so the colour restored later is the tint
            // present once setup finishes.
            normalColor = containerImage.color;
        }
    }
    public void OnDrop(PointerEventData data)
    {        
        // The sprite of the nearest Image at or above the hovered object must equal the
        // container's own sprite, so only a release over the container counts; which item was
        // dragged is checked later, in Drop.
        Image dropImage = data.pointerEnter.GetComponentInParent<Image>();
        Sprite dropSprite = dropImage != null ? dropImage.sprite : null;

        if (dropSprite != null)
        {
            if (dropSprite == containerImage.sprite)
            {
                Debug.Log("OnDrop ITEM " + VariablesGlobales.itemdragging.name + " - " + PrefabItem.name + " - " + APARATO);                
                Drop();
            }            
        }

        // The tint is reset whether or not the drop was accepted.
        containerImage.color = normalColor; //if you are storing image color, reset it to the default
    }

    public bool Drop()
    {
        Debug.Log("llega a Drop " + VariablesGlobales.itemdragging);        

        // Items match by database ID only. If setup has not stored APARATO yet, it is read again
        // from the global trigger handler.
        if (VariablesGlobales.itemdragging.ID == PrefabItem.ID)
        {
            Debug.Log("APARATO " + APARATO);
            if (APARATO == null)
            {
                APARATO = VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER;
                APARATOSCRIPT = APARATO.GetComponent<Alimentador>();
            }

            if (APARATO != null)
            {

                if (COMPRUEBASSICUBOESTALLENO == true && VariablesGlobales.itemdragging.contenido <= 0)
                {                    
                    return false;
                }
                                
                float tienesitem = (float)APARATOSCRIPT.contenido; // cantidad de items que tienes dentro
                float contenidomax = (float)APARATOSCRIPT.contenidomaximo; // cantidad de lo que cabe como máximo
                float itemsumado = (float)VariablesGlobales.itemamountdragging;
                Debug.Log(tienesitem + " " + contenidomax + " " + itemsumado);

                // A target that is already full rejects the drop, and nothing leaves the
                // inventory.
                if (tienesitem >= contenidomax)
                {
                    Debug.Log("no rellenas item porque ya estás al máximo");
                    return false;
                }

                if(ITEMRELLENATODO == true)
                {
                    itemsumado = contenidomax - tienesitem;
                }
                
                // Clamp to the room left: with 30 inside, a maximum of 50 and 40 dragged, 30 + 40
                // > 50, so itemsumado becomes 20 and 20 are removed. Dragging 15 passes unchanged.
                // In fill-all mode this yields the same max-minus-current value.
                if (tienesitem + (float)VariablesGlobales.itemamountdragging > contenidomax) // NO RELLENABA EL DRAG COMPLETO! 
                {                                        
                    itemsumado = contenidomax - tienesitem;                    
                }

                

                APARATOSCRIPT.RellenaContenido((float)itemsumado);
                // The count is read back from the feeder instead of computed here, so the label
                // shows whatever RellenaContenido stored.
                tienesitem = (float)APARATOSCRIPT.contenido;
                ActualizaTextoCantidadItem(tienesitem, contenidomax);

                Debug.Log("añadido item " + PrefabItem.name);
                // Removes the amount added (one unit for fill-all or bucket items); it runs 0.2 s
                // later against whatever is being dragged at that time.
                StartCoroutine(RestaItem((ITEMRELLENATODO || COMPRUEBASSICUBOESTALLENO) ? 1 : itemsumado));

                if (COMPRUEBASSICUBOESTALLENO == true)
                {
                    // Bucket mode hides the player's bucket model, then SumaItem gives PrefabItem
                    // back to the skill bar if it has room, or to the main inventory otherwise.
                    VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().aguacubo.SetActive(false);
                    StartCoroutine(SumaItem());
                }

                containerImage.transform.DOShakeScale(0.7f, 0.7f, 10, 90, true);
                return true;
            }
            
        }
        return false;
    }

    /// <summary>
    /// A count of 0 or below shows the NONE text in red. Otherwise the label reads "current/max
    /// (percent%)" rounded with F0, so 15 of 60 gives "15/60 (25%)" and a slider value of 0.25. The
    /// slider is set in both cases.
    /// </summary>
    public void ActualizaTextoCantidadItem(float tienesitem, float contenidomax)
    {
        if (tienesitem <= 0)
        {
            cantidaditem.text = VariablesGlobales.TEXT[1]; //NONE
            cantidaditem.color = Color.red;
        }
        else
        {
            float porcentaje = (float)((tienesitem * 100) / contenidomax);
            cantidaditem.text = tienesitem.ToString("F0") + "/"  + contenidomax.ToString("F0") +  " (" + porcentaje.ToString("F0") + "%)";
            cantidaditem.color = Color.black;
        }
        sliderITEM.value = tienesitem / contenidomax;
    }

    private IEnumerator RestaItem(float totalitemasumar)
    {
        yield return new WaitForSeconds(0.2f);
        // The uint cast truncates a fractional amount, so 2.9 removes 2.
        VariablesGlobales.itemdraggingcollection.RemoveItem(VariablesGlobales.itemdragging.ID, (uint)totalitemasumar);
    }

    private IEnumerator SumaItem()
    {
        yield return new WaitForSeconds(0.3f);            

        if (VariablesGlobales.COLECCIONSKILLBAR.CanAddItem(PrefabItem) == true)
        {
            VariablesGlobales.COLECCIONSKILLBAR.AddItem(PrefabItem, null, true, true);
            
        }
        else
        {
            InventoryManager.AddItem(PrefabItem, null, true);
        }
    }

    public void OnPointerEnter(PointerEventData data)
    {
        if (containerImage == null)
            return;        
        
        // Unlike OnDrop, only the entered object's own Image is checked, not its parents; the
        // highlight appears only when its sprite matches the container's.
        Sprite dropSprite = data.pointerEnter.GetComponent<Image>().sprite;
        if (dropSprite != null)
        {
            Debug.Log(dropSprite + "-" + containerImage.sprite);
            if (dropSprite == containerImage.sprite)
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
    /// Returns the dragged object's sprite only when that object carries both a DragMe and an
    /// Image, and null otherwise.
    /// </summary>
    private Sprite GetDropSprite(PointerEventData data)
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
