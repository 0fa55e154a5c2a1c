using UnityEngine;
using UnityEngine.AI;

public class OvejaManager : MonoBehaviour
{
    public NavMeshAgent agent; // Reference to the NavMeshAgent component
    public Animator animator; // Reference to the Animator component
    /// <summary>
    /// Starts true and is only ever cleared, by the first AsignaDestino call.
    /// </summary>
    public bool DORMIDA = true;

    void Awake()
    {
        // Get components
        agent = GetComponent<NavMeshAgent>();
        animator = GetComponent<Animator>();
    }

    public void AsignaDestino(Vector3 posiciondestino)
    {
        if(DORMIDA) {
            DORMIDA = false;
        }
        // Clears a stop left by DetieneOveja; without this a stopped sheep would get a new
        // destination but stay still.
        agent.isStopped = false;
        agent.SetDestination(posiciondestino);

        animator.SetBool("isWalking", true);
    }

    public void DetieneOveja()
    {
        // Set the "isWalking" bool parameter in the Animator component to false
        animator.SetBool("isWalking", false);
        // Stop the NavMeshAgent movement
        agent.isStopped = true;
    }
}
