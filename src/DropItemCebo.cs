/*
 * Drives a bait container panel. It shows how much bait is left, refills when an inventory item
 * matching PrefabItem is dropped on it, and shows a coloured cast-distance slider while a cast is
 * in progress. OnEnable registers the panel as VariablesGlobales.DragItemWindowOpen and OnDisable
 * clears that. A refill sets the content to the prefab's contenidoMAX and removes one unit from
 * the inventory 0.2 s later. The two eat methods reduce the content.
 */
using System.Collections;
using DG.Tweening;
using Devdog.InventoryPro;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DropItemCebo : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler
{
    /// <summary>
    /// Bait units left. The type is unsigned, so ComeCebo decrements only above zero.
    /// </summary>
    public uint contenidoactual;
    public InventoryItemBase PrefabItem;
    public Image containerImage;
    public Image receivingImage;
    /// <summary>
    /// Denominator of the fill slider. Drop overwrites it with the prefab's contenidoMAX.
    /// </summary>
    public uint contenidomaximo=10;
    
    /// <summary>
    /// Captured from containerImage in InicializaCebo, then restored after a hover or drop
    /// highlight.
    /// </summary>
    Color normalColor;
    public Color highlightColor = Color.yellow;

    public Text Titulo;
    public Text TextoTYPOITEM;




    public Text cantidaditem;

    public Slider sliderITEM;
    public parpadeosprite parpadeocebo;

    public GameObject objetolanzamientosedal;
    public GameObject objetoinfo;
    public Text textoinfo;

    public Slider sliderlanzamiento;
    public Image sliderlanzamientoImage;




    public RawImage imagenLanzar;

    public void OnEnable () {
        InicializaCebo();


        VariablesGlobales.DragItemWindowOpen = gameObject;
        imagenLanzar.GetComponent<RawImage>().texture=moduloscomunes.ActualizaIconoSegunController("A");
    }

    public void OnDisable()
    {
        VariablesGlobales.DragItemWindowOpen = null;
    }


    public void Update()
    {
        // A positive distance means a cast is in progress. The panel shows the cast bar and
        // returns before the swap back.
        if (VariablesGlobales.DISTANCIALANZAMIENTOBOYA > 0)
        {
            // These activeInHierarchy checks make the swap happen only on transitions, not every
            // frame.
            if (!objetolanzamientosedal.activeInHierarchy)
            {
                objetolanzamientosedal.SetActive(true);
                objetoinfo.SetActive(false);
            }
            
            sliderlanzamiento.value = VariablesGlobales.DISTANCIALANZAMIENTOBOYA;
            // The colour is read from the slider's clamped value. For example, 0.45 gives yellow
            // and 0.7 gives green.
            if (sliderlanzamiento.value < 0.2f)
            {
                sliderlanzamientoImage.color = Color.red;
            }
            else if(sliderlanzamiento.value < 0.6f)
            {
                sliderlanzamientoImage.color = Color.yellow;
            }
            else
            {
                sliderlanzamientoImage.color = Color.green;
            }

            return;
        }

        // Once the distance drops to zero or below, the info text replaces the cast bar.
        if (objetolanzamientosedal.activeInHierarchy)
        {
            objetolanzamientosedal.SetActive(false);
            objetoinfo.SetActive(true);
        }

    }


    public void InicializaCebo()
    {
        textoinfo.text = VariablesGlobales.TEXT[59];

        Debug.Log("Ejecuta OnEnable DropItemCebo-------------------- "+VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER);
        TextoTYPOITEM.text = this.PrefabItem.name;


        if (containerImage != null)
        {
            normalColor = containerImage.color;
        }

        ActualizaTextoCantidadItem();
    }

    public void ComeCebo()
    {
        if (contenidoactual > 0)
        {
            contenidoactual--;
            ActualizaTextoCantidadItem();
        }

    }

    public void ComeTodoelCebo()
    {
        contenidoactual=0;
        ActualizaTextoCantidadItem();
    }


    public void OnDrop(PointerEventData data)
    {

        // Only a drop on (or inside) an Image showing the container's sprite, with a dragged item named like
        // PrefabItem, refills; the highlight is reset either way.
        Image dropImage = data.pointerEnter.GetComponentInParent<Image>();
        Sprite dropSprite = dropImage != null ? dropImage.sprite : null;
        if (dropSprite != null)
        {
            if (dropSprite!=null && dropSprite == containerImage.sprite)
            {
                Debug.Log("OnDrop ITEM "+PrefabItem.name);
                if (VariablesGlobales.itemdragging.name == PrefabItem.name){
                    bool anadido = Drop();
                }
            }
        }

        // The highlight is reset even when the drop was rejected.
        containerImage.color = normalColor;
    }

    /// <summary>
    /// Refills only when the dragged item's name matches and the content is below the maximum. For
    /// example, 3 of 10 with a contenidoMAX of 10 becomes 10 of 10, the slider goes to 1.0, one
    /// unit is removed later and the method returns true. A full container returns false and
    /// removes nothing.
    /// </summary>
    public bool Drop()
    {
        Debug.Log("llega a Drop Cebo "+ VariablesGlobales.itemdragging);

        if (VariablesGlobales.itemdragging.name == PrefabItem.name)
        {
            if (contenidoactual < contenidomaximo)
            {

                contenidoactual = PrefabItem.contenidoMAX;
                // The maximum is reset so the slider fraction uses the prefab's capacity.
                contenidomaximo = PrefabItem.contenidoMAX;
                ActualizaTextoCantidadItem();
                Debug.Log("añadido item "+PrefabItem.name +" contenido "+contenidoactual);

                // Removes one unit from the inventory or skillbar after 0.2 s.
                StartCoroutine(RestaItem(1));

                // The container shakes for 1 second as feedback using the DOTween scale shake.
                containerImage.transform.DOShakeScale(1, 1, 10, 90, true);
                moduloscomunes.PlaySoundAccept();
                return true;
            }
        }

        else
        {
            Debug.Log("el item arrastrado " + VariablesGlobales.itemdragging.name + " no se puede arrastrar aquí");
        }
        return false;
    }

    public void ActualizaTextoCantidadItem()
    {
        Debug.Log("contenido cebo: " + contenidoactual);

        // Because the content is unsigned, this is true only at 0. An empty container shows
        // TEXT[1] in red and starts the blink.
        if (contenidoactual <= 0)
        {
            cantidaditem.text = VariablesGlobales.TEXT[1];
            Color thiscolor;
            ColorUtility.TryParseHtmlString("#d9534f", out thiscolor);
            cantidaditem.color =thiscolor;

            parpadeocebo.ActivaParpadeo();
        }
        else {
            cantidaditem.text = "";
            parpadeocebo.DesActivaParpadeo();
        }
        // The float cast avoids integer division, so 3 of 10 gives 0.3.
        sliderITEM.value = (float)contenidoactual / contenidomaximo;

    }

    /// <summary>
    /// If the inventory reports removing fewer units than requested, the same amount is requested
    /// from the skillbar.
    /// </summary>
    IEnumerator RestaItem(float totalitemasumar)
    {
        yield return new WaitForSeconds(.2f);
        if (VariablesGlobales.COLECCIONINVENTARIO.RemoveItem(PrefabItem.ID, (uint)totalitemasumar) < totalitemasumar)
        {
            VariablesGlobales.COLECCIONSKILLBAR.RemoveItem(PrefabItem.ID, (uint)totalitemasumar);
        }

    }

    /// <summary>
    /// Adds one PrefabItem to the skillbar after 0.3 s when it has room, otherwise through
    /// InventoryManager.
    /// </summary>
    IEnumerator SumaItem()
    {
        yield return new WaitForSeconds(.3f);
        if (VariablesGlobales.COLECCIONSKILLBAR.CanAddItem(PrefabItem))
        {
            VariablesGlobales.COLECCIONSKILLBAR.AddItem(PrefabItem);
        }
        else
        {
            InventoryManager.AddItem(PrefabItem);
        }
    }

    #region Mouseevents

    public void OnPointerEnter(PointerEventData data)
    {

        if (containerImage == null)
        {
            return;
        }
        // Unlike OnDrop, this reads the Image on the hovered object itself, not on a parent.
        Sprite dropSprite = data.pointerEnter.GetComponent<Image>().sprite;
        if (dropSprite != null)
        {
            Debug.Log(dropSprite.ToString() +"-"+ containerImage.sprite);
            // The highlight appears only when the hovered sprite is the container's own sprite.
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
        {
            return;
        }

        // Leaving the panel always restores the normal colour, whether or not it was highlighted.
        containerImage.color = normalColor;

    }

    /// <summary>
    /// Returns the dragged object's sprite only when it has both a DragMe and an Image. Otherwise
    /// it returns null.
    /// </summary>
    private Sprite GetDropSprite(PointerEventData data)
    {

        var originalObj = data.pointerDrag;
        if (originalObj == null)
        {
            return null;
        }

        if (originalObj.GetComponent<DragMe>() == null)
        {
            return null;
        }
        var srcImage = originalObj.GetComponent<Image>();

        if (srcImage == null)
        {
            return null;
        }

        return srcImage.sprite;
    }

    #endregion Mouseevents



}
