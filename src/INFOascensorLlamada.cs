/*
 * Calls an elevator when a Player-tagged collider enters this trigger. It goes through the
 * INFOascensor on activador only when the elevator rests at the matching end, so at most one flag
 * acts per entry.
 */
using DHDM;
using UnityEngine;
using UnityEngine.UI;


public class INFOascensorLlamada : MonoBehaviour
{

    public bool HACESUBIRASCENSOR;
    public bool HACEBAJARASCENSOR;

    public GameObject activador;






    /// <summary>
    /// Acts only when the elevator is idle at the bottom.
    /// </summary>
    void HaceSubirelAscensor()
    {

        if (activador.GetComponent<INFOascensor>().estado == 0)
        {
            activador.GetComponent<INFOascensor>().ActivarAscensor();

        }


    }


    /// <summary>
    /// Acts only when the elevator is idle at the top.
    /// </summary>
    void HaceBajarelAscensor()
    {
        if (activador.GetComponent<INFOascensor>().estado == 2)
        {
            activador.GetComponent<INFOascensor>().ActivarAscensor();

        }

    }





    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "Player")
        {


            if (HACESUBIRASCENSOR)
            {
                HaceSubirelAscensor();
            }


            if (HACEBAJARASCENSOR)
            {
                HaceBajarelAscensor();

            }

        }


    }







}
