using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Devdog.General.UI;
using TMPro;

/// <summary>
/// Proximity trigger: while the player is inside, shows a screen-space action icon above this
/// object and runs the configured action when the action button is pressed.
/// </summary>
public class ActivaTrigger : MonoBehaviour {
	public bool ESPARCELA = false; //si es parcela, si ya la tenemos alquilada no aparece el icono para alquilar
	public bool ESTABLON;
	public bool ESBUZON;
	public bool ESMEJORAESTRUCTURA;
	public bool ICONOFIJO; //no aparece rojo al movernos
	bool GUION;
	public float distanciay;
	public Texture2D icon;
	public string textoAccion;
	public string textoAccionContraria;
	GUIStyle guiStyleGreen;
	public GUISkin guiSkin;

	GameObject miicono;
	TextMeshProUGUI mitexto;
	RawImage miicon;

	private float contadoricono = 5.0f;
	public Rect BoxSize = new Rect(0, 0, 70, 70);

	public Vector3 position;

	public bool guiON;

	private void Start()
	{
		this.guiStyleGreen = new GUIStyle();
		this.guiStyleGreen.normal.textColor = Color.white;
		this.guiStyleGreen.fontSize = 18;
		StartCoroutine(Actualizaiconocontroller());
	}
	private void OnEnable()
	{
		StartCoroutine(Actualizaiconocontroller());
	}
	IEnumerator Actualizaiconocontroller()
	{
		yield return new WaitForSeconds(0.01f);
		this.icon = moduloscomunes.ActualizaIconoSegunController("X");
	}
	void OnTriggerEnter(Collider col)
	{
		// Colliders named "TriggerPlayer" carry the Player tag too but are skipped, so only the
		// player's main collider shows or hides the icon.
		if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
		{
			if(ESPARCELA)
            {
				// A plot with ESTADO above -1 is already rented, so no rent prompt is shown and no
				// action runs.
				if(GetComponent<Parcela>().ESTADO > -1) //si ya estan alquiladas no hay aviso
                {
					Debug.Log("no actua cartel porque ya has comprado esta parcela");
					return;
				}
			}

			// Records this object as the one the player is standing at; it is cleared on exit.
			VariablesGlobales.ActivaTriggerGameObject = this.gameObject;
			guiON = true;
			icon = moduloscomunes.ActualizaIconoSegunController("X"); //si es continuo el control de las teclas pueden cambiar por el tipo de mando cuando arrancas
			// The board shows no icon while a mission is active, and the mailbox shows none while
			// it is closed.
			if (ESTABLON)
			{
				if (VariablesGlobales.TABLONDEMISIONES.GetComponent<ActualizaTablonMisiones>().MISIONACTIVADA)
				{
					guiON = false;
				}
                else
                {
					guiON = true;
				}
			}
			else if (ESBUZON) //si es buzon compruebo si hay cosas
            {
				if (VariablesGlobales.BUZONOBJETO.GetComponent<Buzon>().CERRADO)
				{
					guiON = false;
				}
				else
				{
					guiON = true;
				}
			}
            else
            {
				guiON = true;
            }
			if(guiON)
            {
				MuestraIcono3d();
			}

		}
	}
	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
		{
			guiON = false;
			OcultaIcono3d();
			VariablesGlobales.ActivaTriggerGameObject = null;
		}
	}
	void OnTriggerStay(Collider col)
	{
		if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
		{
			if (ESPARCELA)
			{
				if (GetComponent<Parcela>().ESTADO > -1) //si ya estan alquiladas no hay aviso
				{
					Debug.Log("no actua cartel porque ya has comprado esta parcela");
					return;
				}
			}

			// The flag is cleared at once so one button press fires only one action, even with
			// several triggers overlapping.
			if (VariablesGlobales.m_Action1)
			{
				VariablesGlobales.m_Action1 = false;
					if (ESTABLON) //abro o cierro tablon
					{
						if(!VariablesGlobales.TABLONDEMISIONES.GetComponent<ActualizaTablonMisiones>().MISIONACTIVADA)
						moduloscomunes.ActualizaTablondeMisiones();
					}
					// guiON is false for a closed mailbox, so pressing does nothing there.
					if (ESBUZON && guiON==false) //si es el buzon y esta vacio, me salgo
					{
						return;
					}
					if(ESMEJORAESTRUCTURA)
                {
						// Set again because another trigger's exit may have cleared the global
						// before the window reads it.
						VariablesGlobales.ActivaTriggerGameObject = this.gameObject;
						VariablesGlobales.VENTANAcomprarmejoraestructura.GetComponent<UIWindow>().Show();
						guiON = false;
						return;
					}
                else
                {
						VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER = this.gameObject; // a shop's or plot's window reads it
						GetComponent<Devdog.General.Trigger>().Use();
						guiON = false;
					}					
            }
			// Runs every physics step while inside, so the icon follows the object as the camera
			// moves.
			ActualizaIcono3d();
		}
	}



	//ICONOS 3D
	void MuestraIcono3d()
	{
		// Any earlier icon is destroyed first so re-entering never leaves two icons on the canvas.
		if (miicono != null) Destroy(miicono);
		miicono = Instantiate(Resources.Load("IconoEstructuraEBSHarvestDays"), Vector3.zero, Quaternion.identity) as GameObject;
		miicono.transform.SetParent(VariablesGlobales.canvas3d.transform);

		miicon = miicono.transform.Find("Icono").GetComponent<RawImage>();
		mitexto = miicono.transform.Find("Text").GetComponent<TextMeshProUGUI>();
		Debug.Log("creado " + miicono.name + " " + miicon.name + " " + mitexto.name);

		icon = moduloscomunes.ActualizaIconoSegunController("X"); //si es continuo el control de las teclas pueden cambiar por el tipo de mando cuando arrancas

		miicon.GetComponent<RawImage>().texture = icon;
		mitexto.text = "";
		ActualizaIcono3d();


		

	}
	/// <summary>
	/// Destroys the icon while recording or while the cursor is visible; it is only recreated on
	/// the next trigger entry.
	/// </summary>
	public void ActualizaIcono3d()
	{
		if (miicono != null)
		{
			if (VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR)
			{
				Destroy(miicono);
				return; //me salgo si voy a grabas videos
			}

			if (!VariablesGlobales.CURSOROCULTO)
			{
				Destroy(miicono);
				return;
			}

			// Raising the anchor by distanciay in world space keeps the icon above the object
			// whatever the camera angle.
			Vector3 NuevaPosicion = Camera.main.WorldToScreenPoint(this.transform.position + Vector3.up * distanciay);
			if (miicono.transform.position != NuevaPosicion)
            {
				miicono.transform.position = NuevaPosicion;
			}

			if (ICONOFIJO == false)
			{
				contadoricono = contadoricono + Time.deltaTime;
				// contadoricono starts at 5 and never resets, so past 2 this refreshes on every
				// call.
				if (contadoricono > 2.0f)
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
				// An empty label defaults to "ON", so the check just below always passes.
				if (textoAccion == "") textoAccion = "ON";
				if (textoAccion != "")
				{
                    if(textoAccion.Contains("ON"))
					mitexto.text = VariablesGlobales.TEXT[72];
                    if (textoAccion.Contains("OPEN"))
						mitexto.text = VariablesGlobales.TEXT[70];
					
					if (textoAccion.Contains("SHOP"))
						mitexto.text = VariablesGlobales.TEXT[3104].ToUpper();
				}
			}

		}           
	}
	public void OcultaIcono3d()
	{
		if (miicono != null) Destroy(miicono);
	}
	/// <summary>
	/// Hides the icon when the anchor point is behind the camera, where position.z is negative.
	/// </summary>
	public void ActualizaIcono()
	{
		position = Camera.main.WorldToScreenPoint(gameObject.transform.position + Vector3.up * distanciay);

		if (mitexto != null) mitexto.text = "";

		if (position.z < 0)
		{
			icon = null;
			guiON = true; //esta detras de la camara pero tengo que redibujar GUI para que desaparezcan los iconos correctamente
		}
		if (icon == null)
		{
			miicon.enabled = false;
			return;
		}

		if (guiON)
		{
			// miicon is only null before the first MuestraIcono3d, and that call rebuilds the
			// icon.
			if (miicon == null)//no he creado el icono nuevo del mando
			{
				MuestraIcono3d();
				miicon.enabled = true;
				miicon.GetComponent<RawImage>().texture = icon;
			}
		}


	}
	// FIN ICONOS 3D
}
