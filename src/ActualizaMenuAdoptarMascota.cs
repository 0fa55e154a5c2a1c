/*
 * Drives a pet adoption menu. ActualizaDatosAnimal maps a catalogue index from 0 to 26 to its
 * texts, its sprite and one dog or cat type code, and shows the buy buttons. The first adopt
 * button opens the naming panel. The second passes the stored code to the shared adoption routine
 * and shows a success or error message, which hides itself after 3 seconds. After a success the
 * menu is also reset through ActualizaDatosMenu. That reset closes the panels, hides the buy
 * buttons and, in controller mode, focuses the first entry in the pet list.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Assets.SimpleLocalization.Scripts;
using UnityEngine.EventSystems;

public class ActualizaMenuAdoptarMascota : MonoBehaviour
{
	public Text boton1adoptar;
	public Text boton2adoptar;
	public GameObject botoncompra1;
	public GameObject botoncompra2;
	public Text textonombre;
	public Text textoraza;
	public Text textoedad;
	public Text textocaracter;
	public Image imagen;
	public Image genero;
	public int diasdeedad;
	public Text title;
	public Text textoinfo;
	public GameObject ListadeMascotas;
	public GameObject iconoError;
	public GameObject iconoOK;
	public GameObject MenuPonNombre;
	public GameObject MenuMensaje;
	public Text textonombremascotainfo;
	public Text requiredtext;
	/// <summary>
	/// These hold the type codes for adoption, where 0 means none. After ActualizaDatosAnimal, at
	/// most one of the two is nonzero.
	/// </summary>
	int tipoperro;
	int tipogato;


	public void OcultaBotonesCompra()
	{
		if (botoncompra1 != null)
		{
			botoncompra1.SetActive(false);
		}
		if (botoncompra2 != null)
		{
			botoncompra2.SetActive(false);
		}
	}
	public void ActivaBotonesCompra()
	{
		if (botoncompra1 != null)
		{
			botoncompra1.SetActive(true);
		}
		if (botoncompra2 != null)
		{
			botoncompra2.SetActive(true);
		}
	}
	public InputField nombremascota;
	int identificadormascotaactual;

	/// <summary>
	/// This is the object given focus when the naming panel opens in controller mode.
	/// </summary>
	public GameObject teclapordefecto;

	public void PulsaBotonAdoptar1()
	{
		MenuPonNombre.SetActive(true);
		MenuMensaje.SetActive(false);
		// Focus moves only when an EventSystem exists and controller mode is on. With a mouse,
		// nothing is selected.
		if (EventSystem.current != null && VariablesGlobales.CONTROLLERACTIVADO)
		{
			EventSystem.current.SetSelectedGameObject(teclapordefecto);
		}
	}
	public void PulsaBotonAdoptar2()
	{
		MenuPonNombre.SetActive(false);
		MenuMensaje.SetActive(true);
		iconoError.SetActive(false);
		iconoOK.SetActive(false);
		
		// Because ActualizaDatosAnimal leaves at most one code nonzero, at most one adoption call
		// runs here. If both codes are 0, no call runs, and the message panel opened above stays
		// visible with no icon.
		if (tipogato!=0)
        {
			int resultado3=moduloscomunes.AdoptaGato(tipogato,false);
			// Only results 0 and 2 are handled. Any other result leaves the message panel open
			// with no icon and the previous text.
			if (resultado3==2)
            {
				MuestraMensajeNoEstructuraCompraMascota();
			}
			if (resultado3 == 0)
			{
				MuestraMensajeCompraMascota();
			}
		}
		if (tipoperro != 0)
		{
			int resultado4 = moduloscomunes.AdoptaPerro(tipoperro, false);
			if (resultado4 == 2)
			{
				MuestraMensajeNoEstructuraCompraMascota();
			}
			if (resultado4 == 0)
			{
				MuestraMensajeCompraMascota();
			}
		}
		
	}
	/// <summary>
	/// On success, this plays a sound, shows the OK icon and text entry 113, and starts the
	/// coroutine that hides the message and resets the whole menu.
	/// </summary>
	void MuestraMensajeCompraMascota()
	{
		moduloscomunes.PlaySoundHasPescado();
		MenuMensaje.SetActive(true);
		iconoOK.SetActive(true);
		textoinfo.text=VariablesGlobales.TEXT[113];
		StartCoroutine(desactivamensajeMascotaWindowyCierraMenu());
	}
	/// <summary>
	/// On error, this shows the error icon and text entry 122. The coroutine it starts only hides
	/// the message, so the chosen animal and the buy buttons stay as they were.
	/// </summary>
	void MuestraMensajeNoEstructuraCompraMascota()
	{
		MenuMensaje.SetActive(true);
		iconoError.SetActive(true);
		textoinfo.text = VariablesGlobales.TEXT[122];
		StartCoroutine(desactivamensajeMascotaWindow());
	}
	public IEnumerator desactivamensajeMascotaWindow()
	{
		yield return new WaitForSeconds(3);
		MenuMensaje.SetActive(false);
		iconoError.SetActive(false);
		// Both icons are cleared so the next message starts with neither showing, since each
		// Muestra method turns on only its own icon.
		iconoOK.SetActive(false);
	}
	public IEnumerator desactivamensajeMascotaWindowyCierraMenu()
	{
		yield return new WaitForSeconds(3);
		MenuMensaje.SetActive(false);
		iconoError.SetActive(false);
		iconoOK.SetActive(false);
		// The reset hides the buy buttons and the naming panel, so the player must pick an animal
		// again before another adoption.
		ActualizaDatosMenu();
		
	}
	/// <summary>
	/// Returns the menu to its resting state: both panels closed, buy buttons hidden until
	/// ActualizaDatosAnimal shows them, and labels refilled from the text table.
	/// </summary>
	public void ActualizaDatosMenu()
	{
		MenuPonNombre.SetActive(false);
		MenuMensaje.SetActive(false);
		OcultaBotonesCompra();
		if (title != null)
		{
			title.text = VariablesGlobales.TEXT[570].ToUpper();
		}
		textonombremascotainfo.text = VariablesGlobales.TEXT[97];
		if (boton1adoptar != null)
		{
			boton1adoptar.text = VariablesGlobales.TEXT[576];
		}
		if (boton2adoptar != null)
		{
			boton2adoptar.text = VariablesGlobales.TEXT[576];
		}
		// The flag lets only the first child in the pet list get the selection coroutine. For
		// example, with 27 children and controller mode on, one coroutine starts, for child 0.
		// With controller mode off, none starts.
		bool primerobotonadoptaractivado = false;
		foreach (Transform child in ListadeMascotas.transform)
		{
			if (VariablesGlobales.CONTROLLERACTIVADO)
			{
				if (primerobotonadoptaractivado == false)
				{
					primerobotonadoptaractivado = true;

					StartCoroutine(SeleccionaOpcionporDefecto(child));
				}
			}
		}
	}

	IEnumerator SeleccionaOpcionporDefecto(Transform child)
	{
		// The selection happens 0.1 seconds after the call, not in the same frame as the menu
		// reset.
		yield return new WaitForSeconds(0.1f);
		EventSystem.current.SetSelectedGameObject(child.gameObject);
		Debug.Log("seleccionado con controller: " + child.gameObject.name);

	}
	public void ActualizaDatosAnimal(int id)
	{
		// Both codes are cleared first, so a code left from the last animal chosen cannot reach
		// PulsaBotonAdoptar2.
		tipoperro = 0;
		tipogato = 0;
		ActivaBotonesCompra();
		identificadormascotaactual = id;
		// Indices 0 to 13 alternate dog and cat, one per breed. Indices 14 to 26 are colour
		// variants that reuse their breed's text pair. Dogs use type codes 1 to 15 once each, with
		// entry 2965 as the required text. Cats use codes 1 to 12 once each, with entry 2966. For
		// example, id 2 sets Corgi with tipoperro 7, and id 16 sets Corgi black with tipoperro 10,
		// reusing texts 2922 and 2923.
		switch (id)
		{
			case 0:
				
				// The name is the fixed string "DOG" or "CAT", not an entry from the text table.
				// It also becomes the default pet name at the end of the method.
				textonombre.text = "DOG";
				textoraza.text = VariablesGlobales.TEXT[2916];
				textocaracter.text = VariablesGlobales.TEXT[2917];
				// Resources.Load returns null when no sprite has this name under a Resources
				// folder, and the image is then left without a sprite.
				imagen.sprite = Resources.Load<Sprite>("Labrador retriever");
				tipoperro = 1;
				
				requiredtext.text = VariablesGlobales.TEXT[2965];

				break;
			case 1:
				textonombre.text = "CAT";
				textoraza.text = VariablesGlobales.TEXT[2938];
				textocaracter.text = VariablesGlobales.TEXT[2939];
				imagen.sprite = Resources.Load<Sprite>("Bombay cat");
				tipogato = 1;
				requiredtext.text = VariablesGlobales.TEXT[2966];
				break;

			case 2:
				textonombre.text = "DOG";
				textoraza.text = VariablesGlobales.TEXT[2922];
				textocaracter.text = VariablesGlobales.TEXT[2923];
				imagen.sprite = Resources.Load<Sprite>("Cardigan Welsh Corgi");
				tipoperro = 7;
				requiredtext.text = VariablesGlobales.TEXT[2965];
				break;
			case 3:
				textonombre.text = "CAT";
				textoraza.text = VariablesGlobales.TEXT[2940];
				textocaracter.text = VariablesGlobales.TEXT[2941];
				imagen.sprite = Resources.Load<Sprite>("American wirehair");
				tipogato = 2;
				requiredtext.text = VariablesGlobales.TEXT[2966];
				break;
			case 4:
				textonombre.text = "DOG";
				textoraza.text = VariablesGlobales.TEXT[2924];
				textocaracter.text = VariablesGlobales.TEXT[2925];
				imagen.sprite = Resources.Load<Sprite>("Jack rusell terrier");
				tipoperro = 2;
				requiredtext.text = VariablesGlobales.TEXT[2965];
				break;
			case 5:
				textonombre.text = "CAT";
				textoraza.text = VariablesGlobales.TEXT[2936];
				textocaracter.text = VariablesGlobales.TEXT[2937];
				imagen.sprite = Resources.Load<Sprite>("Persian cat");
				tipogato = 6;
				requiredtext.text = VariablesGlobales.TEXT[2966];
				break;

			case 6:
				textonombre.text = "DOG";
				textoraza.text = VariablesGlobales.TEXT[2926];
				textocaracter.text = VariablesGlobales.TEXT[2927];
				imagen.sprite = Resources.Load<Sprite>("Doberman");
				tipoperro = 5;
				requiredtext.text = VariablesGlobales.TEXT[2965];
				break;
			case 7:
				textonombre.text = "CAT";
				textoraza.text = VariablesGlobales.TEXT[2934];
				textocaracter.text = VariablesGlobales.TEXT[2935];
				imagen.sprite = Resources.Load<Sprite>("Maine Coon");
				tipogato = 5;
				requiredtext.text = VariablesGlobales.TEXT[2966];
				break;
			case 8:
				textonombre.text = "DOG";
				textoraza.text = VariablesGlobales.TEXT[2920];
				textocaracter.text = VariablesGlobales.TEXT[2921];
				imagen.sprite = Resources.Load<Sprite>("Akita inu");
				tipoperro = 6;
				requiredtext.text = VariablesGlobales.TEXT[2965];
				break;
			case 9:
				textonombre.text = "CAT";
				textoraza.text = VariablesGlobales.TEXT[2932];
				textocaracter.text = VariablesGlobales.TEXT[2933];
				imagen.sprite = Resources.Load<Sprite>("British Shorthair");
				tipogato = 4;
				requiredtext.text = VariablesGlobales.TEXT[2966];
				break;
			case 10:
				textonombre.text = "DOG";
				textoraza.text = VariablesGlobales.TEXT[2918];
				textocaracter.text = VariablesGlobales.TEXT[2919];
				imagen.sprite = Resources.Load<Sprite>("Siberian Husky");
				tipoperro = 4;
				requiredtext.text = VariablesGlobales.TEXT[2965];
				break;
			case 11:
				textonombre.text = "CAT";
				textoraza.text = VariablesGlobales.TEXT[2930];
				textocaracter.text = VariablesGlobales.TEXT[2931];
				imagen.sprite = Resources.Load<Sprite>("Sphynx");
				tipogato = 7;
				requiredtext.text = VariablesGlobales.TEXT[2966];
				break;

			case 12:
				textonombre.text = "DOG";
				textoraza.text = VariablesGlobales.TEXT[2914];
				textocaracter.text = VariablesGlobales.TEXT[2915];
				imagen.sprite = Resources.Load<Sprite>("German Shepherd");
				tipoperro = 3;
				requiredtext.text = VariablesGlobales.TEXT[2965];
				break;
			case 13:
				textonombre.text = "CAT";
				textoraza.text = VariablesGlobales.TEXT[2928];
				textocaracter.text = VariablesGlobales.TEXT[2929];
				imagen.sprite = Resources.Load<Sprite>("Siamese");
				tipogato = 3;
				requiredtext.text = VariablesGlobales.TEXT[2966];
				break;

			case 14:
				textonombre.text = "DOG";
				textoraza.text = VariablesGlobales.TEXT[2916];
				textocaracter.text = VariablesGlobales.TEXT[2917];
				imagen.sprite = Resources.Load<Sprite>("Labrador black");
				tipoperro = 8;
				requiredtext.text = VariablesGlobales.TEXT[2965];
				break;
			case 15:
				textonombre.text = "DOG";
				textoraza.text = VariablesGlobales.TEXT[2916];
				textocaracter.text = VariablesGlobales.TEXT[2917];
				imagen.sprite = Resources.Load<Sprite>("Labrador brown");
				tipoperro = 9;
				requiredtext.text = VariablesGlobales.TEXT[2965];
				break;
			case 16:
				textonombre.text = "DOG";
				textoraza.text = VariablesGlobales.TEXT[2922];
				textocaracter.text = VariablesGlobales.TEXT[2923];
				imagen.sprite = Resources.Load<Sprite>("Corgi black");
				tipoperro = 10;
				requiredtext.text = VariablesGlobales.TEXT[2965];
				break;
			case 17:
				textonombre.text = "DOG";
				textoraza.text = VariablesGlobales.TEXT[2922];
				textocaracter.text = VariablesGlobales.TEXT[2923];
				imagen.sprite = Resources.Load<Sprite>("Corgi brown");
				tipoperro = 11;
				requiredtext.text = VariablesGlobales.TEXT[2965];
				break;
			case 18:
				textonombre.text = "CAT";
				textoraza.text = VariablesGlobales.TEXT[2940];
				textocaracter.text = VariablesGlobales.TEXT[2941];
				imagen.sprite = Resources.Load<Sprite>("American_Wirehair_Grey");
				tipogato = 8;
				requiredtext.text = VariablesGlobales.TEXT[2966];
				break;

			case 19:
				textonombre.text = "DOG";
				textoraza.text = VariablesGlobales.TEXT[2924];
				textocaracter.text = VariablesGlobales.TEXT[2925];
				imagen.sprite = Resources.Load<Sprite>("Jack rusell negro");
				tipoperro = 12;
				requiredtext.text = VariablesGlobales.TEXT[2965];
				break;
			case 20:
				textonombre.text = "CAT";
				textoraza.text = VariablesGlobales.TEXT[2936];
				textocaracter.text = VariablesGlobales.TEXT[2937];
				imagen.sprite = Resources.Load<Sprite>("Persian Cat Grey");
				tipogato = 9;
				requiredtext.text = VariablesGlobales.TEXT[2966];
				break;
			case 21:
				textonombre.text = "CAT";
				textoraza.text = VariablesGlobales.TEXT[2936];
				textocaracter.text = VariablesGlobales.TEXT[2937];
				imagen.sprite = Resources.Load<Sprite>("Persian Cat White");
				tipogato = 10;
				requiredtext.text = VariablesGlobales.TEXT[2966];
				break;
			case 22:
				textonombre.text = "DOG";
				textoraza.text = VariablesGlobales.TEXT[2926];
				textocaracter.text = VariablesGlobales.TEXT[2927];
				imagen.sprite = Resources.Load<Sprite>("Doberman brown");
				tipoperro = 13;
				requiredtext.text = VariablesGlobales.TEXT[2965];
				break;
			case 23:
				textonombre.text = "CAT";
				textoraza.text = VariablesGlobales.TEXT[2934];
				textocaracter.text = VariablesGlobales.TEXT[2935];
				imagen.sprite = Resources.Load<Sprite>("Maine Coon Black");
				tipogato = 11;
				requiredtext.text = VariablesGlobales.TEXT[2966];
				break;
			case 24:
				textonombre.text = "CAT";
				textoraza.text = VariablesGlobales.TEXT[2932];
				textocaracter.text = VariablesGlobales.TEXT[2933];
				imagen.sprite = Resources.Load<Sprite>("Britisish_Shorthair_Beige");
				tipogato = 12;
				requiredtext.text = VariablesGlobales.TEXT[2966];
				break;
			case 25:
				textonombre.text = "DOG";
				textoraza.text = VariablesGlobales.TEXT[2918];
				textocaracter.text = VariablesGlobales.TEXT[2919];
				imagen.sprite = Resources.Load<Sprite>("Husky brown");
				tipoperro = 14;
				requiredtext.text = VariablesGlobales.TEXT[2965];
				break;
			case 26:
				textonombre.text = "DOG";
				textoraza.text = VariablesGlobales.TEXT[2918];
				textocaracter.text = VariablesGlobales.TEXT[2919];
				imagen.sprite = Resources.Load<Sprite>("Husky grey");
				tipoperro = 15;
				requiredtext.text = VariablesGlobales.TEXT[2965];
				break;
		}
		// The input field and the global pet name are both preset to "DOG" or "CAT" from the label
		// just set.
		nombremascota.text = textonombre.text;
		VariablesGlobales.NOMBREMASCOTA = textonombre.text;

	}
}
