/*
 * Drives a door, or a set of door leaves, through four states: closed, opening, fully open and
 * closing. Update moves the leaves one fixed step per frame and adds the step to a counter until
 * it reaches the configured travel, then runs the same steps in reverse when closing. Trigger
 * callbacks decide when the player on foot, a mounted rider or an NPC starts or ends that cycle,
 * and they show or remove a screen-space prompt on a shared canvas. Doors with opening hours
 * register in a global array, and the hour later passed to AbreoCierraTienda sets the shop state
 * that gates opening. Keys are looked up in global inventory collections, and when the door
 * finishes closing a sphere scan copies a nearby vehicle's sign text onto a garage label.
 */
using Devdog.General;
using Devdog.General.UI;
using Devdog.QuestSystemPro.Examples;
using Devdog.QuestSystemPro;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ActivateDoor : MonoBehaviour
{
	/// <summary>
	/// -1 means no key is needed; any larger value is cast to uint and looked up as an item id in
	/// the inventory and skill bar collections.
	/// </summary>
	public int REQUIERELLAVE = -1;
	public bool NPCasisteaeventos;
	public bool SePuedeAbriraCaballo;
	public bool ABRETRIGGERALACTIVAR;
	/// <summary>
	/// When set while the shop state is 1, Update and every trigger callback return at once, so the
	/// door stays wherever it is; otherwise a player or NPC inside the trigger opens it without a
	/// button press.
	/// </summary>
	public bool ABRESIEMPRE;

	public bool ESUNATIENDA;
	/// <summary>
	/// 1 is open and 2 is closed; the initial 0 is neither, so a door with hours refuses to open
	/// until AbreoCierraTienda has run.
	/// </summary>
	public int estadotienda;
	public GameObject cartel1closed;
	public GameObject cartel2closed;
	public GameObject cartel1open;
	public GameObject cartel2open;
	public GameObject dependiente;
	public GameObject mercancia;

	/// <summary>
	/// Both hours at zero turn the schedule off: the door is not registered, AbreoCierraTienda does
	/// nothing and CompruebasisedebeAbrir always allows opening.
	/// </summary>
	public int horadeapertura;
	public int horadecierre;

	/// <summary>
	/// 0 means no day off; 1 to 7 select a day name for the closed-shop window.
	/// </summary>
	public int dialibre1;
	public int dialibre2;
	/// <summary>
	/// Total travel, counted in the same units as velocidadapertura: degrees for rotating modes and
	/// distance for sliding ones. With the defaults, 90 / 0.05 means about 1800 frames to open.
	/// </summary>
	public float angle = 90f;

	public GameObject FXdoor;
	public GameObject FXdoorclose;
	public GameObject DoorI;
	public GameObject DoorD;
	public GameObject DoorI2;
	public GameObject DoorD2;
	public GameObject DoorI3;
	public GameObject DoorD3;
	/// <summary>
	/// Selects how the leaves move (0 to 10). Modes 2, 3, 4, 5, 6 and 10 also move DoorD, and mode
	/// 7 moves DoorI, DoorI2 and DoorI3. Any other value moves nothing, but the counter still
	/// advances.
	/// </summary>
	public int mode;

	/// <summary>
	/// 0 closed, 1 opening, 2 fully open, 3 closing.
	/// </summary>
	public int estado;
	/// <summary>
	/// Accumulated travel. It rises from 0 to angle while opening and falls back to 0 while
	/// closing. Switching from 3 back to 1 keeps the value, so the door resumes from its partial
	/// position.
	/// </summary>
	public float contadorgiro;
	/// <summary>
	/// Per-frame step. It is not scaled by Time.deltaTime, so the opening time follows the frame
	/// rate.
	/// </summary>
	public float velocidadapertura = 0.05f;
	public Rect BoxSize = new Rect(0, 0, 100, 100);
	/// <summary>
	/// Whether the prompt may show and the action key may act on this frame.
	/// </summary>
	bool GUION;
	public float distanciay;
	public Texture2D icon;
	public Texture2D iconNOLLAVE;
	/// <summary>
	/// Child markers named A and B, looked up in Start. CalculaSentidodeGiro compares the person's
	/// distance to each of them.
	/// </summary>
	private GameObject A;
	private GameObject B;

	/// <summary>
	/// Sign (+1 or -1) applied to most movement modes. It is chosen by CalculaSentidodeGiro each
	/// time opening starts from closed.
	/// </summary>
	public int sentidopuerta = 1;
	private bool sedebeabrir;

	public string textoAccion;
	public string textoAccionB = "";
	public string textoAccionContraria;

	private GUIStyle guiStyleGreen;
	public GUISkin guiSkin;

	//componentes 3d
	private GameObject miicono;
	private RawImage miicon;
	private TextMeshProUGUI mitexto;
	public Vector3 position;
	/// <summary>
	/// Copies of the inspector texts taken in Start. ActualizaIcono3d overwrites textoAccion and
	/// textoAccionB with localized strings, so the keyword checks must read these copies.
	/// </summary>
	private string GuardaTextoAccion;
	private string GuardaTextoAccionB;

	public TextMeshPro textoGarage;
	/// <summary>
	/// Seconds left before a fully open door is forced shut. It only counts down in state 2, so 0
	/// means no forced close.
	/// </summary>
	private float contadorseguridadcierre;
	//SEGUNDO ICONO PARA TECLA B
	private GameObject miiconoB;
	private RawImage miiconB;
	private TextMeshProUGUI mitextoB;
	public Texture2D iconB;
	/// <summary>
	/// Maximum length passed to the global sign-naming window.
	/// </summary>
	public int longitudtextocartel = 30;

	void Start()
	{
		// The copies must be taken before anything rewrites the action texts.
		GuardaTextoAccion = textoAccion;
		GuardaTextoAccionB = textoAccionB;
		estado = 0;

		guiStyleGreen = new GUIStyle();
		guiStyleGreen.normal.textColor = Color.white;
		guiStyleGreen.fontSize = 18;

		AddPuertaenMatriz();


		StartCoroutine(Actualizaiconocontroller());

		// Missing markers leave A or B null; CalculaSentidodeGiro then keeps the previous
		// direction.
		Transform A0 = transform.Find("A");
        if (A0 != null)
        {
			A = A0.gameObject;
		}
		Transform B0 = transform.Find("B");
		if (B0 != null)
		{
			B = B0.gameObject;
		}

		iconNOLLAVE = Resources.Load("iconNOLLAVE") as Texture2D;

		StartCoroutine(ActualizaCocheAparcado());
	}

	/// <summary>
	/// Runs the garage label scan once, three seconds after Start.
	/// </summary>
	IEnumerator ActualizaCocheAparcado()
	{
		yield return new WaitForSeconds(3f);
		CompruebaSiTienesCocheAparcado();
	}

	IEnumerator Actualizaiconocontroller()
	{
		// After a short wait, asks the shared helper for the icon of the current controller. The
		// second icon is fetched only when a second action text exists.
		yield return new WaitForSeconds(0.01f);
		icon = moduloscomunes.ActualizaIconoSegunController("X");
		if (textoAccionB!="")
		{
			iconB = moduloscomunes.ActualizaIconoSegunController("A");
		}

	}

	/// <summary>
	/// Allows opening when there is no schedule, or when the shop state is 1. Example: hours 9 and
	/// 20 with estadotienda 2 returns false.
	/// </summary>
	bool CompruebasisedebeAbrir()
	{
		if (horadeapertura==0 && horadecierre==0)
        {
			return true;
        }
        else
        {
			if (estadotienda==1)
            {
				return true;
            }
        }
		return false;
	}

	/// <summary>
	/// Stores this object in the first empty slot. When every slot is taken, the door is left out
	/// and never receives hour updates.
	/// </summary>
	void AddPuertaenMatriz()
    {
		if (horadeapertura == 0 && horadecierre == 0)
        {
			return;
        }

		for (int i=0; i< VariablesGlobales.tiendasconhorariomaximo;i++)
        {
			if (VariablesGlobales.tiendasconhorario[i]==null)
            {
				VariablesGlobales.tiendasconhorario[i] = gameObject;
				return;
            }
        }
    }

	/// <summary>
	/// Expects the current hour. Outside [horadeapertura, horadecierre) it closes the shop; exactly
	/// at horadeapertura it opens it. Example with 9 and 20: hour 8 closes, 9 opens, 10 to 19
	/// change nothing, 20 closes.
	/// </summary>
	public void AbreoCierraTienda(int hora)
    {
		if (horadeapertura == 0 && horadecierre == 0)
		{
			return;
		}

		if (hora < horadeapertura || hora >= horadecierre)
		{
			// The state guard makes repeated calls in the same closed period do nothing.
			if (estadotienda != 2)
			{
				if (cartel1closed != null)
				{
					cartel1closed.SetActive(true);
				}
				if (cartel2closed != null)
				{
					cartel2closed.SetActive(true);
				}
				if (cartel1open != null)
				{
					cartel1open.SetActive(false);
				}
				if (cartel2open != null)
				{
					cartel2open.SetActive(false);
				}
				if (dependiente != null)
				{
					dependiente.SetActive(false);
				}
				if (mercancia != null)
				{
					mercancia.SetActive(false);
				}
				estadotienda = 2;
			}
		}

		// This is an equality test, not a range test, so a shop that is closed at some hour
		// between opening and closing stays closed until the next opening hour.
		if (hora == horadeapertura)
		{
			if (estadotienda!=1)
            {
				// On an event day, when the NPC attends events, the signs stay closed. The clerk,
				// the goods and estadotienda are left unchanged, so the door still refuses to
				// open.
				if (VariablesGlobales.DIADEEVENTO && NPCasisteaeventos)
				{
					if (cartel1closed != null)
					{
						cartel1closed.SetActive(true);
					}
					if (cartel2closed != null)
					{
						cartel2closed.SetActive(true);
					}
					if (cartel1open != null)
					{
						cartel1open.SetActive(false);
					}
					if (cartel2open != null)
					{
						cartel2open.SetActive(false);
					}
					return;
				}
				else
				{
					if (cartel1closed != null)
					{
						cartel1closed.SetActive(false);
					}
					if (cartel2closed != null)
					{
						cartel2closed.SetActive(false);
					}
					if (cartel1open != null)
					{
						cartel1open.SetActive(true);
					}
					if (cartel2open != null)
					{
						cartel2open.SetActive(true);
					}
					if (dependiente != null)
					{
						dependiente.SetActive(true);
					}
					if (mercancia != null)
					{
						mercancia.SetActive(true);
					}
					estadotienda = 1;
				}
			}			
		}
	}

    void Update()
	{
		// While paused, no movement or countdown happens.
		if (VariablesGlobales.PAUSAACTIVADA)
		{
			return;
		}

		if (ABRESIEMPRE)
		{
			if (estadotienda==1)
            {
				return;
            }            
        }
		
		switch (estado)
		{
			case 0:
				//cerrada
				break;
			case 1:
				//abriendo puerta
				if (DoorI != null)
				{
					// Each frame adds one step until the counter reaches angle. Example: with
					// angle 90 and step 0.05, the state changes after roughly 1800 frames. A null
					// DoorI leaves the door stuck in state 1.
					if (contadorgiro < angle)
					{
						if (mode == 0)
						{
							DoorI.transform.Rotate(0, (velocidadapertura * sentidopuerta), 0, Space.Self);
						}
						if (mode == 1)
						{
							DoorI.transform.Rotate((velocidadapertura * sentidopuerta), 0, 0, Space.Self);
						}
						if (mode == 2)
						{
							// Both leaves move in fixed directions here, with DoorD turning twice
							// as fast as DoorI, and sentidopuerta is ignored.
							DoorI.transform.Rotate(-velocidadapertura, 0, 0, Space.Self);
							DoorD.transform.Rotate(velocidadapertura * 2f, 0, 0, Space.Self);
						}
						if (mode == 3)
						{
							// The two leaves slide apart along their local forward and back axes,
							// independent of sentidopuerta.
							DoorI.transform.Translate(Vector3.forward * velocidadapertura);
							DoorD.transform.Translate(Vector3.back * velocidadapertura);
						}
						if (mode == 4)
						{
							DoorI.transform.Rotate(0, (velocidadapertura * sentidopuerta), 0, Space.Self);
							DoorD.transform.Rotate(0, (-velocidadapertura * sentidopuerta), 0, Space.Self);
						}
						if (mode == 5)
						{
							DoorI.transform.Rotate(0, (velocidadapertura * sentidopuerta), 0, Space.Self);
							DoorD.transform.Rotate(0, (velocidadapertura * sentidopuerta), 0, Space.Self);
						}
						if (mode == 6)
						{
							DoorI.transform.Translate(Vector3.right * velocidadapertura);
							DoorD.transform.Translate(Vector3.left * velocidadapertura);
						}
						if (mode == 7)
						{
							DoorI.transform.Rotate((-velocidadapertura * sentidopuerta), 0, 0, Space.Self);
							DoorI2.transform.Rotate((-velocidadapertura * sentidopuerta), 0, 0, Space.Self);
							DoorI3.transform.Rotate((-velocidadapertura * sentidopuerta), 0, 0, Space.Self);
						}
						if (mode == 8)
						{
							DoorI.transform.Rotate(0, (-velocidadapertura * sentidopuerta), 0, Space.Self);
						}
						if (mode == 9)
						{
							DoorI.transform.Rotate(0, 0, (velocidadapertura * sentidopuerta), Space.Self);
						}
						if (mode == 10)
						{
							DoorI.transform.Translate(0, (velocidadapertura * sentidopuerta), 0, Space.Self);
							DoorD.transform.Translate(0, (velocidadapertura * sentidopuerta), 0, Space.Self);
						}
						contadorgiro = contadorgiro + velocidadapertura;
					}
					else
					{
						estado = 2;
						// Pinning the counter to angle makes closing undo exactly the full travel.
						contadorgiro = angle;
					}
				}
				break;
			case 2:
				//puerta totalmente abierta
				if (contadorseguridadcierre > 0)
					{
						contadorseguridadcierre -= Time.deltaTime;
					if (contadorseguridadcierre<=0)
                    {
						Debug.Log("fuerza orden de cerrar la puerta " + gameObject.name);
						estado = 3;
						Instantiate(FXdoor, transform.position, Quaternion.identity);

					}
					}
				break;
			case 3:
				//cerrando puerta
				if (DoorI != null)
				{
					// Every mode repeats its opening movement with the opposite sign, so
					// subtracting the same steps returns the leaves to where they started.
					if (contadorgiro > 0)
					{
						if (mode == 0)
						{
							DoorI.transform.Rotate(0, -velocidadapertura * sentidopuerta, 0, Space.Self);
						}
						if (mode == 1)
						{
							DoorI.transform.Rotate(-velocidadapertura * sentidopuerta, 0, 0, Space.Self);
						}
						if (mode == 2)
						{
							DoorI.transform.Rotate(velocidadapertura, 0, 0, Space.Self);
							DoorD.transform.Rotate(-velocidadapertura * 2f, 0, 0, Space.Self);
						}
						if (mode == 3)
						{
							DoorI.transform.Translate(Vector3.forward * -velocidadapertura);
							DoorD.transform.Translate(Vector3.back * -velocidadapertura);
						}
						if (mode == 4)
						{
							DoorI.transform.Rotate(0, -velocidadapertura * sentidopuerta, 0, Space.Self);
							DoorD.transform.Rotate(0, velocidadapertura * sentidopuerta, 0, Space.Self);
						}
						if (mode == 5)
						{
							DoorI.transform.Rotate(0, -velocidadapertura * sentidopuerta, 0, Space.Self);
							DoorD.transform.Rotate(0, -velocidadapertura * sentidopuerta, 0, Space.Self);
						}
						if (mode == 6)
						{
							DoorI.transform.Translate(Vector3.left * velocidadapertura);
							DoorD.transform.Translate(Vector3.right * velocidadapertura);
						}
						if (mode == 7)
						{
							DoorI.transform.Rotate(velocidadapertura * sentidopuerta, 0, 0, Space.Self);
							DoorI2.transform.Rotate(velocidadapertura * sentidopuerta, 0, 0, Space.Self);
							DoorI3.transform.Rotate(velocidadapertura * sentidopuerta, 0, 0, Space.Self);
						}
						if (mode == 8)
						{
							DoorI.transform.Rotate(0, (velocidadapertura * sentidopuerta), 0, Space.Self);
						}
						if (mode == 9)
						{
							DoorI.transform.Rotate(0, 0, -velocidadapertura * sentidopuerta, Space.Self);
						}
						if (mode == 10)
						{
							DoorI.transform.Translate(0, -velocidadapertura * sentidopuerta, 0, Space.Self);
							DoorD.transform.Translate(0, -velocidadapertura * sentidopuerta, 0, Space.Self);
						}

						contadorgiro = contadorgiro - velocidadapertura;
					}
					else
					{
						// When the door is fully shut, the effect plays and the garage label is
						// refreshed.
						contadorgiro = 0;
						estado = 0;
						if (FXdoorclose != null)
						{
							Instantiate(FXdoorclose, transform.position, Quaternion.identity);
						}
						CompruebaSiTienesCocheAparcado();
					}
				}
				break;
		}
	}

	public void CompruebaSiTienesCocheAparcado()
    {
		// Does nothing unless a garage label is assigned.
		if (textoGarage != null)
        {
			Debug.Log("Llega a CompruebaSiTienesCocheAparcado");
			float radiusaparcado =4.2f;
			// creamos un array de colliders tomando los objetos que hay alrededor de la puerta de seguridad en un radio dado
			Collider [] contactosaparcado = Physics.OverlapSphere (gameObject.transform.position, radiusaparcado);
			int cuengarage = 0;

			// Recorremos todos los objetos que estan en contacto con la esfera
			foreach (Collider colaparcado in contactosaparcado)
			{
				if (colaparcado.gameObject.CompareTag("Vehiculo"))
				{
					Debug.Log("Aparcado " + colaparcado.gameObject.name);
					string textocartelaparcado = colaparcado.gameObject.GetComponentInChildren<Cartel>().textocartel.text;
					textoGarage.text = textocartelaparcado;
					cuengarage++;
				}
			}
			if (cuengarage == 0)
			{
				textoGarage.text = "";
			}
		}
	}

	/// <summary>
	/// Starts or resumes opening from state 0 or 3. The direction is recomputed only from closed.
	/// No close timer is set, so the door stays open until it is closed explicitly.
	/// </summary>
	public void NPCabrepuertaSINcerrarla(GameObject col)
	{
		if (estado != 1 && estado != 2)
		{
			if (estado == 0)
			{
				contadorgiro = 0;
				CalculaSentidodeGiro(col);
			}
			estado = 1;
			Instantiate(FXdoor, transform.position, Quaternion.identity);
		}
	}

	/// <summary>
	/// Forces closing from any other state. From closed, the counter is already 0, so the next
	/// Update returns to state 0 at once, plays the close effect and rescans the garage.
	/// </summary>
	public void NPCcierrapuertaSINabrirla(GameObject col)
	{
		if (estado != 3)
		{
			estado = 3;
			Instantiate(FXdoor, transform.position, Quaternion.identity);
		}
	}

	/// <summary>
	/// Like NPCabrepuertaSINcerrarla, but it also schedules a close after 10 seconds and arms the
	/// 15-second timer that runs in state 2. If the coroutine closes the door first, the leftover
	/// timer value carries over to the next time the door is fully open.
	/// </summary>
	public void NPCabrepuerta(GameObject col)
	{
		if (estado != 1 && estado != 2)
		{
			if (estado == 0)
			{
				contadorgiro = 0;
				CalculaSentidodeGiro(col);
			}
			estado = 1;
			contadorseguridadcierre = 15f;
			Instantiate(FXdoor, transform.position, Quaternion.identity);
			StartCoroutine(NPCcierrapuerta(10f));
		}
	}

	public void NPCcerrandopuerta(float espera)
	{
		StartCoroutine(NPCcierrapuerta(espera));
	}

	/// <summary>
	/// After the wait, it only acts on an opening or open door; a closed or closing door is left
	/// alone.
	/// </summary>
	IEnumerator NPCcierrapuerta(float espera)
	{
		yield return new WaitForSeconds(espera);
		switch (estado)
		{
			case 1:
				estado = 3;
				break;
			case 2:
				estado = 3;
				break;
		}
	}

	/// <summary>
	/// Runs every physics step while a collider stays inside the trigger. It keeps the prompt
	/// positioned and reads the action flags.
	/// </summary>
	void OnTriggerStay(Collider col)
	{
		if (ABRESIEMPRE)
		{
			if (estadotienda == 1)
			{
				return;
			}
		}

		// While the rider is active, untagged colliders are ignored here because OnTriggerEnter
		// already opened the door for them.
		if (SePuedeAbriraCaballo)
        {
			if (col.gameObject.tag == "Untagged")
			{
				if (VariablesGlobales.protagonistamontadoacaballo != null)
				{
					if (VariablesGlobales.protagonistamontadoacaballo.activeInHierarchy == true)
					{
						return;
					}
				}
			}
		}
		

		// Only a closed door offers the prompt; in any other state the prompt is removed.
		if (estado == 0)
		{
			if (col.gameObject.tag == "Player" && VariablesGlobales.protagonistamontadoacaballo == null && col.gameObject.name != "TriggerPlayer")
			{
				sedebeabrir = false;
				if (col.gameObject.tag == "Player" && VariablesGlobales.protagonistamontadoacaballo == null && col.gameObject.name != "TriggerPlayer")
				{
					sedebeabrir = true;
				}
				if (col.gameObject.tag == "NPC")
				{
					sedebeabrir = true;
				}

				if (sedebeabrir)
				{
                    // With ABRESIEMPRE, the door opens as soon as the player is inside, with no
                    // key press.
                    if (ABRESIEMPRE)
                    {
                        if (estado != 1 && estado != 2)
                        {
                            estado = 1;
                            contadorgiro = 0;
                            Instantiate(FXdoor, transform.position, Quaternion.identity);
                            CalculaSentidodeGiro(col.gameObject);
                        }
                        return;
                    }

					GUION = true;
					ActualizaIcono3d();
					// A closed shop, or a shop whose name contains the checked substring,
					// suppresses the prompt and makes the key press do nothing.
					if (ESUNATIENDA)
                    {
						if (estadotienda==2)
                        {
							GUION = false;
							OcultaIcono3d();
                        }
						else
                        {
							if (gameObject.name.Contains("ALEX"))
                            {
								GUION = false;
								OcultaIcono3d();
							}
						}
					}
					if (VariablesGlobales.m_Action1)
					{
						// The flag is cleared as soon as it is read, so one press acts only once,
						// even when the door stays shut.
						VariablesGlobales.m_Action1 = false;
						if (GUION)
						{
							if (REQUIERELLAVE>-1)
                            {

								// A missing key returns before the Trigger use and before the
								// second action.
								if (CompruebaSiTienesLlaveNPC()==false)
                                {
									return; //no abre puerta
								}
                                else
                                {
									if (CompruebasisedebeAbrir())
									{
										estado = 1;
										contadorgiro = 0;
										Instantiate(FXdoor, transform.position, Quaternion.identity);

										CalculaSentidodeGiro(col.gameObject);
									}
								}
                            }
                            else
                            {
									if (CompruebasisedebeAbrir())
									{
										estado = 1;
										contadorgiro = 0;
										Instantiate(FXdoor, transform.position, Quaternion.identity);
										CalculaSentidodeGiro(col.gameObject);
									}                                    
							}
							// Runs after any press that GUION allowed, even when the opening hours
							// prevented the door from opening.
							if (ABRETRIGGERALACTIVAR)
							{
								gameObject.GetComponent<Trigger>().Use();
							}
						}
					}
					//accion B
					if (textoAccionB != "" && VariablesGlobales.m_Fire1Terreno)
					{
						VariablesGlobales.m_Fire1Terreno = false;
						if (VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado == null)
						{
							if (VariablesGlobales.protagonistamontadoacaballo == null)
							{
								//textB
								string guardaB = GuardaTextoAccionB;
								if (guardaB.Contains("ENTERTEXT"))
								{
									VariablesGlobales.longitudtextocartel = longitudtextocartel;
									VariablesGlobales.VENTANANombreCartelWindow.GetComponent<UIWindow>().Show();
								}
							}
						}
						else
                        {
							Debug.Log("no abre cartel porque vas montado en vehículo");
							return;

                        }

					}
				}
			}
		}
		else
		{
			GUION = false;
			OcultaIcono3d();
		}
	}

	/// <summary>
	/// Picks -1 when the person is closer to marker A, and +1 otherwise, including equal distances.
	/// Example: 1 unit from A and 3 from B gives -1. B must exist whenever A does.
	/// </summary>
	void CalculaSentidodeGiro(GameObject person)
    {
		if (A!=null)
        {
			float dista = Vector3.Distance(person.transform.position, A.transform.position);
			float distb = Vector3.Distance(person.transform.position, B.transform.position);

			////La "A" es la pared de fondo donde está la puerta

			if (dista < distb)
			{
				sentidopuerta = -1;
			}
			else
			{
				sentidopuerta = 1;
			}
		}		
	}

	void OnTriggerEnter(Collider col)
	{
		if (ABRESIEMPRE)
		{
			if (estadotienda == 1)
			{
				return;
			}
		}

		GUION = false;
		// The controller icon is refreshed each time something enters.
		StartCoroutine(Actualizaiconocontroller());
		// A mounted rider opens a closed door immediately, with no prompt.
		if (SePuedeAbriraCaballo)
		{
			if (col.gameObject.tag == "Untagged")
			{
				if (VariablesGlobales.protagonistamontadoacaballo != null)
				{
					if (VariablesGlobales.protagonistamontadoacaballo.activeInHierarchy == true)
					{
						if (estado==0)
                        {
							Debug.Log("personaje a caballo abre la puerta cerrada en ontriggerenter");
							estado = 1;
							contadorgiro = 0;
							Instantiate(FXdoor, transform.position, Quaternion.identity);
							CalculaSentidodeGiro(col.gameObject);
							return;
						}						
					}
				}
			}
		}
			
		// The player on foot always goes through the prompt logic; NPCs do so only for ABRESIEMPRE
		// doors.
		if (col.gameObject.tag == "Player" && VariablesGlobales.protagonistamontadoacaballo == null && col.gameObject.name != "TriggerPlayer")
		{
			EjecutaOnTriggerEnter();			
        }
        else
        {
			if (col.gameObject.tag == "NPC")
            {
				if (ABRESIEMPRE)
                {
					EjecutaOnTriggerEnter();
				}				
            }
        }
	}

	/// <summary>
	/// Shows the prompt or the closed-shop window when someone enters. A closing door (state 3)
	/// switches back to opening and keeps its counter and direction.
	/// </summary>
	void EjecutaOnTriggerEnter()
	{
		GUION = true;
		if (textoAccionB!="")
        {
			// Marks this door as the target of the global second-action handler; OnTriggerExit
			// clears it.
			VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER = this.gameObject;
			Debug.Log("VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER: " + VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER);
		}
		switch (estado)
		{
			case 0:
				//debe llamar a panel cerrado									
				if (ESUNATIENDA==true && CompruebasisedebeAbrir()==false)
                {
					if (VariablesGlobales.DIADEEVENTO && NPCasisteaeventos)
                    {
						VariablesGlobales.horaapertura = "--";
						VariablesGlobales.horacierre = "--";
						VariablesGlobales.dialibre1 = "--";
						VariablesGlobales.VENTANACLOSED.GetComponent<UIWindow>().Show();
						GUION = false;
					}
					else
                    {
						VariablesGlobales.horaapertura = horadeapertura.ToString();
						VariablesGlobales.horacierre = horadecierre.ToString();
						if (dialibre1!=0)
                        {
							// Values outside 1 to 7 match no case, so the global day text keeps
							// whatever it held before.
							switch (dialibre1)
							{
								case 1: VariablesGlobales.dialibre1 = VariablesGlobales.TEXT[877]; break; //sunday
								case 2: VariablesGlobales.dialibre1 = VariablesGlobales.TEXT[878]; break; //monday
								case 3: VariablesGlobales.dialibre1 = VariablesGlobales.TEXT[879]; break; //tuesday
								case 4: VariablesGlobales.dialibre1 = VariablesGlobales.TEXT[880]; break; //wednesday
								case 5: VariablesGlobales.dialibre1 = VariablesGlobales.TEXT[881]; break; //thursday
								case 6: VariablesGlobales.dialibre1 = VariablesGlobales.TEXT[882]; break; //friday
								case 7: VariablesGlobales.dialibre1 = VariablesGlobales.TEXT[883]; break; //saturday
							}
						}
						else
                        {
							VariablesGlobales.dialibre1 = "";
                        }
						if (dialibre2 != 0)
						{
							VariablesGlobales.dialibre2 = moduloscomunes.DevuelveDiadelaSemana(dialibre2);
						}
						else
						{
							VariablesGlobales.dialibre2 = "";
						}
						VariablesGlobales.VENTANACLOSED.GetComponent<UIWindow>().Show();
						GUION = false;
					}
				}
				break;
			case 3:
				estado = 1;
				break;
		}

		// The prompt appears only if nothing above cleared GUION.
		if (GUION)
		{
			MuestraIcono3d();
		}
	}

	void OnTriggerExit(Collider col)
	{
		// The selection is cleared when any collider leaves, before the early return below.
		if (textoAccionB != "")
		{
			VariablesGlobales.SELECTEDTRIGGERRANGERHANDLER = null;
		}
		if (ABRESIEMPRE)
		{
			if (estadotienda == 1)
			{
				return;
			}
		}
		OcultaIcono3d();
		Debug.Log(gameObject.name + " Ontriggerexit " + col.gameObject.tag + " " + col.gameObject.name);
		GUION = false;
		sedebeabrir = false;
		// Colliders whose names contain the checked substring do not schedule a close.
		if (col.gameObject.tag == "Player" && VariablesGlobales.protagonistamontadoacaballo == null && col.gameObject.name != "TriggerPlayer" && !col.gameObject.name.Contains("artel"))
		{
			sedebeabrir = true;
		}
		if (col.gameObject.tag == "NPC")
		{
			sedebeabrir = true;
		}
		
		// When the rider leaves, the door closes after 4 seconds.
		if (SePuedeAbriraCaballo)
		{
			if (col.gameObject.tag == "Untagged")
			{
				if (VariablesGlobales.protagonistamontadoacaballo != null)
				{
					if (VariablesGlobales.protagonistamontadoacaballo.activeInHierarchy == true)
					{
						StartCoroutine(SeCierraSiNoloEsta(4f));
						return;
					}
				}
			}
		}

		
		// Shops whose name contains the checked substring only hide the closed window and never
		// close on exit.
		if (ESUNATIENDA == true)
		{
			if (gameObject.name.Contains("ALEX"))
			{
				sedebeabrir = false;
				VariablesGlobales.VENTANACLOSED.GetComponent<UIWindow>().Hide();
			}
		}
			// Hides the closed window and closes the door after 0.1 seconds.
			if (sedebeabrir)
		{
			VariablesGlobales.VENTANACLOSED.GetComponent<UIWindow>().Hide();
			StartCoroutine(SeCierraSiNoloEsta(0.1f));		
			
	    }
	}

    /// <summary>
    /// Only an opening or fully open door is switched to closing after the delay.
    /// </summary>
    IEnumerator SeCierraSiNoloEsta(float tiempo)
    {
		yield return new WaitForSeconds(tiempo);
		switch (estado)
		{               
                case 1:
				//abriendo puerta
				estado = 3;
				break;
				case 2:
				//abrierta completament
				estado = 3;
				break;
		}
	}

	/// <summary>
	/// The key counts if it is found in either collection. It is only called when REQUIERELLAVE is
	/// above -1, so the uint cast receives a non-negative id.
	/// </summary>
	public bool CompruebaSiTienesLlaveNPC()
	{
		if (VariablesGlobales.COLECCIONINVENTARIO.Find(((uint)REQUIERELLAVE)) == null && VariablesGlobales.COLECCIONSKILLBAR.Find(((uint)REQUIERELLAVE)) == null)
		{
			return false;
		}
		else
		{
			return true;
		}
	}

	/// <summary>
	/// Destroys any previous prompt first, so each door has at most one. It uses the two-button
	/// prefab when a second action exists, then positions and fills the prompt through
	/// ActualizaIcono3d.
	/// </summary>
	void MuestraIcono3d()
	{
		if (miicono != null)
		{
			Destroy(miicono);
		}
		StartCoroutine(Actualizaiconocontroller());
		if (textoAccionB!="")
        {
			miicono = Instantiate(Resources.Load("IconoEstructuraEBSHarvestDaysDoble"), Vector3.zero, Quaternion.identity) as GameObject;
			miicono.transform.SetParent(VariablesGlobales.canvas3d.transform);
			miicon = (RawImage)miicono.transform.Find("Icono").GetComponent<RawImage>();
			mitexto = (TextMeshProUGUI)miicono.transform.Find("Text").GetComponent<TextMeshProUGUI>();
			miiconB = (RawImage)miicono.transform.Find("IconoB").GetComponent<RawImage>();
			mitextoB = (TextMeshProUGUI)miicono.transform.Find("TextB").GetComponent<TextMeshProUGUI>();
			Debug.Log("creado " + miicono.name + " " + miicon.name + " " + mitexto.name);

			miicon.GetComponent<RawImage>().texture = icon;
			miiconB.GetComponent<RawImage>().texture = iconB;

			mitexto.text = "";
			mitextoB.text = "";
		}
        else
        {
			miicono = Instantiate(Resources.Load("IconoEstructuraEBSHarvestDays"), Vector3.zero, Quaternion.identity) as GameObject;
			miicono.transform.SetParent(VariablesGlobales.canvas3d.transform);
			miicon = (RawImage)miicono.transform.Find("Icono").GetComponent<RawImage>();
			mitexto = (TextMeshProUGUI)miicono.transform.Find("Text").GetComponent<TextMeshProUGUI>();

			Debug.Log("creado " + miicono.name + " " + miicon.name + " " + mitexto.name);

			miicon.GetComponent<RawImage>().texture = icon;
			mitexto.text = "";
		}
		
		ActualizaIcono3d();
	}

	/// <summary>
	/// Destroys the prompt while the recording flag is set or while the cursor is visible.
	/// Otherwise it places the prompt at the screen point distanciay above the door.
	/// </summary>
	public void ActualizaIcono3d()
	{
		if (miicono != null)
		{
			if (VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR)
			{
				Destroy(miicono);
				return;
			}
			else
			{
				if (!VariablesGlobales.CURSOROCULTO)
				{
					Destroy(miicono);
					return;
				}
				Vector3 posicionicono = Camera.main.WorldToScreenPoint(transform.position + (Vector3.up * distanciay));
				if (miicono.transform.position != posicionicono)
				{
					miicono.transform.position = posicionicono;
				}
				
				if (textoAccionB != "")
				{
					miiconB.GetComponent<RawImage>().enabled = true;
					miiconB.GetComponent<RawImage>().texture = iconB;
					mitextoB.text = "";
				}
				miicon.GetComponent<RawImage>().enabled = true;
				miicon.GetComponent<RawImage>().texture = icon;
				mitexto.text = "";
				if (icon != null)
				{
					if (REQUIERELLAVE>-1)
                    {
						if (CompruebaSiTienesLlaveNPC() == false)
                        {
							// Without the key, the missing-key texture replaces the action icon.
							miicon.GetComponent<RawImage>().texture = iconNOLLAVE;
						}
					}
					// Each keyword found in the stored text picks a localized string. If none
					// matches, the inspector text is shown as it is. The texts are only set while
					// an icon texture exists.
					if (GuardaTextoAccion != "")
                    {
						string guarda = GuardaTextoAccion; //guardamos porque en el cambio la segunda vez no lo reconoce
						if (guarda.Contains("ON"))
						{
							textoAccion = VariablesGlobales.TEXT[72];
						}
						if (guarda.Contains("OPEN"))
						{
							textoAccion = VariablesGlobales.TEXT[70];
						}
						if (guarda.Contains("CLOSE"))
						{
							textoAccionContraria = VariablesGlobales.TEXT[71];
						}
						mitexto.text = textoAccion;
					}
					if (GuardaTextoAccionB != "")
					{
						string guardaB = GuardaTextoAccionB; //guardamos porque en el cambio la segunda vez no lo reconoce
						if (guardaB.Contains("ENTERTEXT"))
						{
							textoAccionB = VariablesGlobales.TEXT[97];
						}
						if (guardaB.Contains("MOVE"))
						{
							textoAccionB = VariablesGlobales.TEXT[68].ToUpper();
						}

						
						mitextoB.text = textoAccionB;
					}
				}
			}
		}
	}

	/// <summary>
	/// Safe to call repeatedly; it does nothing when no prompt exists.
	/// </summary>
	public void OcultaIcono3d()
	{
		if (miicono != null)
		{
			Destroy(miicono);
		}
	}

	/// <summary>
	/// Computes the screen position of the icon point. A negative z means the point is behind the
	/// camera, which clears the icon and hides the image. A prompt is rebuilt only when GUION is
	/// set and no image reference exists.
	/// </summary>
	public void ActualizaIcono()
	{
		position = Camera.main.WorldToScreenPoint(gameObject.transform.position + (Vector3.up * distanciay));
		if (mitexto != null)
		{
			mitexto.text = "";
		}
		

		if (position.z < 0)
		{
			icon = null;
			GUION = true;
		}

		if (icon == null)
		{
			miicon.GetComponent<RawImage>().enabled = false;
		}
		else
		{
			if (GUION == true && miicon == null)
			{
				MuestraIcono3d();
				miicon.GetComponent<RawImage>().enabled = true;
				miicon.GetComponent<RawImage>().texture = icon;
			}
		}
	}

}
