/*
 * Manages a fertilizer icon for a terrain tile, read from the CuadradoTerreno on the parent
 * object. It is mainly an instantiated prefab on the shared 3D canvas, and GUIMethod holds an
 * immediate-mode drawing of the same content. OnTriggerEnter decides from the tile's fertilizer,
 * state, harvest and fruit-tree flags whether to create the icon. OnTriggerStay calls
 * ActualizaIcono3d every physics step to move the icon, set its text and, for non-fixed icons, run
 * ActualizaIcono. ActualizaIcono re-evaluates guiON, destroys or rebuilds the icon, and remembers
 * when it was hidden behind the camera. Nothing reacts while the player rides a vehicle.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class IconoFertilizante : MonoBehaviour
{
	public GUISkin customSkin;

	public bool ICONOFIJO;

	public Rect BoxSize = new Rect(0f, 0f, 50f, 50f);

	public Texture2D icon;

	public bool guiON;

	public float distanciay;

	/// <summary>
	/// Starts above 2 and only grows, so once counting begins ActualizaIcono runs on every update.
	/// </summary>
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
	/// <summary>
	/// Set when the icon was removed because its point went behind the camera. OnTriggerStay reads
	/// it to rebuild the icon once the point is in front again.
	/// </summary>
	private bool ocultoTrasCamara;

	private void Start()
	{
		guiON = false;
		guiStyleGreen = new GUIStyle();
		guiStyleGreen.normal.textColor = Color.white;
		guiStyleGreen.fontSize = 18;
	}

	private void MuestraIcono3d()
    {
		if (miicono != null)
        {
			Destroy(miicono);
        }
		ocultoTrasCamara = false;
		// The prefab is parented to the shared 3D canvas and accessed through its Icono and Text
		// children. Its screen position is set by the ActualizaIcono3d call at the end.
		miicono = Instantiate(Resources.Load("IconoFertilizanteHarvestDaysNEW"), Vector3.zero, Quaternion.identity) as GameObject;
		miicono.transform.SetParent(VariablesGlobales.canvas3d.transform);
		miicon = miicono.transform.Find("Icono").GetComponent<RawImage>();
		mitexto = miicono.transform.Find("Text").GetComponent<TextMeshProUGUI>();
		Debug.Log("creado " + miicono.name + " " + miicon.name + " " + mitexto.name);
		miicon.GetComponent<RawImage>().texture = icon;
		mitexto.text = "";
		ActualizaIcono3d();
	}

	public void ActualizaIcono3d()
    {
		if (miicono != null)
        {
			// In recording mode, or while the cursor is visible, the icon object is destroyed
			// instead of updated.
			if (VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR)
			{
				Destroy(miicono);
				return;
			} else if (!VariablesGlobales.CURSOROCULTO)
            {
				Destroy(miicono);
				return;
			}
            {
				// The UI object is placed at the screen point above the tile, and it is written
				// only when that point has moved.
				Vector3 qpos = Camera.main.WorldToScreenPoint(this.transform.position + Vector3.up * distanciay);

				if (miicono.transform.position != qpos)
				{
					miicono.transform.position = qpos;
				}
				// Marks this tile as the nearest resource while its icon is being updated.
				VariablesGlobales.RECURSOCERCANO = gameObject;
				if (!ICONOFIJO)
				{
					contadoricono += Time.deltaTime;
					if (contadoricono > 2f)
					{
						ActualizaIcono();
					}
				}
                else
                {
					// el icono es fijo y nunca cambia
					miicon.enabled = true;
					miicon.GetComponent<RawImage>().texture = icon;
					mitexto.text = "";
				}
				if (icon != null || progress > 0f)
				{
					if (textoAccion != "")
					{
						// Action text containing OPEN is replaced by localized entry 70, and the
						// replacement stays in textoAccion.
						if (textoAccion.Contains("OPEN"))
                        {
							textoAccion = VariablesGlobales.TEXT[70];
						}
						mitexto.text = textoAccion;
					}
					// In state 4, a progress strictly between 0 and 100 replaces the action text
					// with the number over localized text 136.
					if (progress > 0f && progress < 100f && gameObject.transform.parent.GetComponent<CuadradoTerreno>().estadoTerreno == 4)
					{
						mitexto.text = progress.ToString() + "\n" + VariablesGlobales.TEXT[136];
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
		if (mitexto !=null)
        {
			mitexto.text = "";
		}
		// Behind the camera the icon is removed but guiON stays true, so OnTriggerStay can rebuild
		// it later.
		if (position.z < 0f)
		{
			OcultaIcono3d();
			ocultoTrasCamara = true;
			guiON = true;
		}
		else if (gameObject.transform.parent.GetComponent<CuadradoTerreno>().fertilizanteTerreno == 1f)
		{
			
			// On a fertilized tile the icon is wanted only in states 2 and 3. A grown fruit tree
			// removes the icon but leaves guiON set.
			if (gameObject.transform.parent.GetComponent<CuadradoTerreno>().estadoTerreno == 2 || gameObject.transform.parent.GetComponent<CuadradoTerreno>().estadoTerreno == 3)
			{
				guiON = true;
			}
			else
			{
				guiON = false;
			}
			if (gameObject.transform.parent.GetComponent<CuadradoTerreno>().ESUNARBOLFRUTAL && gameObject.transform.parent.GetComponent<CuadradoTerreno>().ARBOLFRUTALCRECIDO)
			{
				OcultaIcono3d();
				guiON = true;
			}
		}
		else
		{
			// On an unfertilized tile the icon is removed while guiON stays true.
			OcultaIcono3d();
			guiON = true;
		}
		if (icon == null)
		{
			miicon.enabled = false;
			return;
		}
		
		if (guiON)
		{
			// A destroyed Unity object compares equal to null. Once miicono is gone, its RawImage
			// child is too, and the icon is rebuilt here.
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
		
		// Same one-in-five check as in the other icons: past 25 units it only clears guiON.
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

    private void GUIMethod()
	{
		if (VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR)
		{
			return;
		}
		if (!VariablesGlobales.CURSOROCULTO)
		{
			return;
		}
		if (guiON)
		{
			CompruebaDistanciaPlayer();
			VariablesGlobales.RECURSOCERCANO = gameObject;
			if (!ICONOFIJO)
			{
				contadoricono += Time.deltaTime;
				if (contadoricono > 2f)
				{
					ActualizaIcono();
				}
			}
			
			if (icon != null || progress > 0f)
			{
				if (customSkin != null)
				{
					GUI.skin = customSkin;
				}
				position = Camera.main.WorldToScreenPoint(base.gameObject.transform.position + Vector3.up * distanciay);
				// The box is centred on the screen point, with y flipped because GUI coordinates
				// start at the top.
				GUI.BeginGroup(new Rect(position.x - BoxSize.width / 2f, (float)Screen.height - position.y - BoxSize.height / 2f, BoxSize.width, BoxSize.height));
				GUI.Box(BoxSize, new GUIContent("", icon));
				if (textoAccion != "")
				{
					if (textoAccion.Contains("OPEN"))
                    {
						textoAccion = VariablesGlobales.TEXT[70];
					}
					GUI.skin.label.alignment = TextAnchor.MiddleCenter;
					GUI.Label(new Rect(0f, BoxSize.height - 20f, BoxSize.width, BoxSize.height), textoAccion, guiStyleGreen);
				}
				if (progress > 0f && progress < 100f && gameObject.transform.parent.GetComponent<CuadradoTerreno>().estadoTerreno == 4)
				{
					GUI.skin.label.fontSize = 8;
					// The remaining count and the word DAYS are drawn as two short rows around the
					// middle of the box.
					GUI.Label(new Rect(0f, BoxSize.height / 2 - 15f, BoxSize.width, 12f), "   " + progress.ToString(), guiStyleGreen);
					GUI.Label(new Rect(0f, BoxSize.height / 2 + 5f, BoxSize.width, 12f), "DAYS", guiStyleGreen);
				}
			    GUI.EndGroup();
				
			}
		}
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
		{
			if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado == null)
			{
				if (gameObject.transform.parent.GetComponent<CuadradoTerreno>().fertilizanteTerreno == 1f)
				{
					// On a fertilized tile, guiON turns on in states 2 to 4 unless listoSegar is
					// set. On an unfertilized tile guiON keeps its previous value.
					if (gameObject.transform.parent.GetComponent<CuadradoTerreno>().estadoTerreno == 2 || gameObject.transform.parent.GetComponent<CuadradoTerreno>().estadoTerreno == 3 || gameObject.transform.parent.GetComponent<CuadradoTerreno>().estadoTerreno == 4)
					{
						guiON = true;
						if (gameObject.transform.parent.GetComponent<CuadradoTerreno>().listoSegar)
						{
							guiON = false;
						}
					}
					else
					{
						guiON = false;
					}
					if (gameObject.transform.parent.GetComponent<CuadradoTerreno>().ESUNARBOLFRUTAL && gameObject.transform.parent.GetComponent<CuadradoTerreno>().ARBOLFRUTALCRECIDO)
					{
						OcultaIcono3d();
						guiON = false;
					}
				}
				if (guiON)
                {
					MuestraIcono3d();
                }
			}
		}
	}

	private void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
		{
			if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado == null)
			{
				guiON = false;
				OcultaIcono3d();
			}
		}
	}

	private void OnTriggerStay(Collider col)
	{
		if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer")
		{
			if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado == null)
			{
				ActualizaIcono3d();
				// Rebuilds an icon that was removed behind the camera once its point is back in
				// front and guiON still holds.
				if (miicono == null && ocultoTrasCamara && guiON && Camera.main.WorldToScreenPoint(transform.position + Vector3.up * distanciay).z >= 0f)
				{
					MuestraIcono3d();
				}
			}
		}
	}
}
