/*
 * Runs a panel for handing quest items to an NPC. Enabling waits 0.05 s, then reads the NPC
 * trigger object from VariablesGlobales. That object's ActivaTriggeroEntregadeItems supplies the
 * required item, its icon and the delivered and required counts. A drop whose hovered sprite
 * matches the container goes to Drop, which accepts the item by name or ID, clamps it to what is
 * still needed, passes the amount to the delivery component, re-reads the count and removes the
 * same amount from the dragged collection 0.2 s later. Each count refresh can also rebuild the
 * global mission board.
 */
using Devdog.InventoryPro;
using EasyUI.Toast;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;

[RequireComponent(typeof(Image))]
public class DropItemEnMisiones : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler
{
    public InventoryItemBase PrefabItem;      
    public Image containerImage; //opcional - se configura solo al entrar al pc        
    public Image receivingImage;
    Color normalColor;

    public UnityEngine.UI.Text Titulo;
    public UnityEngine.UI.Text TextoDragandDrop;
    public UnityEngine.UI.Text TextoTYPOITEM;
    public UnityEngine.UI.Text cantidaditem;
    public UnityEngine.UI.Slider sliderITEM;

    public GameObject APARATO;
    ActivaTriggeroEntregadeItems APARATOSCRIPT;
    public Color highlightColor = Color.yellow;


    /// <summary>
    /// Set by OnApplicationQuit so that OnDisable neither starts a coroutine nor touches globals
    /// during shutdown.
    /// </summary>
    bool isApplicationQuitting = false;

    /// <summary>
    /// Colour parsed from the hex string in OnEnable and used for the count label when nothing has
    /// been delivered.
    /// </summary>
    Color colored;


    public void OnEnable()
    {
        StartCoroutine(InicializaAlimentador());
        VariablesGlobales.DragItemWindowOpen = this.gameObject;

        ColorUtility.TryParseHtmlString("#d9534f", out colored);
    }

    void OnApplicationQuit()
    {
        isApplicationQuitting = true;
    }    

    public void OnDisable()
    {        
        if (VariablesGlobales.protagonista != null)
        {
            if (isApplicationQuitting == false)
            {
                // The global open-window flag is cleared by a coroutine while this object is still
                // active, and right here otherwise, and only while the player object still exists.
                if (gameObject.activeInHierarchy)
                    StartCoroutine(moduloscomunes.DisableDragItemWindowOpen());
                else
                    VariablesGlobales.DragItemWindowOpen = null;
            }            
        }
    }

    private IEnumerator InicializaAlimentador()
    {
        // A shorter wait than the feeder panel, giving the NPC trigger global time to be set
        // before it is read.
        yield return new WaitForSeconds(0.05f); //tiempo para que le de tiempo a recibir las variables globales de todo

        Debug.Log("Ejecuta OnEnable DropItem-------------------- " + VariablesGlobales.NPCTRIGGERRANGEHANDLER);
        APARATO = VariablesGlobales.NPCTRIGGERRANGEHANDLER;

        if (APARATO != null)
        {
            Titulo.text = VariablesGlobales.TEXT[248]; //Please insert item(s) required
            TextoDragandDrop.text = VariablesGlobales.TEXT[249]; //Drag and Drop item here to give it to the citizen                       

            // The delivery component supplies everything shown: the required item, its icon for
            // the container and the delivered and required counts.
            APARATOSCRIPT = APARATO.GetComponent<ActivaTriggeroEntregadeItems>();
            PrefabItem = APARATOSCRIPT.PrefabItemQuest;
            containerImage.sprite = PrefabItem.icon;

            float tienesitem = (float)APARATOSCRIPT.PrefabItemContenido; // cantidad de items que tienes dentro
            float contenidomax = (float)APARATOSCRIPT.PrefabItemContenidoMAX; // cantidad de lo que cabe como máximo
            ActualizaTextoCantidadItem(tienesitem, contenidomax);
        }
        Debug.Log("enable APARATO " + APARATO);

        // The item name is written only when an item is known, so a missing NPC leaves the label
        // as it was.
        if (PrefabItem != null)
        {
            TextoTYPOITEM.text = PrefabItem.name;
        }
       


        if (containerImage != null)
        {
            normalColor = containerImage.color;
        }
    }
    public void OnDrop(PointerEventData data)
    {        
        // As in the feeder panel, only a release over an image showing the container's sprite
        // reaches Drop.
        Image dropImage = data.pointerEnter.GetComponentInParent<Image>();
        Sprite dropSprite = dropImage != null ? dropImage.sprite : null;

        if (dropSprite != null)
        {
            if (dropSprite == containerImage.sprite)
            {
                Debug.Log("OnDrop ITEM " + VariablesGlobales.itemdragging.name + " - " + PrefabItem.name + " - " + APARATO);
                Debug.Log("OnDrop ITEM ID " + VariablesGlobales.itemdragging.ID + " - " + PrefabItem.ID);
                Drop();
            }            
        }

        containerImage.color = normalColor; //if you are storing image color, reset it to the default
    }

