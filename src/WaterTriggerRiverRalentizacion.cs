/*
 * A water or well zone with three jobs. It records the player's height on entry. It starts fishing
 * when the float object lands in it. It refills the watering can or bucket on a Fire1 press. On a
 * well, it also registers itself as VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER while occupied,
 * and its refills skip the splash and spin the pulley instead. Exit reverses the entry steps: the
 * handler is cleared, posywaterriver is set to 1000, and the float is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Script for controlling ralentización del agua, tambien lo uso para pozos y el agua para recoger basura
/// </summary>
public class WaterTriggerRiverRalentizacion : MonoBehaviour {

	/// <summary>
	/// Published to VariablesGlobales.TIPODEAGUA, together with SOLOBASURA, only when a float lands
	/// here.
	/// </summary>
	public int TIPODEAGUA;
	public bool SOLOBASURA;
	public bool esunpozo;
	/// <summary>
	/// The object spun by GiraPolea when a well refills a container.
	/// </summary>
	public GameObject polea;
	bool pozoactivado;

	void OnTriggerEnter (Collider col)
	{
		// Any collider entering, not only the player, makes this well the selected handler.
		if (esunpozo)
		{
			VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER = this.gameObject;
			Debug.Log ("entra en trigger POZO");
		}


		if (col.gameObject.tag == "Player")
		{
			VariablesGlobales.protagonista.GetComponent<Animator> ().SetBool ("flotando", false);
			VariablesGlobales.posywaterriver = VariablesGlobales.protagonista.transform.position.y;
			VariablesGlobales.posywaterriversuperficie = VariablesGlobales.protagonista.transform.position.y;
			Debug.Log ("entra en ralentizacion del agua");
		}

		// Any object whose name contains "oya" is treated as the fishing float.
		if ((col.gameObject.name.Contains ("oya") )) {
			Debug.Log ("boya entra en el agua " + VariablesGlobales.protagonista.GetComponent<hilodepescarPlayer>().contadorlanzamiento);
			// A float arriving while contadorlanzamiento is still above zero is ignored, so
			// fishing starts only after the cast counter has run out.
			if (VariablesGlobales.protagonista.GetComponent<hilodepescarPlayer>().contadorlanzamiento<=0f)
			{
				Debug.Log ("boya entra en el agua tras el contador");
				// Keeps the float's x and z but snaps y to this trigger's height.
				Vector3 postemporalboya = new Vector3(col.transform.position.x,this.gameObject.transform.position.y,col.transform.position.z);
				VariablesGlobales.protagonista.GetComponent<hilodepescarPlayer>().BoyaFlotandoActivaPesca(postemporalboya);					
				VariablesGlobales.TIPODEAGUA = TIPODEAGUA;
				VariablesGlobales.SOLOBASURA = SOLOBASURA;
			}
		}
	}

	void OnTriggerExit (Collider col)
	{
		if (esunpozo)
		{
			// The handler is cleared only if it is still this well. The match is by name, so
			// another well with the same name also matches.
			if (VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER!=null && VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER.name == this.gameObject.name)
			{
				VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER = null;
				Debug.Log ("sale de trigger POZO");

			}
		}

		if (col.gameObject.tag == "Player")
		{
			VariablesGlobales.protagonista.GetComponent<Animator> ().SetBool ("flotando", false);
			Debug.Log ("sale del agua");
			// Unlike WaterTriggerRiver, which restores the surface height, this exit writes a
			// fixed 1000.
			VariablesGlobales.posywaterriver = 1000;

			Debug.Log ("sale de la ralentizacion del agua");
		}

		if ((col.gameObject.name.Contains ("oya") )) {
			Debug.Log ("boya sale del agua " + VariablesGlobales.protagonista.GetComponent<hilodepescarPlayer>().contadorlanzamiento);
			if (VariablesGlobales.protagonista.GetComponent<hilodepescarPlayer>().contadorlanzamiento<=0f)
			{
				Debug.Log ("boya sale del agua tras el contador");
           		VariablesGlobales.protagonista.GetComponent<hilodepescarPlayer> ().DestruyeBoya(0.1f);
			}
		}
	}


	void OnTriggerStay (Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			if (VariablesGlobales.m_Fire1)
			{
				// Consuming the press keeps it from refilling again on each physics step while the
				// player stays.
				VariablesGlobales.m_Fire1 = false;

				Debug.Log("pulsas Fire1 dentro del agua");
				CompruebaSiLlenasCubooRegadera ();
			}
		}
	}

	/// <summary>
	/// Checks in priority order and stops at the first match: a visible watering can, then a
	/// visible bucket, then the tool ID in hand (4, 422, 427, 432 and 437 for the can, 47 for the
	/// bucket).
	/// </summary>
	private void CompruebaSiLlenasCubooRegadera()
	{
		bool comportamiento = false;
		if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().regadera.activeSelf)
		{
			comportamiento = true;
		}
		if (comportamiento)
		{
			if (VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("rellenarregadera") != true)
			{
				llenarRegadera();
			}	
			return;
		}

		bool comportamientocubo = false;
		if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().cubo.activeSelf)
		{
			comportamientocubo = true;
		}
		if (comportamientocubo)
		{
			Debug.Log("tienes el cubo en la mano");
			if (VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("rellenarregadera") != true)
			{
				llenarCubo();
			}	
			return;
		}
					
		Debug.Log("herramientaenmano " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().herramientaenmano);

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


///////////////////////POZO///////////////////////
	public void GirandoPolea()
    {
		StartCoroutine(GiraPolea());
    }

	/// <summary>
	/// The spin speed starts at 200 degrees per second and drops by 20 each second, so it lasts
	/// about 10 s and turns roughly 200·10/2 = 1000 degrees in total. Each call starts a separate
	/// coroutine, so overlapping refills add their speeds.
	/// </summary>
	IEnumerator GiraPolea()
    {
		float aceleration = 200f;
		while (aceleration>0)
        {
			aceleration-=Time.deltaTime*20f;
			polea.transform.Rotate(Vector3.right*aceleration*Time.deltaTime, Space.Self);
			yield return null;
			pozoactivado = false;
		}
    }

	/// <summary>
	/// On a well there is no splash: the bucket is filled, the pulley spins, and the busy flag is
	/// set (if not already set) and cleared 1.5 s later. Elsewhere it follows the same sequence as
	/// a plain water zone.
	/// </summary>
	public void llenarCubo() {
		Debug.Log("Llega a llenarCubo");
		if (esunpozo)
        {
			StartCoroutine(llenaaguacubo());
			VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().itemcubo.contenido=VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().itemcubo.contenidoMAX;
			VariablesGlobales.VENTANASKILLBAR.GetComponent<Devdog.InventoryPro.SkillbarUI>().RepaintOfID(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter> ().itemcubo.ID);
			Debug.Log("llenas agua en el cubo del pozo");
			moduloscomunes.PlaySoundAccept();
			VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().bloqueounframe = true;
			StartCoroutine(GiraPolea());
				pozoactivado = true;
			if (VariablesGlobales.protagonista.GetComponent<Animator>().GetBool("rellenarregadera") != true)
				{
					VariablesGlobales.protagonista.GetComponent<Animator> ().SetBool ("rellenarregadera", true);
				}
			StartCoroutine(dejardellenarregadera());

		}
		else
        {
			StartCoroutine(dejardellenarregadera());
			StartCoroutine(splash());
			VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("rellenarregadera", true);
			VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().itemcubo.contenido = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().itemcubo.contenidoMAX;
			StartCoroutine(llenaaguacubo());
			Debug.Log("cubo agua " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().itemcubo.contenido);
			VariablesGlobales.VENTANASKILLBAR.GetComponent<Devdog.InventoryPro.SkillbarUI>().RepaintOfID(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().itemcubo.ID);
			moduloscomunes.PlaySoundAccept();
			VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().bloqueounframe = true;
		}
	}

	/// <summary>
	/// The well branch never sets "rellenarregadera", so unlike the bucket nothing blocks an
	/// immediate repeat refill and pulley spin.
	/// </summary>
	public void llenarRegadera() {
		if (esunpozo)
        {
			VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().itemregadera.contenido = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().itemregadera.contenidoMAX;
			VariablesGlobales.VENTANASKILLBAR.GetComponent<Devdog.InventoryPro.SkillbarUI>().RepaintOfID(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().itemregadera.ID);
			moduloscomunes.PlaySoundAccept();
			VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().bloqueounframe = true;
				StartCoroutine(GiraPolea());
				pozoactivado = true;
			
        }
        else
        {
			StartCoroutine(dejardellenarregadera());
			StartCoroutine(splash());
			VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("rellenarregadera", true);
			VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().itemregadera.contenido = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().itemregadera.contenidoMAX;
			Debug.Log("agua " + VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().itemregadera.contenido);
			VariablesGlobales.VENTANASKILLBAR.GetComponent<Devdog.InventoryPro.SkillbarUI>().RepaintOfID(VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().itemregadera.ID);
			moduloscomunes.PlaySoundAccept();
			VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().bloqueounframe = true;
		}
	}


	IEnumerator llenaaguacubo()
	{
		yield return new WaitForSeconds(0.3f);
		VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().aguacubo.SetActive(true);
	}


	IEnumerator splash()
	{
		yield return new WaitForSeconds(0.3f);
		// The offset uses world axes, so the splash sits 0.2 toward −Z whatever the player's
		// facing.
		GameObject objetoload = (GameObject)Instantiate(Resources.Load("FX_WaterSplashyAUDIO3d"), VariablesGlobales.protagonista.transform.position + (Vector3.up * 0.1f) + (Vector3.back * 0.2f), Quaternion.identity);
	}

	IEnumerator dejardellenarregadera()
	{
		yield return new WaitForSeconds(1.5f);
		VariablesGlobales.protagonista.GetComponent<Animator>().SetBool ("rellenarregadera", false);
	}
}
