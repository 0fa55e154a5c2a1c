/*
 * Finds scene objects named Quest plus a quest number, hides them at start, and shows one quest's
 * object on request through ActivaElementosInicialesQuest.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Devdog.QuestSystemPro;
using com.ootii.Cameras;
using GeNa.Core;
using UnityEngine.UI;

public class ElementosActivablesQuests : MonoBehaviour
{
    [SerializeField]
    public GameObject[] ObjetoQuest;
    private int numerodemisionesposibles = 200;

    // Start is called before the first frame update
    void Start()
    {
        // Any array set in the inspector is replaced by 200 empty slots, indexed by quest number.
        ObjetoQuest = new GameObject[numerodemisionesposibles];
        for (int i = 0; i < numerodemisionesposibles; i++)
        {
            GameObject objetoquest = BuscaQuestActivables(i);
            if (objetoquest != null)
            {
                ObjetoQuest[i] = objetoquest;
                ObjetoQuest[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Numbers below 10 get a leading zero, so 7 looks for Quest07 and 150 for Quest150.
    /// GameObject.Find returns only active objects, so the lookup must happen before they are
    /// hidden.
    /// </summary>
    private GameObject BuscaQuestActivables(int ar)
    {
        string arstring;
        arstring = ar.ToString();
        if (ar < 10)
        {
            arstring = "0" + ar.ToString();
        }
        GameObject ObjetoQuest = GameObject.Find("Quest" + arstring);
        if (ObjetoQuest != null)
        {            
            return ObjetoQuest;
        }
        return null;
    }

    /// <summary>
    /// idquest must be between 0 and 199; slots where no object was found are skipped.
    /// </summary>
    public void ActivaElementosInicialesQuest(int idquest)
    {
        if (ObjetoQuest[idquest] != null)
        {
            ObjetoQuest[idquest].SetActive(true);
            Debug.Log("Activa elementos iniciales para quest id: " + idquest);
        }
    }
}
