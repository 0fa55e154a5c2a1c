/*
 * Draws the pet's name in an immediate-mode GUI box above the animal while the player is near.
 * Entering the trigger turns the label on only for a pet with a non-empty name, and leaving turns
 * it off. OnGUI also switches it off when VariablesGlobales.MENUPIUABIERTO is set or the player is
 * more than 25 units away.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using TMPro;
using UnityEngine.UI;
using Pathfinding;

public class IconoNombreAnimal : MonoBehaviour {

	public GUISkin customSkin;
	public bool guiON = false;
	public float distanciay;
	public Rect BoxSize = new Rect(0, 0, 50, 50);
	private float contadoricono = 5.0f;
	public Vector3 position;
	public Mascota mascotascript;
	private GUIStyle guiStyleGreen;

	// Use this for initialization
	void Start () {
		mascotascript=gameObject.GetComponent<Mascota> ();
		guiON = false;
		guiStyleGreen = new GUIStyle();
		guiStyleGreen.normal.textColor = Color.white;
		guiStyleGreen.fontSize = 18;
	}

	void CompruebaDistanciaPlayer()
	{
		if (VariablesGlobales.MENUINICIALENMARCHA)
			return;

		// Integer Random.Range excludes 5, so about one OnGUI call in five measures the distance:
		// to the horse when the player is mounted, to the player otherwise.
		if (UnityEngine.Random.Range (0, 5) != 0)
			return;
		
		float distancia=0;
		if (VariablesGlobales.protagonistamontadoacaballo != null) {
			distancia=Vector3.Distance (transform.position,VariablesGlobales.protagonistamontadoacaballo.transform.position);
		}
		else
		{
			distancia=Vector3.Distance (transform.position,VariablesGlobales.protagonista.transform.position);
		}
		if (distancia > 25) {
			guiON = false;
		}
	}
	void OnGUI()
	{
		
		if (VariablesGlobales.MENUPIUABIERTO) {
			guiON = false;
		}
		if (VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR) {
			return;
		}
		if (!VariablesGlobales.CURSOROCULTO)
		{
				return;
		}
		CompruebaDistanciaPlayer();
		if (guiON) {
			if(mascotascript==null)
				mascotascript=gameObject.GetComponent<Mascota> ();
			if (customSkin != null) {
				GUI.skin = customSkin;
			}


			position = Camera.main.WorldToScreenPoint (gameObject.transform.position+Vector3.up*distanciay);

			// GUI coordinates grow downward while screen points grow upward, hence Screen.height
			// minus y, and the box is centred on the point. For example, a height of 1080, y of
			// 300 and a 50-pixel box give a top edge of 755.
			GUI.BeginGroup (new Rect (position.x - BoxSize.width / 2, Screen.height - position.y - BoxSize.height / 2, BoxSize.width, BoxSize.height));



			GUI.Box (new Rect (0, 0, BoxSize.width, BoxSize.height), mascotascript.NOMBREMASCOTA);


			GUI.EndGroup ();




		} 
	}


	private void OnTriggerEnter(Collider col) 
	{
		if (col.gameObject.tag == "Player" && col.gameObject.name!="TriggerPlayer")
		{
			if(mascotascript!=null)
			{
				if(mascotascript.NOMBREMASCOTA!="")
					guiON = true;
			}
			else
			{
				// When the Mascota is not cached yet it is fetched here, but guiON stays off until
				// a later entry.
				mascotascript=gameObject.GetComponent<Mascota> ();
			}
		}
	}
	private void OnTriggerExit(Collider col) 
	{
		if (col.gameObject.tag == "Player" && col.gameObject.name!="TriggerPlayer")
			guiON = false;
	}
}
