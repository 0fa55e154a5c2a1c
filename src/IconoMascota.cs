/*
 * Shows an info panel for the animal the player is standing next to. The panel holds its name, age
 * and affinity, plus a status message chosen from the animal's species, growth stage, affinity,
 * feeding, watering and state. The panel's data is read from the global
 * VariablesGlobales.ANIMALTRIGGER, so entering another animal's trigger while that value is set
 * shows nothing. Entering the trigger builds the panel after a brief delay, each physics step
 * inside the trigger refreshes it and toggles the petting prompt, and leaving destroys it.
 * Creating a panel removes any panel left by another instance, so the shared canvas holds a single
 * one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System;
using TMPro;
using UnityEngine.UI;
using Pathfinding;

public class IconoMascota : MonoBehaviour {


	public Texture2D icon;
	public bool guiON = false;
	public float distanciay;
	private Vector3 position;
	private float contadoricono = 5.0f;

	private GameObject miicono;
	private TextMeshProUGUI textname;
	private TextMeshProUGUI textageeti;
	private TextMeshProUGUI textage;
	private TextMeshProUGUI textaffinityeti;
	private TextMeshProUGUI textaffinity;
	private TextMeshProUGUI textprogress;
	private TextMeshProUGUI textprogressHAMBRE;
	private TextMeshProUGUI textprogressSED;

	private Mascota mimascota;
	/// <summary>
	/// Either 0 or 1, drawn each time a panel is built; for companion pets it picks between two
	/// greetings in the adult branch and stays fixed while that panel lives.
	/// </summary>
	private int valoraleatorio;

	/// <summary>
	/// Not assigned in this class; OnTriggerStay mirrors it onto the active state of acariciable.
	/// </summary>
	public bool puedesacariciar;
	public GameObject acariciable;


	private RawImage miicon;

	// Use this for initialization
	void Start () {

		guiON = false;

	}



	private void MuestraIcono3d()
	{
		if (miicono != null) {
			Destroy (miicono);
		}
		// Panels are looked up by name under the canvas, so a panel created by another animal is
		// removed too, whether or not it carries Unity's (Clone) suffix.
		if (VariablesGlobales.canvas3d.transform.Find ("IconoHarvestDaysMascota") != null) {
			GameObject miiconoexistente = VariablesGlobales.canvas3d.transform.Find ("IconoHarvestDaysMascota").gameObject;
			if (miiconoexistente != null) {
				Destroy (miiconoexistente);
			}
		}


		if (VariablesGlobales.canvas3d.transform.Find ("IconoHarvestDaysMascota(Clone)") != null) {
			GameObject miiconoexistente = VariablesGlobales.canvas3d.transform.Find ("IconoHarvestDaysMascota(Clone)").gameObject;
			if (miiconoexistente != null) {
				Destroy (miiconoexistente);
			}
		}

		StartCoroutine (CreaIconoMascotita ());

	}

	IEnumerator CreaIconoMascotita()
	{
		// Destroy takes effect after the current frame, so instantiating after this wait keeps the
		// removed panels and the new one from sharing the canvas under the same name.
		yield return new WaitForSeconds (0.01f);
		miicono = Instantiate (Resources.Load ("IconoHarvestDaysMascota"), Vector3.zero, Quaternion.identity) as GameObject;
		miicono.transform.SetParent (VariablesGlobales.canvas3d.transform);


		textname = miicono.transform.Find ("TextName").GetComponent<TextMeshProUGUI> ();
		textageeti = miicono.transform.Find ("TextAgeEti").GetComponent<TextMeshProUGUI> ();
		textage = miicono.transform.Find ("TextAge").GetComponent<TextMeshProUGUI> ();
		textaffinityeti = miicono.transform.Find ("TextAffinityEti").GetComponent<TextMeshProUGUI> ();
		textaffinity = miicono.transform.Find ("TextAffinity").GetComponent<TextMeshProUGUI> ();
		textprogress = miicono.transform.Find ("progress").GetComponent<TextMeshProUGUI> ();
		icon = miicono.transform.Find ("acariable/Icono").GetComponent<RawImage> ().texture as Texture2D;
		miicon = miicono.transform.Find ("acariable/Icono").GetComponent<RawImage> ();

		icon = moduloscomunes.ActualizaIconoSegunController ("X");
		miicon.GetComponent<RawImage> ().texture = icon;
		acariciable = miicono.transform.Find ("acariable").gameObject;
		// The petting prompt starts hidden, and OnTriggerStay shows it when puedesacariciar is
		// true.
		acariciable.SetActive (false);
		Debug.Log ("creado " + miicono.name + " ");



		valoraleatorio = UnityEngine.Random.Range (0, 2);
		ActualizaIcono3d ();
	}



	public void ActualizaIcono3d()
	{
		if (miicono != null) {
			if (!VariablesGlobales.CURSOROCULTO) {
				Destroy (miicono);
				return;
			}
			// Keeps the panel on the screen point distanciay units above this object, even though
			// the text describes ANIMALTRIGGER.
			Vector3 newpos = Camera.main.WorldToScreenPoint (transform.position + Vector3.up * distanciay);
			if (miicono.transform.position != newpos) {
				miicono.transform.position = newpos;
			}


		
			textprogress.GetComponent<TextMeshProUGUI> ().fontSize = 20;
			// The panel describes whichever animal is stored in ANIMALTRIGGER, which is not
			// necessarily the object carrying this script.
			if (VariablesGlobales.ANIMALTRIGGER != null) {

				// State 9 counts as sleeping here, and the panel is removed instead of being
				// refreshed.
				if (VariablesGlobales.ANIMALTRIGGER.GetComponent<Mascota> ().estado == 9) {
					Debug.Log ("mascota durmiendo. No muestra UI");
					OcultaIcono3d ();
					return;
				}
			
				textname.text=VariablesGlobales.ANIMALTRIGGER.GetComponent<Mascota> ().NOMBREMASCOTA;
				textageeti.text=VariablesGlobales.TEXT[2835];
				textage.text=VariablesGlobales.ANIMALTRIGGER.GetComponent<Mascota> ().DIASDECRECIMIENTO+" "+VariablesGlobales.TEXT[136];
				textaffinityeti.text=VariablesGlobales.TEXT[2836];
				// Affinity is stored as a fraction and shown as a rounded whole percentage, so
				// 0.756 becomes 76%.
				textaffinity.text=(VariablesGlobales.ANIMALTRIGGER.GetComponent<Mascota> ().afinidad*100).ToString("F0")+"%";

				float alimentacion = VariablesGlobales.ANIMALTRIGGER.GetComponent<Mascota> ().Alimentacion;
				float hidratacion = VariablesGlobales.ANIMALTRIGGER.GetComponent<Mascota> ().hidratacion;



				// Young animals get a fixed hint for their species in a smaller font. Several
				// species share the same text entry, and any species not listed shows ---.
				if (VariablesGlobales.ANIMALTRIGGER.GetComponent<Mascota> ().EdadAdulta == false) {

					// Falls back to the transparent icon when no controller icon was loaded.
					if (icon == null) {
						icon = VariablesGlobales.ICONOTRANSPARENTE.texture;
					}
				

					switch(VariablesGlobales.ANIMALTRIGGER.GetComponent<Mascota>().especie)
					{
					case "CERDO":
					case "CERDOMACHO":
						textprogress.GetComponent<TextMeshProUGUI> ().fontSize = 16;
						textprogress.text =moduloscomunes.SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXT [2845],"",0,"",0,0);
						break;
					case "VACA":
							textprogress.GetComponent<TextMeshProUGUI> ().fontSize = 16;
							textprogress.text =moduloscomunes.SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXT [2843],"",0,"",0,0);
						break;
					case "OVEJA":
					case "CARNERO":
							textprogress.GetComponent<TextMeshProUGUI> ().fontSize = 16;
							textprogress.text =moduloscomunes.SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXT [2847],"",0,"",0,0);
						break;
					case "CABRA":
							textprogress.GetComponent<TextMeshProUGUI> ().fontSize = 16;
							textprogress.text =moduloscomunes.SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXT [2843],"",0,"",0,0);
						break;
					case "CIERVO":
					case "CIERVOMACHO":
						textprogress.GetComponent<TextMeshProUGUI> ().fontSize = 16;
						textprogress.text =moduloscomunes.SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXT [2846],"",0,"",0,0);
						break;
					case "CONEJO":
					case "CONEJOMACHO":
							textprogress.GetComponent<TextMeshProUGUI> ().fontSize = 16;
							textprogress.text =moduloscomunes.SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXT [2847],"",0,"",0,0);
						break;
					case "GALLINA":
					case "GALLO":
							textprogress.GetComponent<TextMeshProUGUI> ().fontSize = 16;
							textprogress.text =moduloscomunes.SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXT [2844],"",0,"",0,0);
						break;
					case "CABRON":
					case "TORO":
							textprogress.GetComponent<TextMeshProUGUI> ().fontSize = 16;
							textprogress.text =moduloscomunes.SustituyeEtiquetasTextoCarta(VariablesGlobales.TEXT [2852],"",0,"",0,0);
						break;
					default:
						textprogress.text ="---";
						break;
					}
				} else {
					// The adult branch reads mimascota, which is set in OnTriggerEnter when
					// ANIMALTRIGGER is this object, or here from this object if still unset.
					if (mimascota == null) {
						mimascota = GetComponent<Mascota> ();
					}
					textprogress.text ="";
					if (mimascota.estado == 9) {
						//mascota durmiendo
						textprogress.GetComponent<TextMeshProUGUI> ().fontSize = 20;
						textprogress.text = moduloscomunes.SustituyeEtiquetasTextoCarta (VariablesGlobales.TEXT [3013], "", 0, "", 0, 0);
						return;
					}
					// The checks run from the highest affinity band down, and the first two bands
					// return as soon as they match. So an affinity of 0.9 with food and water
					// shows only the 0.8 message.
					if (mimascota.afinidad >= 0.8f && mimascota.Alimentacion > 0 && mimascota.hidratacion > 0) {
						textprogress.GetComponent<TextMeshProUGUI> ().fontSize = 20;
						// Companion pets show one of two texts chosen by valoraleatorio; other
						// animals always get the band's own text.
						if (mimascota.ESMASCOTADECOMPAÑIA) {
							if (valoraleatorio == 0) {
								textprogress.text = moduloscomunes.SustituyeEtiquetasTextoCarta (VariablesGlobales.TEXT [3019], "", 0, "", 0, 0);
							} else {
								textprogress.text = moduloscomunes.SustituyeEtiquetasTextoCarta (VariablesGlobales.TEXT [2850], "", 0, "", 0, 0);
							}
							return;
						} else {
							textprogress.text = moduloscomunes.SustituyeEtiquetasTextoCarta (VariablesGlobales.TEXT [2850], "", 0, "", 0, 0);
							return;
						}
					}
					if (mimascota.afinidad >= 0.2f && mimascota.Alimentacion > 0 && mimascota.hidratacion > 0) {
						textprogress.GetComponent<TextMeshProUGUI> ().fontSize = 20;
						if (mimascota.ESMASCOTADECOMPAÑIA) {
							if (valoraleatorio == 0) {
								textprogress.text = moduloscomunes.SustituyeEtiquetasTextoCarta (VariablesGlobales.TEXT [3019], "", 0, "", 0, 0);
							} else {
								textprogress.text = moduloscomunes.SustituyeEtiquetasTextoCarta (VariablesGlobales.TEXT [2851], "", 0, "", 0, 0);
							}
							return;
						} else {
							textprogress.text = moduloscomunes.SustituyeEtiquetasTextoCarta (VariablesGlobales.TEXT [2851], "", 0, "", 0, 0);
							return;
						}
					}

					// From here on the checks are separate ifs, but within each affinity band the
					// food and water conditions don't overlap, so at most one of them matches. For
					// example, afinidad 0.5 with Alimentacion 0 and hidratacion 2 fails the band
					// test above and matches this one, giving TEXT[2999].
					if (mimascota.afinidad >= 0.2f && mimascota.Alimentacion <= 0 && mimascota.hidratacion > 0) {
						textprogress.GetComponent<TextMeshProUGUI> ().fontSize = 20;
						textprogress.text = moduloscomunes.SustituyeEtiquetasTextoCarta (VariablesGlobales.TEXT [2999], "", 0, "", 0, 0);

					}
					if (mimascota.afinidad >= 0.2f && mimascota.Alimentacion > 0 && mimascota.hidratacion <= 0) {
						textprogress.GetComponent<TextMeshProUGUI> ().fontSize = 20;
						textprogress.text = moduloscomunes.SustituyeEtiquetasTextoCarta (VariablesGlobales.TEXT [3000], "", 0, "", 0, 0);

					}
					if (mimascota.afinidad >= 0.2f && mimascota.Alimentacion <= 0 && mimascota.hidratacion <= 0) {
						textprogress.GetComponent<TextMeshProUGUI> ().fontSize = 20;
						textprogress.text = moduloscomunes.SustituyeEtiquetasTextoCarta (VariablesGlobales.TEXT [2998], "", 0, "", 0, 0);

					}
					// With low affinity but food and water present, companion pets get their own
					// text, and other animals get one of two texts depending on whether sexo is 1.
					if (mimascota.afinidad < 0.2f && mimascota.Alimentacion > 0 && mimascota.hidratacion > 0) {
						textprogress.GetComponent<TextMeshProUGUI> ().fontSize = 20;
						if (mimascota.ESMASCOTADECOMPAÑIA) {
							textprogress.text = moduloscomunes.SustituyeEtiquetasTextoCarta (VariablesGlobales.TEXT [2852], "", 0, "", 0, 0);
						} else {
							if (mimascota.sexo == 1) {
								textprogress.text = moduloscomunes.SustituyeEtiquetasTextoCarta (VariablesGlobales.TEXT [3001], "", 0, "", 0, 0);
							} else {
								textprogress.text = moduloscomunes.SustituyeEtiquetasTextoCarta (VariablesGlobales.TEXT [3123], "", 0, "", 0, 0);
							}
						}

					}
					if (mimascota.afinidad < 0.2f && mimascota.Alimentacion <= 0 && mimascota.hidratacion > 0) {
						textprogress.GetComponent<TextMeshProUGUI> ().fontSize = 20;
						textprogress.text = moduloscomunes.SustituyeEtiquetasTextoCarta (VariablesGlobales.TEXT [2999], "", 0, "", 0, 0);
					}
					if (mimascota.afinidad < 0.2f && mimascota.Alimentacion > 0 && mimascota.hidratacion <= 0) {
						textprogress.GetComponent<TextMeshProUGUI> ().fontSize = 20;
						textprogress.text = moduloscomunes.SustituyeEtiquetasTextoCarta (VariablesGlobales.TEXT [3000], "", 0, "", 0, 0);
					}
					if (mimascota.afinidad < 0.2f && mimascota.Alimentacion <= 0 && mimascota.hidratacion <= 0) {
						textprogress.GetComponent<TextMeshProUGUI> ().fontSize = 20;
						textprogress.text = moduloscomunes.SustituyeEtiquetasTextoCarta (VariablesGlobales.TEXT [2998], "", 0, "", 0, 0);
						return;
					}
				}



			} else {
				// With no ANIMALTRIGGER set, the fields are reset and the panel is removed, so a
				// panel built while no animal is registered disappears on its first refresh.
				textname.text="---";
				textprogress.text="---";
				textaffinity.text="---";
				textageeti.text=VariablesGlobales.TEXT[2835];
				textage.text="---";
				textaffinityeti.text=VariablesGlobales.TEXT[2836];

				OcultaIcono3d ();
			}
		}
	}
	public void OcultaIcono3d()
	{
		if (miicono != null) {
			Destroy (miicono);
		}
	}
	public void ActualizaIcono()
	{

		position = Camera.main.WorldToScreenPoint (gameObject.transform.position+Vector3.up*distanciay);

		// When the point is behind the camera, the icon is cleared and guiON is set before
		// returning.
		if (position.z < 0) {
			icon = null;
			guiON = true;
			return;

		}
		if (icon == null)
		{

			return;
		}
	}
	void CompruebaDistanciaPlayer()
	{
		if (VariablesGlobales.MENUINICIALENMARCHA)
			return;

		// Integer Random.Range excludes the upper bound, so about one call in five measures the
		// distance: to the horse when the player is mounted, to the player otherwise.
		if (UnityEngine.Random.Range (0, 5) != 0)
			return;

		float distancia = 0;
		if (VariablesGlobales.protagonistamontadoacaballo != null) {
			distancia = Vector3.Distance (transform.position, VariablesGlobales.protagonistamontadoacaballo.transform.position);
		} else {
			distancia = Vector3.Distance (transform.position, VariablesGlobales.protagonista.transform.position);
		}
		if (distancia > 25) {
			guiON = false;
		}
	}
	private void OnTriggerEnter(Collider col) 
	{
		if (col.gameObject.tag == "Player" && col.gameObject.name!="TriggerPlayer")
		{

			guiON = true;
			// Only one animal shows a panel at a time: if another animal already holds
			// ANIMALTRIGGER, this one shows nothing. When ANIMALTRIGGER is this object, its
			// Mascota is cached for the adult branch of ActualizaIcono3d, and a hen runs its
			// production check on every entry.
			if (VariablesGlobales.ANIMALTRIGGER != this.gameObject) {
				if (VariablesGlobales.ANIMALTRIGGER != null) {
					guiON = false;
					return;
				}

			} else {
				if (VariablesGlobales.ANIMALTRIGGER.GetComponent<Mascota> () != null) {
					mimascota = VariablesGlobales.ANIMALTRIGGER.GetComponent<Mascota> ();
					if (mimascota.especie=="GALLINA") {
						bool produce=mimascota.CalculaProduccionGallina ();
						Debug.Log ("gallina produce "+produce);
					}
				}
			}
			if(guiON)
			{
				MuestraIcono3d ();
			}
		}
	}
	private void OnTriggerExit(Collider col) 
	{
		if (col.gameObject.tag == "Player" && col.gameObject.name!="TriggerPlayer") {
			guiON = false;
			OcultaIcono3d ();
		}
	}

	private void OnTriggerStay(Collider col) 
	{
		if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer") 
		{
			ActualizaIcono3d ();

			// Keeps the petting prompt's active state matching puedesacariciar, and calls
			// SetActive only when the two differ.
			if (acariciable != null) {
				if (puedesacariciar) {
					
					if (!acariciable.activeInHierarchy) {
						acariciable.SetActive (true);
					}
				} else {
					
					if (acariciable.activeInHierarchy) {
						acariciable.SetActive (false);
					}
				}
			}
		}
	}




}
