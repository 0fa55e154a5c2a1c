/*
 * Toggles scene objects and particle systems when the player stands in this trigger and presses
 * the action input, and shows an on-screen prompt icon above the object. Start sets the initial
 * state. OnTriggerEnter builds the prompt and registers this object in the shared selected-trigger
 * slot. OnTriggerStay moves the prompt each physics step and consumes the shared action flag to
 * flip state, and OnTriggerExit clears the slot and removes the prompt. When a secondary action
 * text is set, the same trigger can also hand its building piece to the builder for re-placement
 * and hide the piece shortly after. Input arrives through static flags in VariablesGlobales that
 * this code resets to false once read, so one press gives one toggle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using Devdog.General.UI;
using EasyBuildSystem.Features.Scripts.Core.Base.Builder;
using EasyBuildSystem.Features.Scripts.Core.Base.Builder.Enums;
using EasyBuildSystem.Features.Scripts.Core.Base.Piece;

public class ActivateGameObject : MonoBehaviour
{
	/// <summary>
	/// When true, Start activates Objeto1, Objeto2 and Objeto1rotate and plays both particle
	/// systems; when false it deactivates and stops them.
	/// </summary>
	public bool ActivadoInicialmente;
	/// <summary>
	/// When true, turning Objeto1 on also shows the UIWindow found under the Canvas, and leaving
	/// the trigger while Objeto1 is active turns it off and hides that window.
	/// </summary>
	public bool AbreWindow;

	/// <summary>
	/// Name of a child of the root object "Canvas"; Start looks it up at "Canvas/" + WindowName,
	/// and an empty name skips the lookup.
	/// </summary>
	public string WindowName;
	GameObject WindowMenu;
	public bool ventanaabierta;

	public GameObject Objeto1;
	public GameObject Objeto2;

	public ParticleSystem Particulas1;
	public ParticleSystem Particulas2;

	public GameObject FXsonido;

	/// <summary>
	/// When assigned, the trigger works as a spinning display: staying in range rotates it by one
	/// degree per physics step around its local Y axis, and no prompt is shown.
	/// </summary>
	public GameObject Objeto1rotate;

	private bool GUION;

	/// <summary>
	/// Vertical offset in world units above this transform where the prompt is projected on screen.
	/// </summary>
	public float distanciay;
	public Texture2D icon;

	public Rect BoxSize = new Rect(0f, 0f, 100f, 100f);

	/// <summary>
	/// Set true after each toggle and back to false two seconds later by Desbloquea.
	/// </summary>
	public bool BLOQUEADO;

	public string textoAccion;

	public string textoAccionContraria;

	private GUIStyle guiStyleGreen;

	public GUISkin guiSkin;

	/// <summary>
	/// Seconds added up while the prompt is not fixed; above 2 ActualizaIcono runs, and starting at
	/// 5 means the threshold is already passed on the first update.
	/// </summary>
	float contadoricono = 5;
	GameObject miicono;
	TextMeshProUGUI mitexto;
	RawImage miicon;

	public bool guiON;

	/// <summary>
	/// When true the prompt keeps showing icon with an empty label instead of the timed refresh.
	/// </summary>
	public bool ICONOFIJO;

	public Vector3 position;

	public bool NOMUESTRAICONO;

	/// <summary>
	/// Second image and label, filled only by the double prompt when textoAccionB is non-empty.
	/// </summary>
	GameObject miiconoB;
	RawImage miiconB;
	TextMeshProUGUI mitextoB;

	/// <summary>
	/// A non-empty value selects the two-button prompt, loads the "A" controller icon and enables
	/// piece re-placement on Fire1Terreno in OnTriggerStay.
	/// </summary>
	public string textoAccionB = "";
	public Texture2D iconB;


	void Start()
	{

		if (ActivadoInicialmente == true)
		{
			if (Objeto1 != null)
			{
				Objeto1.SetActive(true);
			}
			if (Objeto2 != null)
			{
				Objeto2.SetActive(true);
			}
			if (Objeto1rotate != null)
			{
				Objeto1rotate.SetActive(true);
			}
			if (Particulas1 != null)
			{
				Particulas1.Play();
			}
			if (Particulas2 != null)
			{
				Particulas2.Play();
			}
		}
		else
		{
			if (Objeto1 != null)
			{
				Objeto1.SetActive(false);
			}
			if (Objeto2 != null)
			{
				Objeto2.SetActive(false);
			}
			if (Objeto1rotate != null)
			{
				Objeto1rotate.SetActive(false);
			}
			if (Particulas1 != null)
			{
				Particulas1.Stop();
			}
			if (Particulas2 != null)
			{
				Particulas2.Stop();
			}
		}

		guiStyleGreen = new GUIStyle();
		guiStyleGreen.normal.textColor = Color.white;
		guiStyleGreen.fontSize = 18;


		if (WindowName != "")
		{
			string nombreventana;
			nombreventana = "Canvas/" + WindowName;		
			WindowMenu = GameObject.Find(nombreventana);

		}

		StartCoroutine(Actualizaiconocontroller());

	}

	private void OnEnable()
	{
		StartCoroutine(Actualizaiconocontroller());
	}

	/// <summary>
	/// Re-reads the controller-specific glyph textures after a short delay: "X" for the main
	/// action, and "A" for the secondary one only when a secondary text exists.
	/// </summary>
	IEnumerator Actualizaiconocontroller()
	{
		yield return new WaitForSeconds(0.01f);
		icon = moduloscomunes.ActualizaIconoSegunController("X");

		if (textoAccionB!="")
        {
			iconB = moduloscomunes.ActualizaIconoSegunController("A");
		}

	}

    IEnumerator Desbloquea()
	{
		yield return new WaitForSeconds(2f);
		BLOQUEADO = false;
	}

	/// <summary>
	/// The same filter is used in all three trigger handlers: tag "Player", but the collider named
	/// "TriggerPlayer" is ignored.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{

		if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
		{
			// With a spinning display object, entering only plays the sound and hides any prompt;
			// no selection is registered.
			if (Objeto1rotate != null)
			{
				if (FXsonido != null)
				{
					GameObject efectoaudio;
					efectoaudio = Instantiate(FXsonido, transform.position, Quaternion.identity);
					efectoaudio.GetComponent<AudioSource>().Play();
				}
				guiON = false;
				OcultaIcono3d();
			}
			else
			{

				guiON = true;
				if (guiON == true)
				{
					MuestraIcono3d();
				}


				icon = moduloscomunes.ActualizaIconoSegunController("X");
				// Publishes this object as the selected trigger; OnTriggerExit sets the slot back
				// to null.
				VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER = this.gameObject;
				Debug.Log("VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER: " + VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER);

			}




		}

	}


	void OnTriggerExit(Collider col)
	{

		if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
		{
			VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER =null;

			guiON = false;
			OcultaIcono3d();

			//si puertaproducto abierta despues del trigger se cierra
			if (Objeto1 != null)
			{
				// Only the window case is closed on exit; a plain toggled object keeps its state.
				if (Objeto1.activeSelf == true && AbreWindow==true)
				{
					Objeto1.SetActive(false);
					WindowMenu.GetComponent<UIWindow>().Hide();
					ventanaabierta = false;
				}

			}

		}

	}

	void OnTriggerStay(Collider col)
	{

		if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
		{

			

			if (Objeto1rotate != null)
			{
				Objeto1rotate.transform.Rotate(0, 1f * 1f, 0, Space.Self);
				guiON = false;
				OcultaIcono3d();
			}
			else
			{
				ActualizaIcono3d();



				// The action flag is global and reset here, so when several triggers overlap the
				// player, whichever OnTriggerStay runs first takes the press.
				if (VariablesGlobales.m_Action1 == true)
				{

					VariablesGlobales.m_Action1 = false;
					if (FXsonido != null)
					{
						GameObject efectoaudio;
						efectoaudio = Instantiate(FXsonido, transform.position, Quaternion.identity);
						efectoaudio.GetComponent<AudioSource>().Play();
					}

					// Objeto1 sets the direction: its state is inverted and the particles follow
					// it, while Objeto2 is flipped on its own, so if it started opposite to
					// Objeto1 it stays opposite.
					if (Objeto1.activeSelf == true)
					{
						Objeto1.SetActive(false);
						if (Particulas1 != null)
						{
							Particulas1.Stop();
						}
						if (Particulas2 != null)
						{
							Particulas2.Stop();
						}
					}
					else
					{
						Objeto1.SetActive(true);
						if (Particulas1 != null)
						{
							Particulas1.Play();
						}
						if (Particulas2 != null)
						{
							Particulas2.Play();
						}

						// Only the turn-on path opens the window; closing it happens in
						// OnTriggerExit.
						if (AbreWindow == true)
						{
							WindowMenu.GetComponent<UIWindow>().Show();
							ventanaabierta = true;
							GUION = false;
						}
					}

					if (Objeto2 != null)
					{
						if (Objeto2.activeSelf == true)
						{
							Objeto2.SetActive(false);
						}
						else
						{
							Objeto2.SetActive(true);
						}
					}

					BLOQUEADO = true;
					StartCoroutine(Desbloquea());

				}


				//esta parte de construcción es por si llevas pieza de construcción en movimiento y pulsas el trigger de un mío para pasar a modo construcción.
				//mueve la pieza hasta donde está el trigger y lo deja construido ahí.
				//No configurado el botón Fire1 para que sea sólo en algún elemento de construcción o en alguno tipo nevera, almacén etc..si no en cualquier trigger
				//es decir, que si tienes en mano una pieza de construcción, vas a pasar por todos los triggers y si pulsas action1 siempre toda la estructura se colocará
				//en la posición donde tengas el trigger.

				if (textoAccionB != "" && VariablesGlobales.m_Fire1Terreno == true)
				{
					// The flag is cleared before the vehicle and horse check, so a press made
					// while mounted is dropped.
					VariablesGlobales.m_Fire1Terreno = false;

					if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado == null
						&& VariablesGlobales.protagonistamontadoacaballo == null)
					{

						// The piece is looked for on this object, then its parents, then its
						// children; the stored structure is this object, its direct parent, or the
						// child holding the piece, in that order.
						if (gameObject.GetComponent<PieceBehaviour>() != null)
						{

							BuilderBehaviour.Instance.SelectPrefab(gameObject.GetComponent<PieceBehaviour>());
							// Each branch enters placement mode and clears CurrentSocket,
							// LastSocket and HasSocket so the builder holds no socket from an
							// earlier placement.
							BuilderBehaviour.Instance.ChangeMode(BuildMode.Placement, false);
							BuilderBehaviour.Instance.CurrentSocket = null;
							BuilderBehaviour.Instance.LastSocket = null;
							BuilderBehaviour.Instance.HasSocket = false;

							VariablesGlobales.EstructuraEBSenmovimiento = gameObject;
							Debug.Log("detectado pieza este objeto " + VariablesGlobales.EstructuraEBSenmovimiento.name);

						}
						else if (gameObject.GetComponentInParent<PieceBehaviour>() != null)
						{

							BuilderBehaviour.Instance.SelectPrefab(gameObject.GetComponentInParent<PieceBehaviour>());
							BuilderBehaviour.Instance.ChangeMode(BuildMode.Placement, false);
							BuilderBehaviour.Instance.CurrentSocket = null;
							BuilderBehaviour.Instance.LastSocket = null;
							BuilderBehaviour.Instance.HasSocket = false;

							VariablesGlobales.EstructuraEBSenmovimiento = gameObject.transform.parent.gameObject;
							Debug.Log("detectado pieza en parent " + VariablesGlobales.EstructuraEBSenmovimiento.name);

						}
						else
						{

							BuilderBehaviour.Instance.SelectPrefab(gameObject.GetComponentInChildren<PieceBehaviour>());
							BuilderBehaviour.Instance.ChangeMode(BuildMode.Placement, false);
							BuilderBehaviour.Instance.CurrentSocket = null;
							BuilderBehaviour.Instance.LastSocket = null;
							BuilderBehaviour.Instance.HasSocket = false;

							GameObject estrucuraEBSparaocultar;
							estrucuraEBSparaocultar = gameObject.GetComponentInChildren<PieceBehaviour>().gameObject;
							VariablesGlobales.EstructuraEBSenmovimiento = estrucuraEBSparaocultar;
							Debug.Log("detectado pieza en hijo " + estrucuraEBSparaocultar.name);
						}

						VariablesGlobales.moviendoestructuraEBS = true;

						OcultaIcono3d();

						StartCoroutine(OcultaPiezaEBS());
					}
					else
                    {
						Debug.Log("no actua porque vas montado en vehículo o caballo");
                    }


				}

			}
		}
	}

	/// <summary>
	/// After half a second hides the stored structure and asks the first EliminaCuadradoTerrenoEBS
	/// found in children, then parents, then anywhere under the direct parent, to restore its
	/// terrain squares.
	/// </summary>
	IEnumerator OcultaPiezaEBS()
    {
		yield return new WaitForSeconds(0.5f);
		VariablesGlobales.EstructuraEBSenmovimiento.SetActive(false);
		Debug.Log("ocultada parte que se va a mover " + gameObject.name);

		if (gameObject.GetComponentInChildren<EliminaCuadradoTerrenoEBS>() != null)
		{
			Debug.Log("muestra cuadradosterreno ocultos");
			gameObject.GetComponentInChildren<EliminaCuadradoTerrenoEBS>().RestauraCuadradosTerreno();
		}
		else if (gameObject.GetComponentInParent<EliminaCuadradoTerrenoEBS>() != null)
		{
			Debug.Log("muestra cuadradosterreno ocultos");
			gameObject.GetComponentInParent<EliminaCuadradoTerrenoEBS>().RestauraCuadradosTerreno();
		}
		else if (gameObject.transform.parent != null && gameObject.transform.parent.GetComponentInChildren<EliminaCuadradoTerrenoEBS>() != null)
		{
			Debug.Log("muestra cuadradosterreno ocultos");
			gameObject.transform.parent.GetComponentInChildren<EliminaCuadradoTerrenoEBS>().RestauraCuadradosTerreno();
		}

	}

	/// <summary>
	/// Rebuilds the prompt from scratch: destroys any old one, instantiates the single or double
	/// prefab from Resources under the shared 3D canvas, caches its named image and text children,
	/// then places and labels it through ActualizaIcono3d.
	/// </summary>
	void MuestraIcono3d()
	{
		if (miicono != null)
		{
			GameObject.Destroy(miicono);
		}


		// The coroutine waits before reading, so the textures assigned just below come from the
		// earlier refresh; the single branch reads "X" again directly.
		StartCoroutine(Actualizaiconocontroller());

		if (textoAccionB != "")
        {

			miicono = Instantiate(Resources.Load("IconoEstructuraEBSHarvestDaysDoble"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
			miicono.transform.SetParent(VariablesGlobales.canvas3d.transform);
			miicon = miicono.transform.Find("Icono").GetComponent<RawImage>();
			mitexto = miicono.transform.Find("Text").GetComponent<TextMeshProUGUI>();
			miiconB = miicono.transform.Find("IconoB").GetComponent<RawImage>();
			mitextoB = miicono.transform.Find("TextB").GetComponent<TextMeshProUGUI>();
			Debug.Log("creado " + miicono.name + " " + miicon.name + " " + mitexto.name);

			miicon.GetComponent<RawImage>().texture = icon;
			miiconB.GetComponent<RawImage>().texture = iconB;
			mitexto.text = "";
			mitextoB.text = "";


		}
        else
        {

			miicono = Instantiate(Resources.Load("IconoEstructuraEBSHarvestDays"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
			miicono.transform.SetParent(VariablesGlobales.canvas3d.transform);
			miicon = miicono.transform.Find("Icono").GetComponent<RawImage>();
			mitexto = miicono.transform.Find("Text").GetComponent<TextMeshProUGUI>();
			Debug.Log("creado " + miicono.name + " " + miicon.name + " " + mitexto.name);

			icon = moduloscomunes.ActualizaIconoSegunController("X");

			miicon.GetComponent<RawImage>().texture = icon;
			mitexto.text = "";

		}

		ActualizaIcono3d();

	}

	/// <summary>
	/// Runs each physics step while in range; it destroys the prompt while
	/// ACTIVAELEMENTOSPARAGRABAR is set or the cursor is visible, otherwise moves it to the screen
	/// projection of the point distanciay above this object and sets its label.
	/// </summary>
	public void ActualizaIcono3d()
	{

		if (miicono != null && VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR == true)
		{
			GameObject.Destroy(miicono);
			return;
		}
		else if(miicono != null && VariablesGlobales.CURSOROCULTO == false)
		{
			GameObject.Destroy(miicono);
			return;
		}


		if (miicono != null)
		{

			
			Vector3 miposmundo;
			miposmundo = transform.position + Vector3.up * distanciay;
			Vector3 mipantalla;
			mipantalla = Camera.main.WorldToScreenPoint(miposmundo);
			if (miicono.transform.position != mipantalla)
			{
				miicono.transform.position = mipantalla;
			}

			if (textoAccionB != "")
            {
				miiconB.enabled = true;
				
				miiconB.GetComponent<RawImage>().texture = iconB;
				mitextoB.text = "";
			}

			if (ICONOFIJO == false)
			{
				contadoricono += Time.deltaTime;
				if (contadoricono > 2f)
				{
					ActualizaIcono();
				}


			}
			else
			{
			//este if es el contador permanente
				miicon.enabled = true;
				miicon.GetComponent<RawImage>().texture = icon;
				mitexto.text = "";
			}

			if (icon != null)
			{

				// An empty action text falls back to "ON", which the check below then swaps for
				// localized text 72.
				if (textoAccion == "")
				{
					textoAccion = "ON";
				}


				if (textoAccion != "")
				{

					if (Objeto1 != null)
					{
						if (Objeto1.activeSelf == true)
						{
							//esto es para que en puertas deslizantes no aparezca cerrar.
							if (AbreWindow == false)
							{
								mitexto.text = textoAccionContraria;
								if (textoAccionContraria.Contains("OFF"))
								{
									mitexto.text = VariablesGlobales.TEXT[73];// "Turn Off Light";
								}
							}



						}
						else
						{
							mitexto.text = textoAccion;
							if (textoAccion.Contains("ON"))
							{
								mitexto.text = VariablesGlobales.TEXT[72];// "Turn On Light";
							}
							if (textoAccion.Contains("USE"))
							{
								// This replaces textoAccion itself, not the label, so the
								// localized word shows from the next call on.
								textoAccion = VariablesGlobales.TEXT[90];// "USE";
							}


						}
					}
					else
					{
						mitexto.text = textoAccion;
						if (textoAccion.Contains("ON"))
						{
							mitexto.text = VariablesGlobales.TEXT[72];// "Turn On Light";
						}
						if (textoAccion.Contains("USE"))
						{
							textoAccion = VariablesGlobales.TEXT[90];// "USE";
						}


					}



				}

				if (textoAccionB != "")
				{
					mitextoB.text = VariablesGlobales.TEXT[484];// "VARIOS";
				}

			}
		}


	}

	public void OcultaIcono3d()
	{

		if (miicono != null)
		{
			GameObject.Destroy(miicono);
		}


	}


	/// <summary>
	/// Projects the prompt anchor to screen into position; a negative z means the point is behind
	/// the camera, which clears icon so the image is hidden.
	/// </summary>
	public void ActualizaIcono()
	{



		position = Camera.main.WorldToScreenPoint(gameObject.transform.position + Vector3.up * distanciay);

		if (mitexto != null)
		{
			mitexto.text = "";
		}

		if (position.z < 0)
		{
			icon = null;
			guiON = true;
		}

		if (icon == null)
		{
			miicon.enabled = false;
		}
		else
		{
			// Rebuilds the prompt only when the cached image reference is gone.
			if (guiON == true && miicon == null)
			{
				MuestraIcono3d();
				miicon.enabled = true;
				miicon.GetComponent<RawImage>().texture = icon;
			}

		}


	}


}
