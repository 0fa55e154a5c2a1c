/*
 * Runs an in-game shop menu for buying a farm animal and housing it in one of the player's
 * structures. PulsaBotonAnimal stores the chosen id and price and fills the detail panel.
 * PulsaBotonBUYAnimal checks currency 1 and whether a suitable structure exists, then lists
 * matching structures as buttons. RelacionaHabitantesEstructura shows a structure's occupants, and
 * PulsaBotonCompraDefinitiva spawns the animal, houses it in objetoestructuraseleccionada and
 * charges the price. Four panels act as screens, each step switching which one is active, and the
 * message panel closes itself through the OcultaMensaje coroutine. idAnimalSeleccionado,
 * precioanimal and the static VariablesGlobales carry state between steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;
using DG.Tweening;
using Devdog.General.UI;
using Devdog.InventoryPro;
 
public class ActualizaMenuRANCHING : MonoBehaviour
{
	/// <summary>
	/// Prefab instantiated once per listed structure under container; it must carry an
	/// ESTRUCTURADatosBoton component, which AddINFOEstructuras reads without a null check.
	/// </summary>
	public GameObject BotonEstructuraPrefab;
	/// <summary>
	/// Prefab instantiated once per occupant under containerAnimal; it must carry an
	/// ANIMALDatosBoton component.
	/// </summary>
	public GameObject BotonInfoAnimal;
	/// <summary>
	/// container holds the structure buttons and containerAnimal the occupant rows; each is emptied
	/// by destroying every child before it is refilled.
	/// </summary>
	public RectTransform container, containerAnimal;
	public ScrollRect scrollRect;
	public Text title;
	/// <summary>
	/// BotonBUY is hidden while the structure list is shown and restored by OcultaMensaje;
	/// BotonSELECTESTRUCTURA is shown only when the inspected structure has room. The two default
	/// objects receive controller focus on the animal screen and the naming screen respectively.
	/// </summary>
	public GameObject BotonBUY,BotonSELECTESTRUCTURA,botonseleccionadopordefecto,teclaseleccionadopordefecto;
	public Text botontextBUY,botontextSELECTESTRUCTURA;
	public Text BotontextFINALBUY;
	/// <summary>
	/// Only tested for being empty and cleared after a purchase; the name actually written to the
	/// animal comes from VariablesGlobales.NOMBREMASCOTA.
	/// </summary>
	public InputField InputFieldtextANIMALname;
	public GameObject BotonPulsado;
	public Text textPutaName;
	public GameObject imagenOK,imagenFailed;
	/// <summary>
	/// Reset to 0 when the structure list is rebuilt and incremented once per structure button
	/// added.
	/// </summary>
	private int indicelistado;
	public string nombreestructuraparabusquedas;
	
	

	/// <summary>
	/// Screens of the menu: each transition below activates at most one of these four panels and
	/// deactivates the rest.
	/// </summary>
	public GameObject PantallaBotonesAnimales,PantallaEstructuras,PantallaNombre,PantallaError;

	public Text Tnombreanimal,Tprecioanimal,Tinfoanimal,mensajeERROR;
	/// <summary>
	/// Both are set by PulsaBotonAnimal and read by the buy, listing and final purchase steps, so
	/// an animal must be chosen first; both start at 0.
	/// </summary>
	private int idAnimalSeleccionado,precioanimal;
	public Text nombreestructurapersonalizado;
	public Text habitantes,habitantesFULL,encabezadolistado;
	/// <summary>
	/// Structure the bought animal will be housed in; PulsaBotonCompraDefinitiva reads it without a
	/// null check, so it must be assigned before the final purchase.
	/// </summary>
	public GameObject objetoestructuraseleccionada;
	/// <summary>
	/// imagenestructura is reset to VariablesGlobales.ICONOTRANSPARENTE whenever the structure list
	/// is rebuilt.
	/// </summary>
	public Image imagenestructura,ImagenAnimal,SexoAnimal;
	
	/// <summary>
	/// Unity calls Start once before the first frame, so the menu opens on the animal screen with
	/// localized labels.
	/// </summary>
	public void Start(){
		InicializaMenu();
	}

	/// <summary>
	/// Resets the menu to its first state: localized labels, only the animal screen active and the
	/// structure select button hidden.
	/// </summary>
	public void InicializaMenu(){
		title.text = VariablesGlobales.TEXT[525];//TIENDA EQUIPACION
		botontextBUY.text = VariablesGlobales.TEXT[119];//COMPRAR
		BotontextFINALBUY.text = VariablesGlobales.TEXT[119];//COMPRAR
		botontextSELECTESTRUCTURA.text = VariablesGlobales.TEXT[481];//SELECCIONAR
		PantallaBotonesAnimales.SetActive(true);
		PantallaEstructuras.SetActive(false);
		PantallaNombre.SetActive(false);
		PantallaError.SetActive(false);
		BotonSELECTESTRUCTURA.SetActive(false);

		// Focus is forced only when a controller is active and an EventSystem exists, which gives
		// gamepad navigation a starting button.
		if(EventSystem.current != null && VariablesGlobales.CONTROLLERACTIVADO){
			EventSystem.current.SetSelectedGameObject( botonseleccionadopordefecto );
			Debug.Log("Selecciona boton por defecto: "+botonseleccionadopordefecto);
		}

		textPutaName.text = VariablesGlobales.TEXT[97];//Usa un apodo para tu animal
	}

	/// <summary>
	/// Moves from the structure screen to the naming screen; the title is blanked here and restored
	/// by MuestraMensajeAnimalComprado.
	/// </summary>
	public void PulsaBotonAsignarAnimalaEstructura(){
		PantallaBotonesAnimales.SetActive(false);
		PantallaEstructuras.SetActive(false);
		PantallaNombre.SetActive(true);
		PantallaError.SetActive(false);
		title.text = "";

		if(EventSystem.current != null && VariablesGlobales.CONTROLLERACTIVADO){
			EventSystem.current.SetSelectedGameObject( teclaseleccionadopordefecto );
			Debug.Log("Selecciona boton por defecto: "+teclaseleccionadopordefecto);
		}
	}

	/// <summary>
	/// Completes a purchase. An empty name field is shaken and the failure sound plays, with
	/// nothing else changed. Otherwise the animal is spawned at the selected structure's position,
	/// linked to it and registered, and only then is precioanimal taken from currency 1.
	/// Affordability was checked earlier in PulsaBotonBUYAnimal and is not checked again here.
	/// </summary>
	public void PulsaBotonCompraDefinitiva(){
		if(InputFieldtextANIMALname.text == "" ){
			InputFieldtextANIMALname.transform.DOShakeScale(0.5f,0.5f,10,90,true);//DOShakeScale (float duration, float strength=1, int vibrato=10, float randomness=90, bool fadeOut=true)
			moduloscomunes.PlaySoundFailed();
		}else{
			// Publishes the chosen structure globally; every later line in this branch reads it
			// back through VariablesGlobales.estructuraconsitiolibre, so this assignment must come
			// first.
			VariablesGlobales.estructuraconsitiolibre = objetoestructuraseleccionada;
		
			GameObject animalnuevo = moduloscomunes.InstanciaAnimal(idAnimalSeleccionado);
			// The structure must have a Gallinero component; its transform position becomes the
			// new animal's spawn point.
			Vector3 estructurasitio = VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().transform.position;
			animalnuevo.transform.position = estructurasitio;

			/*Caballos hacemos por separado*/
			if(idAnimalSeleccionado != 4){
				// Id 4 is the horse, which gets no Mascota setup; every other animal is linked to
				// its structure and named before RenombraAnimalNuevo runs, so that call sees both
				// values.
				animalnuevo.GetComponent<Mascota>().migallinero = VariablesGlobales.estructuraconsitiolibre;
				animalnuevo.GetComponent<Mascota>().NOMBREMASCOTA = VariablesGlobales.NOMBREMASCOTA;	
				animalnuevo.GetComponent<Mascota>().RenombraAnimalNuevo();
			}else{
				Transform cartelAnimal;
				// Horses are named on the structure instead: a child named cartelESTABLO with a
				// TextMeshPro must exist, and the name is also stored in MICABALLO, which
				// AddINFOAnimal reads back for horse rows.
				cartelAnimal = VariablesGlobales.estructuraconsitiolibre.transform.Find("cartelESTABLO");
				cartelAnimal.GetComponent<TextMeshPro>().text = VariablesGlobales.NOMBREMASCOTA;
				VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().MICABALLO = VariablesGlobales.NOMBREMASCOTA;
				Debug.Log("pone nombre caballo en establo: "+VariablesGlobales.NOMBREMASCOTA);
				
			}
			/*CONTINUAMOS Y HACEMOS COSAS COMUNES A TODAS LAS ESTRUCTURAS (GALLINEROS, CASETAS Y ESTABLOS)*/
			VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES = VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().HABITANTES + 1;
			// The remaining steps apply to every structure type: the occupant count has just been
			// raised by one, so a coop at 2/4 becomes 3/4. The animal is then handed to
			// AsignaAnimalaEstaEstructura and registered through
			// CreaAnimalCompradoenMatrizyLoOculta with true.
			VariablesGlobales.estructuraconsitiolibre.GetComponent<Gallinero>().AsignaAnimalaEstaEstructura(animalnuevo);
			moduloscomunes.CreaAnimalCompradoenMatrizyLoOculta(animalnuevo,true);
			// Charged last, after the animal exists; for example, a cow (id 1) removes 1500 of
			// currency 1.
			InventoryManager.RemoveCurrency(1, precioanimal);

			// The success overlay hides itself after 5 seconds. The field is cleared so the
			// empty-name check fails the next purchase until a new name is typed.
			MuestraMensajeAnimalComprado();//Muestra el mensaje de compra OK
			InputFieldtextANIMALname.text = "";
		}
	}

	/*----ID ANIMALES--
	0 GALLINA
	1 VACA
	2 CABRA
	3 CONEJO
	4 CABALLO
	5 OVEJA
	6 CERDO
	7 CIERVO
	8 TORO
	9 GALLO
	10 CABRON
	11 CONEJOMACHO
	12 CARNERO
	13 CERDOMACHO
	14 CIERVOMACHO
	*/

	public void PulsaBotonAnimal(int idanimal){
		// Fills the detail panel for one animal id from the table above. Each case sets the
		// localized name and description, the price that is shown and later charged, an icon
		// loaded from Resources, and a sex icon tinted pink #EC407A for female ids or blue #42A5F5
		// for male ids. The id is stored before the switch, so an id outside 0–14 still changes
		// the selection while price and panel keep the previous animal's values.
		idAnimalSeleccionado = idanimal;
		Color newCol;

		// Prices by id: 0→600, 1→1500, 2→6000, 3→4000, 4→5000, 5→8000, 6→12000, 7→16000, 8→3000,
		// 9→1200, 10→12000, 11→8000, 12→16000, 13→24000, 14→32000.
		switch (idanimal) {
            case 0:
                Tnombreanimal.text = VariablesGlobales.TEXT[3021];//GALLINA"
                precioanimal = 600;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3022];//Pon gallinas en tu granja para que pongan huevos diariamente, a cambio te pedirán comida y que les limpies su alojamiento. Cuanto más limpio y cuanto más feliz estén mejores serán sus huevos.
            
				ImagenAnimal.sprite = Resources.Load<Sprite>("GallinaICO");
				SexoAnimal.sprite = Resources.Load<Sprite>("iconofemale");
            
				// The tint is applied only if the hex string parses; the sprites above are set
				// either way.
				if (ColorUtility.TryParseHtmlString("#EC407A", out newCol)){
					SexoAnimal.color = newCol;
                }
				break;
            case 1:
                Tnombreanimal.text = VariablesGlobales.TEXT[3023];//VACA
                precioanimal = 1500;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3024];//Tiene un litro de leche para cada persona, todos los ingredientes esenciales de la leche, incluido las proteinas, grasas, azucar, vitaminas.
                
				ImagenAnimal.sprite = Resources.Load<Sprite>("VacaICO");
				SexoAnimal.sprite = Resources.Load<Sprite>("iconofemale");
				if (ColorUtility.TryParseHtmlString("#EC407A", out newCol)){
					SexoAnimal.color = newCol;
                }
				break;
            case 2:
                Tnombreanimal.text = VariablesGlobales.TEXT[3025];//CABRA
                precioanimal = 6000;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3026];//Las cabras son un buen ganado lechero,produce entre 600 y 1000 kg de leche por lactancia.
                
				ImagenAnimal.sprite = Resources.Load<Sprite>("CabraICO");
				SexoAnimal.sprite = Resources.Load<Sprite>("iconofemale");
				if (ColorUtility.TryParseHtmlString("#EC407A", out newCol)){
					SexoAnimal.color = newCol;
                }
				break;
            case 3:
                Tnombreanimal.text = VariablesGlobales.TEXT[3027];//CONEJO
                precioanimal = 4000;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3028];//El conejo es una especie que permite aprovechar su piel, pelo y carne, adem?s del estiércol.
                
				ImagenAnimal.sprite = Resources.Load<Sprite>("ConejoICO");
				SexoAnimal.sprite = Resources.Load<Sprite>("iconofemale");
				if (ColorUtility.TryParseHtmlString("#EC407A", out newCol)){
					SexoAnimal.color = newCol;
                }
				break;
            case 4:
                Tnombreanimal.text = VariablesGlobales.TEXT[3029];//CABALLO
                precioanimal = 5000;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3030];//Usado para montar y compañía.
                
				ImagenAnimal.sprite = Resources.Load<Sprite>("CaballoICO");
				// Ids 4 and 8–14 use iconomale tinted blue; ids 0–3 and 5–7 use iconofemale tinted
				// pink.
				SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");
				if (ColorUtility.TryParseHtmlString("#42A5F5", out newCol)){
					SexoAnimal.color = newCol;
                }
				break;
            case 5:
                Tnombreanimal.text = VariablesGlobales.TEXT[3031];//OVEJA
                precioanimal = 8000;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3032];//Sus productos principales son la carne y la lana, adem?s de estiércol para fertilizar campos y huertos.Fuente importante de proteínas, vitaminas y minerales.Además su lana se utiliza mucho en el mundo de la moda.
                
				ImagenAnimal.sprite = Resources.Load<Sprite>("OvejaICO");
				SexoAnimal.sprite = Resources.Load<Sprite>("iconofemale");
				if (ColorUtility.TryParseHtmlString("#EC407A", out newCol)){
					SexoAnimal.color = newCol;
                }
				break;
            case 6:
                Tnombreanimal.text = VariablesGlobales.TEXT[3033];//CERDO
                precioanimal = 12000;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3034];//El cerdo es muy versátil en cuanto a la alimentación y aprovechamiento del producto final puede prepararse multitud de platos como las conocidas costillas de cerdo, las tajadas, la butifarra, el chorizo, la morcilla, el pulled pork o pata negra.
                
				ImagenAnimal.sprite = Resources.Load<Sprite>("CerdoICO");
				SexoAnimal.sprite = Resources.Load<Sprite>("iconofemale");
				if (ColorUtility.TryParseHtmlString("#EC407A", out newCol)){
					SexoAnimal.color = newCol;
                }
				break;
            case 7:
                Tnombreanimal.text = VariablesGlobales.TEXT[3035];//CIERVO
                precioanimal = 16000;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3036];//Sus productos principales son la carne y la leche, res animal más importante en producción de carne.Si se destina a carne, se aprovecha su piel y los cuernos de machos adultos como amuleto.
                
				ImagenAnimal.sprite = Resources.Load<Sprite>("CiervoICO");
				SexoAnimal.sprite = Resources.Load<Sprite>("iconofemale");
				if (ColorUtility.TryParseHtmlString("#EC407A", out newCol)){
					SexoAnimal.color = newCol;
                }
				break;
            case 8:
                Tnombreanimal.text = VariablesGlobales.TEXT[3107];//TORO
                precioanimal = 3000;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3108];//Sus productos principales son la carne y la leche, res animal más importante en producción de carne.Si se destina a carne, se aprovecha su piel y los cuernos de machos adultos como amuleto.
                
				ImagenAnimal.sprite = Resources.Load<Sprite>("ToroICO");
				SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");
				if (ColorUtility.TryParseHtmlString("#42A5F5", out newCol)){
					SexoAnimal.color = newCol;
                }
				break;
            case 9:
                Tnombreanimal.text = VariablesGlobales.TEXT[3105];//GALLO
                precioanimal = 1200;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3106];//Proporciona fertilidad al resto de huevos y su crianza aporta un extra muy jugoso.
                
				ImagenAnimal.sprite = Resources.Load<Sprite>("GalloICO");
				SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");
				if (ColorUtility.TryParseHtmlString("#42A5F5", out newCol)){
					SexoAnimal.color = newCol;
                }
				break;
            case 10:
                Tnombreanimal.text = VariablesGlobales.TEXT[3109];//CABRON
                precioanimal = 12000;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3110];//Agresivo, sirve para engendrar nuevas cabras y darle más vida a tu granja.
                
				ImagenAnimal.sprite = Resources.Load<Sprite>("CabronICO");
				SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");
				if (ColorUtility.TryParseHtmlString("#42A5F5", out newCol)){
					SexoAnimal.color = newCol;
                }
				break;
            case 11:
                Tnombreanimal.text = VariablesGlobales.TEXT[3111];//CONEJOMACHO
                precioanimal = 8000;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3112];//El conejo es una especie que permite aprovechar su piel, pelo y carne, adem?s del estiércol.
                
				ImagenAnimal.sprite = Resources.Load<Sprite>("ConejoMachoICO");
				SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");
				if (ColorUtility.TryParseHtmlString("#42A5F5", out newCol)){
					SexoAnimal.color = newCol;
                }
				break;
            case 12:
                Tnombreanimal.text = VariablesGlobales.TEXT[3113];//CARNERO
                precioanimal = 16000;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3114];//Sus productos principales son la carne y la lana, además de estiércol para fertilizar campos y huertos.
                
				ImagenAnimal.sprite = Resources.Load<Sprite>("CarneroICO");
				SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");
				if (ColorUtility.TryParseHtmlString("#42A5F5", out newCol)){
					SexoAnimal.color = newCol;
                }
				break;
            case 13:
                Tnombreanimal.text = VariablesGlobales.TEXT[3410];//CERDOMACHO
                precioanimal = 24000;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3411];//El cerdo es muy versátil en cuanto a la alimentación y aprovechamiento del producto final puede prepararse multitud de platos como las conocidas costillas de cerdo, las tajadas, la butifarra, el chorizo, la morcilla, el pulled pork o pata negra.
                
				ImagenAnimal.sprite = Resources.Load<Sprite>("CerdoMachoICO");
				SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");
				if (ColorUtility.TryParseHtmlString("#42A5F5", out newCol)){
					SexoAnimal.color = newCol;
                }
				break;
            case 14:
                Tnombreanimal.text = VariablesGlobales.TEXT[3115];//CIERVOMACHO
                precioanimal = 32000;
                Tprecioanimal.text = precioanimal.ToString();
                Tinfoanimal.text = VariablesGlobales.TEXT[3116];//Sus productos principales son la carne y la leche, res animal más importante en producción de carne.Si se destina a carne, se aprovecha su piel y los cuernos de machos adultos como amuleto.
                
				ImagenAnimal.sprite = Resources.Load<Sprite>("CiervoMachoICO");
				SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");
				if (ColorUtility.TryParseHtmlString("#42A5F5", out newCol)){
					SexoAnimal.color = newCol;
                }
				break;
        }
    }

	/// <summary>
	/// First buy step. It needs enough currency and then a structure of the right kind, and each
	/// failure shows its own 2-second message. On success the structure screen opens and the list
	/// is rebuilt for the selected id.
	/// </summary>
	public void PulsaBotonBUYAnimal(){


		// Uses the same currency id 1 and amount that PulsaBotonCompraDefinitiva later removes.
		if(!InventoryManager.CanRemoveCurrency(1, precioanimal, true)){
			MuestraMensajeDineroInsuficiente();
		}else{
			Debug.Log("idAnimalSeleccionado: "+idAnimalSeleccionado);
			// Existence is checked by animal id through moduloscomunes before the list is built;
			// CreaListadoEstructuras applies its own type filter and shows the same error if it
			// finds nothing.
			if(!moduloscomunes.CompruebaExistenciaEstructuraAnimal(idAnimalSeleccionado)){
				MuestraMensajeNoTienesEstructuras();
			}else{
			
				PantallaBotonesAnimales.SetActive(false);
				PantallaEstructuras.SetActive(true);
				PantallaNombre.SetActive(false);
				PantallaError.SetActive(false);
		
				ActualizaListadoEstructuras();
				title.text = VariablesGlobales.TEXT[3409];//ELIGE ESTRUCTURA

			}
		}
	}

	/// <summary>
	/// Error overlay: hides the other three screens, shows the failed image with TEXT[114] and
	/// schedules OcultaMensaje after 2 seconds.
	/// </summary>
	public void MuestraMensajeNoTienesEstructuras(){
		moduloscomunes.PlaySoundFailed();
		PantallaBotonesAnimales.SetActive(false);
		PantallaEstructuras.SetActive(false);
		PantallaNombre.SetActive(false);
		PantallaError.SetActive(true);
		imagenOK.SetActive(false);
		imagenFailed.SetActive(true);
				
		mensajeERROR.text = VariablesGlobales.TEXT[114];//No tienes estructuras para este tipo de animal

		StartCoroutine(OcultaMensaje(2f));
	}

	/// <summary>
	/// Same layout as the structure error but with TEXT[759]; it also closes after 2 seconds.
	/// </summary>
	public void MuestraMensajeDineroInsuficiente(){
		moduloscomunes.PlaySoundFailed();
		PantallaBotonesAnimales.SetActive(false);
		PantallaEstructuras.SetActive(false);
		PantallaNombre.SetActive(false);
		PantallaError.SetActive(true);
		imagenOK.SetActive(false);
		imagenFailed.SetActive(true);
		
		mensajeERROR.text = VariablesGlobales.TEXT[759];//No tienes dinero

		StartCoroutine(OcultaMensaje(2f));
	}

	/// <summary>
	/// Success overlay reuses PantallaError with the OK image. It restores the title blanked on the
	/// naming screen and stays 5 seconds instead of 2.
	/// </summary>
	public void MuestraMensajeAnimalComprado(){
						moduloscomunes.PlaySoundMonedas();
						PantallaBotonesAnimales.SetActive(false);
						PantallaEstructuras.SetActive(false);
						PantallaNombre.SetActive(false);
						PantallaError.SetActive(true);

						imagenOK.SetActive(true);
						imagenFailed.SetActive(false);
				
						mensajeERROR.text = VariablesGlobales.TEXT[113];//Animal comprado

						title.text = VariablesGlobales.TEXT[525];//TIENDA EQUIPACION

						StartCoroutine(OcultaMensaje(5f));
	}

	/// <summary>
	/// Runs after each message. It waits tiempo seconds, then hides the overlay, structure and
	/// naming screens and the select button. Only if the purchase window is still visible does it
	/// bring back the animal screen and BotonBUY and refocus for controllers. If the window was
	/// closed meanwhile, no screen is left active until InicializaMenu runs again.
	/// </summary>
	IEnumerator OcultaMensaje(float tiempo){
		
		yield return new WaitForSeconds(tiempo);

		PantallaError.SetActive(false);
		PantallaEstructuras.SetActive(false);
		PantallaNombre.SetActive(false);
		BotonSELECTESTRUCTURA.SetActive(false);
		
		// VariablesGlobales.VENTANAcomprarGallinaWindow must carry a UIWindow component, or this
		// line throws after the wait.
		if(VariablesGlobales.VENTANAcomprarGallinaWindow.GetComponent<UIWindow>().isVisible){

			PantallaBotonesAnimales.SetActive(true);
			BotonBUY.SetActive(true);

			if(EventSystem.current != null && VariablesGlobales.CONTROLLERACTIVADO){
				EventSystem.current.SetSelectedGameObject( botonseleccionadopordefecto );
				Debug.Log("Selecciona boton por defecto: "+botonseleccionadopordefecto);
			}
		}
	}

	/// <summary>
	/// Rebuilds the structure screen. It hides BotonBUY, empties both containers, lists matching
	/// structures, then resets the detail fields to placeholders until a structure is inspected.
	/// Unity's Destroy takes effect at the end of the frame, so old children sit alongside the new
	/// ones until then.
	/// </summary>
	public void ActualizaListadoEstructuras(){
		indicelistado=0;
		BotonBUY.SetActive(false);
		CleanINFO();
		CleanINFOANIMAL();
		CreaListadoEstructuras();
		imagenestructura.sprite = VariablesGlobales.ICONOTRANSPARENTE;
		nombreestructurapersonalizado.text = "--";
		habitantes.text = "--";
		habitantesFULL.text = "";
		encabezadolistado.text = VariablesGlobales.TEXT[3103];//CASETAS/GALLINEROS

	}

	/// <summary>
	/// Adds one button for each non-null slot of VariablesGlobales.estructuras whose entry in
	/// estructurastipo fits the selected animal. It scans indexes 0 to maximasestructurasposibles -
	/// 1, so both arrays must be at least that long and share indexes.
	/// </summary>
	private void CreaListadoEstructuras(){
		int tengoestructuras = 0;
		// Allowed types per id: hen and rooster (0, 9) accept HENHOUSE, COOP or BARN; 1, 2, 3, 8,
		// 10 and 11 accept COOP or BARN; the horse (4) accepts only STABLE; 5, 6, 7, 12, 13 and 14
		// accept only BARN. For example, a rooster with one COOP and one STABLE lists only the
		// COOP. An id outside 0–14 matches no case and goes straight to the empty-list message.
		switch(idAnimalSeleccionado){

			/*Caseta o Gallinero*/
			case 0:
			case 9:
				
				for(int i = 0; i < VariablesGlobales.maximasestructurasposibles; i++){

					if (VariablesGlobales.estructuras[i] != null){
						if(VariablesGlobales.estructurastipo[i] == "HENHOUSE" || VariablesGlobales.estructurastipo[i] == "COOP" || VariablesGlobales.estructurastipo[i] == "BARN"){
								GameObject estructura = VariablesGlobales.estructuras[i];
								int capacidadestructura = estructura.GetComponent<Gallinero>().CAPACIDADMAXIMA;
								int habitantesestructura = estructura.GetComponent<Gallinero>().HABITANTES;
								tengoestructuras++;
								AddINFOEstructuras(estructura);				
						}
					}
				}
				break;

			/*Gallinero*/
			case 1:
			case 2:
			case 3:
			case 8:
			case 10:
			case 11:
				
				for(int i = 0; i < VariablesGlobales.maximasestructurasposibles; i++){

					if (VariablesGlobales.estructuras[i] != null){
						if(VariablesGlobales.estructurastipo[i] == "COOP" || VariablesGlobales.estructurastipo[i] == "BARN"){
								GameObject estructura = VariablesGlobales.estructuras[i];
								int capacidadestructura = estructura.GetComponent<Gallinero>().CAPACIDADMAXIMA;
								int habitantesestructura = estructura.GetComponent<Gallinero>().HABITANTES;
								tengoestructuras++;
								AddINFOEstructuras(estructura);				
						}
					}
				}
				break;
				
			/*Establo*/
			case 4:
				
				for(int i = 0; i < VariablesGlobales.maximasestructurasposibles; i++){

					if (VariablesGlobales.estructuras[i] != null){
						if(VariablesGlobales.estructurastipo[i] == "STABLE"){
								GameObject estructura = VariablesGlobales.estructuras[i];
								int capacidadestructura = estructura.GetComponent<Gallinero>().CAPACIDADMAXIMA;
								int habitantesestructura = estructura.GetComponent<Gallinero>().HABITANTES;
								tengoestructuras++;
								AddINFOEstructuras(estructura);				
						}
					}
				}
				break;
			/*Granero*/
			case 5:
			case 6:
			case 7:
			case 12:
			case 13:
			case 14:
				
				for(int i = 0; i < VariablesGlobales.maximasestructurasposibles; i++){

					if (VariablesGlobales.estructuras[i] != null){
						if(VariablesGlobales.estructurastipo[i] == "BARN"){
								GameObject estructura = VariablesGlobales.estructuras[i];
								int capacidadestructura = estructura.GetComponent<Gallinero>().CAPACIDADMAXIMA;
								int habitantesestructura = estructura.GetComponent<Gallinero>().HABITANTES;
								tengoestructuras++;
								AddINFOEstructuras(estructura);				
						}
					}
				}
				break;
		}
		
		// With no match, the error overlay replaces the structure screen and closes after 2
		// seconds.
		if(tengoestructuras == 0){
			Debug.Log("no tienes estructuras");
			moduloscomunes.PlaySoundFailed();
			MuestraMensajeNoTienesEstructuras();
			return;
		}

	}

	
	
	/// <summary>
	/// Destroys every structure button under container.
	/// </summary>
	public void CleanINFO(){
		foreach (Transform child in container.transform) {
			Destroy (child.gameObject);
		}
	}

	/// <summary>
	/// Destroys every occupant row under containerAnimal.
	/// </summary>
	public void CleanINFOANIMAL(){
		foreach (Transform child in containerAnimal.transform) {
			Destroy (child.gameObject);
		}
	}

	/// <summary>
	/// Creates one structure button and fills its ESTRUCTURADatosBoton with the search name and
	/// object, an icon, an occupancy label and the sign text.
	/// </summary>
	public virtual void AddINFOEstructuras(GameObject estructurita){

		Debug.Log("crea registro estructura en el menú");
		//banderas
		bool scrollhastaarriba = false;
		
		// Records whether the scrollbar was within 0.05 of value 0 before inserting, so the view
		// can be put back at vertical position 0 after the layout grows.
		if(scrollRect != null && scrollRect.verticalScrollbar != null && scrollRect.verticalScrollbar.value < 0.05f){
			scrollhastaarriba = true;
		}
		GameObject flippingboton = GameObject.Instantiate(BotonEstructuraPrefab) as GameObject;
		indicelistado++;
		flippingboton.name = estructurita.name;
		flippingboton.transform.SetParent(container);
		// Sibling index 0 puts each new button first, so the list ends up in reverse scan order:
		// structures in slots 2 then 5 appear as 5 above 2. Local position, rotation and scale are
		// reset after parenting so the prefab fits the container's layout.
		flippingboton.transform.SetSiblingIndex(0);
		flippingboton.transform.localPosition = Vector3.zero;
		flippingboton.transform.localRotation = Quaternion.identity;
		flippingboton.transform.localScale = Vector3.one;

		if(scrollhastaarriba){
			scrollRect.verticalNormalizedPosition = 0f;
		}
		
		ESTRUCTURADatosBoton datosboton = flippingboton.GetComponent<ESTRUCTURADatosBoton>();

		string littleestructurename = estructurita.name;
		Debug.Log("nombre estructura: "+littleestructurename);
		datosboton.nombreestructuraparabusquedas = littleestructurename;
		// The icon chosen next depends on a substring of the GameObject name, not on
		// estructurastipo. The checks are independent, so a name containing two of the words gets
		// the later one's icon, and a name containing none keeps the prefab's image.
		datosboton.objetoestructura = estructurita;

		/*DEFINITIVO CON IMAGENES PARA GALLINEROS, CASETAS Y ESTABLO*/
		if(littleestructurename.Contains("HENHOUSE")){
			datosboton.ImagenEstructura.sprite = ItemManager.database.items[88].icon;
		}
		if(littleestructurename.Contains("COOP")){
			datosboton.ImagenEstructura.sprite = ItemManager.database.items[87].icon;
		}
		if(littleestructurename.Contains("BARN")){
			datosboton.ImagenEstructura.sprite = ItemManager.database.items[85].icon;
		}
		if(littleestructurename.Contains("STABLE")){
			datosboton.ImagenEstructura.sprite = ItemManager.database.items[154].icon;
		}
	
		Debug.Log("info: "+estructurita.GetComponent<Gallinero>().HABITANTES.ToString()+" / "+estructurita.GetComponent<Gallinero>().CAPACIDADMAXIMA.ToString());
		// Occupancy label written as HABITANTES/CAPACIDADMAXIMA without spaces, e.g. "2/4"; the
		// detail label in RelacionaHabitantesEstructura uses " / " instead.
		datosboton.Datos.text = estructurita.GetComponent<Gallinero>().HABITANTES.ToString()+"/"+estructurita.GetComponent<Gallinero>().CAPACIDADMAXIMA.ToString();
		
		// Each added button takes focus, so once the list is built the last one added, which sits
		// at the top, stays selected.
		if(EventSystem.current != null && VariablesGlobales.CONTROLLERACTIVADO){
			EventSystem.current.SetSelectedGameObject( flippingboton );
			Debug.Log("seleccionado boton "+estructurita.name);
		}

		/*probamos el cartel de estructura*/
		if(estructurita.GetComponent<Cartel>() != null){
			// A Cartel on the structure itself takes precedence. Otherwise the first Cartel found
			// among its children is used, and with neither the name shows "-----".
			string tucartel = estructurita.GetComponent<Cartel>().textocartel.text;
			Debug.Log("estructura con nombre "+tucartel);
			datosboton.NombredeTuEstructura.text = tucartel;
		}
		/*probamos el cartel de estructura robot v3*/
		else if(estructurita.GetComponentInChildren<Cartel>() != null){
			string tucartel = estructurita.GetComponentInChildren<Cartel>().textocartel.text;
			Debug.Log("estructura con nombre "+tucartel);
			datosboton.NombredeTuEstructura.text = tucartel;
		}else{
			datosboton.NombredeTuEstructura.text = "-----";
			Debug.Log("estructura sin nombre");
		}
		
	}

	/// <summary>
	/// Adds one occupant row to containerAnimal. A horse is recognized by its object name
	/// containing CABALLO and takes its name from the structure's Gallinero.MICABALLO, so it needs
	/// no Mascota. Every other animal must carry a Mascota, which supplies NOMBREMASCOTA and
	/// especie.
	/// </summary>
	public virtual void AddINFOAnimal( GameObject animal, GameObject estructura){

		if(animal.name.Contains("CABALLO")){
			Debug.Log("crea registro animal en el menú "+animal);
		}else{
			Debug.Log("crea registro animal en el menú "+animal+" "+animal.GetComponent<Mascota>().NOMBREMASCOTA);
		}
		
		GameObject flippingboton = GameObject.Instantiate(BotonInfoAnimal) as GameObject;
		flippingboton.name = animal.name;
		flippingboton.transform.SetParent(containerAnimal);
		ANIMALDatosBoton datosboton = flippingboton.GetComponent<ANIMALDatosBoton>();

		Color newCol;

		if(animal.name.Contains("CABALLO")){
				datosboton.nombreanimal.text = estructura.GetComponent<Gallinero>().MICABALLO;
				datosboton.ImagenAnimal.sprite = Resources.Load<Sprite>("CaballoICO");
				datosboton.SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");
				if (ColorUtility.TryParseHtmlString("#42A5F5", out newCol)){
					datosboton.SexoAnimal.color = newCol;
				}
		}else{
			datosboton.nombreanimal.text = animal.GetComponent<Mascota>().NOMBREMASCOTA;
			// Icons are chosen by substring of especie through independent checks in this order,
			// so a later match overwrites an earlier one. CONEJOMACHO first matches CONEJO
			// (female) and then CONEJOMACHO, ending with the male icon; CERDOMACHO and CIERVOMACHO
			// resolve the same way. An especie that matches none leaves the prefab's images.
			string elanimal = animal.GetComponent<Mascota>().especie;
			if(elanimal.Contains("GALLINA")){
				datosboton.ImagenAnimal.sprite = Resources.Load<Sprite>("GallinaICO");
				datosboton.SexoAnimal.sprite = Resources.Load<Sprite>("iconofemale");
				if (ColorUtility.TryParseHtmlString("#EC407A", out newCol)){
					datosboton.SexoAnimal.color = newCol;
                }
			}
			if(elanimal.Contains("VACA")){
				datosboton.ImagenAnimal.sprite = Resources.Load<Sprite>("VacaICO");
				datosboton.SexoAnimal.sprite = Resources.Load<Sprite>("iconofemale");
				if (ColorUtility.TryParseHtmlString("#EC407A", out newCol)){
					datosboton.SexoAnimal.color = newCol;
                }
			}
			if(elanimal.Contains("CABRA")){
				datosboton.ImagenAnimal.sprite = Resources.Load<Sprite>("CabraICO");
				datosboton.SexoAnimal.sprite = Resources.Load<Sprite>("iconofemale");
				if (ColorUtility.TryParseHtmlString("#EC407A", out newCol)){
					datosboton.SexoAnimal.color = newCol;
                }
			}
			if(elanimal.Contains("CONEJO")){
				datosboton.ImagenAnimal.sprite = Resources.Load<Sprite>("ConejoICO");
				datosboton.SexoAnimal.sprite = Resources.Load<Sprite>("iconofemale");
				if (ColorUtility.TryParseHtmlString("#EC407A", out newCol)){
					datosboton.SexoAnimal.color = newCol;
                }
			}
			if(elanimal.Contains("CABALLO")){
				datosboton.ImagenAnimal.sprite = Resources.Load<Sprite>("CaballoICO");
				datosboton.SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");
				if (ColorUtility.TryParseHtmlString("#42A5F5", out newCol)){
					datosboton.SexoAnimal.color = newCol;
                }
			}
			if(elanimal.Contains("OVEJA")){
				datosboton.ImagenAnimal.sprite = Resources.Load<Sprite>("OvejaICO");
				datosboton.SexoAnimal.sprite = Resources.Load<Sprite>("iconofemale");
				if (ColorUtility.TryParseHtmlString("#EC407A", out newCol)){
					datosboton.SexoAnimal.color = newCol;
                }
			}
			if(elanimal.Contains("CERDO")){
				datosboton.ImagenAnimal.sprite = Resources.Load<Sprite>("CerdoICO");
				datosboton.SexoAnimal.sprite = Resources.Load<Sprite>("iconofemale");
				if (ColorUtility.TryParseHtmlString("#EC407A", out newCol)){
					datosboton.SexoAnimal.color = newCol;
                }
			}
			if(elanimal.Contains("CIERVO")){
				datosboton.ImagenAnimal.sprite = Resources.Load<Sprite>("CiervoICO");
				datosboton.SexoAnimal.sprite = Resources.Load<Sprite>("iconofemale");
				if (ColorUtility.TryParseHtmlString("#EC407A", out newCol)){
					datosboton.SexoAnimal.color = newCol;
                }
			}
			if(elanimal.Contains("TORO")){
				datosboton.ImagenAnimal.sprite = Resources.Load<Sprite>("ToroICO");
				datosboton.SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");
				if (ColorUtility.TryParseHtmlString("#42A5F5", out newCol)){
					datosboton.SexoAnimal.color = newCol;
                }
			}
			if(elanimal.Contains("GALLO")){
				datosboton.ImagenAnimal.sprite = Resources.Load<Sprite>("GalloICO");
				datosboton.SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");
				if (ColorUtility.TryParseHtmlString("#42A5F5", out newCol)){
					datosboton.SexoAnimal.color = newCol;
                }
			}
			if(elanimal.Contains("CABRON")){
				datosboton.ImagenAnimal.sprite = Resources.Load<Sprite>("CabronICO");
				datosboton.SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");
				if (ColorUtility.TryParseHtmlString("#42A5F5", out newCol)){
					datosboton.SexoAnimal.color = newCol;
                }
			}
			if(elanimal.Contains("CONEJOMACHO")){
				datosboton.ImagenAnimal.sprite = Resources.Load<Sprite>("ConejoMachoICO");
				datosboton.SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");
				if (ColorUtility.TryParseHtmlString("#42A5F5", out newCol)){
					datosboton.SexoAnimal.color = newCol;
                }
			}
			if(elanimal.Contains("CARNERO")){
				datosboton.ImagenAnimal.sprite = Resources.Load<Sprite>("CarneroICO");
				datosboton.SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");
				if (ColorUtility.TryParseHtmlString("#42A5F5", out newCol)){
					datosboton.SexoAnimal.color = newCol;
                }
			}
			if(elanimal.Contains("CERDOMACHO")){
				datosboton.ImagenAnimal.sprite = Resources.Load<Sprite>("CerdoMachoICO");
				datosboton.SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");
				if (ColorUtility.TryParseHtmlString("#42A5F5", out newCol)){
					datosboton.SexoAnimal.color = newCol;
                }
			}
			if(elanimal.Contains("CIERVOMACHO")){
				datosboton.ImagenAnimal.sprite = Resources.Load<Sprite>("CiervoMachoICO");
				datosboton.SexoAnimal.sprite = Resources.Load<Sprite>("iconomale");
				if (ColorUtility.TryParseHtmlString("#42A5F5", out newCol)){
					datosboton.SexoAnimal.color = newCol;
                }
			}

		}
	}

	/// <summary>
	/// Shows one structure's occupants and returns whether it is exactly full. It writes "H / C" to
	/// habitantes, sets the full text only when HABITANTES equals CAPACIDADMAXIMA, rebuilds the
	/// occupant rows and shows BotonSELECTESTRUCTURA only while there is room. For example, 3 / 4
	/// gives an empty full text, a visible select button and false; 4 / 4 gives the uppercased
	/// TEXT[3128], a hidden button and true.
	/// </summary>
	public bool RelacionaHabitantesEstructura(GameObject estructura){
		bool estructuralleno = false;

		CleanINFOANIMAL();
		Debug.Log("info: "+estructura.GetComponent<Gallinero>().HABITANTES.ToString()+" / "+estructura.GetComponent<Gallinero>().CAPACIDADMAXIMA.ToString());
		habitantes.text = estructura.GetComponent<Gallinero>().HABITANTES.ToString()+" / "+estructura.GetComponent<Gallinero>().CAPACIDADMAXIMA.ToString();
		if(estructura.GetComponent<Gallinero>().HABITANTES == estructura.GetComponent<Gallinero>().CAPACIDADMAXIMA){
			habitantesFULL.text = VariablesGlobales.TEXT[3128].ToUpper();//ESTRUCTURA LLENA
			estructuralleno = true;
		}else{
			habitantesFULL.text = "";
		}

		// Walks slots 0 to CAPACIDADMAXIMA - 1, so mishabitantes must have at least that many
		// entries; empty slots are skipped, and rows follow slot order.
		for(int j=0;j< estructura.GetComponent<Gallinero>().CAPACIDADMAXIMA;j++){
			if(estructura.GetComponent<Gallinero>().mishabitantes[j] != null){
				AddINFOAnimal(estructura.GetComponent<Gallinero>().mishabitantes[j],estructura);				
			}
		}
		// Uses >= rather than the equality above, so a count over capacity also hides the button.
		if(estructura.GetComponent<Gallinero>().HABITANTES >= estructura.GetComponent<Gallinero>().CAPACIDADMAXIMA){
			BotonSELECTESTRUCTURA.SetActive(false);
		}else{
			BotonSELECTESTRUCTURA.SetActive(true);	
		}

		return estructuralleno;
	}

	/// <summary>
	/// Moves focus to the buy button; this assumes EventSystem.current exists.
	/// </summary>
	public void SeleccionBotonBUY(){
		UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject( BotonBUY );
	}
	/// <summary>
	/// Moves focus to the structure select button; this also assumes EventSystem.current exists.
	/// </summary>
	public void SeleccionBotonSELECTESTRUCTURA(){
		UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject( BotonSELECTESTRUCTURA );
	}

	/// <summary>
	/// Waits tiempo seconds, then hides the purchase window through its UIWindow component.
	/// </summary>
	IEnumerator OcultaMenu(float tiempo){
		
		yield return new WaitForSeconds(tiempo);

		VariablesGlobales.VENTANAcomprarGallinaWindow.GetComponent<UIWindow>().Hide();
	}
}
