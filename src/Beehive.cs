using EasyBuildSystem.Features.Scripts.Core.Base.Manager;
using EasyBuildSystem.Features.Scripts.Core.Base.Manager.Event;
using System.Collections;
using UnityEngine;

/// <summary>
/// Gives a newly built beehive a unique name; loaded hives keep their name.
/// </summary>
public class Beehive : MonoBehaviour
{
    public bool CARGADO;    


    // Start is called before the first frame update
    void Start()
    {
        // Edition and Placement previews are not renamed, so preview copies do not use up ids.
        if (VariablesGlobales.modoconstruccion == "Edition" || VariablesGlobales.modoconstruccion == "Placement")
        {
            Debug.Log("Beehive creado en modo " + VariablesGlobales.modoconstruccion);
        }
        else
        {

            Debug.Log("se ejecuta start en beehive");
            StartCoroutine(RenombraObjeto());
        }
    }

    private IEnumerator RenombraObjeto()
    {
        // The one-second wait gives CARGADO time to be set when the hive is loaded.
        yield return new WaitForSeconds(1.0f);
        if (CARGADO)
        {
            //carga origen
            Debug.Log("CREA Beehive CARGADO " + gameObject.name);
        }
        else
        {
            //carga origen
            Debug.Log("CREA Beehive NUEVO " + gameObject.name);
            //renombra el objeto con el id de partida y el numero de objeto y el nombre
            string num = "";
            // Pads single-digit ids, e.g. IDPARTIDA 7 and idobjeto 12 on "Beehive" gives
            // "07-12-Beehive".
            if (VariablesGlobales.IDPARTIDA < 10)
            {
                num = "0" + VariablesGlobales.IDPARTIDA;
            }
            else
            {
                num = "" + VariablesGlobales.IDPARTIDA;
            }
            gameObject.name = num + "-" + VariablesGlobales.idobjeto + "-" + gameObject.name;
            // Incremented after use so the next built object gets a different number.
            VariablesGlobales.idobjeto++;
        }
    }

}
