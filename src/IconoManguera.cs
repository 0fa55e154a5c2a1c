/*
 * Shows a screen-space prompt above a hose object while the player stands in its trigger, and lets
 * the action input pick the hose up. Entering the trigger builds the prompt from a prefab under
 * the shared 3D canvas. Staying in the trigger keeps the prompt positioned and labelled on each
 * physics step, and leaving destroys it. The controller-dependent icon texture comes from
 * moduloscomunes and is loaded shortly after Start and on every re-enable.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System;
using TMPro;
using UnityEngine.UI;
using Pathfinding;

public class IconoManguera : MonoBehaviour {

	public GUISkin customSkin;
	public bool ICONOFIJO;
	public Texture2D icon;
	public bool guiON = false;
	public float distanciay;
	public Rect BoxSize = new Rect(0, 0, 50, 50);
	public Vector3 position;
	/// <summary>
	/// Starts above the 2-second threshold tested in ActualizaIcono3d and is only ever increased
	/// there, so that test passes on every call.
	/// </summary>
	private float contadoricono = 5.0f;	
	public float progress ;
	public Texture2D emptyProgressBar; 
	public Texture2D fullProgressBar;
	public string textoAccion;
	public string textoAccionContraria;
	private GUIStyle guiStyleGreen;

	public HoseController hosescript;

	private GameObject miicono;
	private TextMeshProUGUI mitexto;
	private RawImage miicon;

	// Use this for initialization
	void Start () {
		guiON = false;
		guiStyleGreen = new GUIStyle();
		guiStyleGreen.normal.textColor = Color.white;
		guiStyleGreen.fontSize = 18;



		hosescript = gameObject.GetComponent<HoseController> ();


		StartCoroutine (Actualizaiconocontroller ());
	}
	private void OnEnable()
	{
		StartCoroutine (Actualizaiconocontroller ());
	}		
	IEnumerator Actualizaiconocontroller()
	{
		
		// Both Start and OnEnable start this coroutine, so the first activation runs it twice;
		// each run only reassigns icon after the short delay.
		yield return new WaitForSeconds (0.01f);
		icon = moduloscomunes.ActualizaIconoSegunController ("X");
	}
	void CompruebaDistanciaPlayer()
	{
		if (VariablesGlobales.MENUINICIALENMARCHA)
			return;

		if (UnityEngine.Random.Range (0, 5) != 0)
			return;

		float distancia = 0;
		if (VariablesGlobales.protagonistamontadoacaballo != null) {
			distancia = Vector3.Distance (transform.position, VariablesGlobales.protagonistamontadoacaballo.transform.position);
		} else {
			distancia = Vector3.Distance (transform.position, VariablesGlobales.protagonista.transform.position);
		}
		if (distancia > 25) {
			guiON = false;
		}
	}
	private void OnTriggerEnter(Collider col) 
	{
		// Only colliders tagged Player count, except the one named TriggerPlayer; the same filter
		// guards all three trigger callbacks.
		if (col.gameObject.tag == "Player" && col.gameObject.name!="TriggerPlayer")
		{
			guiON = true;
			if(guiON)
			{
				MuestraIcono3d ();
			}
		}
	}
	private void OnTriggerExit(Collider col) 
	{
		if (col.gameObject.tag == "Player" && col.gameObject.name!="TriggerPlayer") {
			guiON = false;
			OcultaIcono3d ();
		}
	}

	private void OnTriggerStay(Collider col) 
	{
		if (col.gameObject.tag == "Player" && col.gameObject.name != "TriggerPlayer") 
		{
			ActualizaIcono3d ();
			if (VariablesGlobales.m_Action1) {
				// The flag is cleared before acting, so one press grabs the hose once rather than
				// on every physics step spent inside the trigger.
				VariablesGlobales.m_Action1 = false;
				gameObject.GetComponent<HoseController> ().AgarralaManguera ();
			}
		}
	}


	private void MuestraIcono3d()
	{
		if (miicono != null) {
			// Any previous prompt is destroyed first, so entering the trigger again does not stack
			// copies on the canvas.
			Destroy (miicono);
		}
	
		miicono = Instantiate (Resources.Load ("IconoEstructuraEBSHarvestDays"), Vector3.zero, Quaternion.identity) as GameObject;
		miicono.transform.SetParent (VariablesGlobales.canvas3d.transform);


		miicon = miicono.transform.Find ("Icono").GetComponent<RawImage>();
		mitexto = miicono.transform.Find ("Text").GetComponent<TextMeshProUGUI>();
		Debug.Log ("creado " + miicono.name+" "+miicon.name+" "+mitexto.name);
		icon = moduloscomunes.ActualizaIconoSegunController ("X");
		miicon.GetComponent<RawImage> ().texture = icon;
		mitexto.text = "";
		ActualizaIcono3d ();
	}
	public void ActualizaIcono3d()
	{
		if (miicono != null) {

			// While recording elements are active or the cursor is visible, the prompt is
			// destroyed rather than hidden, so it has to be built again through MuestraIcono3d.
			if (VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR) {
				Destroy (miicono);
				return;
			}
			if (!VariablesGlobales.CURSOROCULTO) {
				Destroy (miicono);
				return;
			}
			// Projects a point distanciay units above the object into screen pixels, and the
			// canvas child is placed directly at that position.
			Vector3 newpos=Camera.main.WorldToScreenPoint (transform.position+Vector3.up*distanciay);
			if (miicono.transform.position != newpos) {
				miicono.transform.position = newpos;
			}


			if (!ICONOFIJO) {
				contadoricono += Time.deltaTime;
				if (contadoricono > 2) {
					ActualizaIcono ();
				}
			} else {
				miicon.enabled = true;
				miicon.GetComponent<RawImage> ().texture = icon;
				mitexto.text = "";
			}



			// Whenever a texture is present, this replaces the text blanked above with the action
			// label.
			if (icon != null) {
				textoAccion = VariablesGlobales.TEXT [72];
				mitexto.text = textoAccion;
			}
		}
	}
	public void OcultaIcono3d()
	{
		if (miicono != null) {
			Destroy (miicono);
		}
	}
	public void ActualizaIcono()
	{

		position = Camera.main.WorldToScreenPoint (gameObject.transform.position+Vector3.up*distanciay);

		if (mitexto != null) {
			mitexto.text = "";
		}

		// A negative z means the point is behind the camera, so the icon is cleared and the image
		// is disabled below.
		if (position.z < 0) {
			icon = null;
			guiON = true;

		}
		if (icon == null)
		{
			miicon.enabled = false;
			return;
		}


		if (guiON && miicon==null) {
			MuestraIcono3d ();
			miicon.enabled = true;
			miicon.GetComponent<RawImage> ().texture = icon;
		}
	}
}
