/*
 * Shows three percentage boxes above a pet while the player is near: feeding, hydration and
 * affinity, read from the Mascota on the same object. Trigger enter and exit switch guiON on and
 * off. OnGUI clears guiON when the menu opens, when another animal holds ANIMALTRIGGER, or when a
 * random distance check finds the player too far. While guiON holds, OnGUI has Mascota recompute
 * each level and then draws the three boxes side by side at the screen point above the animal.
 */
using UnityEngine;

public class IconoCaracteristicaAnimal : MonoBehaviour
{
	public GUISkin customSkin;

	public Rect BoxSize = new Rect(0f, 0f, 50f, 50f);

	private Texture2D icon;

	public bool guiON;

	public float distanciay;

	/// <summary>
	/// Starts at 5 and only ever grows, so the over-2 check in OnGUI passes on every call from the
	/// first one.
	/// </summary>
	private float contadoricono = 5f;

	public Vector3 position;

	public Mascota mascotascript;

	private GUIStyle guiStyleGreen;

	public Texture2D iconH;

	public Texture2D iconS;

	public Texture2D iconA;

	private float progressH;

	private float progressS;

	private float progressA;

	private void Start()
	{
		mascotascript = base.gameObject.GetComponent<Mascota>();
		guiON = false;
		guiStyleGreen = new GUIStyle();
		guiStyleGreen.normal.textColor = Color.white;
		guiStyleGreen.fontSize = 18;
	}

	private void CompruebaDistanciaPlayer()
	{
		if (VariablesGlobales.MENUINICIALENMARCHA)
		{
			return;
		}
		// Integer Random.Range excludes its upper bound, so the check runs only on a 0, about one
		// call in five. Past 25 units from the rider or the player it clears guiON; it never sets
		// it.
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

	private void ActualizaIcono()
	{
		position = Camera.main.WorldToScreenPoint(base.gameObject.transform.position + Vector3.up * distanciay);
		if (position.z < 0f)
		{
			icon = null;
			guiON = true;
			return;
		}
		mascotascript.CalculaGradodeAlimentacion();
		
		progressH = mascotascript.gradodealimentacion;

		mascotascript.CalculaGradodeHidratacion();
		progressS = mascotascript.gradodehidratacion;

		mascotascript.CalculaGradodeAfinidad();
		progressA = mascotascript.gradodeafinidad;
	}

	private void OnGUI()
	{
		if (VariablesGlobales.MENUPIUABIERTO)
		{
			guiON = false;
		}
		if (VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR)
		{
			return;
		}
		if (!VariablesGlobales.CURSOROCULTO)
		{
			return;
		}
		if (VariablesGlobales.ANIMALTRIGGER != base.gameObject && VariablesGlobales.ANIMALTRIGGER != null)
		{
			guiON = false;
			return;
		}
		CompruebaDistanciaPlayer();
		if (guiON)
		{
			contadoricono += Time.deltaTime;
			if (contadoricono > 2f)
			{
				ActualizaIcono();
			}
			if (mascotascript == null)
			{
				mascotascript = base.gameObject.GetComponent<Mascota>();
			}
			if (customSkin != null)
			{
				GUI.skin = customSkin;
			}

			position = Camera.main.WorldToScreenPoint(base.gameObject.transform.position + Vector3.up * distanciay);
			// A negative z means the point is behind the camera, so nothing is drawn.
			if (position.z < 0f)
			{
				return;
			}
			mascotascript.CalculaGradodeAlimentacion();
			progressH = mascotascript.gradodealimentacion;
			// The offsets of minus and plus the box width plus 10 place the boxes left, centre and
			// right. With the default width of 50 they sit 60 pixels apart.
			RepresentaCuadroGUI(progressH, -(BoxSize.width + 10f), iconH);

			mascotascript.CalculaGradodeHidratacion();
			progressS = mascotascript.gradodehidratacion;
			RepresentaCuadroGUI(progressS, 0f, iconS);

			mascotascript.CalculaGradodeAfinidad();
			progressA = mascotascript.gradodeafinidad;
			RepresentaCuadroGUI(progressA, BoxSize.width + 10f, iconA);
		}
	}

	private void RepresentaCuadroGUI(float progress, float distanciaMIX, Texture2D icon)
	{
		// The group is centred on the screen point shifted by distanciaMIX, with y flipped for GUI
		// space. On a screen 1080 high, with position.y at 600 and a box 50 high, the top is 1080
		// - 600 - 25 = 455.
		GUI.BeginGroup(new Rect(position.x + distanciaMIX - BoxSize.width / 2, Screen.height - position.y - BoxSize.height / 2, BoxSize.width, BoxSize.height));
		GUI.Box(BoxSize, new GUIContent("", icon));
		// N0 rounds to a whole number, so 72.6 shows as 73%.
		GUI.Box(new Rect(0f, 0f, BoxSize.width, BoxSize.height), string.Format("{0:N0}%", progress));
		GUI.EndGroup();
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
		{
			if (mascotascript != null)
			{
				// When no Mascota was cached, this entry only fetches it and leaves guiON
				// unchanged.
				if (mascotascript.NOMBREMASCOTA != "")
				{
					guiON = true;
				}
			}
			else
			{
				mascotascript = base.gameObject.GetComponent<Mascota>();
			}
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
