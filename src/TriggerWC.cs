/*
 * When the player enters while the trigger is unlocked, it sets the shared MODOFOTO flag, moves
 * the main camera 8 units back along its own z axis and calls DesactivaAnimacionRegalar on the
 * skillbar. Two seconds later, if the player is still inside (leaving clears MODOFOTO), it spawns
 * the FX WC prefab here and resets WCStat to 0. It then locks the trigger for five seconds and
 * opens PUERTAWC four seconds after that.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TriggerWC : MonoBehaviour
{
    bool BLOQUEADO = false;
    public GameObject PUERTAWC;

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag=="Player" && !BLOQUEADO)
        {            
            VariablesGlobales.MODOFOTO = true;

            Camera.main.transform.Translate(0, 0, -8, Camera.main.transform);


            VariablesGlobales.VENTANASKILLBAR.GetComponent<Devdog.InventoryPro.SkillbarUI>().DesactivaAnimacionRegalar();

            StartCoroutine(PlaySoundFXWater());
        }
    }

    IEnumerator Desbloquea()
    {
        yield return new WaitForSeconds(5f);
        BLOQUEADO = false;
    }

    IEnumerator PlaySoundFXWater()
    {
        yield return new WaitForSeconds(2f);
        if (VariablesGlobales.MODOFOTO)
        {
            GameObject wc = Instantiate(Resources.Load("FX WC")) as GameObject;
            wc.transform.position = this.transform.position;
            BLOQUEADO = true;
            StartCoroutine(Desbloquea());

            VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().WCStat.SetCurrentValueRaw(0, true);

            StartCoroutine(AbrePuertaWC());
        }
    }

    IEnumerator AbrePuertaWC()
    {
        yield return new WaitForSeconds(4f);
        // PUERTAWC is optional; when it is unset, the door step is skipped.
        if (PUERTAWC!=null)
        {
            PUERTAWC.GetComponent<ActivateDoor>().estado = 1; //abro puerta
        }
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            VariablesGlobales.MODOFOTO = false;
        }
    }
}
