/*
 * Acts as a trigger that hides the terrain squares it touches, destroys objects tagged ARBOL or
 * ROCA, and snaps itself back to its starting local position. Hidden squares are recorded so
 * RestauraCuadradosTerreno can show them again and clear the record. The trigger is live for 0.5 s
 * after Start, each contact schedules another switch-off 0.5 s later, and after a restore it stays
 * live until its next contact.
 */
using UnityEngine;
using System.Collections; // This is required for coroutines!
using EasyBuildSystem.Plugin.AddonFollowBuilder.Scripts.Runtime;
using EasyBuildSystem.Plugin.AddonFollowBuilder.Scripts.Runtime.Manager;
using System.Collections.Generic;
using com.ootii.Cameras;
using GeNa.Core;
using Devdog.QuestSystemPro;

public class EliminaCuadradoTerrenoEBS : MonoBehaviour
{
    private static int maximocuadrados = 50;
    /// <summary>
    /// Holds up to 50 hidden squares until RestauraCuadradosTerreno empties it.
    /// </summary>
    public CuadradoTerreno[] cuadrados = new CuadradoTerreno[maximocuadrados];
    private bool DESACTIVADO;
    private Vector3 positioninitial;

    private void Awake()
    {
        // Gravity is turned off so the body stays at the position captured next.
        GetComponent<Rigidbody>().useGravity = false;
        positioninitial = transform.localPosition;
    }

    void Start()
    {
        StartCoroutine(DesactivaObjeto());
    }

    private IEnumerator DesactivaObjeto()
    {
        yield return new WaitForSeconds(0.5f);
        DESACTIVADO = true;
    }

    /// <summary>
    /// Turns the trigger back on without a timer, returns to the start position, and shows every
    /// recorded square before clearing its slot.
    /// </summary>
    public void RestauraCuadradosTerreno()
    {
        DESACTIVADO = false;
        transform.localPosition = positioninitial;
        for (int i = 0; i < maximocuadrados; i++)
        {
            if (cuadrados[i] != null)
            {                
                cuadrados[i].MuestraTerreno();
                cuadrados[i] = null;
            }
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        if (DESACTIVADO)
        {
            return;
        }

        // Greenhouse squares are skipped. The touched square is matched by name against the global
        // square list, and the first match is hidden, given this object, and recorded.
        if (col.gameObject.name.Contains("CuadradoT") && col.gameObject.GetComponent<CuadradoTerreno>() != null && !col.gameObject.GetComponent<CuadradoTerreno>().ESUNHIBERNADERO)
        {
            string nombrepadre = "";
            if (gameObject.transform.parent != null)
            {
                nombrepadre = gameObject.transform.parent.name;
            }
            Debug.Log(nombrepadre + " destruye cuadrado de terreno " + col.gameObject.name);
            for (int i = 0; i < VariablesGlobales.cuadradosterrenomaximo; i++)
            {
                if (VariablesGlobales.cuadradosterreno[i] != null)
                {
                    if (VariablesGlobales.cuadradosterreno[i].name.Equals(col.gameObject.name))
                    {
                        VariablesGlobales.cuadradosterreno[i].GetComponent<CuadradoTerreno>().OcultaTerreno(gameObject);
                        GuardaTerrenoenArray(VariablesGlobales.cuadradosterreno[i]);
                        break;
                    }
                }
            }
        }

        if (col.CompareTag("ARBOL"))
        {
            Debug.Log("destruye arbol de terreno " + col.gameObject.name);
            Destroy(col.gameObject);
        }

        if (col.CompareTag("ROCA"))
        {
            Debug.Log("destruye roca de terreno " + col.gameObject.name);
            Destroy(col.gameObject);
        }

        // Every contact past the DESACTIVADO check resets the position and schedules the next
        // switch-off, even when nothing matched.
        transform.localPosition = positioninitial;
        StartCoroutine(DesactivaObjeto());
    }

    /// <summary>
    /// Uses the first empty slot; once all 50 are taken, further squares are not recorded, and a
    /// restore will not show them.
    /// </summary>
    private void GuardaTerrenoenArray(GameObject terrenito)
    {
        for (int i = 0; i < maximocuadrados; i++)
        {
            if (cuadrados[i] == null)
            {
                cuadrados[i] = terrenito.GetComponent<CuadradoTerreno>();
                break;
            }
        }
    }
}
