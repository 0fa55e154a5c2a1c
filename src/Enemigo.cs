/*
 * Drives one enemy through a state machine held in the integer estado, which Update and timed
 * coroutines advance. While the player is inside the territory trigger, the enemy turns toward
 * them and walks until within attack1Range. It then fires a random attack trigger and waits out a
 * cooldown. Outside the territory, ordinary enemies sometimes wander to a point near their spawn,
 * while ESMURCIELAGO and ESSETA enemies stay at rest. RestaVida, Dodge and the trigger callbacks
 * change estado outside the frame loop, and coroutines later call Rest or Camina to bring it back,
 * resetting Animator triggers and the locomotion float.
 */
using System.Collections;
using UnityEngine;

public class Enemigo : MonoBehaviour
{
    public float speed = 3.0f;
    public float girospeed = 5f;
    public float attack1Range = 1.0f;
    public int attack1Damage = 1;
    public bool ESENEMIGOAEREO;
    public bool ESMURCIELAGO;
    public bool ESSETA;
    /// <summary>
    /// The code also uses 2 while an attack plays, 3 while patrolling and 97 while a bat wakes up;
    /// MoveToPlayer does nothing in 2, 97, 98 or 99.
    /// </summary>
    public int estado; //0 es pasivo, 1 camina hacia player, 98-99 caida momentanea, 99 no vive

    public string ataque1;
    public string ataque2;
    public string ataque3;
    public string ataque1aereo;
    public string ataque2aereo;
    public string ataque3aereo;

    /// <summary>
    /// Only read for ESENEMIGOAEREO enemies: false selects the aerial attack triggers, and
    /// ActivaReposoTrasAtaque flips it on a phase change.
    /// </summary>
    private bool ENELSUELO = true;

    public BoxCollider territory;
    private bool playerInTerritory;
    public float dist;

    public GameObject protagonista;
    private Vector3 posicioninicial;
    private Vector3 destinopatrulla;




    public float vida;

    public Transform target;

    /// <summary>
    /// Counts down every frame, even while blocked; an attack starts only once it is below zero,
    /// and each attack sets it back to 3 seconds.
    /// </summary>
    public float timeBetweenAttacks;

    private Animator anim;

    /// <summary>
    /// While positive, Update skips all chasing and patrolling; OnTriggerEnter sets it to 1 for
    /// ESSETA enemies, freezing them about one second.
    /// </summary>
    private float contadorbloqueotemporal;

    private void Start()
    {
        //coger la referencia al animator=anim
        anim = GetComponent<Animator>();
        playerInTerritory = false;
        Rest();
        protagonista = GameObject.Find("vBasicController_VBOT_LOD");//referencia al jugador
        posicioninicial = transform.position;
    }

    private void Update()
    {
        timeBetweenAttacks -= Time.deltaTime;

        contadorbloqueotemporal -= Time.deltaTime;
        if (contadorbloqueotemporal > 0) { return; }
    
       
        

        if(playerInTerritory)
        {
            MoveToPlayer();//lo mueve hacia el jugador
        }

        if (!playerInTerritory)//patrulla
        {
            if (!ESMURCIELAGO && !ESSETA)
            {
                if (estado == 0)
                {
                    // About a 1-in-40 chance per frame, so at 60 fps an idle enemy starts a patrol
                    // roughly every two-thirds of a second.
                    if (Random.Range(0, 40) == 0)
                    {
                        if (Vector3.Distance(transform.position, protagonista.transform.position) < 50)
                        {
                            estado = 3;
                            // The integer Random.Range excludes its maximum, so each offset is -3
                            // to 2; from a spawn of (10, 0, 5), x lands in 7..12 and z in 2..7, at
                            // spawn height.
                            destinopatrulla = new Vector3(posicioninicial.x + Random.Range(-3, 3), posicioninicial.y, posicioninicial.z + Random.Range(-3, 3));
                            anim.ResetTrigger("idle");
                            anim.SetFloat("locomotion", 1);
                        }
                    }
                }

            }
            else
            {
                // Runs every frame here, holding these enemies at estado 0 with no triggers set
                // until the player enters.
                Rest();

            }
        }



        if (estado == 3)
        {
            Patrulla();
        }



    }




