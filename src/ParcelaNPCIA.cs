using UnityEngine;
using UnityEngine.AI;
using System.Collections;


/// <summary>
/// Villager that wanders between posiciones by day, appears at posiciones[1] after hour 7 and
/// returns to its spawn point after hour 18. It halts while the player on foot is inside its
/// trigger.
/// </summary>
public class ParcelaNPCIA : MonoBehaviour {
  
   	public Transform[] posiciones;//Array (grupo variables) de transform posiciones
	
	private NavMeshAgent navMeshAgent; // agente de navegación
   	float velocidadanimacionWalking = 0.4f;
	
	private Animator animator;
	public bool ACTIVADO=true;
	
	public bool PAUSANDO;
	public bool PLAYERONTRIGGER;
	public bool DURMIENDO=true;
	float contador;
	float speedGUARDADA;
	public Vector3 destino;
	public Vector3 destinoencasa;
	
	void Awake () {
	navMeshAgent = GetComponent<NavMeshAgent> ();
	// The agent starts disabled so the villager stays put until its first wake-up. Start still
	// reads its speed from the disabled component.
	navMeshAgent.enabled=false;
	}

	// Use this for initialization
	void Start () {
	animator = GetComponent<Animator>();
	// StopNavMesh sets speed to 0, so the configured speed is kept here for StartNavMesh to
	// restore.
	speedGUARDADA=GetComponent<NavMeshAgent>().speed;
	// The spawn position is where the villager is placed at night.
	destinoencasa=transform.position;
	}
	
	// Update is called once per frame
	void Update () {

		// Measures to whatever carries the player: the vehicle first, then the horse if active,
		// else the player on foot. With no player it returns false, which deactivates the NPC.
		bool CheckDistance(float dist) {
			if (VariablesGlobales.protagonista==null) return false;
			float distancia =1000;
			if (VariablesGlobales.protagonista.GetComponent <ThirdPersonCharacter>().vehiculoenelquevasmontado!=null) {
				distancia=this.transform.position.Distancia2d(VariablesGlobales.protagonista.GetComponent <ThirdPersonCharacter>().vehiculoenelquevasmontado.transform.position);
			}
			else if (VariablesGlobales.protagonistamontadoacaballo!=null) {
				if (VariablesGlobales.protagonistamontadoacaballo.activeInHierarchy) {
				distancia=this.transform.position.Distancia2d(VariablesGlobales.protagonistamontadoacaballo.transform.position);
				}
				else distancia=this.transform.position.Distancia2d(VariablesGlobales.protagonista.transform.position);
			}
			else distancia=this.transform.position.Distancia2d(VariablesGlobales.protagonista.transform.position);
			if (distancia<dist) return true;
			else return false;
		}
		
		// Accumulates frame time. It returns true at most once every tiempomax seconds, then
		// restarts from 0.
		bool ActualizaContador(float tiempomax) {
			contador+=Time.deltaTime;
			// pone 0 si el tiempo de cambio ha sido superado
			if (contador>tiempomax) {
			contador=0;
			return true;
			}
			return false;
		}

		// While inactive, range is rechecked only every 3 seconds and the NPC wakes within 200
		// units.
		if (!ACTIVADO) {
			if (ActualizaContador(3f) && CheckDistance(200)) {
			ACTIVADO=true;
			// A villager stopped mid-walk sets off again towards its point.
			if (!DURMIENDO && !PAUSANDO) { StartNavMesh(); navMeshAgent.SetDestination(destino); }
			}
			return;
		}
		else {
			if (!CheckDistance(200)) {
			StopNavMesh();
			ACTIVADO=false;
			}
		}
		
	
		void MueveNPCParcela() {
		
			if (DURMIENDO && VariablesGlobales.HORAGAME>7 && VariablesGlobales.HORAGAME<=18) { // hasta las 7 de la mañana estaremos en casa .....
				float distancia =1000;
				if (VariablesGlobales.protagonista.GetComponent <ThirdPersonCharacter>().vehiculoenelquevasmontado!=null) {
				distancia=this.transform.position.Distancia2d(VariablesGlobales.protagonista.GetComponent <ThirdPersonCharacter>().vehiculoenelquevasmontado.transform.position);
				}
				else if (VariablesGlobales.protagonistamontadoacaballo!=null) {
					if (VariablesGlobales.protagonistamontadoacaballo.activeInHierarchy) {
					distancia=this.transform.position.Distancia2d(VariablesGlobales.protagonistamontadoacaballo.transform.position);
					}
					else distancia=this.transform.position.Distancia2d(VariablesGlobales.protagonista.transform.position);
				}
				else distancia=this.transform.position.Distancia2d(VariablesGlobales.protagonista.transform.position);

				// It only leaves home when the player is over 50 units away, so the jump to
				// posiciones[1] happens out of sight.
				if (distancia>50) {
					// The agent is off while the transform is moved and enabled again at the new
					// spot.
					navMeshAgent.enabled=false;	
					this.transform.position=posiciones[1].position;
					Debug.Log("NPC parcela sale de casa");
					DURMIENDO=false;
					navMeshAgent.enabled=true;	
					PAUSANDO=true;
					StopNavMesh();
					// Empieza a moverse tras 5 segundos 
					StartCoroutine(EsperaMoverNPCParcela());
					// Looks at the player only if no other look target is already set.
					if (this.gameObject.GetComponent<FIMSpace.FLook.FLookAnimator>()!=null) {
					if (this.gameObject.GetComponent<FIMSpace.FLook.FLookAnimator>().ObjectToFollow==null) {
					this.gameObject.GetComponent<FIMSpace.FLook.FLookAnimator>().SetLookTarget(VariablesGlobales.protagonista.transform);
					}
					}
				}		
			}

			// Asleep, stopped by the player or pausing: no arrival check this frame.
			if (DURMIENDO) return;
			if (PLAYERONTRIGGER) return;
			if (PAUSANDO)return;
			float distancia2 =this.transform.position.Distancia2d(destino);
			// Within 1 unit counts as arrived. It stops and waits 5 seconds before the next point.
			if (distancia2<1) {
			PAUSANDO=true;
			StopNavMesh();
			StartCoroutine(EsperaMoverNPCParcela());
			return;
			}

		}
	
		
		
		// mueve a un npc de un punto a otro
		if (ACTIVADO) MueveNPCParcela();


	}
	
	

