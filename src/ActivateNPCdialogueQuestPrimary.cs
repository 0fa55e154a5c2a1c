using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Devdog.QuestSystemPro.Dialogue;

/// <summary>
/// Hands the dialogue to the NPC and starts its main quest after a four second delay.
/// </summary>
public class ActivateNPCdialogueQuestPrimary : MonoBehaviour
{
    public Dialogue midialogue;
    public GameObject minpc;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(ActivaMisionPrincipalNPCdialogo());
    }

    public void ActivaDialogoMisionPrincipalNPC() //este va asociado al input del instantpuzzle.
    {
        StartCoroutine(ActivaMisionPrincipalNPCdialogo());
    }


    IEnumerator ActivaMisionPrincipalNPCdialogo()
    {
        yield return new WaitForSeconds(4f);//esperamos un poco a que pasen cosasa
        // If this object was deactivated during the wait, the quest is not started.
        if(gameObject.activeInHierarchy){
            Debug.Log("dialogo mision NPC activado");
            minpc.GetComponent<DialogueOwner>().enabled = true;
            minpc.GetComponent<DialogueOwner>().dialogue = midialogue;
            minpc.GetComponent<NPC>().ActivarMisionPrincipal();
        }
        else{
            Debug.Log("dialogo mision NPC oculto antes de ejecutarse");
        }

    }


}
