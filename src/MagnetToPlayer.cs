/*
 * Pulls a rigidbody toward the player after a one-second delay, pushing it each frame for about
 * ten seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MagnetToPlayer : MonoBehaviour
{
    private Rigidbody m_Rigidbody;
    private Transform pivottoplayer;
    public bool Destruir;
    private bool nocolision;
   
    void Start()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
        pivottoplayer = gameObject.transform;
        if (VariablesGlobales.protagonista != null)
        {
            if (gameObject.transform.parent != null)
            {
                // Objects whose parent's name contains "regalo" are left alone. Objects with no
                // parent are always pulled.
                if (!gameObject.transform.parent.name.Contains("regalo"))
                {
                    StartCoroutine(ForceToPlayer());

                }

            }
            else { StartCoroutine(ForceToPlayer()); }

        }
    }
    IEnumerator ForceToPlayer()
    {
        float contador = 10;
        yield return new WaitForSeconds(1);
        while (contador > 0)
        {
            contador -= Time.deltaTime;
            // pivottoplayer is this object's own transform, so LookAt turns the object itself to
            // face the player, and forward then points at them.
            pivottoplayer.LookAt(VariablesGlobales.protagonista.transform);
            m_Rigidbody.AddForce(pivottoplayer.forward * 160.0f);
            if (Destruir)
            {
                Debug.Log("destruye magnet");
                // Destroying this component also stops the coroutine running on it. The object and
                // its rigidbody stay.
                Destroy(this);
            }

            yield return null;
        }

    }

}
