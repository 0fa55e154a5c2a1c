/*
 * When the player enters the trigger on foot, a button icon is drawn with IMGUI above the object,
 * projected from world to screen each frame. Pressing the action button while inside starts the
 * Space Invaders game. Entry decides whether the prompt shows: GUION is set from the mission board
 * or mailbox state when those flags are on. ACTIVADA hides the prompt from the moment the game
 * starts until the player leaves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActivaTriggerRecreativaSpaceInvaders : MonoBehaviour {
	public Texture2D icon;
	bool GUION;
	public float distanciay; // altura del icono desde el suelo
	public Rect BoxSize = new Rect(0, 0, 70, 70);
	public bool ESTABLON;
	public bool ESBUZON;
	GUIStyle guiStyleGreen;
	public GUISkin guiSkin;
	public string textoAccion;
	public string textoAccionContraria;
	public bool ACTIVADA;


	void Start()
	{
		this.guiStyleGreen = new GUIStyle();
		this.guiStyleGreen.normal.textColor = Color.white;
		this.guiStyleGreen.fontSize = 18;
		StartCoroutine(Actualizaiconocontroller());
	}
	IEnumerator Actualizaiconocontroller()
	{
		yield return new WaitForSeconds(0.01f);
		this.icon = moduloscomunes.ActualizaIconoSegunController("X"); //si es continuo el control de las teclas pueden cambiar por el tipo de mando cuando arrancas
	}
	void OnTriggerStay(Collider col)
	{
		// While the player is mounted, the press is neither consumed nor acted on here.
		if (col.gameObject.tag == "Player" && VariablesGlobales.protagonistamontadoacaballo==null && col.gameObject.name != "TriggerPlayer")
		{		

			if (VariablesGlobales.m_Action1)
			{
				// Clearing the shared flag consumes the press, so the other triggers that read
				// m_Action1 do not act on it as well.
				VariablesGlobales.m_Action1 = false;
				if (ESTABLON) //abro o cierro tablon
				{
					if(!VariablesGlobales.TABLONDEMISIONES.GetComponent<ActualizaTablonMisiones>().MISIONACTIVADA)
					moduloscomunes.ActualizaTablondeMisiones();
				}
				// For a mailbox, GUION was set false on entry when it was closed, so the game is
				// not started.
				if (ESBUZON && GUION==false) //si es el buzon y esta vacio, me salgo
				{
					return;
				}
					// Setting ACTIVADA makes OnGUI return early, so the prompt stays hidden until
					// exit clears it.
					ACTIVADA = true;
					GUION = false;

					moduloscomunes.IniciaSpaceInvaders();
			}
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player" && VariablesGlobales.protagonistamontadoacaballo==null && col.gameObject.name != "TriggerPlayer")
		{
			StartCoroutine(Actualizaiconocontroller());
			if (ESTABLON)
			{
				if (VariablesGlobales.TABLONDEMISIONES.GetComponent<ActualizaTablonMisiones>().MISIONACTIVADA)
				{
					GUION = false;
				}
				else
				{
					GUION = true;
				}
			}
			else if (ESBUZON) //si es buzon compruebo si hay cosas
			{
				if (VariablesGlobales.BUZONOBJETO.GetComponent<Buzon>().CERRADO)
				{
					GUION = false;
				}
				else
				{
					GUION = true;
				}
			}
			else
			{
				GUION = true;
			}

		}
	}
	void OnTriggerExit(Collider col)
	{
		// Unlike entry and stay, exit skips the mounted check, so leaving on horseback still
		// resets both flags.
		if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
		{
			GUION = false;
			ACTIVADA = false;
		}
	}

	void OnGUI()
	{
		if (ACTIVADA)
			return;

		if (GUION && icon!=null)
		{
			GUI.skin = guiSkin;
			Vector3 position = Camera.main.WorldToScreenPoint(this.transform.position + Vector3.up * distanciay);
			// IMGUI measures y from the top and screen points from the bottom. With a 1080 px
			// screen, y 300 and a 70 px box, the group's top is 1080-300-35 = 745.
			GUI.BeginGroup(new Rect(position.x - (BoxSize.width / 2), Screen.height - position.y - (BoxSize.height / 2), BoxSize.width, BoxSize.height));
			GUI.Box(BoxSize, new GUIContent(icon));
			if (textoAccion != "")
			{
				if (textoAccion.Contains("OPEN")) textoAccion = VariablesGlobales.TEXT[70];
				if (textoAccionContraria.Contains("CLOSE")) textoAccionContraria = VariablesGlobales.TEXT[71];


				GUI.Label(new Rect(0, BoxSize.height - 20, BoxSize.width, BoxSize.height), textoAccion);
			}
			GUI.EndGroup();
		}
	}
}
