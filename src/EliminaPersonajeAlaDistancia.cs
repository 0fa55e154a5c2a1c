/*
 * Destroys this object once the protagonist is more than distancia away, checking about every 10
 * seconds, and, when SiCompletadaQuest is set, only after that quest is completed.
 */
using UnityEngine;
using EasyBuildSystem.Plugin.AddonFollowBuilder.Scripts.Runtime;
using EasyBuildSystem.Plugin.AddonFollowBuilder.Scripts.Runtime.Manager;
using com.ootii.Cameras;
using GeNa.Core;
using Devdog.QuestSystemPro;

public class EliminaPersonajeAlaDistancia : MonoBehaviour
{
    public float distancia = 100f;
    public Quest SiCompletadaQuest;
    float contador;
    // Update is called once per frame
    void Update()
    {
        if (VariablesGlobales.MENUINICIALENMARCHA)
        {
            return;
        }
        if (VariablesGlobales.PAUSAACTIVADA)
        {
            return;
        }

        // The timer advances only while neither the start menu nor the pause is active, and it is
        // reset only inside CompruebaDistancia when a protagonist exists; until then, the check
        // repeats every frame once 10 s have passed.
        contador += Time.deltaTime;
        if (contador > 10f)
        {
            if (SiCompletadaQuest != null)
            {
                if (QuestManager.instance.HasCompletedQuest(SiCompletadaQuest))
                {
                    CompruebaDistancia();
                }
            }
            else
            {
                CompruebaDistancia();
            }
        }
    }

    private void CompruebaDistancia()
    {
        if (VariablesGlobales.protagonista != null)
        {
            contador = 0f;
            if (Vector3.Distance(transform.position, VariablesGlobales.protagonista.transform.position) > distancia)
            {
                Debug.Log("destruye por distancia " + gameObject.name);
                Destroy(gameObject);
            }
        }
    }
}
