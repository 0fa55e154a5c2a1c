/*
 * Drives the window for buying a parcel chosen through
 * VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER, which both refresh methods copy into
 * VariablesGlobales.PARCELAactiva before using it. ActualizaDatosMenuComprarParcela closes the
 * window unless the parcel's ESTADO is -1, and otherwise fills the static labels. Per-house
 * details are delegated to the Parcela component when a house button is pressed. Notices in
 * mensajeBOX swap between an OK image and a failed image, then hide themselves after a delay.
 */
using System.Collections;
using Devdog.General;
using Devdog.General.UI;
using Devdog.InventoryPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ActualizaMenuComprarParcela : MonoBehaviour
{
	public Text modelonombre;

	public Text textoONSALE;

	public Text textoMONEY;

	public Text textoMATERIALES;

	public Text textoHouseDescription;

	public Text textoRENT;

	public Text textoBUY;

	public Text precio;

	public Text beneficiosalquiler;

	public Text capacidad;

	public Text diasnecesariosparaconstruirse;

	public Image recurso1;

	public Image recurso2;

	public Image recurso3;

	public Text cantidadrecurso1;

	public Text cantidadrecurso2;

	public Text cantidadrecurso3;

	public Text nombrerecurso1;

	public Text nombrerecurso2;

	public Text nombrerecurso3;

	public GameObject mensajeBOX;

	public GameObject imagenOK;

	public GameObject imagenFailed;

	public Text mensaje;

	public Text descripcion;

	public Image imagencasa;

	private Color colored;

	public void Start()
	{
		mensajeBOX.SetActive(value: false);
		ColorUtility.TryParseHtmlString("#d9534f", out colored);
	}

	private void PoneLetrasRojas()
	{
		ColorUtility.TryParseHtmlString("#d9534f", out var color);
		mensaje.color = color;
	}

	private void PoneLetrasNegras()
	{
		mensaje.color = Color.black;
	}

	/// <summary>
	/// Failure notices switch to the failed image and red text, then hide after two seconds through
	/// OcultaMensaje, which also restores black text.
	/// </summary>
	public void MuestraMensajeDineroInsuficiente()
	{
		mensajeBOX.SetActive(value: true);
		imagenOK.SetActive(value: false);
		imagenFailed.SetActive(value: true);
		PoneLetrasRojas();
		mensaje.text = VariablesGlobales.TEXT[759];
		StartCoroutine(OcultaMensaje(2f));
	}

	public void MuestraMensajeRecursosInsuficientes()
	{
		mensajeBOX.SetActive(value: true);
		imagenOK.SetActive(value: false);
		imagenFailed.SetActive(value: true);
		PoneLetrasRojas();
		mensaje.text = VariablesGlobales.TEXT[475];
		StartCoroutine(OcultaMensaje(2f));
	}

	/// <summary>
	/// Shows the OK image with entry 514 for five seconds. The text color is left unchanged, and
	/// unlike the upgrade window, the purchase window itself stays open.
	/// </summary>
	public void MuestraMensajeComprasParcela()
	{
		mensajeBOX.SetActive(value: true);
		imagenOK.SetActive(value: true);
		imagenFailed.SetActive(value: false);
		mensaje.text = VariablesGlobales.TEXT[514];
		StartCoroutine(OcultaMensaje(5f));
	}

	private IEnumerator OcultaMensaje(float tiempo)
	{
		yield return new WaitForSeconds(tiempo);
		PoneLetrasNegras();
		mensajeBOX.SetActive(value: false);
	}

	/// <summary>
	/// Any ESTADO other than -1 hides the window through its UIWindow and returns before any label
	/// is written.
	/// </summary>
	public void ActualizaDatosMenuComprarParcela()
	{
		VariablesGlobales.PARCELAactiva = VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER;
		if (VariablesGlobales.PARCELAactiva.GetComponent<Parcela>().ESTADO != -1)
		{
			VariablesGlobales.VENTANACOMPRARPARCELA.GetComponent<UIWindow>().Hide();
			return;
		}
		mensajeBOX.SetActive(value: false);
		textoONSALE.text = VariablesGlobales.TEXT[82];
		textoMONEY.text = VariablesGlobales.TEXT[83];
		textoMATERIALES.text = VariablesGlobales.TEXT[84];
		textoHouseDescription.text = VariablesGlobales.TEXT[85];
		textoRENT.text = VariablesGlobales.TEXT[88];
		textoBUY.text = VariablesGlobales.TEXT[89];
	}

	/// <summary>
	/// Re-reads the selected trigger so the house data goes to the parcel selected now, even if
	/// ActualizaDatosMenuComprarParcela has not run since the selection changed.
	/// </summary>
	public void ActualizaDatosMenuComprarParcelaSegunBotonPulsado(int idmodelocasa)
	{
		Debug.Log("ejecuta ActualizaDatosMenuComprarParcelaSegunBotonPulsado " + idmodelocasa);
		moduloscomunes.PlaySoundAccept();
		VariablesGlobales.PARCELAactiva = VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER;
		VariablesGlobales.PARCELAactiva.GetComponent<Parcela>().ActualizarMenuconDatosCasa(idmodelocasa);
	}

	public void ComprasParcela()
	{
		moduloscomunes.ComprarParcela();
	}
}
