/*
 * Runs a drinking fountain that the player uses from inside its trigger collider. When the player
 * enters, and no drink is in progress and an icon is loaded, GUION turns on the OnGUI prompt and
 * the particles and sound start; leaving turns them off again. While the player stays inside, a
 * pending m_Action1 press calls Bebes. Bebes freezes and turns the player and sets BLOQUEADO,
 * which stops the enter, exit and stay handlers from acting. After 4.5 seconds Desbloquea releases
 * the player and applies the stat changes.
 */
using UnityEngine;
using System.Collections;

public class FuenteTrigger : MonoBehaviour {
	private bool protagonistasentado;
	private bool BLOQUEADO;
	private bool GUION;
	public float distanciay;
	public Rect BoxSize = new Rect(0, 0, 100, 100);
	public Texture2D icon;
	public string textoAccion;
	public string textoAccionContraria;
	private GUIStyle guiStyleGreen;
	public ParticleSystem emisor;
	
	private AudioSource sonido;
	public GUISkin guiSkin;


	// Use this for initialization
	void Start () {
		protagonistasentado=false;
		BLOQUEADO=false;

		guiStyleGreen=new GUIStyle();
		
		guiStyleGreen.normal.textColor=Color.white;
		guiStyleGreen.fontSize=18;

		if(emisor!=null)
		{
			emisor.Stop();
		}

		sonido=GetComponent<AudioSource>();
		if(sonido!=null)
		{
			sonido.Stop();
		}

		// After 0.01 s, icon is replaced with the result for "X"; OnTriggerEnter and OnTriggerExit
		// do nothing while icon is null.
		StartCoroutine(Actualizaiconocontroller());
	}
	IEnumerator Actualizaiconocontroller()
	{
		yield return new WaitForSeconds(0.01f);

		icon=moduloscomunes.ActualizaIconoSegunController("X");
		
	}


	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			if (BLOQUEADO == false)
			{
				if (icon != null) //por ser cargado en herramienta habilita recomputa el nombre y texto
				{
					Debug.Log("enter " + BLOQUEADO.ToString());
					GUION = true;
					if (emisor != null)
					{
						emisor.Play();
					}
					if (sonido != null)
					{
						sonido.Play();
					}
				}
			}
		}
	}

	private void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			if (BLOQUEADO == false)
			{
				if (icon != null) //por ser cargado en herramienta habilita recomputa el nombre y texto
				{
					Debug.Log("exit " + BLOQUEADO.ToString());
					GUION = false;
					if (emisor != null)
					{
						emisor.Stop();
					}
					if (sonido != null)
					{
						sonido.Stop();
					}
				}
			}
		}
	}

	IEnumerator Desbloquea()
	{
		yield return new WaitForSeconds(4.5f);

		VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("bebiendofuente",false);
		VariablesGlobales.protagonista.GetComponent<Rigidbody>().isKinematic=false;
		BLOQUEADO = false;
		
		protagonistasentado=false;
		// The stats change only when the drink ends: 100 goes to ReduceStatSedPlayer and 20 to
		// AumentaStatWCPlayer.
		VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().ReduceStatSedPlayer(100f); //sed y calor alivio			
		VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().AumentaStatWCPlayer(20f); //sed y calor alivio			

		
	}


	private void Bebes()
	{
		moduloscomunes.PlaySoundBeber();


		//quieto
		VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("bebiendofuente",true);
		// A kinematic rigidbody keeps physics from moving the player while the drinking animation
		// plays.
		VariablesGlobales.protagonista.GetComponent<Rigidbody>().isKinematic=true;

		VariablesGlobales.protagonista.transform.LookAt(this.gameObject.transform);
		// LookAt can tilt the player toward the fountain's pivot, so pitch and roll are zeroed and
		// only the yaw is kept.
		VariablesGlobales.protagonista.transform.eulerAngles=new Vector3(0,VariablesGlobales.protagonista.transform.eulerAngles.y,0);

		// BLOQUEADO is set before the coroutine starts, so OnTriggerStay cannot start a second
		// drink during the 4.5 s.
		BLOQUEADO = true;
		StartCoroutine(Desbloquea());
		protagonistasentado=true;
	}

 	private void OnGUI ()
	{
		if(GUION)
		{
			GUI.skin=guiSkin;
			//muestra icono de accion si esta cerca
			if(protagonistasentado==false)
			{
				// A text containing "DRINK" is overwritten with entry 79 of VariablesGlobales.TEXT
				// the first time the prompt is drawn.
				if(textoAccion.Contains("DRINK"))
				{
					textoAccion=VariablesGlobales.TEXT[79]; //BEBER
				}
				
	      Vector3 aPos = Camera.main.WorldToScreenPoint(gameObject.transform.position + Vector3.up * distanciay);
	  
	      // Screen y counts up from the bottom and GUI y counts down from the top, hence
	      // Screen.height - aPos.y. For a 100x100 box at screen point (400,300) on a 720-pixel
	      // screen, the group sits at (350,370).
	      GUI.BeginGroup(new Rect( aPos.x-(BoxSize.width / 2) ,
	                               Screen.height - aPos.y - (BoxSize.height / 2) ,
	                               BoxSize.width, BoxSize.height)
	                    );
	  
	      GUI.Box(BoxSize, new GUIContent(icon));
	      GUI.Label(new Rect(0, BoxSize.height - 20, BoxSize.width, BoxSize.height), textoAccion);
	      GUI.EndGroup();
			}
		}
	}
	

	void OnTriggerStay(Collider col)
	{
		if(protagonistasentado==false)
		{
			if (col.gameObject.tag == "Player") {
				if (!BLOQUEADO) {
					// The flag is cleared here so that one press starts exactly one drink.
					if(VariablesGlobales.m_Action1) {
						VariablesGlobales.m_Action1 = false;
						Debug.Log("bebes");
						Bebes();
					}
				}
			}
		}
	}

}
