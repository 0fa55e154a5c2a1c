using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Devdog.General.UI;
using TMPro;


/// <summary>
/// Trigger that opens the UI window Canvas/WindowName when the button is pressed nearby.
/// </summary>
public class ActivaTriggerWindowMenu : MonoBehaviour {
	bool BLOQUEADO;
	public bool ICONOFIJO; //no aparece rojo al movernos
	
	public Texture2D icon;
	public bool guiON;
	public float distanciay;
	public Vector3 position;
	public string textoAccion;
	public string textoAccionContraria;
	
	private float contadoricono = 5.0f;

	GameObject miicono, miiconRegalo;
	TextMeshProUGUI mitexto;
	RawImage miicon;

	public string WindowName;
	public bool AbreWindow=true;
	GameObject WindowMenu;

	public bool ventanaabierta;

	void Start()
	{
		StartCoroutine(Actualizaiconocontroller());
		// With an empty WindowName no window is looked up, and a press with AbreWindow set would
		// then fail on a null WindowMenu.
		if (WindowName!="")
        {
			string ventana = "Canvas/" + WindowName;
			// Found only once at Start, so the window must exist under "Canvas" and be active at
			// that moment.
			WindowMenu = GameObject.Find(ventana);
		}
	}
	void OnEnable()
	{
		StartCoroutine(Actualizaiconocontroller());
	}
	IEnumerator Actualizaiconocontroller()
	{
		yield return new WaitForSeconds(0.01f);
		icon = moduloscomunes.ActualizaIconoSegunController("X"); //si es continuo el control de las teclas pueden cambiar por el tipo de mando cuando arrancas
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
		{
			guiON = true;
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
		}
	}
	IEnumerator Desbloquea()
	{
		yield return new WaitForSeconds(1);
		BLOQUEADO = false;
	}
	
	void OnTriggerStay(Collider col)
	{
		if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
		{
			ActualizaIcono3d();
			if (VariablesGlobales.m_Action1)
			{
				VariablesGlobales.m_Action1 = false;
				if (AbreWindow)
                {
					WindowMenu.GetComponent<UIWindow>().Show();
					ventanaabierta = true;
					guiON = false;
				}
				// The icon is hidden even when AbreWindow is false; the next stay step does not
				// recreate it because miicono is null.
				OcultaIcono3d();
			}
		}
	}


	//ICONOS 3D
	void MuestraIcono3d()
	{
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
	public void ActualizaIcono3d()
	{
		if (miicono != null)
		{
			if (VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR) // si hago fotos no aparecen los iconos 2D
			{
				Destroy(miicono);
				return; //me salgo si voy a grabas videos
			}

			if (!VariablesGlobales.CURSOROCULTO)
			{
				Destroy(miicono);
				return;
			}

			Vector3 NuevaPosicion = Camera.main.WorldToScreenPoint(this.transform.position + Vector3.up * distanciay);
			if (miicono.transform.position != NuevaPosicion)
			{
				miicono.transform.position = NuevaPosicion;
			}

			if (ICONOFIJO == false)
			{
				contadoricono = contadoricono + Time.deltaTime;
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
				textoAccion = VariablesGlobales.TEXT[72]; //ON
				mitexto.text = textoAccion;
			}
		}
	}
	public void OcultaIcono3d()
	{
		if (miicono != null) Destroy(miicono);
	}
	public void ActualizaIcono()
	{
		position = Camera.main.WorldToScreenPoint(gameObject.transform.position + Vector3.up * distanciay);

		if (mitexto != null) mitexto.text = "";

		if (position.z < 0)
		{
			icon = null;
			// guiON is forced true so the icon can be rebuilt once the point is back in front of
			// the camera.
			guiON = true; //esta detras de la camara pero tengo que redibujar GUI para que desaparezcan los iconos correctamente
		}
		if (icon == null)
		{
			miicon.enabled = false;
			return;
		}

		if (guiON)
		{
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
