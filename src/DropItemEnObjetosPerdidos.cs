/*
 * Runs a lost-and-found drop zone. Any dropped item whose var3 equals 15 is accepted: its var1 is
 * added to a global reward total, its name is stored globally, a global counter goes up by one,
 * and one unit is removed 0.2 s later. Other items get a rejection sound and message. Feedback
 * text and the item icon clear after 3 s. The restapendiente flag links the delayed removal with
 * OnDisable so the unit is removed exactly once.
 */
using Devdog.InventoryPro;
using EasyUI.Toast;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;

[RequireComponent(typeof(Image))]
public class DropItemEnObjetosPerdidos : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler
{    
    public Image containerImage; //opcional - se configura solo al entrar al pc        
    public Image receivingImage;
        
    Color normalColor;
    /// <summary>
    /// True from an accepted drop until the delayed removal runs; OnDisable uses it to do that
    /// removal itself.
    /// </summary>
    bool restapendiente;
    
    public UnityEngine.UI.Text Titulo;    
    public UnityEngine.UI.Text TextoTYPOITEM;   
    public UnityEngine.UI.Text cantidaditem;
    public UnityEngine.UI.Slider sliderITEM;

    public GameObject APARATO;
    Alimentador APARATOSCRIPT;
    public Color highlightColor = Color.yellow;
       
    public void OnEnable()
    {
        Debug.Log("Ejecuta OnEnable DropItemEnObjetosPerdidos-------------------");
        // There is no delay here: the selected trigger object is read as soon as the panel is
        // enabled.
        APARATO = VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER;

        Debug.Log("enable APARATO " + APARATO);

        if (containerImage != null)
        {
            normalColor = containerImage.color;
        }

        VariablesGlobales.DragItemWindowOpen = this.gameObject;
    }
    public void OnDisable()
    {
        VariablesGlobales.DragItemWindowOpen = null;
        // A pending RestaItem is stopped and its one-unit removal is done here instead, so the
        // accepted item leaves the inventory once even if the panel closes within the 0.2 s.
        if (restapendiente)
        {
            StopAllCoroutines();
            restapendiente = false;
            VariablesGlobales.itemdraggingcollection.RemoveItem(VariablesGlobales.itemdragging.ID, 1);
        }
    }
    public void OnDrop(PointerEventData data)
    {
        // Unlike the other drop zones there is no sprite check; every drop reaches Drop, which
        // decides by the item's var3.
        Debug.Log("OnDrop ITEM " + VariablesGlobales.itemdragging.name);        
        Drop();
        
        
    }

    public bool Drop()
    {        
        Debug.Log("llega a Drop " + VariablesGlobales.itemdragging);        
        

        if (VariablesGlobales.itemdragging.var3 == 15)
        {
            moduloscomunes.PlaySoundAccept();
            
            VariablesGlobales.RECIBIRCARTADEMICHAEL++;
            // var1 is cast to int before it is added, so fractional rewards are truncated.
            VariablesGlobales.RECOMPENSAOBJETOSPERDIDOS = VariablesGlobales.RECOMPENSAOBJETOSPERDIDOS + (int)VariablesGlobales.itemdragging.var1;
            VariablesGlobales.OBJETOPERDIDO = VariablesGlobales.itemdragging.name;

            restapendiente = true;
            StartCoroutine(RestaItem(1));

            Debug.Log("devuelves objeto perdido " + VariablesGlobales.OBJETOPERDIDO);
            
            MuestraTextoObjeto();
            return true;
        }
        else
        {
            MuestraTextoObjetoNoAceptado();
            return false;
        }

        
    }

    public void MuestraTextoObjetoNoAceptado()
    {
        moduloscomunes.PlaySoundFailed();
        cantidaditem.text = VariablesGlobales.TEXT[2882];
        cantidaditem.color = Color.red;
        StartCoroutine(BorraTexto(cantidaditem.text));
    }

    public void MuestraTextoObjeto()
    {
        cantidaditem.text = VariablesGlobales.itemdragging.name;
        StartCoroutine(BorraTexto(cantidaditem.text));
        containerImage.sprite = VariablesGlobales.itemdragging.icon;
        containerImage.transform.DOShakeScale(0.7f, 0.7f, 10, 90, true);
    }

    private IEnumerator BorraTexto(string texto)
    {
        yield return new WaitForSeconds(3f);
        // The text is cleared only if it still shows this call's message, so a newer message is
        // not erased early; the sprite and colour are reset in every case.
        if (cantidaditem.text.Equals(texto))
        {
            cantidaditem.text = "";
        }

        containerImage.sprite = VariablesGlobales.ICONOTRANSPARENTE;

        cantidaditem.color = Color.black;
    }

    private IEnumerator RestaItem(float totalitemasumar)
    {
        yield return new WaitForSeconds(0.2f);
        // The flag is cleared before the removal so that OnDisable will not remove a second unit.
        restapendiente = false;
        VariablesGlobales.itemdraggingcollection.RemoveItem(VariablesGlobales.itemdragging.ID, (uint)totalitemasumar);
    }
    
    public void OnPointerEnter(PointerEventData data)
    {        
        // Hover preview: the item's name if it would be accepted, the rejection text otherwise,
        // and blank when nothing is being dragged.
        if(data.pointerDrag == null || VariablesGlobales.itemdragging == null)
        {
            cantidaditem.text = "";
        }
        else
        {
            if (VariablesGlobales.itemdragging.var3 == 15)
            {

                cantidaditem.text = VariablesGlobales.itemdragging.name;
            }
            else
            {
                cantidaditem.text = VariablesGlobales.TEXT[2882];
            }
        }
        
    }

    public void OnPointerExit(PointerEventData data)
    {
        Debug.Log("OnPointerExit");        
        cantidaditem.text = "";
    }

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