    public bool Drop()
    {
        Debug.Log("llega a Drop " + VariablesGlobales.itemdragging);        

        // Matching by name or by ID means a different item that shares the required item's name is
        // also accepted.
        if (VariablesGlobales.itemdragging.name == PrefabItem.name || VariablesGlobales.itemdragging.ID == PrefabItem.ID)
        {

            Debug.Log("APARATO " + APARATO);
            if (APARATO == null)
            {
                APARATO = VariablesGlobales.NPCTRIGGERRANGEHANDLER;
                APARATOSCRIPT = APARATO.GetComponent<ActivaTriggeroEntregadeItems>();
            }

            if (APARATO != null)
            {
                float tienesitem = (float)APARATOSCRIPT.PrefabItemContenido; // cantidad de items que tienes dentro
                float contenidomax = (float)APARATOSCRIPT.PrefabItemContenidoMAX; // cantidad de lo que cabe como máximo
                float itemsumado = (float)VariablesGlobales.itemamountdragging;
                Debug.Log(tienesitem + " " + contenidomax + " " + itemsumado);

                // Once the requirement is met, further drops are rejected and nothing is removed.
                if (tienesitem >= contenidomax)
                {
                    return false;
                }

                // Clamp to what is still needed: with 3 delivered, 5 required and 4 dragged,
                // itemsumado becomes 2, so 2 are delivered and 2 removed.
                if (tienesitem + (float)VariablesGlobales.itemamountdragging > contenidomax) // NO RELLENABA EL DRAG COMPLETO! 
                {                                        
                    itemsumado = contenidomax - tienesitem;                    
                }
                // The int cast truncates toward zero, and RestaItem's uint cast does the same, so
                // a non-negative amount such as 2.9 is delivered and removed as 2 on both sides.
                APARATOSCRIPT.RellenaContenido((int)itemsumado);
                // The delivered count is read back from the component before the label is
                // refreshed.
                tienesitem = (float)APARATOSCRIPT.PrefabItemContenido;

                StartCoroutine(RestaItem(itemsumado));

                Debug.Log("añadido item " + PrefabItem.name);
                ActualizaTextoCantidadItem(tienesitem, contenidomax);

                return true;
            }
            
        }
        return false;
    }

    public void ActualizaTextoCantidadItem(float tienesitem, float contenidomax)
    {
        Debug.Log("actualiza texto cantidad item " + tienesitem + " - " + contenidomax);
        if (tienesitem <= 0)
        {
            cantidaditem.text = VariablesGlobales.TEXT[1]; //NONE
            cantidaditem.color = colored;
        }
        else
        {
            float porcentaje = (float)((tienesitem * 100) / contenidomax);
            cantidaditem.text = tienesitem.ToString("F0") + "/" + contenidomax.ToString("F0") + " (" + porcentaje.ToString("F0") + "%)";
            cantidaditem.color = Color.black;
        }
        sliderITEM.value = tienesitem / contenidomax;

        // The delivery component is fetched from the NPC global if this runs before setup stored
        // it.
        if(APARATOSCRIPT == null)
        {
            APARATO = VariablesGlobales.NPCTRIGGERRANGEHANDLER;
            APARATOSCRIPT = APARATO.GetComponent<ActivaTriggeroEntregadeItems>();
        }

        // After every refresh, the global mission board is rebuilt when the secondary mission
        // indexed by the quest's idQuestSecondary has idMISIONSECUNDARIA equal to 99999.
        if (VariablesGlobales.MISIONESSEC[APARATOSCRIPT.idQuestSecondary].GetComponent<MISIONSECUNDARIA>().idMISIONSECUNDARIA == 99999)
        {
            VariablesGlobales.TABLONDEMISIONES.GetComponent<ActualizaTablonMisiones>().ActualizaTablon();
        }
    }

    private IEnumerator RestaItem(float totalitemasumar)
    {
        yield return new WaitForSeconds(0.2f);
        // Removes the amount from the dragged collection by ID, reading the drag globals as they
        // are when the 0.2 s wait ends.
        VariablesGlobales.itemdraggingcollection.RemoveItem(VariablesGlobales.itemdragging.ID, (uint)totalitemasumar);
    }

    private IEnumerator SumaItem()
    {
        yield return new WaitForSeconds(0.3f);
        // Adds PrefabItem to the skill bar when it has room, and to the main inventory otherwise.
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

        // Highlights only when the entered object's own Image shows the container's sprite.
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

    private Sprite GetDropSprite(PointerEventData data)
    {
        // Yields the dragged object's sprite only if it has both a DragMe and an Image; otherwise
        // null.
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