    private void Patrulla()
    {
        //rota en direccion de su destino
        Quaternion rot = Quaternion.LookRotation(destinopatrulla - transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * girospeed);
        //se mueve en dirección a su destino
        if (!anim.applyRootMotion) { transform.Translate(new Vector3(0, 0, speed * Time.deltaTime)); }

        dist = Vector3.Distance(transform.position, destinopatrulla);
        // Arrival means within 1 unit; Rest returns estado to 0 so Update can roll for the next
        // patrol.
        if (dist < 1)
        {
            Rest();
        }
    }

    private IEnumerator ActivaCamina(float tiempo)
    {
        yield return new WaitForSeconds(tiempo);
        Camina();
    }


    private void Camina()
    {
        // Triggers are reset only on the first walking frame, so per-frame calls from MoveToPlayer
        // cost little, and a dead enemy is never set walking.
        if (estado != 1 && estado != 99)
        {
            estado = 1;//le paso el estado caminar
            ResetAllAnimatorTriggers(anim);
            anim.ResetTrigger("idle");
            anim.SetFloat("locomotion", 1);
        }




    }

    public void MoveToPlayer()
    {
        if (estado == 98 || estado == 99 || estado == 97) { return; }

        // An attack in progress keeps the enemy still until ActivaReposoTrasAtaque or ActivaReposo
        // calls Rest.
        if (estado == 2) { return; }

        Quaternion rot = Quaternion.LookRotation(protagonista.transform.position - transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * girospeed);




        if (Vector3.Distance(transform.position, protagonista.transform.position) > attack1Range)
        {
            Camina();
            transform.Translate(new Vector3(0, 0, speed * Time.deltaTime));
        }
        else
        {
            //ataca

            if (estado != 2 && timeBetweenAttacks < 0) //chequea que no este atacando o en tiempo de cooldown
            {
                estado = 2;
                // Yields 0, 1 or 2 with equal chance, one per attack slot.
                switch (Random.Range(0, 3))
                {
                    case 0:
                        if (ESENEMIGOAEREO && !ENELSUELO)
                        {
                            anim.SetTrigger(ataque1aereo);
                        }
                        else
                        {
                            anim.SetTrigger(ataque1);
                        }
                        break;
                    case 1:
                        if (ESENEMIGOAEREO && !ENELSUELO)
                        {
                            anim.SetTrigger(ataque2aereo);
                        }
                        else
                        {
                            anim.SetTrigger(ataque2);
                        }
                        break;
                    case 2:
                        if (ESENEMIGOAEREO && !ENELSUELO)
                        {
                            anim.SetTrigger(ataque3aereo);
                        }
                        else
                        {
                            anim.SetTrigger(ataque3);
                        }
                        break;
                }
                // Estado 2 ends after 1.5 seconds, but the 3-second cooldown set next still spaces
                // attacks at least 3 seconds apart.
                StartCoroutine(ActivaReposoTrasAtaque(1.5f));//activa acción reposo
                timeBetweenAttacks = 3;
                StartCoroutine(CompruebaImpactoAtaque(2f, 2, 0f));//radio de impacto de ataque, potencia de impacto,tiempo de retraso

            }

        }
    }

    /// <summary>
    /// The temporary cube only supplies a point 1.2 units ahead and 0.5 up in the enemy's rotated
    /// frame; at the origin facing +z that is (0, 0.5, 1.2). Colliders within radius of it are
    /// gathered and any tagged Player is logged.
    /// </summary>
    private IEnumerator CompruebaImpactoAtaque(float radius, int power, float retraso = 0)
    {
        yield return new WaitForSeconds(retraso);

        GameObject test = GameObject.CreatePrimitive(PrimitiveType.Cube);
        test.transform.position = transform.position;
        test.transform.rotation = transform.rotation;
        test.transform.position += test.transform.forward * (1.2f);
        test.transform.position += test.transform.up * 0.5f;
        Collider[] colliders = Physics.OverlapSphere(test.transform.position, radius);
        int numberOfColliders = colliders.Length;
        Debug.Log("numerodecolisiones " + numberOfColliders);

        if (numberOfColliders > 0)
        {
            foreach (var col in colliders)
            {
                if (col.gameObject.tag == "Player")
                {
                    Debug.Log("colision con jugador " + col.gameObject.name);
                }               
            }
        }
        Destroy(test);
    }

