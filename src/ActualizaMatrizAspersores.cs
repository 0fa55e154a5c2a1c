/*
 * Registers each sprinkler in a shared sprinkler list when it starts, and starts it switched off.
 * Switching on plays the particles and sound, sets the rotator's angley to 5, grants farming
 * experience after 3 seconds, and starts a loop that waters nearby terrain squares every 5
 * seconds. The ENCENDIDO flag is the state these methods share. ApagaAspersor clears it, stops the
 * effects and sets angley back to 0, and the watering loop ends on its next frame. BorraAspersor
 * switches the sprinkler off and takes it out of the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActualizaMatrizAspersores : MonoBehaviour
{
	GameObject ObjetoAspersor;
	public ParticleSystem emisoraspersor;

	public AudioSource Audioaspersor;

	public RotateGameObject mirotador;

	public bool ENCENDIDO;

	public bool ROTAY = true;

	// Start is called before the first frame update
	void Start()
	{
		ObjetoAspersor = gameObject;
		if (ObjetoAspersor != null)
		{
			moduloscomunes.AddAspersorenMatrizAspersores(this.gameObject);
		}
		// Start calls this last, so every sprinkler begins stopped with ENCENDIDO false, whatever
		// the flag was set to in the inspector.
		ApagaAspersor();
	}
	public void BorraAspersor()
    {
		// A running sprinkler is switched off first; on or off, it leaves the shared list.
		if (ENCENDIDO) {
			ApagaAspersor();
		}
		moduloscomunes.BorraAspersorenMatrizAspersores(this.gameObject);
    }
	public void ApagaAspersor()
	{
		if (ObjetoAspersor != null)
		{
			ENCENDIDO = false;
			if (emisoraspersor != null)
			{
				emisoraspersor.Stop();
			}
			
			if (Audioaspersor != null)
			{
				Audioaspersor.Stop();
			}
			if (ROTAY && mirotador != null)
			{
				// The class writes only two values to the rotator: 0 here and 5 on switch-on. When
				// ROTAY is false it writes neither, so the rotator keeps whatever it had.
				mirotador.angley = 0;
			}
		}
	}
	public void EnciendeAspersor()
	{
		if (ObjetoAspersor != null)
		{
			ENCENDIDO = true;
			if (emisoraspersor != null)
			{
				emisoraspersor.Play();
			}

			if (Audioaspersor != null)
			{
				Audioaspersor.Play();
			}
			
			if (ROTAY && mirotador != null)
			{
				mirotador.angley = 5;
			}
			StartCoroutine(AumentaExperienciaRegandoconAspersores());
		}
		// If ObjetoAspersor were null, ENCENDIDO would stay false, and this coroutine would skip
		// its loop and finish at once.
		StartCoroutine(RiegaTerrenos());
	}
	IEnumerator AumentaExperienciaRegandoconAspersores()
	{
		yield return new WaitForSeconds(3);
		Debug.Log("sube experiencia Farming al regar con aspersor");
		VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().FarmingStat.ChangeExperience(6,true);
	}
	/// <summary>
	/// Nothing resets this on switch-on, so time left over from an earlier run counts toward the
	/// next watering.
	/// </summary>
	public float contador;
	IEnumerator RiegaTerrenos()
	{
		while (ENCENDIDO)
		{
			contador += Time.deltaTime;
			// At 60 fps, deltaTime is about 0.0167, so the threshold is passed after about 300
			// frames. Resetting to 0 throws away the amount above 5 rather than carrying it over.
			if (contador > 5.0f)
			{
				contador = 0;
				// The box is centred on the parent's position but sized by this object's local
				// scale. The scale is halved because OverlapBox takes half extents.
				Collider[] hitColliders = Physics.OverlapBox(this.transform.parent.gameObject.transform.position, this.transform.localScale / 2, Quaternion.identity);
				for (int i = 0; i < hitColliders.Length; i++)
				{
					// A collider counts only if its name contains "CuadradoT" and it also has a
					// CuadradoTerreno component.
					if (hitColliders[i].name.Contains("CuadradoT") && hitColliders[i].GetComponent<CuadradoTerreno>() != null)
					{
						hitColliders[i].GetComponent<CuadradoTerreno>().RiegaTerreno();
					}
				}
			}
			yield return null;

		}
		yield return new WaitWhile(() => ENCENDIDO);
		Debug.Log("Aspersor "+this.gameObject.name+" apagado");
	}
}
