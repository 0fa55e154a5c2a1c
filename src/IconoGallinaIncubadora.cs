/*
 * Shows the egg incubation percentage above a hen with immediate-mode GUI while the player is
 * inside its trigger. The trigger turns guiON on and off. OnGUI runs the random distance check on
 * every call, even while hidden. Once two seconds of shown time have passed, it refreshes progress
 * on every call from porcentajeincubacionhuevo on the parent's Mascota. It draws only while that
 * value is above zero.
 */
using UnityEngine;

public class IconoGallinaIncubadora : MonoBehaviour
{
	public GUISkin customSkin;

	public bool ICONOFIJO;

	public Rect BoxSize = new Rect(0f, 0f, 50f, 50f);

	public Texture2D icon;
	/// <summary>
	/// Keeps the icon assigned at start, so ActualizaIcono can restore it after clearing icon
	/// behind the camera.
	/// </summary>
	private Texture2D iconhuevo;

	public bool guiON;

	public float distanciay;

	/// <summary>
	/// Starts at 0 and is never reset, so the first refresh waits for two seconds of accumulated
	/// frame time with guiON set.
	/// </summary>
	private float contadoricono;

	public Vector3 position;

	public float progress;

	public Texture2D emptyProgressBar;

	public Texture2D fullProgressBar;

	public string textoAccion;

	public string textoAccionContraria;

	private GUIStyle guiStyleGreen;

	private void Start()
	{
		iconhuevo = icon;
		guiON = false;
		guiStyleGreen = new GUIStyle();
		guiStyleGreen.normal.textColor = Color.red;
		guiStyleGreen.fontSize = 18;
	}

	private void ActualizaIcono()
	{
		position = Camera.main.WorldToScreenPoint(base.gameObject.transform.position + Vector3.up * distanciay);
		if (position.z < 0f)
		{
			icon = null;
			guiON = true;
			return;
		}
		progress = base.gameObject.transform.parent.GetComponent<Mascota>().porcentajeincubacionhuevo;
		// guiON and the icon are set only for a positive value; zero leaves both as they were.
		if (progress > 0f)
		{
			guiON = true;
			icon = iconhuevo;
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

	private void OnGUI()
	{
		CompruebaDistanciaPlayer();
		if (!guiON)
		{
			return;
		}
		if (!ICONOFIJO)
		{
			contadoricono += Time.deltaTime;
			if (contadoricono > 2f)
			{
				ActualizaIcono();
			}
		}
		
		// Nothing is drawn until incubation has started.
		if (!(progress > 0f))
		{
			return;
		}
		
		if ((bool)customSkin)
		{
			GUI.skin = customSkin;
		}
		position = Camera.main.WorldToScreenPoint(base.gameObject.transform.position + Vector3.up * distanciay);
		if (position.z < 0f)
		{
			return;
		}
		GUI.BeginGroup(new Rect(position.x - BoxSize.width / 2f, (float)Screen.height - position.y - BoxSize.height / 2f, BoxSize.width, BoxSize.height));
		GUI.Box(BoxSize, new GUIContent("", icon));
		if (textoAccion != "")
		{
			GUI.Label(new Rect(0f, BoxSize.height - 20f, BoxSize.width, BoxSize.height), textoAccion, guiStyleGreen);
		}
		// The percentage uses the default label style tinted green and is hidden once it reaches
		// 100.
		if (progress > 0f && progress < 100f)
		{
			GUI.color = Color.white;
			GUI.color = Color.green;
			guiStyleGreen.fontSize = 20;
			GUI.Label(new Rect(0f, 0f, 100f, 100f), string.Format("{0:N0}%", progress));
		}
		GUI.EndGroup();
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
		{
			guiON = true;
		}
	}

	private void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
		{
			guiON = false;
		}
	}
}
