/*
 * Acts as a UI drop target where the player sells the dragged item. With COBRASALMOMENTO the value
 * is paid as currency at once; without it, the value is added to INGRESOSBAULDEENVIOS. With
 * ESUNATIENDADENPC the open shop's VendorTrigger must list the item. Drag state lives in
 * VariablesGlobales (itemdragging, itemamountdragging, itemdraggingcollection). After a sale, Drop
 * leaves that state set so MuestraTextoDinero and the delayed RestaItem can still read it, and
 * RestaItem then removes the stack and clears it. BLOQUEADO ignores drops for half a second after
 * opening and while a removal is pending, and vendes lets OnDisable finish an interrupted removal.
 */
using System;
using System.Collections;
using DG.Tweening;
using Devdog.InventoryPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DropItemEnSellStore : MonoBehaviour, IDropHandler, IEventSystemHandler, IPointerEnterHandler, IPointerExitHandler
{
	/// <summary>
	/// When set, a sale needs the open shop to list the item and pays the price scaled by
	/// porcentajeDeCompraNPC.
	/// </summary>
	public bool ESUNATIENDADENPC;
	public bool ITEMRELLENATODO;
	public InventoryItemBase PrefabItem;
	public Image containerImage;
	public Image receivingImage;
	private Color normalColor;
	public Text Titulo;
	public Text TextoTYPOITEM;
	public Text cantidaditem;
	public Slider sliderITEM;
	public GameObject APARATO;
	private Alimentador APARATOSCRIPT;
	/// <summary>
	/// When false, the sale value is accumulated in INGRESOSBAULDEENVIOS instead of being added as
	/// currency.
	/// </summary>
	public bool COBRASALMOMENTO = true;
	public Color highlightColor = Color.yellow;
	/// <summary>
	/// True from a completed sale until RestaItem removes the sold stack.
	/// </summary>
	private bool vendes;
	/// <summary>
	/// While true, Drop returns without acting; set on enable and by RestaItemCorutina, cleared by
	/// Desbloquea or RestaItem.
	/// </summary>
	private bool BLOQUEADO;
	public void OnEnable()
	{
		// Opens with no dragged item and drops blocked until Desbloquea runs 0.5 seconds later.
		VariablesGlobales.itemdragging = null;
		VariablesGlobales.itemamountdragging = 0u;
		this.BLOQUEADO = true;
		base.StartCoroutine(this.Desbloquea());
		Debug.Log("Ejecuta OnEnable DropItemEnSellStore--------------------");
		this.APARATO = VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER;
		if (this.APARATO != null)
		{
			if (this.Titulo != null)
			{
				this.Titulo.text = this.APARATO.name;
			}
			this.APARATOSCRIPT = this.APARATO.GetComponent<Alimentador>();
			if (this.APARATOSCRIPT != null)
			{
				float tienesitem = this.APARATOSCRIPT.contenido;
				float contenidomax = this.APARATOSCRIPT.contenidomaximo;
				this.ActualizaTextoCantidadItem(tienesitem, contenidomax);
				this.APARATOSCRIPT.guiON = false;
			}
		}
		VariablesGlobales.DragItemWindowOpen = base.gameObject;
		Debug.Log("enable APARATO " + this.APARATO);
		// The quantity text written by ActualizaTextoCantidadItem above is cleared again here,
		// leaving only the slider showing the Alimentador's fill.
		if (this.containerImage != null)
		{
			this.normalColor = this.containerImage.color;
			this.containerImage.sprite = VariablesGlobales.ICONOTRANSPARENTE;
			this.cantidaditem.text = "";
		}
	}
	private IEnumerator Desbloquea()
	{
		// Also resets the global m_Action1 flag before waiting.
		VariablesGlobales.m_Action1 = false;
		yield return new WaitForSeconds(0.5f);
		this.BLOQUEADO = false;
		yield break;
	}
	public void OnDisable()
	{
		VariablesGlobales.DragItemWindowOpen = null;
		// A sale whose delayed removal has not run yet is finished synchronously, since stopping
		// coroutines cancels RestaItemCorutina.
		if (this.vendes && VariablesGlobales.itemdragging != null)
		{
			base.StopAllCoroutines();
			this.RestaItem((float)VariablesGlobales.itemamountdragging);
		}
		if (this.APARATO != null && this.APARATOSCRIPT != null)
		{
			this.APARATOSCRIPT.guiON = true;
		}
	}
	public void OnDrop(PointerEventData data)
	{
		Debug.Log("----OnDrop-----------------");
		Debug.Log("data.pointerDrag " + data.pointerDrag);
		if (data.pointerDrag != null)
		{
			this.Drop();
		}
	}
	public bool Drop()
	{
		Debug.Log("llega a Drop " + VariablesGlobales.itemdragging);
		// Returns true while blocked, so callers see success although nothing was sold.
		if (this.BLOQUEADO)
		{
			Debug.Log("anula por bloqueo temporal el Drop " + VariablesGlobales.itemdragging);
			return true;
		}
		if (VariablesGlobales.itemdragging != null)
		{
			Debug.Log("VariablesGlobales.itemdragging.isSellable: " + VariablesGlobales.itemdragging.isSellable);
			Debug.Log("VariablesGlobales.itemdragging.sellPrice: " + VariablesGlobales.itemdragging.sellPrice);
			this.vendes = false;
			// Items that are not sellable or have no sellPrice are refused with a message and
			// failure sound; drag state is cleared and false is returned.
			if (!VariablesGlobales.itemdragging.isSellable || VariablesGlobales.itemdragging.sellPrice == null)
			{
				Debug.Log("item no vendible o sin precio de compra");
				moduloscomunes.MuestraMensajeInfoItemNoVendible();
				moduloscomunes.PlaySoundFailed();
				this.containerImage.color = this.normalColor;
				VariablesGlobales.itemdragging = null;
				VariablesGlobales.itemamountdragging = 0u;
				return false;
			}
			Debug.Log("precio de venta: " + VariablesGlobales.itemdragging.sellPrice.currency);
			Debug.Log("precio de venta: " + VariablesGlobales.itemdragging.sellPrice);
			float num = 0f;
			if (this.COBRASALMOMENTO)
			{
				if (this.ESUNATIENDADENPC)
				{
					// The NPC path returns early, so it does its own DINERODIARIO and experience
					// update instead of the shared code below.
					if (VariablesGlobales.TIENDAABIERTA.GetComponent<ActualizaVendorTrigger>().BuyTriggerObject.GetComponent<VendorTrigger>().ItemSeVendeEnEstaTienda(VariablesGlobales.itemdragging))
					{
						Debug.Log("cobras al momento y es una tienda que vende este producto");
						// RestaItemCorutina sets BLOQUEADO before its first wait, so further drops
						// are ignored until the stack is removed 0.1 seconds later.
						base.StartCoroutine(this.RestaItemCorutina((float)VariablesGlobales.itemamountdragging));
						this.vendes = true;
						// Example: 4 items at 2.5 with porcentajeDeCompraNPC 0.5 give 5 units of
						// the item's sell currency.
						num = (float)VariablesGlobales.itemamountdragging * VariablesGlobales.itemdragging.sellPrice.amount * VariablesGlobales.porcentajeDeCompraNPC;
						InventoryManager.AddCurrency(VariablesGlobales.itemdragging.sellPrice.currency.ID, num);
						Debug.Log(string.Concat(new object[]
						{
							"Has vendido: ",
							VariablesGlobales.itemdragging.name,
							" x",
							VariablesGlobales.itemamountdragging,
							" por monedas: ",
							num
						}));
						moduloscomunes.PlaySoundMonedas();
						VariablesGlobales.DINERODIARIO += num;
						VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MerchantingStat.ChangeExperience(5f, true);
						this.containerImage.color = this.normalColor;
						this.MuestraTextoDinero();
						return true;
					}
					Debug.Log("tienda que no vende este producto");
					moduloscomunes.MuestraMensajeInfoItemNoVendible();
					moduloscomunes.PlaySoundFailed();
					this.containerImage.color = this.normalColor;
					VariablesGlobales.itemdragging = null;
					VariablesGlobales.itemamountdragging = 0u;
					return false;
				}
				else
				{
					Debug.Log("cobras al momento pero no es una tienda");
					base.StartCoroutine(this.RestaItemCorutina((float)VariablesGlobales.itemamountdragging));
					// Full price with no NPC factor: 4 items at 2.5 give 10.
					num = (float)VariablesGlobales.itemamountdragging * VariablesGlobales.itemdragging.sellPrice.amount;
					InventoryManager.AddCurrency(VariablesGlobales.itemdragging.sellPrice.currency.ID, num);
					moduloscomunes.PlaySoundMonedas();
					this.vendes = true;
					this.MuestraTextoDinero();
				}
			}
			else
			{
				Debug.Log("vendes en el baul de envios y no cobras al momento");
				base.StartCoroutine(this.RestaItemCorutina((float)VariablesGlobales.itemamountdragging));
				// No currency is added on this path; the value only accumulates in
				// INGRESOSBAULDEENVIOS.
				num = (float)VariablesGlobales.itemamountdragging * VariablesGlobales.itemdragging.sellPrice.amount;
				VariablesGlobales.INGRESOSBAULDEENVIOS += num;
				this.vendes = true;
				this.MuestraTextoDinero();
				moduloscomunes.PlaySoundAccept();
			}
			Debug.Log(string.Concat(new object[]
			{
				"Has vendido: ",
				VariablesGlobales.itemdragging.name,
				" x",
				VariablesGlobales.itemamountdragging,
				" por monedas: ",
				num
			}));
			// Needs an AudioSource on this GameObject; both non-NPC paths then add the value to
			// DINERODIARIO and grant 5 merchanting experience per drop, whatever the amount.
			base.gameObject.GetComponent<AudioSource>().Play();
			VariablesGlobales.DINERODIARIO += num;
			VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().MerchantingStat.ChangeExperience(5f, true);
			// Every path reaching here has set vendes, so the drag state is kept for RestaItem to
			// clear.
			if (!this.vendes)
			{
				VariablesGlobales.itemdragging = null;
				VariablesGlobales.itemamountdragging = 0u;
			}
			this.containerImage.color = this.normalColor;
		}
		// Reached with no dragged item and no pending sale, this resets the drag amount as well.
		if (!this.vendes)
		{
			VariablesGlobales.itemdragging = null;
			VariablesGlobales.itemamountdragging = 0u;
		}
		Debug.Log("llega al final de Drop");
		return true;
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
			float num = tienesitem * 100f / contenidomax;
			this.cantidaditem.text = tienesitem.ToString("F0") + "/" + contenidomax.ToString("F0") + " (" + num.ToString("F0") + "%)";
			this.cantidaditem.color = Color.green;
		}
		this.sliderITEM.value = tienesitem / contenidomax;
	}
	private IEnumerator RestaItemCorutina(float totalitemasumar)
	{
		this.BLOQUEADO = true;
		yield return new WaitForSeconds(0.1f);
		this.RestaItem(totalitemasumar);
		yield break;
	}
	private void RestaItem(float totalitemasumar)
	{
		this.BLOQUEADO = false;
		this.vendes = false;
		// Uses the global item ID with the amount captured at drop time; afterwards drag state is
		// empty and drops are unblocked.
		VariablesGlobales.itemdraggingcollection.RemoveItem(VariablesGlobales.itemdragging.ID, (uint)totalitemasumar);
		VariablesGlobales.itemdragging = null;
		VariablesGlobales.itemamountdragging = 0u;
	}
	/// <summary>
	/// Removes the amount from the source collection, then adds the same item back once per unit.
	/// The loop runs for each whole number below totalitemasumar, so 2.0 adds two copies and 2.5
	/// adds three.
	/// </summary>
	private void RestaySumaItem(float totalitemasumar)
	{
		Debug.Log("items a borrar y agregar " + totalitemasumar);
		VariablesGlobales.itemdraggingcollection.RemoveItem(VariablesGlobales.itemdragging.ID, (uint)totalitemasumar);
		for (int i = 0; (float)i < totalitemasumar; i++)
		{
			VariablesGlobales.itemdraggingcollection.AddItem(VariablesGlobales.itemdragging, null, true, true);
		}
		VariablesGlobales.itemdragging = null;
		VariablesGlobales.itemamountdragging = 0u;
	}
	/// <summary>
	/// Adds the dragged item to its source collection once per unit, counted as in RestaySumaItem,
	/// then clears drag state.
	/// </summary>
	private void SumaItem(float totalitemasumar)
	{
		for (int i = 0; (float)i < totalitemasumar; i++)
		{
			VariablesGlobales.itemdraggingcollection.AddItem(VariablesGlobales.itemdragging, null, true, true);
		}
		VariablesGlobales.itemdragging = null;
		VariablesGlobales.itemamountdragging = 0u;
	}
	public void OnPointerEnter(PointerEventData data)
	{
		Debug.Log(string.Concat(new object[]
		{
			"OnPointerEnter ",
			data.pointerEnter.GetComponent<Image>().sprite,
			" ",
			this.containerImage.sprite,
			" ",
			data.pointerDrag
		}));
		Debug.Log("data.pointerDrag " + data.pointerDrag);
		if (data.pointerDrag == null || VariablesGlobales.itemdragging == null)
		{
			this.cantidaditem.text = "";
			return;
		}
		// The preview uses the NPC payout only when paying immediately at an NPC shop; otherwise
		// it shows amount times sellPrice followed by TEXT[118], or nothing if there is no price.
		if (this.COBRASALMOMENTO && this.ESUNATIENDADENPC)
		{
			float num = 0f;
			if (VariablesGlobales.TIENDAABIERTA.GetComponent<ActualizaVendorTrigger>().BuyTriggerObject.GetComponent<VendorTrigger>().ItemSeVendeEnEstaTienda(VariablesGlobales.itemdragging))
			{
				num = (float)VariablesGlobales.itemamountdragging * VariablesGlobales.itemdragging.sellPrice.amount * VariablesGlobales.porcentajeDeCompraNPC;
				this.cantidaditem.text = num.ToString("F1");
			}
			else
			{
				// Shown when the open shop's VendorTrigger does not list this item.
				this.cantidaditem.text = VariablesGlobales.TEXT[1147];
			}
		}
		else
		{
			if (VariablesGlobales.itemdragging.sellPrice == null)
			{
				this.cantidaditem.text = "";
				return;
			}
			this.cantidaditem.text = (VariablesGlobales.itemamountdragging * VariablesGlobales.itemdragging.sellPrice.amount).ToString() + " " + VariablesGlobales.TEXT[118];
		}
	}
	public void MuestraTextoDinero()
	{
		// This tests only ESUNATIENDADENPC, not COBRASALMOMENTO, and reads sellPrice directly,
		// relying on Drop having already refused items without one.
		if (this.ESUNATIENDADENPC)
		{
			float num = (float)VariablesGlobales.itemamountdragging * VariablesGlobales.itemdragging.sellPrice.amount * VariablesGlobales.porcentajeDeCompraNPC;
			this.cantidaditem.text = num.ToString("F1");
		}
		else
		{
			this.cantidaditem.text = (VariablesGlobales.itemamountdragging * VariablesGlobales.itemdragging.sellPrice.amount).ToString() + " " + VariablesGlobales.TEXT[118];
		}
		// Passes the text just written so BorraTextoDinero can tell whether a later sale has
		// replaced it.
		base.StartCoroutine(this.BorraTextoDinero(this.cantidaditem.text));
		this.containerImage.sprite = VariablesGlobales.itemdragging.icon;
		this.containerImage.transform.DOShakeScale(0.7f, 0.7f, 10, 90f, true);
	}
	private IEnumerator BorraTextoDinero(string texto)
	{
		yield return new WaitForSeconds(3f);
		// Clears the text only if it is unchanged after 3 seconds; the icon is reset either way.
		if (this.cantidaditem.text.Equals(texto))
		{
			this.cantidaditem.text = "";
		}
		this.containerImage.sprite = VariablesGlobales.ICONOTRANSPARENTE;
		yield break;
	}
	public void OnPointerExit(PointerEventData data)
	{
		Debug.Log("OnPointerExit");
		if (this.containerImage == null)
		{
			return;
		}
		this.containerImage.color = this.normalColor;
		// Leaving also clears the price preview written by OnPointerEnter.
		this.cantidaditem.text = "";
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
