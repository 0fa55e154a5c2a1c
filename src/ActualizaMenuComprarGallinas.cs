/*
 * Drives the text and button visibility of a chicken-purchase menu built from sixteen fixed slots,
 * each set of fields wired in the Inspector. ActualizaDatosMenu writes localized strings from
 * VariablesGlobales.TEXT into the title, the sixteen slot labels, two adopt labels and three
 * status texts. The other three methods switch whole groups of buttons on or off. The class keeps
 * no selection or state beyond these serialized references, so any sequencing between buy and
 * confirm buttons is up to the caller.
 */
using Devdog.General;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ActualizaMenuComprarGallinas : MonoBehaviour
{
	/// <summary>
	/// Any of the sixteen boton labels may be left unassigned in the Inspector, because
	/// ActualizaDatosMenu checks each one for null and skips the missing ones.
	/// </summary>
	public Text boton1;

	public Text boton2;

	public Text boton3;

	public Text boton4;

	public Text boton5;

	public Text boton6;

	public Text boton7;

	public Text boton8;

	public Text boton9;

	public Text boton10;

	public Text boton11;

	public Text boton12;

	public Text boton13;

	public Text boton14;

	public Text boton15;

	public Text boton16;

	/// <summary>
	/// The two adopt labels both receive entry 576, which is distinct from the entry used for the
	/// sixteen buy labels.
	/// </summary>
	public Text boton1adoptar;

	public Text boton2adoptar;

	public int precio1;

	public int precio2;

	public int precio3;

	public int precio4;

	public int precio5;

	public int precio6;

	public int precio7;

	public int precio8;

	public int precio9;

	public int precio10;

	public int precio11;

	public int precio12;

	public int precio13;

	public int precio14;

	public int precio15;

	public int precio16;

	public Text textoprecio1;

	public Text textoprecio2;

	public Text textoprecio3;

	public Text textoprecio4;

	public Text textoprecio5;

	public Text textoprecio6;

	public Text textoprecio7;

	public Text textoprecio8;

	public Text textoprecio9;

	public Text textoprecio10;

	public Text textoprecio11;

	public Text textoprecio12;

	public Text textoprecio13;

	public Text textoprecio14;

	public Text textoprecio15;

	public Text textoprecio16;

	/// <summary>
	/// The title and the three status texts are given their wording by ActualizaDatosMenu; this
	/// class never changes whether they are visible.
	/// </summary>
	public Text title;

	public Text textoconfirmacioncompra;

	public Text textonomoney;

	public Text textonoestructura;

	/// <summary>
	/// Confirm buttons are only ever deactivated by this class, through OcultaBotonesConfirma;
	/// nothing here turns them back on.
	/// </summary>
	public GameObject botonconfirma1;

	public GameObject botonconfirma2;

	public GameObject botonconfirma3;

	public GameObject botonconfirma4;

	public GameObject botonconfirma5;

	public GameObject botonconfirma6;

	public GameObject botonconfirma7;

	public GameObject botonconfirma8;

	public GameObject botonconfirma9;

	public GameObject botonconfirma10;

	public GameObject botonconfirma11;

	public GameObject botonconfirma12;

	public GameObject botonconfirma13;

	public GameObject botonconfirma14;

	public GameObject botonconfirma15;

	public GameObject botonconfirma16;

	/// <summary>
	/// Buy buttons can be switched both ways, by OcultaBotonesCompra and ActivaBotonesCompra.
	/// </summary>
	public GameObject botoncompra1;

	public GameObject botoncompra2;

	public GameObject botoncompra3;

	public GameObject botoncompra4;

	public GameObject botoncompra5;

	public GameObject botoncompra6;

	public GameObject botoncompra7;

	public GameObject botoncompra8;

	public GameObject botoncompra9;

	public GameObject botoncompra10;

	public GameObject botoncompra11;

	public GameObject botoncompra12;

	public GameObject botoncompra13;

	public GameObject botoncompra14;

	public GameObject botoncompra15;

	public GameObject botoncompra16;

	/// <summary>
	/// Deactivates every assigned buy button and leaves the confirm buttons untouched. Unassigned
	/// slots are skipped, and Unity's overloaded comparison also treats a destroyed GameObject as
	/// null, so a menu with fewer than sixteen slots still works. Calling it twice changes nothing,
	/// since deactivating an inactive object has no effect.
	/// </summary>
	public void OcultaBotonesCompra()
	{
		if (botoncompra1 != null)
		{
			botoncompra1.SetActive(value: false);
		}
		if (botoncompra2 != null)
		{
			botoncompra2.SetActive(value: false);
		}
		if (botoncompra3 != null)
		{
			botoncompra3.SetActive(value: false);
		}
		if (botoncompra4 != null)
		{
			botoncompra4.SetActive(value: false);
		}
		if (botoncompra5 != null)
		{
			botoncompra5.SetActive(value: false);
		}
		if (botoncompra6 != null)
		{
			botoncompra6.SetActive(value: false);
		}
		if (botoncompra7 != null)
		{
			botoncompra7.SetActive(value: false);
		}
		if (botoncompra8 != null)
		{
			botoncompra8.SetActive(value: false);
		}
		if (botoncompra9 != null)
		{
			botoncompra9.SetActive(value: false);
		}
		if (botoncompra10 != null)
		{
			botoncompra10.SetActive(value: false);
		}
		if (botoncompra11 != null)
		{
			botoncompra11.SetActive(value: false);
		}
		if (botoncompra12 != null)
		{
			botoncompra12.SetActive(value: false);
		}
		if (botoncompra13 != null)
		{
			botoncompra13.SetActive(value: false);
		}
		if (botoncompra14 != null)
		{
			botoncompra14.SetActive(value: false);
		}
		if (botoncompra15 != null)
		{
			botoncompra15.SetActive(value: false);
		}
		if (botoncompra16 != null)
		{
			botoncompra16.SetActive(value: false);
		}
	}

	/// <summary>
	/// Mirrors OcultaBotonesCompra: it reactivates every assigned buy button whatever state it was
	/// in, so slots hidden for any other reason also come back.
	/// </summary>
	public void ActivaBotonesCompra()
	{
		if (botoncompra1 != null)
		{
			botoncompra1.SetActive(value: true);
		}
		if (botoncompra2 != null)
		{
			botoncompra2.SetActive(value: true);
		}
		if (botoncompra3 != null)
		{
			botoncompra3.SetActive(value: true);
		}
		if (botoncompra4 != null)
		{
			botoncompra4.SetActive(value: true);
		}
		if (botoncompra5 != null)
		{
			botoncompra5.SetActive(value: true);
		}
		if (botoncompra6 != null)
		{
			botoncompra6.SetActive(value: true);
		}
		if (botoncompra7 != null)
		{
			botoncompra7.SetActive(value: true);
		}
		if (botoncompra8 != null)
		{
			botoncompra8.SetActive(value: true);
		}
		if (botoncompra9 != null)
		{
			botoncompra9.SetActive(value: true);
		}
		if (botoncompra10 != null)
		{
			botoncompra10.SetActive(value: true);
		}
		if (botoncompra11 != null)
		{
			botoncompra11.SetActive(value: true);
		}
		if (botoncompra12 != null)
		{
			botoncompra12.SetActive(value: true);
		}
		if (botoncompra13 != null)
		{
			botoncompra13.SetActive(value: true);
		}
		if (botoncompra14 != null)
		{
			botoncompra14.SetActive(value: true);
		}
		if (botoncompra15 != null)
		{
			botoncompra15.SetActive(value: true);
		}
		if (botoncompra16 != null)
		{
			botoncompra16.SetActive(value: true);
		}
	}

	/// <summary>
	/// Deactivates every assigned confirm button. The buy buttons keep whatever state they had, so
	/// restoring them needs a separate ActivaBotonesCompra call.
	/// </summary>
	public void OcultaBotonesConfirma()
	{
		if (botonconfirma1 != null)
		{
			botonconfirma1.SetActive(value: false);
		}
		if (botonconfirma2 != null)
		{
			botonconfirma2.SetActive(value: false);
		}
		if (botonconfirma3 != null)
		{
			botonconfirma3.SetActive(value: false);
		}
		if (botonconfirma4 != null)
		{
			botonconfirma4.SetActive(value: false);
		}
		if (botonconfirma5 != null)
		{
			botonconfirma5.SetActive(value: false);
		}
		if (botonconfirma6 != null)
		{
			botonconfirma6.SetActive(value: false);
		}
		if (botonconfirma7 != null)
		{
			botonconfirma7.SetActive(value: false);
		}
		if (botonconfirma8 != null)
		{
			botonconfirma8.SetActive(value: false);
		}
		if (botonconfirma9 != null)
		{
			botonconfirma9.SetActive(value: false);
		}
		if (botonconfirma10 != null)
		{
			botonconfirma10.SetActive(value: false);
		}
		if (botonconfirma11 != null)
		{
			botonconfirma11.SetActive(value: false);
		}
		if (botonconfirma12 != null)
		{
			botonconfirma12.SetActive(value: false);
		}
		if (botonconfirma13 != null)
		{
			botonconfirma13.SetActive(value: false);
		}
		if (botonconfirma14 != null)
		{
			botonconfirma14.SetActive(value: false);
		}
		if (botonconfirma15 != null)
		{
			botonconfirma15.SetActive(value: false);
		}
		if (botonconfirma16 != null)
		{
			botonconfirma16.SetActive(value: false);
		}
	}

	/// <summary>
	/// Reads VariablesGlobales.TEXT by fixed index only, so the table must already be filled and
	/// hold at least 577 entries. Calling it again simply overwrites every assigned label with the
	/// table's current contents.
	/// </summary>
	public void ActualizaDatosMenu()
	{
		if (title != null)
		{
			title.text = VariablesGlobales.TEXT[97];
		}
		// All sixteen buy labels share entry 119, the same entry the structure-upgrade window uses
		// for its buy label.
		if (boton1 != null)
		{
			boton1.text = VariablesGlobales.TEXT[119];
		}
		if (boton2 != null)
		{
			boton2.text = VariablesGlobales.TEXT[119];
		}
		if (boton3 != null)
		{
			boton3.text = VariablesGlobales.TEXT[119];
		}
		if (boton4 != null)
		{
			boton4.text = VariablesGlobales.TEXT[119];
		}
		if (boton5 != null)
		{
			boton5.text = VariablesGlobales.TEXT[119];
		}
		if (boton6 != null)
		{
			boton6.text = VariablesGlobales.TEXT[119];
		}
		if (boton7 != null)
		{
			boton7.text = VariablesGlobales.TEXT[119];
		}
		if (boton8 != null)
		{
			boton8.text = VariablesGlobales.TEXT[119];
		}
		if (boton9 != null)
		{
			boton9.text = VariablesGlobales.TEXT[119];
		}
		if (boton10 != null)
		{
			boton10.text = VariablesGlobales.TEXT[119];
		}
		if (boton11 != null)
		{
			boton11.text = VariablesGlobales.TEXT[119];
		}
		if (boton12 != null)
		{
			boton12.text = VariablesGlobales.TEXT[119];
		}
		if (boton13 != null)
		{
			boton13.text = VariablesGlobales.TEXT[119];
		}
		if (boton14 != null)
		{
			boton14.text = VariablesGlobales.TEXT[119];
		}
		if (boton15 != null)
		{
			boton15.text = VariablesGlobales.TEXT[119];
		}
		if (boton16 != null)
		{
			boton16.text = VariablesGlobales.TEXT[119];
		}
		if (boton1adoptar != null)
		{
			boton1adoptar.text = VariablesGlobales.TEXT[576];
		}
		if (boton2adoptar != null)
		{
			boton2adoptar.text = VariablesGlobales.TEXT[576];
		}
		// These three assignments only set wording; the texts are written even when their objects
		// are inactive.
		if (textoconfirmacioncompra != null)
		{
			textoconfirmacioncompra.text = VariablesGlobales.TEXT[113];
		}
		if (textonomoney != null)
		{
			textonomoney.text = VariablesGlobales.TEXT[115];
		}
		if (textonoestructura != null)
		{
			textonoestructura.text = VariablesGlobales.TEXT[114];
		}
	}
}
