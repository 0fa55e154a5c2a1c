/*
 * A water zone that shows an icon over itself while the player is inside and lets a Fire1 press
 * refill the held watering can or bucket. Entering and leaving toggle guiON and the player's
 * dentrodeagua flag. A refill sets the animator bool "rellenarregadera", which blocks further
 * refills until a coroutine clears it 1.5 s later. pesca and noPesca set protagonistapescando;
 * while it is true, Fire1 presses in the zone are ignored, and DesbloqueaPulsaciones clears it 10
 * s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaterTrigger : MonoBehaviour {
	/// <summary>
	/// Serves both as the icon's pixel size and as the local rect drawn inside the GUI group, which
	/// OnGUI centres on the projected point.
	/// </summary>
	public Rect BoxSize = new Rect( 0, 0, 50, 50 );
	/// <summary>
	/// While true, OnTriggerStay ignores input. pesca sets it; noPesca and DesbloqueaPulsaciones
	/// clear it.
	/// </summary>
	private bool protagonistapescando;
	private bool BLOQUEADO;

	public Texture2D icon;
	bool guiON;
	public bool ICONOFIJO;

	public Vector3 position;
	public float distanciay;
	/// <summary>
	/// Seconds accumulated in OnGUI. It is never reset, so once it passes 2 the ActualizaIcono call
	/// repeats on every OnGUI call.
	/// </summary>
	float contadoricono;

	void Start(){
		StartCoroutine (asignaprota ());

		guiON = false;
	}

	IEnumerator asignaprota()
	{
		yield return new WaitForSeconds(2f);
	}

	void OnTriggerStay (Collider col)
	{
		// Only a collider tagged Player counts, and only when the player is not fishing, not
		// riding, and the collider is not the one named TriggerPlayer.
		if ((protagonistapescando!=true)&&(col.gameObject.tag == "Player")&&(VariablesGlobales.protagonistamontadoacaballo==null)&&(col.gameObject.name!="TriggerPlayer"))
		{
			if (VariablesGlobales.m_Fire1)
			{
				// Consuming the press here stops the same Fire1 from being handled again on the
				// next physics step while the player stays in the trigger.
				VariablesGlobales.m_Fire1 = false;

				Debug.Log("pulsas Fire1 dentro del agua");
				bool comportamiento = false;
				// A visible watering can takes priority over the tool ID checked below.
				if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().regadera.activeSelf)
				{
					comportamiento = true;
				}
				if (comportamiento)
				{
					// The animator bool doubles as a busy flag, so a refill cannot restart before
					// dejardellenarregadera clears it.
					if (VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("rellenarregadera") != true)
					{
						llenarRegadera();
					}	

				}
				else
				{
					Debug.Log("herramientaenmano " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().herramientaenmano);

					// The IDs 4, 422, 427, 432 and 437 refill the watering can, and 47 refills the
					// bucket. Any other ID does nothing.
					switch (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().herramientaenmano)
					{

						case 4:
						case 422:
						case 427:
						case 432:
						case 437:
							
							if (VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("rellenarregadera") != true)
							{
								llenarRegadera();
							}
							break;
						case 47:
							if (VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("rellenarregadera") != true)
							{
								Debug.Log("llena el cubo");
								llenarCubo();
							}
							break;

					}
				}				
			}
		}
	}

	/// <summary>
	/// Fills the bucket to contenidoMAX at once. The effects come later: the splash and the visible
	/// water appear after 0.3 s, and the busy flag is cleared after 1.5 s. The skillbar slot for
	/// the bucket's ID is repainted so the new content shows.
	/// </summary>
	public void llenarCubo() {
		StartCoroutine(dejardellenarregadera());
		StartCoroutine(splash());
		VariablesGlobales.protagonista.GetComponent<Animator>().SetBool ("rellenarregadera", true);
		VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().itemcubo.contenido = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().itemcubo.contenidoMAX;
		StartCoroutine(llenaaguacubo());
		Debug.Log("cubo agua " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().itemcubo.contenido);
		VariablesGlobales.VENTANASKILLBAR.GetComponent<Devdog.InventoryPro.SkillbarUI>().RepaintOfID(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter> ().itemcubo.ID);
		moduloscomunes.PlaySoundAccept();
		VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().bloqueounframe = true;
	}

	/// <summary>
	/// Same sequence as llenarCubo, but for the watering can and without showing any water object.
	/// </summary>
	public void llenarRegadera() {
		StartCoroutine(dejardellenarregadera());
		StartCoroutine(splash());
		VariablesGlobales.protagonista.GetComponent<Animator>().SetBool ("rellenarregadera", true);
		VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().itemregadera.contenido = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().itemregadera.contenidoMAX;
		Debug.Log("agua " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().itemregadera.contenido);
		VariablesGlobales.VENTANASKILLBAR.GetComponent<Devdog.InventoryPro.SkillbarUI>().RepaintOfID(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter> ().itemregadera.ID);
		moduloscomunes.PlaySoundAccept();
		VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().bloqueounframe = true;
	}



	IEnumerator llenaaguacubo()
	{
		yield return new WaitForSeconds(0.3f);
		VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().aguacubo.SetActive(true);
	}

	IEnumerator splash()
	{
		yield return new WaitForSeconds(0.3f);
		// The offset is in world axes (0.1 up, 0.2 toward −Z), not relative to where the player
		// faces.
		GameObject objetoload = (GameObject)Instantiate (Resources.Load ("FX_WaterSplashyAUDIO3d"), VariablesGlobales.protagonista.transform.position + (Vector3.up * 0.1f) + (Vector3.back * 0.2f), Quaternion.identity);				
	}

	IEnumerator dejardellenarregadera()
	{
		yield return new WaitForSeconds(1.5f);
		VariablesGlobales.protagonista.GetComponent<Animator>().SetBool ("rellenarregadera", false);
	}

	void ActualizaIcono()
	{
		// The anchor is raised by distanciay in world units; for example, a distanciay of 2 places
		// the icon 2 units above the trigger's origin.
		position = Camera.main.WorldToScreenPoint(this.gameObject.transform.position + Vector3.up*distanciay);
		guiON = true;
	}

	void OnGUI(){
		if (guiON)
		{		
			if (!ICONOFIJO)
			{
				contadoricono+=Time.deltaTime;
				if (contadoricono>2f)
				{
					ActualizaIcono();
				}
			}
			if (icon!=null)
			{
				position = Camera.main.WorldToScreenPoint(this.gameObject.transform.position+ Vector3.up*distanciay);
				// A negative z means the point is behind the camera, so nothing is drawn this time.
				if (position.z < 0) return;
				// GUI y grows downward, so the screen y is flipped. With Screen.height 1080,
				// position.y 300 and a box height of 50, the top edge is 1080 − 300 − 25 = 755.
				GUI.BeginGroup( new Rect( position.x - (BoxSize.width) / 2f, Screen.height - (position.y) - (BoxSize.height) / 2f, BoxSize.width, BoxSize.height ) );
				GUI.Box( BoxSize, new GUIContent("",icon) );
				GUI.EndGroup();
			}
		}
	}


	void OnTriggerEnter (Collider col)
	{
		if ((col.gameObject.tag == "Player")&&(VariablesGlobales.protagonistamontadoacaballo==null)&&(col.gameObject.name!="TriggerPlayer"))
		{
			guiON = true;
			// The flag is set on VariablesGlobales.protagonista, not on the entering collider's
			// object.
			VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter> ().dentrodeagua = true;
		}
	}

	void OnTriggerExit (Collider col)
	{
		// Unlike entry, exit does not check the riding state, so leaving while mounted still
		// clears the icon and dentrodeagua.
		if ((col.gameObject.tag == "Player")&&(col.gameObject.name!="TriggerPlayer"))
		{
			guiON = false;
			VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter> ().dentrodeagua = false;
		}
	}

	public void pesca()
	{
		// Sets "picar" and blocks input; the 10 s coroutine later clears "pescando" and unblocks.
		VariablesGlobales.protagonista.GetComponent<Animator>().SetBool ("picar", true);
		protagonistapescando = true;
		BLOQUEADO = true;
		StartCoroutine(DesbloqueaPulsaciones());
	}

	public void noPesca()
	{
		protagonistapescando = false;
		VariablesGlobales.protagonista.GetComponent<Animator>().SetBool ("pescando", false);
		BLOQUEADO = true;
		StartCoroutine(DesbloqueaPulsaciones());
	}

	/// <summary>
	/// Each call starts its own timer and earlier ones are not stopped, so an older timer can end
	/// the block before the newest one would.
	/// </summary>
	IEnumerator DesbloqueaPulsaciones ()
	{
		yield return new WaitForSeconds(10f);
		BLOQUEADO = false;
		protagonistapescando = false;
		VariablesGlobales.protagonista.GetComponent<Animator>().SetBool ("pescando", false);
	}
}
