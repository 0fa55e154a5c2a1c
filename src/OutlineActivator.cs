/*
 * Turns the outline highlight of a terrain tile on and off and records the tile under the player
 * in VariablesGlobales.TERRENOactivado. The highlight turns on when the player enters on foot and
 * off when that same collider leaves. The colour reflects the tile's listoSegar flag in its
 * CuadradoTerreno, which must be on this same object.
 */
using System.Collections;
using Devdog.InventoryPro;
using UnityEngine;
using UnityEngine.UI;

public class OutlineActivator : MonoBehaviour
{
    public cakeslice.Outline[] scriptsoutline;

    cakeslice.Outline scriptenobjeto;
    GameObject objetoaresaltar;

    void Start()
    {
        // Both Start steps switch the highlight off, once at once and again after 2 s.
        objetoaresaltar = gameObject;
        ActivaOutline(false);
        StartCoroutine(DesactivaOutline());

    }

    IEnumerator DesactivaOutlineContador()
    {
        yield return new WaitForSeconds(10);
        ActivaOutline(false);

    }

    IEnumerator DesactivaOutline()
    {
        yield return new WaitForSeconds(2);
        ActivaOutline(false);
    }
    /// <summary>
    /// Enables or disables every outline in scriptsoutline and any outline on this object. While
    /// modoconstruccion is not "None", requests to turn on are ignored but turning off still works.
    /// Both branches index slots 0 and 1 directly, so the array needs at least two entries.
    /// </summary>
    public void ActivaOutline(bool activar)
    {
        //cancelar comprorbacion y no resaltar cuadros si se construye
        if (VariablesGlobales.modoconstruccion != "None")
        {
            if (activar)
            {
                return;
            }
        }
        if (scriptsoutline != null)
        {
            foreach (cakeslice.Outline _script in scriptsoutline)
            {
                if (_script != null)
                {
                    _script.enabled = activar;
                }
            }
        }
        if (!activar) //apagado
        {
            scriptsoutline[1].enabled = false;
            scriptsoutline[0].enabled = false;
        }

        if (activar)
        {
            // Colour 1 marks a tile that is ready to harvest, and colour 0 is used otherwise.
            if (objetoaresaltar.GetComponent<CuadradoTerreno>().listoSegar)
            {
                scriptsoutline[1].color = 1;
                scriptsoutline[0].color = 1;
            }
            else
            {
                scriptsoutline[1].color = 0;
                scriptsoutline[0].color = 0;
            }
        } 

        // The object's own outline is looked up once and cached.
        if (scriptenobjeto == null)
        {
            scriptenobjeto = objetoaresaltar.GetComponent<cakeslice.Outline>();
        }

        if (scriptenobjeto != null)
        {
            scriptenobjeto.enabled = activar;
        }
    }

    //identifica si el objeto esta en la hoz
    GameObject personajedentro;
    void OnTriggerEnter(Collider other)
    {

        // The player must be on foot, neither riding nor in a vehicle, and the collider named
        // TriggerPlayer is skipped.
        if (other.gameObject.tag == "Player" && VariablesGlobales.protagonistamontadoacaballo == null && other.gameObject.name != "TriggerPlayer" 
            && VariablesGlobales.protagonista.GetComponent<ThirdPersonCharacter>().vehiculoenelquevasmontado == null)
        {
            // Stored before the blocked-tile check, so leaving a blocked tile still runs
            // DesactivaTerreno.
            personajedentro = other.gameObject;

            if (!VariablesGlobales.ACTIVAELEMENTOSPARAGRABAR)
            {
                if (gameObject.GetComponent<CuadradoTerreno>().BLOQUEADOPORPIEDRA)
                {
                    Debug.Log("no resalta terreno porque está bloqueado");
                    return;
                }

                ActivaOutline(true);
                VariablesGlobales.TERRENOactivado = gameObject;
            }

        }


    }

    void OnTriggerExit(Collider other)
    {
        // Only the collider that entered ends the highlight.
        if (other.gameObject == personajedentro && personajedentro != null)
        {
            DesactivaTerreno();

        }
    }

    public void DesactivaTerreno()
    {
        ActivaOutline(false);
        personajedentro = null;
        // The global is cleared only if it still points here, so a tile entered more recently
        // stays selected.
        if (VariablesGlobales.TERRENOactivado == gameObject)
        {
            VariablesGlobales.TERRENOactivado = null;
        }
    }
}
