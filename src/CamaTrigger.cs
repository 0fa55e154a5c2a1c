/*
 * Lets the player lie down on a bed and get up again through trigger callbacks. While the player
 * stands in the trigger, a screen-space prompt made from a Resources prefab follows the bed.
 * Pressing the action input consumes VariablesGlobales.m_Action1 and either puts the character to
 * sleep or shows a too-much-stamina message. Lying down makes the character kinematic, snaps it to
 * the bed and opens the day summary menu half a second later; getting up undoes the animator and
 * physics state after a delay. BLOQUEADO ignores input for about a second after each change so one
 * press cannot toggle twice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CamaTrigger : MonoBehaviour
{

	/// <summary>
	/// True from TeAcuestas until TeLevantasConRetraso runs; it picks which branch OnTriggerStay
	/// takes.
	/// </summary>
	private bool protagonistasentado;
	/// <summary>
	/// Set after lying down or getting up and cleared one second later by Desbloquea, or at once on
	/// player exit; while set, input is ignored and the prompt is hidden.
	/// </summary>
	private bool BLOQUEADO;
	public GameObject posicionasiento;
	public GameObject posicioncama;
	Vector3 posicionprot;
	bool GUION = false; //si el guion de la accion se está mostrando
	public float distanciay;

	public Texture2D icon;
	public string textoAccion;
	public string textoAccionContraria;
	GUIStyle guiStyleGreen;
	float contadormensaje;

	public float rotacion = 99;
	public float rotaciondormir = 99;
	public GUISkin guiSkin;            
	public Rect BoxSize = new Rect(0f, 0f, 100f, 100f);
	RawImage miicon;
	public bool ICONOFIJO;

	public Vector3 position;

	TextMeshProUGUI mitexto;
	GameObject miicono;
	/// <summary>
	/// Starts at 5, above the 2-second threshold in ActualizaIcono3d, so ActualizaIcono runs from
	/// the first update; it is never reset.
	/// </summary>
	private float contadoricono = 5f;

	void Start()
	{
		protagonistasentado = false;
		BLOQUEADO = false;
		guiStyleGreen = new GUIStyle();
		guiStyleGreen.normal.textColor = Color.white;
		guiStyleGreen.fontSize = 18;
		StartCoroutine(Actualizaiconocontroller());
	}

	/// <summary>
	/// Waits 0.01 seconds before loading the controller icon; OnTriggerEnter does nothing while
	/// icon is still null.
	/// </summary>
	IEnumerator Actualizaiconocontroller()
	{
		yield return new WaitForSeconds(0.01f);
		icon = moduloscomunes.ActualizaIconoSegunController("X");
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == ("Player") && !BLOQUEADO)
		{
			if(icon != null)
			{
				icon = moduloscomunes.ActualizaIconoSegunController("X");
				Debug.Log("enter " + BLOQUEADO);
				GUION = true;
				MuestraIcono3d();
				textoAccion = VariablesGlobales.TEXT[74];
				mitexto.text = textoAccion;
			}
		}
	}
	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == ("Player"))
		{
			if (!BLOQUEADO)
			{
				if (icon != null)
				{
					Debug.Log("exit " + BLOQUEADO);
					GUION = false;
					OcultaIcono3d();
				}
			}
			// Cleared on any player exit, even before Desbloquea fires, so re-entering accepts
			// input straight away.
			BLOQUEADO = false;
		}
	}

	IEnumerator Desbloquea()
	{
		yield return new WaitForSeconds(1);
		BLOQUEADO = false;
	}

	void TeLevantas(float segundos = 1)
	{
		StartCoroutine(TeLevantasConRetraso(segundos));
	}

	IEnumerator TeLevantasConRetraso(float segundos)
	{
		yield return new WaitForSeconds(segundos);
		VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("durmiendo", false);
		VariablesGlobales.protagonista.GetComponent<Rigidbody>().isKinematic = false;
		// Locks again and restarts Desbloquea so the press that woke the character cannot lie it
		// down again in the same moment.
		BLOQUEADO = true;
		protagonistasentado = false;
		GUION = false;
		StartCoroutine(Desbloquea());
		VariablesGlobales.DESPIERTAALPERSONAJEDURMIENDO = false;
	}

	void TeAcuestas()
	{
		VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().ocultarHerramientas();
		VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("durmiendo", true);
		VariablesGlobales.protagonista.GetComponent<Rigidbody>().isKinematic = true;
		// Faces the character along the bed's yaw plus rotaciondormir degrees; a bed at 90 with
		// the default 99 gives 189.
		VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().transform.eulerAngles = new Vector3(0, transform.eulerAngles.y + rotaciondormir, 0);
		if (posicioncama != null)
		{
			VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().transform.position = posicioncama.transform.position;
		}

		posicionprot = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().transform.position;
		BLOQUEADO = true;
		StartCoroutine(Desbloquea());
		protagonistasentado = true;
		// The summary menu opens 0.5 seconds later, while BLOQUEADO from above is still set.
		StartCoroutine(ActivaMenuResumenDia());
		VariablesGlobales.DESPIERTAALPERSONAJEDURMIENDO = false;
	}

	IEnumerator ActivaMenuResumenDia()
	{
		yield return new WaitForSeconds(0.5f);
		print("finaliza dia por acostarse en la cama");
		moduloscomunes.MuestraMenuResumenDia();
	}

	void OnTriggerStay(Collider col)
	{
		if (!protagonistasentado)
		{
			if (col.gameObject.tag == ("Player"))
			{
				if (!BLOQUEADO)
				{
					if (VariablesGlobales.m_Action1)
					{
						// Consumes the press so the next OnTriggerStay call does not handle it
						// again.
						VariablesGlobales.m_Action1 = false;
						//Hay que comprobar si se puede acostar o está con mucha energía todavía
						if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().StaminaStat.currentValue < 78)
						{
							Debug.Log("te acuestas");
							VariablesGlobales.VENTANASKILLBAR.GetComponent<Devdog.InventoryPro.SkillbarUI>().DesactivaAnimacionRegalar();
							Debug.Log("oculta icono cama");
							GUION = false;
							OcultaIcono3d();
							TeAcuestas();
						}
						else
                        {
							// Stamina of 78 or more still allows sleeping when horasciclodia is
							// above zero; stamina 80 with horasciclodia 0 falls to the refusal
							// below, while stamina 50 sleeps regardless of the clock.
							if (VariablesGlobales.VENTANARELOJSCRIPT.GetComponent<Clock>().horasciclodia > 0)
							{
								Debug.Log("te acuestas");
								VariablesGlobales.VENTANASKILLBAR.GetComponent<Devdog.InventoryPro.SkillbarUI>().DesactivaAnimacionRegalar();
								Debug.Log("oculta icono cama");
								GUION = false;
								OcultaIcono3d();
								TeAcuestas();
							}
							else
                            {
								Debug.Log("demasiada energía para acostarte " + VariablesGlobales.VENTANARELOJSCRIPT.GetComponent<Clock>().hours + " - " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().StaminaStat.currentValue);
								VariablesGlobales.iconoitemrecogido = VariablesGlobales.iconoexclamacion;
								moduloscomunes.PlaySoundFailed();
								Devdog.InventoryPro.InventoryManager.langDatabase.MensajeDemasiadaStaminaParaDormir.Show(new object[] { VariablesGlobales.TEXT[292], "" });
							}
						}
					}
				}
				else
				{		
					Debug.Log("oculta icono cama");
					GUION = false;
					OcultaIcono3d(); 
				}
			}
			
		}
		else
		{
			// Checked for any collider staying in the trigger, not only the player; the wake-up
			// then runs after 6 seconds.
			if(VariablesGlobales.DESPIERTAALPERSONAJEDURMIENDO)
            {
				TeLevantas(6); //se pueden despertar en 6 segundos al personaje
			}
			if (col.gameObject.tag == ("Player"))
			{
				if (!BLOQUEADO)
				{
					if (VariablesGlobales.m_Action1)
					{
						VariablesGlobales.m_Action1 = false;
						Debug.Log("te levantas");
						TeLevantas(1);
					}
				}
			}
		}
	}

	void MuestraIcono3d()
	{
		if(miicono !=null)
        {
			// Any earlier prompt is destroyed first so only one instance follows this bed.
			Destroy(miicono);
		}
		miicono = Instantiate(Resources.Load("IconoEstructuraEBSHarvestDays"), Vector3.zero, Quaternion.identity) as GameObject;
		miicono.transform.SetParent(VariablesGlobales.canvas3d.transform);
		miicon = miicono.transform.Find("Icono").GetComponent<RawImage>();
		mitexto = miicono.transform.Find("Text").GetComponent<TextMeshProUGUI>();
		Debug.Log("creado " + miicono.name + " " + miicon.name+" "+ mitexto.name);
		icon = moduloscomunes.ActualizaIconoSegunController("X");
		miicon.GetComponent<RawImage>().texture = icon;
		mitexto.text = "";
		ActualizaIcono3d();
	}

	/// <summary>
	/// Besides positioning, destroys the prompt when ACTIVAELEMENTOSPARAGRABAR is set or the cursor
	/// is visible; it then returns only when MuestraIcono3d runs again on a later trigger enter.
	/// </summary>
	public void ActualizaIcono3d()
    {
		if (miicono != null)
		{
			if (VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR)
			{
				Destroy(miicono);
				return;
			}

			if (!VariablesGlobales.CURSOROCULTO)
			{
				Destroy(miicono);
				return;
			}

			// Screen coordinates of the point distanciay units above the bed.
			Vector3 nuevaposicion = Camera.main.WorldToScreenPoint(transform.position + Vector3.up * distanciay);
			if (miicono.transform.position != nuevaposicion)
				miicono.transform.position = nuevaposicion;

			if (!ICONOFIJO)
			{
				contadoricono = contadoricono + Time.deltaTime;
				if (contadoricono > 2)
				{
					ActualizaIcono();
				}
			}
			else
			{
				miicon.enabled = true;
				miicon.GetComponent<RawImage>().texture = icon;
				mitexto.text = "";
			}
			if (icon != null)
			{
				if (textoAccion.Contains("SLEEP"))
				{
					textoAccion = VariablesGlobales.TEXT[74];
				}

				// Written after ActualizaIcono, which blanks the text, so the action text
				// reappears in the same call.
				mitexto.text = textoAccion;
			}
		}

    }

	public void OcultaIcono3d()
	{
		if (miicono != null)
		{
			Destroy(miicono);
		}
	}

	public void ActualizaIcono()
	{
		position = Camera.main.WorldToScreenPoint(gameObject.transform.position + Vector3.up * distanciay);
		if (mitexto != null)
		{
			mitexto.text = "";
		}
		// Negative z means the point is behind the camera, so the icon is hidden instead of drawn
		// at a mirrored screen spot.
		if (position.z < 0)
		{
			miicon.enabled = false;
			GUION = true;
			return;
		}

		if (icon == null)
		{
			miicon.enabled = false;
		}
		else
		{
			miicon.enabled = true;
			if (GUION)
			{
				if (miicon == null)
				{
					MuestraIcono3d();
					miicon.enabled = true;
					miicon.GetComponent<RawImage>().texture = icon;
				}
			}
		}
	}
}
