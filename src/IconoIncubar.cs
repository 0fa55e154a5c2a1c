/*
 * Puts a 3D-canvas icon above an animal that can incubate, creating it on trigger enter and
 * destroying it on trigger exit. While the player stays inside, ActualizaIcono3d keeps the icon at
 * the screen point and reads porcentajeincubacionhuevo from the Mascota on the same object. Above
 * zero it hides the image and shows the percentage; otherwise it shows the action text. Pressing
 * the action input while inside calls VesaIncubar only when progress is zero.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class IconoIncubar : MonoBehaviour
{
	public GUISkin customSkin;

	public bool ICONOFIJO;

	public Rect BoxSize = new Rect(0f, 0f, 50f, 50f);

	public Texture2D icon;

	public bool guiON;

	public float distanciay;

	private float contadoricono = 5f;

	public Vector3 position;

	public float progress;

	public Texture2D emptyProgressBar;

	public Texture2D fullProgressBar;

	public string textoAccion;

	public string textoAccionContraria;

	private GUIStyle guiStyleGreen;

	private GameObject miicono;
	private RawImage miicon;
	private TextMeshProUGUI mitexto;
	private TextMeshProUGUI mitexto2;

	public Mascota mimascota;

	private void Start()
	{
		guiON = false;
		guiStyleGreen = new GUIStyle();
		guiStyleGreen.normal.textColor = Color.white;
		guiStyleGreen.fontSize = 18;
		mimascota = gameObject.transform.GetComponent<Mascota>();
	}

	private void MuestraIcono3d()
	{
		
		if (miicono != null)
		{
			Destroy(miicono);
		}
	
		miicono = Instantiate(Resources.Load("IconoIncubarHarvestDays"), Vector3.zero, Quaternion.identity) as GameObject;
			miicono.transform.SetParent(VariablesGlobales.canvas3d.transform);
		miicon = miicono.transform.Find("Icono").GetComponent<RawImage>();
		mitexto = miicono.transform.Find("Text").GetComponent<TextMeshProUGUI>();
		Debug.Log("creado "+ miicono.name + " "+ miicon.name + " "+ mitexto.name);
		miicon.GetComponent<RawImage>().texture = icon;
		mitexto.text = "";
		// Updates the new icon at once, so it gets its position and text in the same call.
		ActualizaIcono3d();
	}

	public void ActualizaIcono3d()
	{
		if (miicono != null)
		{
			if (VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR)
			{
				Destroy(miicono);
				return;
			}
			else if (!VariablesGlobales.CURSOROCULTO)
			{
				Destroy(miicono);
				return;
			}
			{
				Vector3 qpos = Camera.main.WorldToScreenPoint(this.transform.position + Vector3.up * distanciay);

				if (miicono.transform.position != qpos)
				{
					miicono.transform.position = qpos;
				}
				VariablesGlobales.RECURSOCERCANO = gameObject;
				
				miicon.enabled = true;
				miicon.GetComponent<RawImage>().texture = icon;
				mitexto.text = "";
				// progress is refreshed only here, so it keeps the last value read while an icon
				// existed.
				progress = mimascota.porcentajeincubacionhuevo;
				if (progress > 0f)
				{
					guiON = true;
					miicon.enabled = false;
					mitexto.text = string.Format("{0:N0}%", progress);
					return;
				}
		
				if (icon != null)
				{
					if (textoAccion != "")
					{
						// Action text containing INCUBATE is replaced by localized entry 164 and
						// stays replaced.
						if (textoAccion.Contains("INCUBATE"))
						{
							textoAccion = VariablesGlobales.TEXT[164];
						}
						mitexto.text = textoAccion;
					}
				}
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
		position = Camera.main.WorldToScreenPoint(base.gameObject.transform.position + Vector3.up * distanciay);
		if (mitexto != null)
		{
			mitexto.text = "";
		}
		if (position.z < 0f)
		{
			// With icon cleared, later calls reach the icon == null branch and disable the image.
			icon = null;
			guiON = true;
			return;
		}
		if ((icon == null))
		{
			miicon.enabled = false;
			return;
		}
		if (guiON)
		{
			// A destroyed Unity object compares equal to null, so after the icon object is
			// destroyed this rebuilds it.
			if (miicon == null)
			{
				MuestraIcono3d();
				miicon.enabled = true;
				miicon.GetComponent<RawImage>().texture = icon;
			}
		}
	}

	private void CompruebaDistanciaPlayer()
	{
		if (VariablesGlobales.MENUINICIALENMARCHA)
		{
			return;
		}
		if (Random.Range(0, 5) != 0)
		{
			return;
		}
		float num = 0f;
		if (VariablesGlobales.protagonistamontadoacaballo != null)
		{
			num = Vector3.Distance(base.transform.position, VariablesGlobales.protagonistamontadoacaballo.transform.position);
		}
		else
		{
			num = Vector3.Distance(base.transform.position, VariablesGlobales.protagonista.transform.position);
		}
		if (num > 25f)
		{
			guiON = false;
		}
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
		{
			guiON = true;
			MuestraIcono3d();
		}
	}

	private void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
		{
			guiON = false;
			OcultaIcono3d();
		}
	}

	private void OnTriggerStay(Collider col)
	{
		if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
		{
			ActualizaIcono3d();
			if (VariablesGlobales.m_Action1)
			{
				Debug.Log("pones a incubar - progress " + progress);
				// The flag is cleared so that one press is handled once. VesaIncubar is called
				// only while progress read in ActualizaIcono3d is zero.
				VariablesGlobales.m_Action1 = false;
				if (progress == 0)
                {
					mimascota.VesaIncubar();
				}
			}

		}
	}
}