    public void RestaVida(float dany)
    {
        vida -= dany;
        if (vida <= 0)
        {
            if (estado != 99)
            {
                anim.SetTrigger("die");
                estado = 99;
                StartCoroutine(DesapareceTrasMuerte());
            }
        }
        else
        {
            // Further hits while already at 98 start no new animation or recovery; the pending
            // ActivaReposoTrasAtaque ends the stun after 2 seconds.
            if (estado != 98)
            {
                anim.SetTrigger("gotHit");
                estado = 98;
                StartCoroutine(ActivaReposoTrasAtaque(2));
            }
        }
    }

    private IEnumerator DesapareceTrasMuerte()
    {
        yield return new WaitForSeconds(5);
        Destroy(gameObject);
    }

    //Activa una estancia en pasivo tras recibir una caida o ver al jugador fuera de rango
    private IEnumerator ActivaReposo(float tiempo)
    {
        yield return new WaitForSeconds(tiempo);
        Random.Range(0, 2);
        Rest();
    }


    //cuando termina el ataque, hace una decision aleatoria para pactar un rato | cambiar fase
    private IEnumerator ActivaReposoTrasAtaque(float tiempo)
    {
        yield return new WaitForSeconds(tiempo);
        //decisión random de caminar o pasar a reposo
        if (Random.Range(0, 2) == 0)
        { Rest(); }
        else
        {
            //posibilidad de camviar de fase si es un enemigo volador
            if (ESENEMIGOAEREO && !ESMURCIELAGO)
            {
                // When this is 1 the enemy rests without changing phase.
                if (Random.Range(0, 2) != 0)
                {
                    Rest();
                }
                else
                {
                    if (ENELSUELO)
                    {
                        anim.SetTrigger("goAir");
                        anim.SetFloat("locomotion", 0);
                        ENELSUELO = false;
                        StartCoroutine(ActivaReposo(2));
                    }
                    else
                    {
                        anim.SetTrigger("goGround");
                        anim.SetFloat("locomotion", 0);
                        ENELSUELO = true;
                        StartCoroutine(ActivaReposo(2));
                    }
                        
                }
            }
            else
            {
                Rest();

            }
        }
    }



    public void Rest()
    {
        // RestaVida and pending coroutines can still call Rest after death, so 99 must stay fixed.
        if (estado == 99) { return; }
        ResetAllAnimatorTriggers(anim);
        anim.SetFloat("locomotion", 0);
        estado = 0;
    }

    public void Dodge()
    {
        anim.SetTrigger("dodge");
        StartCoroutine(ActivaReposoTrasAtaque(2)); //activa acción reposo
    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            playerInTerritory = true;
            if (ESMURCIELAGO && estado != 99)
            {
                anim.SetTrigger("WakeUp");
                estado = 97;
                StartCoroutine(ActivaCamina(1));
            }
            if (ESSETA)
            { 
                anim.SetTrigger("goMonster");
                contadorbloqueotemporal = 1;
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {

        if (other.gameObject.tag == "Player")
        {
            playerInTerritory = false;
            StartCoroutine(ActivaReposo(2)); //activa acción reposo
        }
    }

    /// <summary>
    /// Clears every Trigger parameter by name; floats such as locomotion are left for the caller.
    /// </summary>
    private void ResetAllAnimatorTriggers(Animator animator)
    {
        foreach (AnimatorControllerParameter p in animator.parameters)
        {
            if (p.type == AnimatorControllerParameterType.Trigger)
            {
                animator.ResetTrigger(p.name);
            }
        }
    }
}
