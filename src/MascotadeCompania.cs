/*
 * Moves a companion toward a target each frame with its own speed ramp, sitting toggle and
 * animator updates, without path navigation. Update does nothing while the global pause flag is
 * set. When no target is assigned, it takes the protagonist's transform as soon as that global
 * exists. A velocity between 0 and 1 drives both the movement and the animator's Velocity
 * parameter.
 */
using UnityEngine;
using UnityEngine.AI;

public class MascotadeCompania : MonoBehaviour
{
    private NavMeshAgent agent;
    public Transform target;
    public float targetDistance;
    public float Myspeed = 0.5f;
    private float speed;

    public float distance = 1f;
    private Animator m_Animator;      // Reference to the Animator component.
    private float velocity;
    private int VelocityHash;
    public float acceleration = 0.1f;
    public float deceleration = 0.5f;
    private float contadorinactivo = 0f;
    /// <summary>
    /// Seconds the companion must stand still before it toggles sitting. The value starts at 7 and
    /// is re-rolled after each toggle.
    /// </summary>
    private float limitecontadorinactivo = 7f;

    // Start is called before the first frame update
    void Start()
    {
        m_Animator = gameObject.GetComponent<Animator>();
        VelocityHash = Animator.StringToHash("Velocity");
    }

    // Update is called once per frame
    void Update()
    {
        if (VariablesGlobales.PAUSAACTIVADA) return;

        if (target != null)
        {
            transform.LookAt(target);
            distance = Vector3.Distance(transform.position, target.position);
            if (distance > targetDistance)
            {
                m_Animator.SetBool("isSitting", false);
                if (velocity < 1f)
                {
                    // Velocity rises by acceleration per second, so with 0.1 it takes 10 s to go
                    // from 0 to 1. The check runs before the add, so velocity can end slightly
                    // above 1.
                    velocity += Time.deltaTime * acceleration;
                }
            }
            else
            {
                if (velocity > 0)
                {
                    velocity -= Time.deltaTime * deceleration;
                }
                else
                {
                    // Once stopped, idle time builds up. Random.Range with int bounds excludes the
                    // maximum, so the new limit is 5, 6 or 7 seconds.
                    velocity = 0;

                    contadorinactivo += Time.deltaTime;

                    if (contadorinactivo > limitecontadorinactivo)
                    {
                        contadorinactivo = 0;
                        limitecontadorinactivo = Random.Range(5, 8);
                        if (m_Animator.GetBool("isSitting"))
                        {
                            m_Animator.SetBool("isSitting", false);
                        }
                        else
                        {
                            m_Animator.SetBool("isSitting", true);
                        }
                    }
                }
            }

            Vector3 direction = (target.position - transform.position).normalized;
            // The step is 5 units per second times velocity, so full speed gives 5 units/s. With a
            // deceleration of 0.5, going from 1 to rest takes 2 s.
            transform.position += direction * (velocity * Time.deltaTime) * 5;

            m_Animator.SetFloat(VelocityHash, velocity);
        }
        else
        {
            if (VariablesGlobales.protagonista != null)
            {
                target = VariablesGlobales.protagonista.transform;
            }
        }

    }
}
