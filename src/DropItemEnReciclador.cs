/*
 * Acts as a UI drop target that recycles the dragged inventory item. When the item passes the var3
 * == 12 check, it pays currency, grants recycling experience and counts recycled trash for each
 * unit. The stack is removed from its source collection only after a short delay. All drag state
 * is read from VariablesGlobales (itemdragging, itemamountdragging, itemdraggingcollection), so
 * the drag code must set it before OnDrop runs. restapendiente lets OnDisable carry out that
 * removal at once if the window closes before the delay ends.
 */
using System.Collections;
using DG.Tweening;
using Devdog.InventoryPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DropItemEnReciclador : MonoBehaviour, IDropHandler, IEventSystemHandler, IPointerEnterHandler, IPointerExitHandler
{
	public bool ITEMRELLENATODO;
	public InventoryItemBase PrefabItem;
	public Image containerImage;
	public Image receivingImage;
	/// <summary>
	/// Captured in Awake from containerImage so OnDrop and OnPointerExit can restore it after
	/// highlighting.
	/// </summary>
	private Color normalColor;
	public Text Titulo;
	public Text TextoTYPOITEM;
	public Text cantidaditem;
	public Slider sliderITEM;
	public GameObject APARATO;
	private Alimentador APARATOSCRIPT;
	public Color highlightColor = Color.yellow;
	/// <summary>
	/// True between an accepted Drop and the delayed removal in RestaItem; OnDisable relies on it
	/// to do the removal that stopping coroutines would otherwise skip.
	/// </summary>
	private bool restapendiente;
	private void Awake()
	{
		if (this.containerImage != null)
		{
			this.normalColor = this.containerImage.color;
		}
	}
	public void OnEnable()
	{
		Debug.Log("Ejecuta OnEnable DropItemEnReciclador--------------------");
		this.APARATO = VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER;
		VariablesGlobales.DragItemWindowOpen = base.gameObject;
	}
	public void OnDisable()
	{
		Debug.Log("disable DragItemWindowOpen");
		VariablesGlobales.DragItemWindowOpen = null;
		if (this.restapendiente)
		{
			// Stopping coroutines cancels the pending RestaItem, so the removal is done here
			// directly with the same global item and amount.
			base.StopAllCoroutines();
			this.restapendiente = false;
			VariablesGlobales.itemdraggingcollection.RemoveItem(VariablesGlobales.itemdragging.ID, VariablesGlobales.itemamountdragging);
		}
	}
	public void OnDrop(PointerEventData data)
	{
		// Reads the icon of the item being dragged.
		Sprite sprite = VariablesGlobales.itemdragging.icon;
		// Only items with an icon and var3 equal to 12 are accepted; anything else just resets the
		// highlight colour below.
		if (sprite != null && VariablesGlobales.itemdragging.var3 == 12u)
		{
			Debug.Log(string.Concat(new object[]
			{
				"OnDrop ITEM ",
				VariablesGlobales.itemdragging.name,
				" - ",
				this.PrefabItem.name,
				" - ",
				this.APARATO
			}));
			this.Drop();
		}
		this.containerImage.color = this.normalColor;
	}
	public bool Drop()
	{
		bool flag = false;
		// Both branches apply the same var3 test, so the controller flag does not change whether
		// the drop is accepted.
		if (VariablesGlobales.CONTROLLERACTIVADO)
		{
			if (VariablesGlobales.itemdragging.var3 == 12u)
			{
				flag = true;
				this.MuestraTextoObjeto();
			}
		}
		else if (VariablesGlobales.itemdragging.var3 == 12u)
		{
			flag = true;
			this.MuestraTextoObjeto();
		}
		if (flag)
		{
			this.restapendiente = true;
			// The stack is removed 0.2 seconds later, while payment and rewards below are granted
			// immediately.
			base.StartCoroutine(this.RestaItem((float)VariablesGlobales.itemamountdragging));
			Debug.Log("Has reciclado: " + this.PrefabItem.name + " x" + VariablesGlobales.itemamountdragging);
			// Pays 2 units of currency ID 1 per item: dropping 3 items adds 6.
			float value = (float)(2u * VariablesGlobales.itemamountdragging);
			InventoryManager.AddCurrency(1u, value);
			moduloscomunes.PlaySoundMonedas();
			moduloscomunes.PlaySoundAccept();
			// Per unit: 5 recycling experience, one more BASURARECICLADA and an achievement check
			// with the new total; on DIADELRECICLADO the experience is granted twice, so 3 items
			// give 15 or 30.
			for (int i = 0; (long)i < (long)((ulong)VariablesGlobales.itemamountdragging); i++)
			{
				VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().RecyclingStat.ChangeExperience(5f, true);
				int num = VariablesGlobales.BASURARECICLADA;
				VariablesGlobales.BASURARECICLADA = num + 1;
				moduloscomunes.CompruebaACHIEVEMENTbasura(VariablesGlobales.BASURARECICLADA);
				if (VariablesGlobales.DIADELRECICLADO)
				{
					VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().RecyclingStat.ChangeExperience(5f, true);
				}
			}
			return true;
		}
		return false;
	}
	/// <summary>
	/// Shows the dropped item's icon with a scale shake, and BorraSprite puts the transparent icon
	/// back one second later.
	/// </summary>
	public void MuestraTextoObjeto()
	{
		this.containerImage.sprite = VariablesGlobales.itemdragging.icon;
		this.containerImage.transform.DOShakeScale(0.9f, 0.9f, 10, 90f, true);
		base.StartCoroutine(this.BorraSprite());
	}
	private IEnumerator BorraSprite()
	{
		yield return new WaitForSeconds(1f);
		this.containerImage.sprite = VariablesGlobales.ICONOTRANSPARENTE;
		yield break;
	}
	public void ActualizaTextoCantidadItem(float tienesitem, float contenidomax)
	{
		if (tienesitem <= 0f)
		{
			this.cantidaditem.text = VariablesGlobales.TEXT[1];
			this.cantidaditem.color = Color.red;
		}
		else
		{
			// With 30 of 120 the text reads "30/120 (25%)" and the slider is 0.25; zero or less
			// shows TEXT[1] in red, but the slider is still set from the ratio.
			float num = tienesitem * 100f / contenidomax;
			this.cantidaditem.text = tienesitem.ToString("F0") + "/" + contenidomax.ToString("F0") + " (" + num.ToString("F0") + "%)";
			this.cantidaditem.color = Color.green;
		}
		this.sliderITEM.value = tienesitem / contenidomax;
	}
	private IEnumerator RestaItem(float totalitemasumar)
	{
		yield return new WaitForSeconds(0.2f);
		this.restapendiente = false;
		// The item ID is read from the global when the removal runs, not when the drop happened.
		VariablesGlobales.itemdraggingcollection.RemoveItem(VariablesGlobales.itemdragging.ID, (uint)totalitemasumar);
		yield break;
	}
	/// <summary>
	/// After 0.3 seconds adds one PrefabItem to the skill bar collection if it has room, otherwise
	/// to the main inventory.
	/// </summary>
	private IEnumerator SumaItem()
	{
		yield return new WaitForSeconds(0.3f);
		if (VariablesGlobales.COLECCIONSKILLBAR.CanAddItem(this.PrefabItem))
		{
			VariablesGlobales.COLECCIONSKILLBAR.AddItem(this.PrefabItem, null, true, true);
		}
		else
		{
			InventoryManager.AddItem(this.PrefabItem, null, true);
		}
		yield break;
	}
	public void OnPointerEnter(PointerEventData data)
	{
		if (this.containerImage == null)
		{
			return;
		}
		Sprite sprite = data.pointerEnter.GetComponent<Image>().sprite;
		if (sprite != null)
		{
			Debug.Log(string.Concat(new object[]
			{
				sprite,
				"-",
				this.containerImage.sprite
			}));
			// Highlights only when the image under the pointer shows the same sprite the container
			// currently holds.
			if (sprite != null && sprite == this.containerImage.sprite)
			{
				this.containerImage.color = this.highlightColor;
			}
		}
	}
	public void OnPointerExit(PointerEventData data)
	{
		Debug.Log("OnPointerExit");
		if (this.containerImage == null)
		{
			return;
		}
		this.containerImage.color = this.normalColor;
	}
	/// <summary>
	/// Returns the dragged object's sprite, or null unless that object has both a DragMe and an
	/// Image component.
	/// </summary>
	private Sprite GetDropSprite(PointerEventData data)
	{
		GameObject pointerDrag = data.pointerDrag;
		if (pointerDrag == null)
		{
			return null;
		}
		if (pointerDrag.GetComponent<DragMe>() == null)
		{
			return null;
		}
		Image component = pointerDrag.GetComponent<Image>();
		if (component == null)
		{
			return null;
		}
		return component.sprite;
	}
}
