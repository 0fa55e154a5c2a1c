/*
 * Seats the player automatically on entering the trigger and stands them up after TIEMPOSENTADO
 * seconds. Input is then ignored for 5 more seconds before another entry can seat them again.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using Devdog.InventoryPro;

public class AsientoTrigger : MonoBehaviour {

    private bool protagonistasentado;
    bool BLOQUEADO;
    public GameObject objetodereferenciapararotacion;
    public GameObject posicionasiento;
    private Vector3 posicionprot;
    public float TIEMPOSENTADO = 2;
    public float rotacion=99;
 
	void OnTriggerEnter(Collider col)
	{
        if (col.gameObject.tag == "Player")
        {

            if (BLOQUEADO== false)
            {
                // Turns off the skillbar's gift animation, sets the sit animation and makes the
                // Rigidbody kinematic. Then it places the player at the seat, using
                // posicionasiento when set.
                VariablesGlobales.VENTANASKILLBAR.GetComponent<SkillbarUI>().DesactivaAnimacionRegalar();
                VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("sentarse", true);
                VariablesGlobales.protagonista.GetComponent<Rigidbody>().isKinematic = true;
                VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().transform.position = gameObject.transform.position;
                if (posicionasiento != null)
                {
                    VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().transform.position = posicionasiento.transform.position;
                }
                if (rotacion != 99)
                {
                    // Unlike the sofa seat, rotacion here is an absolute world yaw, applied unless
                    // it is the marker value 99.
                    VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().transform.eulerAngles = new Vector3(0,rotacion,0);
                }
                posicionprot = VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().transform.position;

                // BLOQUEADO stays true through the seated time plus the 5-second wait in
                // Desbloquea. For example, with TIEMPOSENTADO 2 the seat reopens 7 seconds after
                // entry.
                BLOQUEADO = true;
                StartCoroutine(DesbloqueaSentarse());
            }
        }
	}
	void OnTriggerExit(Collider col)
	{
	}
    IEnumerator Desbloquea()
    {
        yield return new WaitForSeconds(5);
        BLOQUEADO = false;
    }
    IEnumerator DesbloqueaSentarse()
    {
        yield return new WaitForSeconds(TIEMPOSENTADO);
        VariablesGlobales.protagonista.GetComponent<Animator>().SetBool("sentarse", false);
        VariablesGlobales.protagonista.GetComponent<Rigidbody>().isKinematic = false;
        StartCoroutine(Desbloquea());
    }

}
