using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Claw machine trigger: shows the icon and the price sign while the player is near, and inserts a
/// coin on each button press.
/// </summary>
public class ActivaTriggerRecreativaPeluche : MonoBehaviour {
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

	//precio maquina 
	public GameObject preciomaquinapeluche;

	void Start()
	{
		StartCoroutine(Actualizaiconocontroller());
		if (preciomaquinapeluche!=null)
        {
			preciomaquinapeluche.SetActive(false);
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
		// Like exit and stay, entry excludes "TriggerPlayer", so that collider does not show
		// the icon and the price.
		if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
		{
			guiON = true;
			if(guiON)
            {
				MuestraIcono3d();
				if (preciomaquinapeluche != null)
				{
					preciomaquinapeluche.SetActive(true);
				}
			}
		}
	}
	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
		{
			guiON = false;
			OcultaIcono3d();
			if (preciomaquinapeluche != null)
			{
				preciomaquinapeluche.SetActive(false);
			}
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
			// The icon is updated before the press is handled so that, after a coin, it is hidden
			// within the same step.
			ActualizaIcono3d();
			if (VariablesGlobales.m_Action1)
			{
				VariablesGlobales.m_Action1 = false;
				// The icon is hidden only when MetesMoneda reports the coin went in; otherwise it
				// stays for another try.
				if (this.gameObject.GetComponent<MaquinaGancho>().MetesMoneda())
                {
					OcultaIcono3d();
				}
			   

				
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
			// WorldToScreenPoint gives pixels, which match the canvas position only if canvas3d is
			// a screen-space overlay.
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
				// The label is always text 72, whatever textoAccion held.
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

		// Behind the camera the icon texture is dropped, so the icon stays hidden until the
		// controller icon is fetched again.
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