	// cuando detecta al protagonista se para:
	private void OnTriggerEnter(Collider col) {
	// Ignored while the player rides a horse or vehicle, and for the child object named
	// TriggerPlayer.
	if (col.gameObject.tag =="Player" && VariablesGlobales.protagonistamontadoacaballo==null && col.gameObject.name!="TriggerPlayer") {
	if (VariablesGlobales.protagonista.GetComponent <ThirdPersonCharacter>().vehiculoenelquevasmontado!=null) return;

		
		StopNavMesh();
		PLAYERONTRIGGER=true;
	}
 

	}
	
	
	private void OnTriggerExit(Collider col) {
	if (col.gameObject.tag =="Player" && col.gameObject.name!="TriggerPlayer") {
	StartNavMesh();

		PLAYERONTRIGGER=false;
		}
	}
	
		
	void StartNavMesh() {
	navMeshAgent.enabled=true;
	navMeshAgent.speed=speedGUARDADA;
	if (animator!=null) animator.SetFloat("Forward", velocidadanimacionWalking);
	}
	
	void StopNavMesh() {
	DesactivaNavMesh();
	navMeshAgent.speed=0f;
	}
	
	void DesactivaNavMesh() {
	navMeshAgent.enabled=false;
	if (animator!=null) animator.SetFloat("Forward", 0f);
	}
	
	/// <summary>
	/// After 5 seconds: past hour 18 it goes home, but only if the player is over 50 units away,
	/// else it waits another 5 seconds. Before that hour it picks a new point, or waits another 5
	/// seconds while the player is still in the trigger.
	/// </summary>
	IEnumerator EsperaMoverNPCParcela() {
    yield return new WaitForSeconds(5);
	
		if (VariablesGlobales.HORAGAME>18) { // hora para irse a casa
			if (this.transform.position.Distancia2d(VariablesGlobales.protagonista.transform.position)>50) {
		    navMeshAgent.enabled=false;	
			this.transform.position=destinoencasa;
			Debug.Log("NPC parcela entra en casa");
			DURMIENDO=true;
			}
			else StartCoroutine(EsperaMoverNPCParcela());
		}
		
		else {
			if(!PLAYERONTRIGGER) {
			PAUSANDO=false;
			StartNavMesh();
			MueveAleatorioNPCparcela();
			navMeshAgent.SetDestination(destino);
			}
			else {
			StartCoroutine(EsperaMoverNPCParcela());
			}		
		}
		
		
	}
	
	
	void MueveAleatorioNPCparcela() {
 	// Integer Range excludes the max, so this gives 1..Length-1 and posiciones[0] is never chosen.
 	// posiciones needs at least two entries.
 	int index=UnityEngine.Random.Range(1, posiciones.Length); 
	destino=posiciones[index].position;		
	}
	


} //fin class
